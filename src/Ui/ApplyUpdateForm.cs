using System.Windows.Forms;
using zalvador.Util;

namespace zalvador.Ui
{
    internal class ApplyUpdateForm : Form
    {
        public ApplyUpdateForm(SelfUpdateTool tool)
        {
        }
    }
}
