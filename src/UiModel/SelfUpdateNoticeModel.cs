/*
 * Drives the dialog that applies a launcher update found by SelfUpdateCheck, using the UpdateTool
 * passed to the constructor. StartDownloadAsync runs step 3, whose progress is shown on the
 * verification bar, and then step 4, whose progress is shown on the download bar. Cancel cancels
 * the source those steps share. The OK button is enabled only after both steps have run.
 */
using zalvador.UiUtil;
using zalvador.Ui;
using zalvador.Util;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace zalvador.UiModel
{
    internal class SelfUpdateNoticeModel : ViewModelBase
    {
        /// <summary>
        /// Arrives having already run steps 1 and 2, because SelfUpdateCheck runs both before
        /// raising OnSelfUpdate.
        /// </summary>
        private readonly UpdateTool _utool;

        #region BindingProperties

        private string _title;
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        private bool _okEnabled;
        public bool OkEnabled
        {
            get => _okEnabled;
            set => SetProperty(ref _okEnabled, value);
        }

        private bool _cancelEnabled;
        public bool CancelEnabled
        {
            get => _cancelEnabled;
            set => SetProperty(ref _cancelEnabled, value);
        }

        private string _verifyProgressText;
        public string VerifyProgressText
        {
            get => _verifyProgressText;
            set => SetProperty(ref _verifyProgressText, value);
        }

        private int _verifyProgressPercent;
        public int VerifyProgressPercent
        {
            get => _verifyProgressPercent;
            set => SetProperty(ref _verifyProgressPercent, value);
        }

        private bool _verifyComplete;
        public bool VerifyComplete
        {
            get => _verifyComplete;
            set => SetProperty(ref _verifyComplete, value);
        }

        private string _downloadProgressText;
        public string DownloadProgressText
        {
            get => _downloadProgressText;
            set => SetProperty(ref _downloadProgressText, value);
        }

        private int _downloadProgressPercent;
        public int DownloadProgressPercent
        {
            get => _downloadProgressPercent;
            set => SetProperty(ref _downloadProgressPercent, value);
        }

        private bool _downloadComplete;
        public bool DownloadComplete
        {
            get => _downloadComplete;
            set => SetProperty(ref _downloadComplete, value);
        }

        #endregion BindingProperties

        private CancellationTokenSource _cts;

        public SelfUpdateNoticeModel(UpdateTool utool)
        {
            _utool = utool;
        }

        /// <summary>
        /// Both buttons stay disabled until StartDownloadAsync runs.
        /// </summary>
        public override async Task StartAsync()
        {
            this.OkEnabled = false;
            this.CancelEnabled = false;
        }

        public async Task<DialogResult> StartDownloadAsync(Form parent)
        {
            // Any previous source is disposed first, so each call works with a fresh one.
            _cts?.Dispose();
            _cts = new CancellationTokenSource();
            // Step 4 receives this local copy, so it keeps the source this call created.
            var lcts = _cts;
            var ct = lcts.Token;

            this.CancelEnabled = true;
            await _utool.Step3UpdateFileOutDirAsync(VerifyProgressCallback, ct);

            // Cancellation is checked only here. Once step 3 finishes uncancelled, the method goes
            // on to step 4 and ends with OK.
            if (ct.IsCancellationRequested)
            {
                return DialogResult.Cancel;
            }

            this.VerifyProgressPercent = 100;
            this.VerifyComplete = true;

            await _utool.Step4DownloadUpdatedFilesAsync(parent, DownloadProgressCallback, lcts);

            this.DownloadProgressPercent = 100;
            this.DownloadComplete = true;

            this.CancelEnabled = false;
            this.OkEnabled = true;

            return DialogResult.OK;
        }

        /// <summary>
        /// Also disables the Cancel button at once.
        /// </summary>
        public void Cancel()
        {
            _cts?.Cancel();
            this.CancelEnabled = false;
        }

        /// <summary>
        /// Percentages are copied straight to the bound properties; the two callbacks keep the two
        /// bars apart.
        /// </summary>
        private void VerifyProgressCallback(UpdateProgressArg e)
        {
            this.VerifyProgressPercent = e.ProgressPercentage;
        }

        private void DownloadProgressCallback(UpdateProgressArg e)
        {
            this.DownloadProgressPercent = e.ProgressPercentage;
        }

        public override void Dispose()
        {
            base.Dispose();
            _cts?.Dispose();
            this._cts = null;
        }
    }
}
