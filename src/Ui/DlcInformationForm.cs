using System.Windows.Forms;
using zalvador.Util;

namespace zalvador.Ui
{
    internal class DlcInformationForm : Form
    {
        public DlcInformationForm(Installation install, UserIdentity user)
        {
        }
    }
}
