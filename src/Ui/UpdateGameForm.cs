using System.Windows.Forms;
using zalvador.Util;

namespace zalvador.Ui
{
    internal class UpdateGameForm : Form
    {
        public UpdateGameForm(Installation install, JsonStructs.GameVersion toGameVersion, string processMessage)
        {
        }
    }
}
