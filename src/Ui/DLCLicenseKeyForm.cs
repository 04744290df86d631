using zalvador.UiModel;
using zalvador.Util;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace zalvador.Ui
{
    internal partial class DLCLicenseKeyForm : Form
    {
        readonly DLCLicenseKeyFormModel _model;

        public DLCLicenseKeyForm(UserIdentity user)
        {
            InitializeComponent();
            _model = new DLCLicenseKeyFormModel(this, user);
        }

        private async void DLCLicenseKeyForm_Load(object sender, EventArgs e)
        {
            _model.OnException += ModelException;
            btnRegistration.Click += btnRegistration_Click;
            await _model.StartAsync();
        }

        private async void btnRegistration_Click(object sender, EventArgs e)
        {
            if (!_model.Validate(txtKey.Text))
            {
                return;
            }
            // The model shows the server's answer itself.
            await m.RetrySectionAsync(this, async () => await _model.RegistrationAsync());
        }

        void ModelException(UiUtil.ViewModelBase sender, UiUtil.ExceptionArgs e)
        {
            if (e.Error is TaskCanceledException)
            {
                return;
            }
            e.Result = m.ShowMessageBox(this, e.Error, MessageBoxButtons.RetryCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }
    }
}
