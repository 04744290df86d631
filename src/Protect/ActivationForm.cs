using System.Windows.Forms;
using zalvador.Util;

namespace Protect
{
    internal class ActivationForm : Form
    {
        public enum Function
        {
            CreateKey,
            RelinquishKey,
        }

        public ActivationForm(UserIdentity user, Installation install, Function function)
        {
        }
    }
}
