/*
 * Backs the DLC information form for one installed game. It shows the game's name as the title and
 * fetches, for the game's product id, the DLC list and two page URLs from the server. StartAsync
 * sets the title on the control's thread and then awaits the DLC list. The list arrives as
 * comma-separated pairs and is stored as two-element arrays in DlcInfoAry. GetPurchaseUrlAsync and
 * GetDetailUrlAsync each fill one URL property on success. On failure the server's text is shown
 * in a dialog and the property keeps its previous value.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Collections.Generic;
using zalvador.Ui;
using zalvador.UiUtil;
using zalvador.Util;

namespace zalvador.UiModel
{
    class DlcInformationFormModel : ViewModelBase
    {
        private readonly Control _parent;
        private readonly UserIdentity _user;
        private readonly Installation _install;

        /// <summary>
        /// Each inner array holds exactly two strings, in the order the server sent them.
        /// </summary>
        private string[][] _dlcInfoAry;
        public string[][] DlcInfoAry
        {
            get { return this._dlcInfoAry; }
            set { this.SetProperty(ref this._dlcInfoAry, value); }
        }

        private string _title;
        public string Title
        {
            get { return this._title; }
            set { this.SetProperty(ref this._title, value); }
        }

        private string _purchaseUrl;
        public string PurchaseUrl
        {
            get { return this._purchaseUrl; }
            set { this.SetProperty(ref this._purchaseUrl, value); }
        }
        private string _detailUrl;
        public string DetailUrl
        {
            get { return this._detailUrl; }
            set { this.SetProperty(ref this._detailUrl, value); }
        }
        public DlcInformationFormModel(Control parent, Installation install, UserIdentity user)
        {
            this._parent = parent;
            this._user = user;
            this._install = install;
        }

        public override async Task StartAsync()
        {
            // The title is set before the network call, so the form shows it while the list loads.
            SetUI();
            await GetDlcInfoAsync();
        }

        private void SetUI()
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
            Title = this._install.RefGame.Manifest.Name;
        }

        private async Task GetDlcInfoAsync()
        {
            var result = await ProtectServer.GetDlcInfo(this._install.RefGame.Manifest.ProductId,this._user.Id, CancellationToken.None);
            if (result.IsValid)
            {
                // A valid but empty reply leaves DlcInfoAry unchanged, which is null if it was
                // never set.
                if (string.IsNullOrEmpty(result.Html))
                {
                    return;
                }
                string[] sp = result.Html.Split(',');
                var list = new List<string[]>();
                // The condition i + 1 < sp.Length keeps only whole pairs: "a,b,c,d,e" gives [a,b]
                // and [c,d], and the trailing e is dropped. Every comma splits, so no value can
                // contain a comma.
                for (int i = 0; i + 1 < sp.Length; i += 2)
                {
                    list.Add(new[] { sp[i], sp[i + 1]});
                }
                DlcInfoAry = list.ToArray();
            }
            else
            {
                MessageDialogForm.ShowDialog(this._parent,
                result.Html,
                MessageBoxButtons.OK,
                "GetDlcInfoAsync");
            }
        }
        public async Task GetPurchaseUrlAsync()
        {
            var result = await ProtectServer.GetDlcPurchasePageUrl(this._install.RefGame.Manifest.ProductId, CancellationToken.None);
            if (result.IsValid)
            {
                // result.Html carries the URL on success and the message text on failure.
                // GetDetailUrlAsync follows the same pattern for DetailUrl.
                PurchaseUrl = result.Html;
            }
            else
            {
                MessageDialogForm.ShowDialog(this._parent,
                result.Html,
                MessageBoxButtons.OK,
                "GetPurchaseUrlAsync");
            }
        }
        public async Task GetDetailUrlAsync()
        {
            var result = await ProtectServer.GetProductPageUrl(this._install.RefGame.Manifest.ProductId, CancellationToken.None);
            if (result.IsValid)
            {
                DetailUrl = result.Html;
            }
            else
            {
                MessageDialogForm.ShowDialog(this._parent,
                result.Html,
                MessageBoxButtons.OK,
                "GetDetailUrlAsync");
            }
        }
    }
}
