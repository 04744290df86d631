/*
 * Backs the account edit form. It loads the signed-in user's profile from the server, spreads the
 * reply into bindable fields, checks the edited fields and sends them back. StartAsync awaits
 * GetAsync, which stores the raw reply, or an empty string after showing the server's message.
 * SetUi then parses that reply on the parent control's thread. Validate gives four field checks to
 * ValidateForm and also requires a valid user, and UpdateAsync sends only when Validate passes.
 * Every property setter goes through SetProperty from ViewModelBase.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;
using zalvador.Ui;
using zalvador.UiUtil;
using zalvador.Util;
using zalvador.Properties;
using Newtonsoft.Json.Linq;

namespace zalvador.UiModel
{
    class AccountEditFormModel : ViewModelBase
    {
        private readonly Control _parent;
        private readonly UserIdentity _user;
        /// <summary>
        /// Holds the raw comma-separated profile reply from GetAsync. An empty value means there is
        /// nothing to parse.
        /// </summary>
        private string _userInfo;
        public string EmailText
        {
            get { return this._emailText; }
            set { this.SetProperty(ref this._emailText, value); }
        }
        public string LastNameText
        {
            get { return this._lastNameText; }
            set { this.SetProperty(ref this._lastNameText, value); }
        }
        public string FirstNameText
        {
            get { return this._firstNameText; }
            set { this.SetProperty(ref this._firstNameText, value); }
        }
        public string LastNameKanaText
        {
            get { return this._lastNameKanaText; }
            set { this.SetProperty(ref this._lastNameKanaText, value); }
        }
        public string FirstNameKanaText
        {
            get { return this._firstNameKanaText; }
            set { this.SetProperty(ref this._firstNameKanaText, value); }
        }
        public string DobText
        {
            get { return this._dobText; }
            set { this.SetProperty(ref this._dobText, value); }
        }
        public bool GenderMaleChecked
        {
            get { return this._genderMaleChecked; }
            set { this.SetProperty(ref this._genderMaleChecked, value); }
        }
        public bool GenderFemaleChecked
        {
            get { return this._genderFemaleChecked; }
            set { this.SetProperty(ref this._genderFemaleChecked, value); }
        }
        public bool GenderOtherChecked
        {
            get { return this._genderOtherChecked; }
            set { this.SetProperty(ref this._genderOtherChecked, value); }
        }
        public string PostalCodeText
        {
            get { return this._postalCodeText; }
            set { this.SetProperty(ref this._postalCodeText, value); }
        }
        public string AddressText
        {
            get { return this._addressText; }
            set { this.SetProperty(ref this._addressText, value); }
        }
        public bool MailYesChecked
        {
            get { return this._mailYesChecked; }
            set { this.SetProperty(ref this._mailYesChecked, value); }
        }
        public bool MailNoChecked
        {
            get { return this._mailNoChecked; }
            set { this.SetProperty(ref this._mailNoChecked, value); }
        }

        private string _emailText;
        private string _lastNameText;
        private string _firstNameText;
        private string _lastNameKanaText;
        private string _firstNameKanaText;
        private string _dobText;
        private bool _genderMaleChecked;
        private bool _genderFemaleChecked;
        private bool _genderOtherChecked;
        private string _postalCodeText;
        private string _addressText;
        private bool _mailYesChecked;
        private bool _mailNoChecked;

        public AccountEditFormModel(Control parent, UserIdentity user)
        {
            this._parent = parent;
            this._user = user;
        }

        public override async Task StartAsync()
        {
            await GetAsync();
            SetUi();
        }

        private void SetUi()
        {
            // Invoke runs SetUi_Xthread on the control's own thread and waits for it to finish.
            // The property setters it calls feed bound controls, and the caller after an await may
            // be on another thread.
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
            // The email is filled from the user's Id before the empty check, so it still shows
            // when the profile fetch failed.
            EmailText = this._user.Id;
            if (string.IsNullOrEmpty(this._userInfo))
            {
                return;
            }
            // The reply is flat key,value pairs, so "gender,1,zip_code,1000001" gives gender=1 and
            // zip_code=1000001. A value runs up to the next expected key, so an address such as
            // "1-1, 101" keeps its comma, and a key missing from the reply leaves its field empty.
            string[] keys = { "last_name", "first_name", "last_name_kana", "first_name_kana", "birth", "zip_code", "address", "gender", "mail_magazine" };
            string[] sp = this._userInfo.Split(',');
            var d = new Dictionary<String, String>();
            foreach (string k in keys)
            {
                // Every expected key is preset to an empty string, so the lookups below never
                // throw KeyNotFoundException.
                d[k] = "";
            }
            // key stays null until the first known key appears, so any tokens before it are
            // dropped. first marks that the next token replaces the stored value rather than being
            // appended with a comma.
            string key = null;
            bool first = false;
            for (int i = 0; i < sp.Length; i++)
            {
                if (Array.IndexOf(keys, sp[i]) >= 0)
                {
                    key = sp[i];
                    first = true;
                }
                else if (key != null)
                {
                    // Trace of "address,1-1,101": "address" sets key and first, "1-1" replaces the
                    // empty value, and "101" is appended to give "1-1,101". A repeated key sets
                    // first again, so its new value replaces the earlier one.
                    d[key] = first ? sp[i] : d[key] + "," + sp[i];
                    first = false;
                }
            }
            
            // gender and mail_magazine that are not numbers clear their choices.
            LastNameText = d["last_name"];
            FirstNameText = d["first_name"];
            LastNameKanaText = d["last_name_kana"];
            FirstNameKanaText = d["first_name_kana"];
            DobText = d["birth"];
            PostalCodeText = d["zip_code"];
            AddressText = d["address"];
            SetGender(Int32.TryParse(d["gender"], out int gender) ? gender : -1);
            SetMailMagazine(Int32.TryParse(d["mail_magazine"], out int mail) ? mail : -1);
        }

        /// <summary>
        /// 0 checks male, 1 checks female and 2 checks other. Any other number, such as -1 or 5,
        /// unchecks all three, so this call never leaves more than one box checked.
        /// </summary>
        public void SetGender(int gender)
        {
            GenderMaleChecked = gender == 0;
            GenderFemaleChecked = gender == 1;
            GenderOtherChecked = gender == 2;
        }

        /// <summary>
        /// 0 checks No and 1 checks Yes. Any other value clears both boxes.
        /// </summary>
        public void SetMailMagazine(int mail)
        {
            MailNoChecked = mail == 0;
            MailYesChecked = mail == 1;
        }

        public string ValidateLastNameKana()
        {
            // The kana field is optional. A blank or whitespace value passes, and only filled text
            // is passed to m.IsValidNameKana.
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
            // Blank passes. Otherwise the text must be exactly eight characters that parse to a
            // number from 19000000 up to, but not including, the current year times 10000. For
            // year Y the limit is Y0000, so any value in year Y or later fails.
            if (!string.IsNullOrWhiteSpace(DobText)
                && !(DobText.Length == 8 && Int64.TryParse(DobText, out Int64 num) && num >= 19000000 && num < DateTime.Now.Year * 10000))
            {
                return "生年月日が正しく入力されていません。";
            }
            return "";
        }
        public string ValidatePostalCode()
        {
            // Blank passes. Otherwise any whole number up to 9999999 passes: 1000001 passes and
            // 10000000 fails. Leading zeros are allowed, so 0123456 parses as 123456.
            if (!string.IsNullOrWhiteSpace(this.PostalCodeText)
                && !(Int64.TryParse(PostalCodeText, out Int64 num) && num <= 9999999))
            {
                return "郵便番号が正しく入力されていません。";
            }
            return "";
        }
        public bool Validate()
        {
            // Each message is an empty string when its field passed. All four are computed before
            // ValidateForm receives them.
            var messages = new[]
            {
                ValidateDob(),
                ValidatePostalCode(),
                ValidateLastNameKana(),
                ValidateFirstNameKana(),
            };
            if (!ValidateForm(this._parent, messages))
            {
                return false;
            }
            // An invalid user makes Validate fail without any message being built here.
            if (!this._user.IsValid)
            {
                return false;
            }
            return true;
        }
        public async Task GetAsync()
        {
            var result = await ProtectServer.RequestAccountInfoGet(this._user.Id, CancellationToken.None);
            if (result.IsValid)
            {
                // result.Html carries the profile text on success and the message to show on
                // failure.
                this._userInfo = result.Html;
            }
            else
            {
                MessageDialogForm.ShowDialog(this._parent,
                result.Html,
                MessageBoxButtons.OK,
                "GetAsync");
                // Clearing _userInfo makes SetUi_Xthread stop after filling the email field.
                this._userInfo = "";
            }
        }
        public async Task<bool> UpdateAsync()
        {
            if (!Validate())
            {
                return false;
            }

            // Gender falls back to Other whenever neither Male nor Female is checked, including
            // when no box is checked at all.
            var gender = GenderMaleChecked ? ProtectServer.Gender.Male : (GenderFemaleChecked ? ProtectServer.Gender.Female : ProtectServer.Gender.Other);
            // Only MailYesChecked is sent, so a checked No and no choice both send false.
            var result = await ProtectServer.RequestAccountUpdate(this._user.Id, FirstNameText, LastNameText, FirstNameKanaText, LastNameKanaText, DobText, gender, PostalCodeText, AddressText, MailYesChecked, CancellationToken.None);
            if (result.IsValid)
            {
                MessageDialogForm.ShowDialog(this._parent,
                result.Html,
                MessageBoxButtons.OK,
                "UpdateAsync");
                return true;
            }

            // Success and failure both show result.Html. Only the return value tells the caller
            // which one happened.
            MessageDialogForm.ShowDialog(this._parent, result.Html, MessageBoxButtons.OK, "UpdateAsync");
            return false;
        }
    }
}
