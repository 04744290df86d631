using zalvador.UiModel;
using zalvador.Util;
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace zalvador.Ui
{
    internal partial class DlcInformationForm : Form
    {
        readonly DlcInformationFormModel _model;

        public DlcInformationForm(Installation install, UserIdentity user)
        {
            InitializeComponent();
            _model = new DlcInformationFormModel(this, install, user);
        }

        private async void DlcInformationForm_Load(object sender, EventArgs e)
        {
            _model.OnException += ModelException;

            lblTitle.DataBindings.Add("Text", _model, "Title");
            btnPurchase.Click += btnPurchase_Click;
            btnDetail.Click += btnDetail_Click;

            await _model.StartAsync();
            // The list is complete once StartAsync has returned, so it is read once here.
            foreach (var dlc in _model.DlcInfoAry ?? new string[0][])
            {
                lvDlc.Items.Add(new ListViewItem(dlc));
            }
        }

        private async void btnPurchase_Click(object sender, EventArgs e)
        {
            await m.RetrySectionAsync(this, async () =>
            {
                await _model.GetPurchaseUrlAsync();
                if (!string.IsNullOrEmpty(_model.PurchaseUrl))
                {
                    Process.Start(_model.PurchaseUrl);
                }
            });
        }

        private async void btnDetail_Click(object sender, EventArgs e)
        {
            await m.RetrySectionAsync(this, async () =>
            {
                await _model.GetDetailUrlAsync();
                if (!string.IsNullOrEmpty(_model.DetailUrl))
                {
                    Process.Start(_model.DetailUrl);
                }
            });
        }

        void ModelException(UiUtil.ViewModelBase sender, UiUtil.ExceptionArgs e)
        {
            if (e.Error is TaskCanceledException)
            {
                return;
            }
            e.Result = m.ShowMessageBox(this, e.Error, MessageBoxButtons.RetryCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }
    }
}
