using System.Windows.Forms;
using zalvador.Util;

namespace zalvador.Ui
{
    internal class LoginForm : Form
    {
        public LoginForm(UserIdentity user)
        {
        }
        public UserIdentity User => null;
    }
}
