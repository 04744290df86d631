/*
 * Backs the account registration form. It collects an email, a mailed confirmation code, a
 * password typed twice and optional profile fields, checks them, and submits them to the server.
 * StartAsync enables the email, code and registration inputs, then calls SetUi on the parent
 * control's thread. SendMailCode asks the server to mail a code to EmailText and shows the result
 * in a message box, sending any exception to HandleException. RegistrationAsync runs Validate
 * first. On success Validate replaces User with a new identity built from the email and first
 * password, and only then is the request sent.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;
using zalvador.Ui;
using zalvador.UiUtil;
using zalvador.Util;
using zalvador.Properties;
using Newtonsoft.Json.Linq;
using zalvador.Annotations;

namespace zalvador.UiModel
{
    class AccountRegistrationFormModel : ViewModelBase
    {
        private readonly Control _parent;
        /// <summary>
        /// Stays null until Validate passes its field checks. Until then ToString prints an empty
        /// string, because interpolating null gives "".
        /// </summary>
        private UserIdentity _user;
        public override string ToString()
        {
            return $"{this._user}";
        }
        public UserIdentity User
        {
            get { return this._user; }
        }

        private string _title;
        public string Title
        {
            get { return this._title; }
            set { this.SetProperty(ref this._title, value); }
        }

        private bool _registrationEnabled;
        public bool RegistrationEnabled
        {
            get { return this._registrationEnabled; }
            set { this.SetProperty(ref this._registrationEnabled, value); }
        }

        private string _emailText;
        public string EmailText
        {
            get { return this._emailText; }
            set { this.SetProperty(ref this._emailText, value); }
        }
        private bool _emailEnabled;
        public bool EmailEnabled
        {
            get { return this._emailEnabled; }
            set { this.SetProperty(ref this._emailEnabled, value); }
        }

        private string _mailCodeText;
        public string MailCodeText
        {
            get { return this._mailCodeText; }
            set { this.SetProperty(ref this._mailCodeText, value); }
        }
        private bool _mailCodeEnabled;
        public bool MailCodeEnabled
        {
            get { return this._mailCodeEnabled; }
            set { this.SetProperty(ref this._mailCodeEnabled, value); }
        }

        private string _password1Text;
        public string Password1Text
        {
            get { return this._password1Text; }
            set { this.SetProperty(ref this._password1Text, value); }
        }
        private string _password2Text;
        public string Password2Text
        {
            get { return this._password2Text; }
            set { this.SetProperty(ref this._password2Text, value); }
        }
        private string _lastNameText;
        public string LastNameText
        {
            get { return this._lastNameText; }
            set { this.SetProperty(ref this._lastNameText, value); }
        }
        private string _firstNameText;
        public string FirstNameText
        {
            get { return this._firstNameText; }
            set { this.SetProperty(ref this._firstNameText, value); }
        }
        private string _lastNameKanaText;
        public string LastNameKanaText
        {
            get { return this._lastNameKanaText; }
            set { this.SetProperty(ref this._lastNameKanaText, value); }
        }
        private string _firstNameKanaText;
        public string FirstNameKanaText
        {
            get { return this._firstNameKanaText; }
            set { this.SetProperty(ref this._firstNameKanaText, value); }
        }
        private string _dobText;
        public string DobText
        {
            get { return this._dobText; }
            set { this.SetProperty(ref this._dobText, value); }
        }
        private bool _genderMaleChecked;
        public bool GenderMaleChecked
        {
            get { return this._genderMaleChecked; }
            set { this.SetProperty(ref this._genderMaleChecked, value); }
        }
        private bool _genderFemaleChecked;
        public bool GenderFemaleChecked
        {
            get { return this._genderFemaleChecked; }
            set { this.SetProperty(ref this._genderFemaleChecked, value); }
        }
        private bool _genderOtherChecked;
        public bool GenderOtherChecked
        {
            get { return this._genderOtherChecked; }
            set { this.SetProperty(ref this._genderOtherChecked, value); }
        }
        private string _postalCodeText;
        public string PostalCodeText
        {
            get { return this._postalCodeText; }
            set { this.SetProperty(ref this._postalCodeText, value); }
        }
        private string _addressText;
        public string AddressText
        {
            get { return this._addressText; }
            set { this.SetProperty(ref this._addressText, value); }
        }
        private bool _mailYesChecked;
        public bool MailYesChecked
        {
            get { return this._mailYesChecked; }
            set { this.SetProperty(ref this._mailYesChecked, value); }
        }
        private bool _mailNoChecked;
        public bool MailNoChecked
        {
            get { return this._mailNoChecked; }
            set { this.SetProperty(ref this._mailNoChecked, value); }
        }
        private CancellationTokenSource _cts;

        public AccountRegistrationFormModel(Control parent)
        {
            this._parent = parent;
        }

        public override async Task StartAsync()
        {
            EmailEnabled = true;
            RegistrationEnabled = true;
            MailCodeEnabled = true;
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

        public string ValidateEmail()
        {
            // A blank email returns the "not entered" message first, so m.IsValidEmail is only
            // called with real text.
            if (string.IsNullOrWhiteSpace(EmailText))
            {
                return "ID（メールアドレス）が入力されていません。";
            }
            if (!m.IsValidEmail(EmailText))
            {
                return "ID（メールアドレス）が正しく入力されていません。";
            }
            return "";
        }
        public string ValidateMailCode()
        {
            if (string.IsNullOrWhiteSpace(MailCodeText))
            {
                return "認証コードが入力されていません。";
            }
            if (!m.IsValidMailCode(MailCodeText))
            {
                return "認証コードが正しく入力されていません。";
            }

            return "";
        }
        /// <summary>
        /// The checks run in order: blank, then m.IsValidPassword, then a length under 8. The first
        /// failure wins, so a five-character value gets the length message only if
        /// m.IsValidPassword accepted it.
        /// </summary>
        public string ValidatePassword1()
        {
            if (string.IsNullOrWhiteSpace(this.Password1Text))
            {
                return "パスワードが入力されていません。";
            }
            if (!m.IsValidPassword(this.Password1Text))
            {
                return "パスワードが正しく入力されていません。";
            }
            if (this.Password1Text.Length < 8)
            {
                return "パスワード（8文字固定、半角英数字のみ）";
            }
            return "";
        }
        public string ValidatePassword2()
        {
            if (string.IsNullOrWhiteSpace(this.Password2Text))
            {
                return "パスワード再入力が入力されていません。";
            }
            if (!m.IsValidPassword(this.Password1Text))
            {
                return "パスワードが正しく入力されていません。";
            }
            // string.Equals compares ordinally and is case-sensitive, so "abcd1234" and "ABCD1234"
            // do not match.
            if (!string.Equals(Password1Text, Password2Text))
            {
                return "パスワードが一致しません。";
            }
            return "";
        }
        /// <summary>
        /// Both kana fields are optional. Only filled values are checked with m.IsValidNameKana.
        /// </summary>
        public string ValidateLastNameKana()
        {
            if (!string.IsNullOrWhiteSpace(LastNameKanaText) && !m.IsValidNameKana(LastNameKanaText))
            {
                return "フリガナが正しく入力されていません。";
            }
            return "";
        }
        public string ValidateFirstNameKana()
        {
            if (!string.IsNullOrWhiteSpace(FirstNameKanaText) && !m.IsValidNameKana(FirstNameKanaText))
            {
                return "フリガナが正しく入力されていません。";
            }
            return "";
        }
        public string ValidateDob()
        {
            // Blank passes. Otherwise the text needs exactly eight characters parsing to a number
            // of at least 19000000 and below the current year times 10000, so any value in the
            // current year or later fails.
            if (!string.IsNullOrWhiteSpace(DobText)
                && !(DobText.Length == 8 && Int64.TryParse(DobText, out Int64 num) && num >= 19000000 && num < DateTime.Now.Year * 10000))
            {
                return "生年月日が正しく入力されていません。";
            }
            return "";
        }
        public string ValidatePostalCode()
        {
            if (!string.IsNullOrWhiteSpace(this.PostalCodeText)
                && !(Int64.TryParse(PostalCodeText, out Int64 num) && num <= 9999999))
            {
                return "郵便番号が正しく入力されていません。";
            }
            return "";
        }
        public bool Validate()
        {
            // Each of the eight messages is empty when its field passed, and all of them are
            // computed before ValidateForm receives them.
            var messages = new[]
            {
                ValidateEmail(),
                ValidateMailCode(),
                ValidatePassword1(),
                ValidatePassword2(),
                ValidateDob(),
                ValidatePostalCode(),
                ValidateLastNameKana(),
                ValidateFirstNameKana(),
            };
            if (!ValidateForm(this._parent, messages))
            {
                return false;
            }

            // The identity is built only after every field check passes, so a failed check keeps
            // any earlier _user. If the new identity is not valid, _user still holds it and false
            // is returned.
            this._user = new UserIdentity(EmailText, Password1Text);
            if (!this._user.IsValid)
            {
                return false;
            }
            return true;
        }
        public async Task SendMailCode()
        {
            try
            {
                // The reply is turned into text by ToMessageBox and shown with an information
                // icon. A thrown exception skips the box.
                var result = await ProtectServer.SendConfirmationMail(EmailText, CancellationToken.None);

                zalvador.Util.m.ShowMessageBox(this._parent,
                    result.ToMessageBox(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk,
                    MessageBoxDefaultButton.Button1);
            }
            catch (Exception x)
            {
                // An exception from the request or the message box goes to HandleException instead
                // of escaping this async method.
                this.HandleException(ExceptionOperationOption.None, x);
            }
        }
        public async Task<bool> RegistrationAsync()
        {
            if (!Validate())
            {
                return false;
            }

            // Other is sent whenever neither Male nor Female is checked, including when no box is
            // checked at all.
            var gender = GenderMaleChecked ? ProtectServer.Gender.Male : (GenderFemaleChecked ? ProtectServer.Gender.Female : ProtectServer.Gender.Other);
            var result = await ProtectServer.RequestAccountRegistration(EmailText, MailCodeText, Password1Text, FirstNameText, LastNameText, FirstNameKanaText, LastNameKanaText, DobText, gender, PostalCodeText, AddressText, MailYesChecked, CancellationToken.None);
            // Success returns true with no message. Only a failure shows result.Html.
            if (result.IsValid)
            {
                return true;
            }

            MessageDialogForm.ShowDialog(this._parent, result.Html, MessageBoxButtons.OK, "RegistrationAsync");
            return false;
        }

        /// <summary>
        /// base.Dispose runs first. The token source is then disposed and set to null, so a second
        /// Dispose call skips it.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            this._cts?.Dispose();
            this._cts = null;
        }
    }
}
