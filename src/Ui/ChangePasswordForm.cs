/*
 * Collects the old password, the new one and its confirmation through bindings to
 * ChangePasswordFormModel, which validates each field and performs the change. Model errors are
 * shown with Retry and Cancel through OnException, and cancelled tasks are ignored.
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
    /// Password change for the signed-in user. It closes with OK once the service accepts it.
    /// </summary>
    internal partial class ChangePasswordForm : Form
    {
        private readonly ChangePasswordFormModel _model;

        public ChangePasswordForm(UserIdentity user)
        {
            InitializeComponent();
            _model = new ChangePasswordFormModel(this, user);
        }

        private async void ChangePasswordForm_Load(object sender, EventArgs e)
        {
            // Removes the title-bar close button, which leaves btnCancel as the visible way to
            // close with Cancel.
            ControlBox = false;
            _model.OnException += ModelException;

            btnCancel.Click += btnCancel_Click;
            btnChange.Click += btnChange_Click;

            txtOldPassword.DataBindings.Add("Text", _model, "OldPasswordText");
            // Validating fires when focus leaves the box. The model's message is shown beside it,
            // and an empty string clears it. args.Cancel is never set, so focus moves on even
            // while an error shows.
            txtOldPassword.Validating += (object o, CancelEventArgs args) =>
            {
                errProvider.SetError(txtOldPassword, _model.ValidateOldPassword());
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

            await _model.StartAsync();
        }

        private async void btnChange_Click(object sender, EventArgs e)
        {
            await m.RetrySectionAsync(ParentForm, async () =>
            {
                // A false result keeps the dialog open with the entered values for another try.
                if (await _model.ChangeAsync())
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            });
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel tells the caller that no change was made.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void ModelException(ViewModelBase sender, ExceptionArgs e)
        {
            // A cancelled task leaves e.Result unset. Any other error asks Retry or Cancel and
            // stores the result of m.ShowMessageBox in e.Result.
            if (e.Error is TaskCanceledException)
            {
                return;
            }
            e.Result = m.ShowMessageBox(this, e.Error, MessageBoxButtons.RetryCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }
    }
}
