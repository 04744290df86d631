/*
 * Activates or returns the licence key of one installed game through the licence service, using
 * the signed-in user's Id, and records the outcome in the game's registry entry. Each call reports
 * a failure in a dialog over the parent control and returns false, leaving the stored key
 * unchanged.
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
    /// <summary>
    /// Licence activation and return for one installed product; refusals are shown to the user.
    /// </summary>
    internal class ActivationFormModel : ViewModelBase
    {
        private readonly Control _parent;
        private readonly UserIdentity _user;
        private readonly Installation _install;

        public ActivationFormModel(Control parent, UserIdentity user, Installation install)
        {
            this._parent = parent;
            this._user = user;
            this._install = install;
        }

        public string Title => this._install.RefGame.Manifest.Name;

        public string LicenseKey => this._install.RefGame.Registry.LicenseKey;

        private string ProductId => this._install.RefGame.Manifest.ProductId;

        public async Task<bool> ActivateAsync(string key)
        {
            // A blank or whitespace key is refused here, without any request.
            if (string.IsNullOrWhiteSpace(key))
            {
                MessageDialogForm.ShowDialog(this._parent, "ライセンスキーが入力されていません。", MessageBoxButtons.OK, "ActivateAsync");
                return false;
            }
            // The request cannot be cancelled, and Check shows any refusal.
            if (!Check(await ProtectServer.ActivateLicense(ProductId, key, this._user.Id, CancellationToken.None), "ActivateAsync"))
            {
                return false;
            }
            // The key and purchase time are written only after the service accepts the key.
            this._install.RefGame.Registry.LicenseKey = key;
            this._install.RefGame.Registry.PurchaseDate = DateTime.Now.ToString();
            return true;
        }

        public async Task<bool> RelinquishAsync()
        {
            // The key sent back is the stored one, so it must still be set when this runs.
            if (!Check(await ProtectServer.ReturnLicense(ProductId, LicenseKey, this._user.Id, CancellationToken.None), "RelinquishAsync"))
            {
                return false;
            }
            // Once the service accepts the return, LicenseKey reads null.
            this._install.RefGame.Registry.LicenseKey = null;
            return true;
        }

        private bool Check(PhpResult result, string caller)
        {
            // Response is the exception's message when there is one, and the reply text otherwise.
            if (!result.IsValid)
            {
                MessageDialogForm.ShowDialog(this._parent, result.Response, MessageBoxButtons.OK, caller);
            }
            return result.IsValid;
        }
    }
}
