/*
 * Binds the four text boxes to PasswordResetModel and shows its validation messages on the error
 * provider. Send and Set run model calls through m.RetrySectionAsync, and Set closes the dialog
 * with OK only when SetAsync returns true. Model exceptions come back through OnException, where
 * the user's Retry or Cancel choice is written into e.Result.
 */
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
    /// Password reset in two steps: 送信 mails a code, 設定 sets the new password with it.
    /// </summary>
    internal partial class PasswordResetForm : Form
    {
        private readonly PasswordResetModel _model;

        public PasswordResetForm(UserIdentity user)
        {
            InitializeComponent();
            _model = new PasswordResetModel(this, user);
        }

        private async void PasswordResetForm_Load(object sender, EventArgs e)
        {
            // Without the close box, the dialog can only be left through Cancel or a successful
            // Set, so DialogResult is always set on close.
            ControlBox = false;
            _model.OnException += ModelException;

            btnCancel.Click += btnCancel_Click;
            btnSend.Click += btnSend_Click;
            btnSet.Click += btnSet_Click;

            // Binding property names are plain strings, so renaming a model property breaks the
            // binding only at run time.
            txtEmail.DataBindings.Add("Text", _model, "EmailText");
            txtEmail.Validating += (object o, CancelEventArgs args) =>
            {
                // args.Cancel is never set, so focus can still leave a box with an invalid value;
                // the error icon only marks it.
                errProvider.SetError(txtEmail, _model.ValidateEmail());
            };
            txtAuthCode.DataBindings.Add("Text", _model, "AuthCodeText");
            txtAuthCode.Validating += (object o, CancelEventArgs args) =>
            {
                errProvider.SetError(txtAuthCode, _model.ValidateAuthCode());
            };
            txtNewPassword.DataBindings.Add("Text", _model, "NewPasswordText");
            txtNewPassword.Validating += (object o, CancelEventArgs args) =>
            {
                errProvider.SetError(txtNewPassword, _model.ValidateNewPassword());
            };
            txtConfirmation.DataBindings.Add("Text", _model, "ConfirmationText");
            txtConfirmation.Validating += (object o, CancelEventArgs args) =>
            {
                errProvider.SetError(txtConfirmation, _model.ValidateConfirmationPassword());
            };

            // Bindings and handlers are attached before this await, so the controls already work
            // while StartAsync runs; the email box is enabled or disabled only after it finishes.
            await _model.StartAsync();
            // A signed-in user is identified by ID, so the mail address is not asked for.
            txtEmail.Enabled = !_model.IsUserValid;
        }

        private async void btnSend_Click(object sender, EventArgs e)
        {
            await m.RetrySectionAsync(ParentForm, async () =>
            {
                await _model.SubmitAsync();
            });
        }

        private async void btnSet_Click(object sender, EventArgs e)
        {
            await m.RetrySectionAsync(ParentForm, async () =>
            {
                if (await _model.SetAsync())
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            });
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void ModelException(ViewModelBase sender, ExceptionArgs e)
        {
            // A cancelled task shows no dialog and leaves e.Result untouched.
            if (e.Error is TaskCanceledException)
            {
                return;
            }
            e.Result = m.ShowMessageBox(this, e.Error, MessageBoxButtons.RetryCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }
    }
}
