using System.Windows.Forms;
using zalvador.Util;

namespace zalvador.Ui
{
    internal class SelfUpdateNoticeForm : Form
    {
        public SelfUpdateNoticeForm(UpdateTool tool)
        {
        }
    }
}
