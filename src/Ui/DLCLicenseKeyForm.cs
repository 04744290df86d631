using System.Windows.Forms;
using zalvador.Util;

namespace zalvador.Ui
{
    internal class DLCLicenseKeyForm : Form
    {
        public DLCLicenseKeyForm(UserIdentity user)
        {
        }

    }
}
