/*
 * Backs the DLC license key form. Validate checks a typed key and remembers it on success.
 * RegistrationAsync sends the remembered key with the user's id to the server, turns the server's
 * response code into a message and shows it in a dialog. Validate must pass before
 * RegistrationAsync is called, because the key sent is the one stored by the last successful
 * Validate.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using zalvador.Ui;
using zalvador.UiUtil;
using zalvador.Util;
using zalvador.Properties;

namespace zalvador.UiModel
{
    class DLCLicenseKeyFormModel : ViewModelBase
    {
        private readonly Control _parent;
        private readonly UserIdentity _user;
        private string _key;

        public DLCLicenseKeyFormModel(Control parent, UserIdentity user)
        {
            this._parent = parent;
            this._user = user;
        }

        public override async Task StartAsync()
        {
        }

        public string ValidateLicense(string license_id)
        {
            var result = "";
            if (!string.IsNullOrWhiteSpace(license_id))
            {
                // The key may contain only ASCII letters and digits, and none of 0, k, l, o, I, K
                // or O. For example, "AB12" passes and "AB0K" fails.
                if (Regex.IsMatch(license_id, @"[^0-9a-zA-Z]") || Regex.IsMatch(license_id, @"[0kloIKO]"))
                {
                    result = "DLCキーが正しく入力されていません。";
                }
            }
            else
            {
                result = "DLCキーが入力されていません。";
            }
            return result;
        }

        public bool Validate(string license_id)
        {
            var messages = new[]
            {
                ValidateLicense(license_id),
            };
            if (!ValidateForm(this._parent, messages))
            {
                return false;
            }

            if (!this._user.IsValid)
            {
                return false;
            }

            // _key is set only here, after both the form check and the user check pass. A failed
            // Validate leaves any earlier key in place.
            this._key = license_id;
            return true;
        }
        public async Task<bool> RegistrationAsync()
        {
            var result = await ProtectServer.RegistrationDLC(this._key, this._user.Id, CancellationToken.None);
            string error = "";
            // Code 1 reports completion and includes result.Response in the message, and code 2
            // reports an already registered DLC. Codes -3 and -4 share one message. Any code not
            // listed leaves the message empty.
            switch (result.ResponseCode)
            {
                case 1:
                    error = "「"+result.Response+"」の登録が完了しました。";
                    break;
                case 2:
                    error = "このDLCはすでに登録されています。";
                    break;
                case -1:
                    error = "入力されたライセンスキーは既に使用されています。";
                    break;
                case -2:
                    error = "このDLCを利用するには、対応する製品本体が必要です。";
                    break;
                case -4:
                case -3:
                    error = "入力されたライセンスキーは無効です。内容をご確認ください。";
                    break;
                case -8:
                    error = "リクエスト回数の上限を超えました。\r\nしばらく時間を置いてから、もう一度お試しください。";
                    break;
                case -9:
                    error = "エラーが発生しました。時間をおいてもう一度お試しください。\r\n解決しない場合は、入力したキーを添えて弊社サポートまでお問い合わせください。";
                    break;
            }
            if (!result.IsValid)
            {
                MessageDialogForm.ShowDialog(this._parent,
                error,
                MessageBoxButtons.OK,
                "RegistrationAsync");
                return true;
            }

            MessageDialogForm.ShowDialog(this._parent, error, MessageBoxButtons.OK, "RegistrationAsync");
            return false;
        }
    }
}
