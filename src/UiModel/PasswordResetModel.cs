/*
 * Backs the password reset dialog, which works in two stages: SubmitAsync asks the server to email
 * a code, and SetAsync sends that code with the new password. Each stage first validates the bound
 * fields through ValidateForm with _parent. Both stages identify the account by the stored user's
 * id when that user is valid, and by the typed email otherwise. A valid server reply, or one
 * without an exception, shows the returned Html in a dialog; a reply carrying an exception
 * rethrows it.
 */
using zalvador.UiUtil;
using zalvador.Ui;
using zalvador.Util;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace zalvador.UiModel
{
    internal class PasswordResetModel : ViewModelBase
    {
        /// <summary>
        /// Owner of the message dialogs and the control whose thread SetUi marshals onto.
        /// </summary>
        private readonly Control _parent;

        private UserIdentity _user;

        public bool IsUserValid { get; private set; }

        #region BindingProperties

        private string _idText;
        public string IdText
        {
            get => _idText;
            set => SetProperty(ref _idText, value);
        }

        private string _emailText;
        public string EmailText
        {
            get => _emailText;
            set => SetProperty(ref _emailText, value);
        }

        private string _authCodeText;
        public string AuthCodeText
        {
            get => _authCodeText;
            set => SetProperty(ref _authCodeText, value);
        }

        private string _newPasswordText;
        public string NewPasswordText
        {
            get => _newPasswordText;
            set => SetProperty(ref _newPasswordText, value);
        }

        private string _confirmationText;
        public string ConfirmationText
        {
            get => _confirmationText;
            set => SetProperty(ref _confirmationText, value);
        }

        #endregion BindingProperties

        public PasswordResetModel(Control parent, UserIdentity user)
        {
            _parent = parent;
            _user = user;
        }

        public override async Task StartAsync()
        {
            // Fixes for the dialog's life which identifier is sent. IdText starts as the user's id
            // when that user is valid, and empty otherwise.
            IsUserValid = _user.IsValid;
            _idText = IsUserValid ? _user?.Id : "";

            SetUi();
        }

        /// <summary>
        /// Control.Invoke runs the delegate on the thread that created _parent and waits until it
        /// has finished.
        /// </summary>
        private void SetUi()
        {
            if (_parent.InvokeRequired)
            {
                _parent.Invoke(new MethodInvoker(SetUi_Xthread));
            }
            else
            {
                SetUi_Xthread();
            }
        }
        private void SetUi_Xthread()
        {
        }

        /// <summary>
        /// Each validator returns an empty string when its field passes and the message to show
        /// otherwise.
        /// </summary>
        public string ValidateEmail()
        {
            // A valid user is identified by id, so no email is needed.
            if (_user.IsValid)
            {
                return "";
            }

            if (string.IsNullOrWhiteSpace(this.EmailText))
            {
                return "メールアドレスが入力されていません";
            }
            if (!m.IsValidEmail(this.EmailText))
            {
                return "メールアドレスが正しく入力されていません。";
            }
            return "";
        }

        public string ValidateAuthCode()
        {
            if (string.IsNullOrWhiteSpace(this.AuthCodeText))
            {
                return "認証コードが入力されていません";
            }
            if (!m.IsValidMailCode(this.AuthCodeText))
            {
                return "認証コードが正しく入力されていません。";
            }
            return "";
        }

        public string ValidateNewPassword()
        {
            if (string.IsNullOrWhiteSpace(this.NewPasswordText))
            {
                return "新しいパスワードが入力されていません。";
            }
            if (!m.IsValidPassword(this.NewPasswordText))
            {
                return "新しいパスワードが正しく入力されていません。（8文字固定、半角英数字のみ）";
            }
            return "";
        }

        public string ValidateConfirmationPassword()
        {
            // Uses ordinal string comparison. Two nulls count as matching, so an untouched
            // confirmation passes when no password was typed, and that case is left to
            // ValidateNewPassword.
            if (this.NewPasswordText != this.ConfirmationText)
            {
                return "確認用パスワードが一致しません。";
            }
            return "";
        }

        /// <summary>
        /// The first stage needs only a valid email, or a valid user.
        /// </summary>
        private bool ValidateSubmit()
        {
            return ValidateForm(_parent, ValidateEmail());
        }
        /// <summary>
        /// All four checks are evaluated before ValidateForm receives their messages, so every
        /// problem is collected in one pass.
        /// </summary>
        private bool ValidateSet()
        {
            return ValidateForm(_parent, ValidateEmail(), ValidateAuthCode(), ValidateNewPassword(), ValidateConfirmationPassword());
        }

        /// <summary>
        /// Returns false after a failed validation or a server refusal without an exception.
        /// Returns true once the reset email has been requested.
        /// </summary>
        public async Task<bool> SubmitAsync()
        {
            if (!ValidateSubmit())
            {
                return false;
            }

            PhpResult result = await ProtectServer.RequestSendPasswordResetEmail(_user.IsValid ? this.IdText : this.EmailText, new System.Threading.CancellationToken());
            if (result.IsValid)
            {
                MessageDialogForm.ShowDialog(_parent, result.Html, MessageBoxButtons.OK, "SubmitAsync");
                return true;
            }
            else
            {
                if (result.Exception != null)
                {
                    throw result.Exception;
                }
                else
                {
                    MessageDialogForm.ShowDialog(_parent, result.Html, MessageBoxButtons.OK, "SubmitAsync");
                    return false;
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as SubmitAsync, but sends the new password and the mailed code.
        /// </summary>
        public async Task<bool> SetAsync()
        {
            if (!ValidateSet())
            {
                return false;
            }

            PhpResult result = await ProtectServer.RequestPasswordReset(_user.IsValid ? this.IdText : this.EmailText, this.NewPasswordText, this.AuthCodeText, new System.Threading.CancellationToken());
            if (result.IsValid)
            {
                MessageDialogForm.ShowDialog(_parent, result.Html, MessageBoxButtons.OK, "SetAsync");
                return true;
            }
            else
            {
                if (result.Exception != null)
                {
                    throw result.Exception;
                }
                else
                {
                    MessageDialogForm.ShowDialog(_parent, result.Html, MessageBoxButtons.OK, "SetAsync");
                    return false;
                }
            }
        }
    }

}
