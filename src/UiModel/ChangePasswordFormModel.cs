/*
 * Backs the change-password form. It checks the old password, the new one and its confirmation,
 * then asks the server to change the password for the user's id. StartAsync copies the id into
 * _idText, using an empty string when the user is not valid. ChangeAsync sends that stored id, so
 * StartAsync must run first. On success or a plain failure the server's text is shown. A failure
 * that carries an exception rethrows it instead.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using zalvador.Ui;
using zalvador.UiUtil;
using zalvador.Util;

namespace zalvador.UiModel
{
    class ChangePasswordFormModel : ViewModelBase
    {
        private readonly Control _parent;
        private UserIdentity _user;
        public UserIdentity User
        {
            get { return this._user; }
        }

        public string OldPasswordText
        {
            get { return this._oldPasswordText; }
            set { this.SetProperty(ref this._oldPasswordText, value); }
        }
        public string NewPasswordText
        {
            get { return this._newPasswordText; }
            set { this.SetProperty(ref this._newPasswordText, value); }
        }
        public string ConfirmationText
        {
            get { return this._confirmationText; }
            set { this.SetProperty(ref this._confirmationText, value); }
        }

        private string _idText;
        private string _oldPasswordText;
        private string _newPasswordText;
        private string _confirmationText;
        public ChangePasswordFormModel(Control parent, UserIdentity user)
        {
            this._parent = parent;
            this._user = user;
        }

        public override async Task StartAsync()
        {
            // ChangeAsync sends this captured value, not whatever the user's Id is at the time of
            // the request.
            this._idText = this._user.IsValid ? this._user?.Id : "";
            SetUi();
        }

        private void SetUi()
        {
            if (this._parent.InvokeRequired)
            {
                this._parent.Invoke(new MethodInvoker(SetUi_Xthread));
            }
            else
            {
                SetUi_Xthread();
            }
        }

        private void SetUi_Xthread()
        {
            
        }

        public string ValidateOldPassword()
        {
            return ValidatePassword(OldPasswordText, "古いパスワード");
        }
        public string ValidateNewPassword()
        {
            return ValidatePassword(NewPasswordText, "新しいパスワード");
        }
        public string ValidateConfirmationPassword()
        {
            // The != operator compares ordinally and is case-sensitive. Two null fields count as
            // equal, but ValidateNewPassword already rejects an empty new password.
            if (NewPasswordText != ConfirmationText)
            {
                return "確認用パスワードが一致しません。";
            }
            return "";
        }
        /// <summary>
        /// Shared by the old and new password checks. name is put in front of each message, so the
        /// two fields produce different texts.
        /// </summary>
        private string ValidatePassword(string value, string name)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return name + "が入力されていません。";
            }
            if (!m.IsValidPassword(value))
            {
                return name + "が正しく入力されていません。（8文字固定、半角英数字のみ）";
            }
            return "";
        }
        public bool Validate()
        {
            var messages = new[]
            {
                ValidateOldPassword(),
                ValidateNewPassword(),
                ValidateConfirmationPassword(),
            };
            // Returns ValidateForm's answer directly. Unlike the other forms, no user check is
            // done here.
            return ValidateForm(this._parent, messages);
        }
        public async Task<bool> ChangeAsync()
        {
            if (!Validate())
            {
                return false;
            }

            var result = await ProtectServer.RequestPasswordChange(this._idText, OldPasswordText, NewPasswordText, CancellationToken.None);
            if (result.IsValid)
            {
                MessageDialogForm.ShowDialog(this._parent,
                result.Html,
                MessageBoxButtons.OK,
                "ChangeAsync");
                return true;
            }

            // A failure carrying an exception is rethrown rather than shown, so callers of
            // ChangeAsync must be ready for it to throw.
            if (result.Exception != null)
            {
                throw result.Exception;
            }
            MessageDialogForm.ShowDialog(this._parent, result.Html, MessageBoxButtons.OK, "ChangeAsync");
            return false;
        }
    }
}
