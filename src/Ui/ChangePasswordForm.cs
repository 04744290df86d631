using System.Windows.Forms;
using zalvador.Util;

namespace zalvador.Ui
{
    internal class ChangePasswordForm : Form
    {
        public ChangePasswordForm(UserIdentity user)
        {
        }

    }
}
