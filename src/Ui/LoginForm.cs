using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using zalvador.UiModel;
using zalvador.UiUtil;
using zalvador.Util;

namespace zalvador.Ui
{
    /// <summary>
    /// Sign-in dialog. It closes with OK once the service accepts the ID and password.
    /// </summary>
    internal partial class LoginForm : Form
    {
        private readonly LoginFormModel _model;

        public LoginForm(UserIdentity user)
        {
            InitializeComponent();
            _model = new LoginFormModel(this, user);
        }

        public UserIdentity User => _model.User;

        private async void LoginForm_Load(object sender, EventArgs e)
        {
            ControlBox = false;
            _model.OnException += ModelException;

            btnCancel.Click += btnCancel_Click;
            btnLogin.DataBindings.Add("Enabled", _model, "LoginEnabled");
            btnLogin.Click += btnLogin_Click;
            btnAccount.DataBindings.Add("Enabled", _model, "AccountEnabled");
            btnAccount.Click += btnAccount_Click;
            lnkReset.LinkClicked += lnkReset_LinkClicked;

            txtId.DataBindings.Add("Text", _model, "IdText");
            txtId.Validating += (object o, CancelEventArgs args) =>
            {
                errProvider.SetError(txtId, _model.ValidateId());
            };
            txtPassword.DataBindings.Add("Text", _model, "PasswordText");
            txtPassword.Validating += (object o, CancelEventArgs args) =>
            {
                errProvider.SetError(txtPassword, _model.ValidatePassword());
            };

            await _model.StartAsync();
        }

        private async void btnLogin_Click(object sender, EventArgs e)
        {
            await m.RetrySectionAsync(ParentForm, async () =>
            {
                if (await _model.LoginAsync())
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            });
        }

        private void btnAccount_Click(object sender, EventArgs e)
        {
            using (var form = new AccountRegistrationForm(true))
            {
                // A new account's ID is carried over so that only the password is left to type.
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    _model.IdText = form.User.Id;
                }
            }
        }

        private void lnkReset_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (var form = new PasswordResetForm(UserIdentity.Empty))
            {
                form.ShowDialog(this);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void ModelException(ViewModelBase sender, ExceptionArgs e)
        {
            if (e.Error is TaskCanceledException)
            {
                return;
            }
            e.Result = m.ShowMessageBox(this, e.Error, MessageBoxButtons.RetryCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }
    }
}
