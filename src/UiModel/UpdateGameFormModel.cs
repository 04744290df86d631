/*
 * Backs the dialog that updates one installation to a target version, or repairs it when the
 * target equals its current version. StartDownloadAsync opens a session on the game file
 * connection. It hands the installation, the target, this model's progress callback and a fresh
 * cancellation source to UpdateGameTool. A successful run stamps the game's registry UpdateDate
 * with the current time, which MainFormModel sorts by, and ends with OK. Any other outcome ends
 * with Cancel.
 */
using zalvador.UiUtil;
using zalvador.Ui;
using zalvador.Util;
using zalvador.FileUtil;
using zalvador.JsonStructs;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace zalvador.UiModel
{
    internal class UpdateGameFormModel : ViewModelBase
    {
        /// <summary>
        /// The installation whose RefVersion, SaveData and RefGame are read and updated.
        /// </summary>
        private readonly Installation _install;

        private readonly zalvador.JsonStructs.GameVersion _toGameVersion;
        public UpdateGameFormModel(Installation install, zalvador.JsonStructs.GameVersion toGameVersion)
        {
            _install = install;

            _toGameVersion = toGameVersion;
        }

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

        private string _okTextOriginal;

        private string _okText;
        public string OkText
        {
            get => _okText;
            set => SetProperty(ref _okText, value);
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

        /// <summary>
        /// The initial OkText is kept in _okTextOriginal before it is replaced. The OK button
        /// starts enabled and Cancel starts disabled.
        /// </summary>
        public override async Task StartAsync()
        {
            this.OkEnabled = true;
            this._okTextOriginal = this.OkText;
            this.OkText = "OK";
            this.CancelEnabled = false;
        }

        /// <summary>
        /// OK is disabled and Cancel enabled for the duration of the run.
        /// </summary>
        public async Task<DialogResult> StartDownloadAsync(Form parent)
        {
            this.OkEnabled = false;
            this.CancelEnabled = true;

            try
            {
                // The old source is disposed before a new one is created, so the dialog can start
                // a run more than once.
                this._cts?.Dispose();
                this._cts = new CancellationTokenSource();

                using (var session = GlobalValues.GameFileConn.CreateSession())
                {
                    session.Open();
                    // Different version keys mean an update and equal keys a repair of the
                    // installed version. The title shows the key from the save data.
                    if (_install.RefVersion.Version.VersionKey != _toGameVersion.VersionKey)
                    {
                        this.Title = $"Updating version {_install.SaveData.VersionKey} to version {_toGameVersion.VersionKey}";
                    }
                    else
                    {
                        this.Title = $"Repairing version {_install.SaveData.VersionKey}";
                    }

                    UpdateGameTool updateTool = new UpdateGameTool(_install, _toGameVersion);
                    // True means success. A false result falls through to the Cancel return below
                    // once the session has been closed.
                    bool result = await updateTool.UpdateAsync(parent, session, this.Callback, SetUi, this._cts);

                    if (result)
                    {
                        this.DownloadComplete = true;
                        this.DownloadProgressPercent = 100;
                        this.OkText = "OK";
                        this.OkEnabled = true;
                        this.CancelEnabled = false;

                        // Stored as DateTime.Now.ToString() in the current culture.
                        // GetDateSortOrder parses it back with DateTime.TryParse for
                        // SortType.Update.
                        this._install.RefGame.Registry.UpdateDate = DateTime.Now.ToString();

                        return DialogResult.OK;
                    }
                }
            }
            finally
            {
                // Runs on every exit, including exceptions thrown by the session or the update, so
                // Cancel is not left enabled.
                CancelEnabled = false;
            }
            return DialogResult.Cancel;
        }

        private void SetUi()
        {

        }
        /// <summary>
        /// Set 1 routes progress to the verification bar and marks it complete at 100 or more. Any
        /// other Set value goes to the download bar, whose completion is set only in
        /// StartDownloadAsync.
        /// </summary>
        private void Callback(UpdateProgressArg e)
        {
            if (e.Set == 1)
            {
                this.VerifyProgressPercent = e.ProgressPercentage;

                if (e.ProgressPercentage >= 100)
                {
                    this.VerifyComplete = true;
                }
            }
            else
            {
                this.DownloadProgressPercent = e.ProgressPercentage;
            }
        }

        /// <summary>
        /// Cancels the source handed to UpdateGameTool, then disables the Cancel button.
        /// </summary>
        public void Cancel()
        {
            this._cts?.Cancel();
            this.CancelEnabled = false;
        }

        public override void Dispose()
        {
            base.Dispose();
            _cts?.Dispose();
            this._cts = null;
        }
    }
}
