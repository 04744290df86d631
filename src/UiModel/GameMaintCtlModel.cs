/*
 * Drives one installed game's maintenance panel: it holds the bindable button states and note
 * text, decides them from login, licence, free-product, version and file checks, and launches the
 * game. StartAsync must run first, since it sets the manual path that SetUi_Xthread and the
 * watchers read, then starts the file watchers and a first refresh. ProcessState walks the State
 * steps in order and prompts through the OnLogin, OnLicense and OnUpgrade callbacks only on
 * requested runs. RefreshControlAsync re-reads the files and licence status after every step.
 * Watcher events, uninstall and refresh share a counter that drops nested refreshes while one is
 * running.
 */
using static Protect.ActivationForm;
using GameVersion = zalvador.JsonStructs.GameVersion;
using zalvador.JsonStructs;
using zalvador.Ui;
using zalvador.Util;
using zalvador.UiUtil;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace zalvador.UiModel
{
	internal class GameMaintCtlModel : ViewModelBase
	{
		#region Fields

		/// <summary>
		/// Callbacks the view assigns. OnLogin is invoked only on requested runs of ProcessState,
		/// but OnUpgrade and OnLicense are also called directly by UpgradeAsync and
		/// ReturnLicenseAsync, so each needs a handler before those paths run.
		/// </summary>
		public Func<Installation, Function, DialogResult> OnLicense;
		public Func<UpgradeArgs, Task<DialogResult>> OnUpgrade;
		public Func<DialogResult> OnLogin;

		private readonly Control _parent;
		private readonly MainFormModel _main;
		private readonly GameManager _mgr;
		private readonly Installation _install;

		private bool _isReady;
		/// <summary>
		/// Game exe returned by UpdateGameTool.IsInstallValid, or null. StartGame launches it,
		/// UninstallAsync passes it on, and UninstallEnabled depends on its directory existing.
		/// </summary>
		private FileInfo _exeFi;
		private FileInfo _logFile;
		private FileSystemWatcher _logFileWatcher;
		private FileInfo _manualFile;
		private FileSystemWatcher _manualFileWatcher;
		private FileSystemWatcher _exeFileWatcher;

		private bool _isProductFree;
		/// <summary>
		/// Set only by the CheckLicense step of ProcessState, and read by SetUi_Xthread to gate
		/// UpdateEnabled; RefreshControlAsync does not change it.
		/// </summary>
		private bool _isLicenseValid;
		private bool _isUpgradeable;
		/// <summary>
		/// Newer version reported by the manager, or null when there is none; it is kept in step
		/// with _isUpgradeable and used by UpgradeAsync as the target.
		/// </summary>
		private GameVersion _upgradeVersion;
		private string _title;
		private string _notes;
		private Color _notesColor;
		private bool _startEnabled;
		private string _startText;
		private bool _updateEnabled;
		private bool _licenseEnabled;
		private bool _uninstallEnabled;
		private bool _repairEnabled;
		private bool _otherEnabled;
		private bool _logEnabled;
		private bool _manualEnabled;
		private bool _dlcEnabled;
		private bool _questionnaireEnabled;
		private bool _isVersionAvailable;

        public override string ToString()
		{
			return string.Format("{0}", _install);
		}

		public MainFormModel Main
		{
			get { return _main; }
		}

		public Installation Install
		{
			get { return _install; }
		}

		public string Title
		{
			get { return _title; }
			set { SetProperty(ref _title, value); }
		}

		public string Notes
		{
			get { return _notes; }
			set { SetProperty(ref _notes, value); }
		}

		public Color NotesColor
		{
			get { return _notesColor; }
			set { SetProperty(ref _notesColor, value); }
		}

        public bool StartEnabled
		{
			get { return _startEnabled; }
			set { SetProperty(ref _startEnabled, value); }
		}

		public string StartText
		{
			get { return _startText; }
			set { SetProperty(ref _startText, value); }
		}

		public bool UpdateEnabled
		{
			get { return _updateEnabled; }
			set { SetProperty(ref _updateEnabled, value); }
		}

		public bool LicenseEnabled
		{
			get { return _licenseEnabled; }
			set { SetProperty(ref _licenseEnabled, value); }
		}

		public bool UninstallEnabled
		{
			get { return _uninstallEnabled; }
			set { SetProperty(ref _uninstallEnabled, value); }
		}

		public bool RepairEnabled
		{
			get { return _repairEnabled; }
			set { SetProperty(ref _repairEnabled, value); }
		}

		public bool OtherEnabled
		{
			get { return _otherEnabled; }
			set { SetProperty(ref _otherEnabled, value); }
		}

		public bool LogEnabled
		{
			get { return _logEnabled; }
			set { SetProperty(ref _logEnabled, value); }
		}

		public bool ManualEnabled
		{
			get { return _manualEnabled; }
			set { SetProperty(ref _manualEnabled, value); }
		}
		public bool DlcEnabled
		{
			get { return _dlcEnabled; }
			set { SetProperty(ref _dlcEnabled, value); }
		}

        public bool QuestionnaireEnabled
		{
			get { return _questionnaireEnabled; }
			set { SetProperty(ref _questionnaireEnabled, value); }
		}

		public bool IsVersionAvailable
		{
			get { return _isVersionAvailable; }
			set { SetProperty(ref _isVersionAvailable, value); }
		}

        #endregion

        #region Methods
        public GameMaintCtlModel(Control parent, MainFormModel main, GameManager mgr, Installation install)
		{
			_parent = parent;
			_main = main;
			_mgr = mgr;
			_install = install;
		}

        public override async Task StartAsync()
        {
            // Order matters: _manualFile must be set before the watchers are created and before
            // any SetUi call, since both read it without a null check.
            _manualFile = m.FileCombine(_install.InstallDir, _install.RefGame.Manifest.ManualFile);
            SetupFileWatchers();
            await RefreshControlAsync(CancellationToken.None);
        }

		private void SetUi()
		{
			// Invoke blocks the calling thread until the UI thread has applied the values, so
			// callers see the updated properties once SetUi returns.
			if(_parent.InvokeRequired)
			{
				_parent.Invoke(new MethodInvoker(SetUi_Xthread));
				return;
			}
			SetUi_Xthread();
		}

		private void SetUi_Xthread()
		{
            // Update needs a newer version, a licence checked valid in ProcessState and a playable
            // version. Until ProcessState has run, _isLicenseValid is false, so the button stays
            // off.
            UpdateEnabled = _isUpgradeable && _isLicenseValid && IsVersionAvailable;

			// Exists reflects the FileInfo's last Refresh, which RefreshControlAsync and
			// OpenManual perform.
			ManualEnabled = _manualFile.Exists;

			// _state is None until ProcessState first runs, so start stays disabled after
			// StartAsync alone.
			StartEnabled = _state != State.None && IsVersionAvailable;
            UninstallEnabled = _exeFi?.Directory?.Exists == true;
            // Other is on when any one of its sub-actions is on; DlcEnabled and
            // QuestionnaireEnabled come from the last licence check in RefreshControlAsync.
            OtherEnabled = ManualEnabled || UninstallEnabled || DlcEnabled || QuestionnaireEnabled;

			Title = _install.RefGame.Manifest.Name;

			// Notes take the first case that matches: no licence, then no playable version, then
			// the version line, with an upgrade notice when one is known.
			if(!LicenseEnabled)
			{//未購入
				NotesColor = Color.IndianRed;
				Notes = "未購入";
			}
            else if (!IsVersionAvailable)
            {//プレイ不可
                NotesColor = Color.IndianRed;
                Notes = "現時点ではプレイできません";
            }
            else
			{//通常
				NotesColor = SystemColors.Control;
				if(_isUpgradeable)
				{//アップデートあり
                    // For example, upgrade version V2 over installed V1 puts V2 in the brackets
                    // and V1 on the next line, each formatted by ToOfficialVersion.
                    Notes = "新しいバージョン（" + _upgradeVersion.ToOfficialVersion() + "）があります。\n" + _install.RefVersion.Version.ToOfficialVersion();
				}
				else
				{//最新バージョン
					Notes = _install.RefVersion.Version.ToOfficialVersion();
				}
			}
		}

		public void SetVisible(bool visible)
		{
			_parent.Visible = visible;
		}
		//3 ゲーム処理
		private State _state;

        /// <summary>
        /// State loop. Each case either sets the next state and continues, or stops with break or
        /// return. Whichever way it leaves, the inner finally refreshes the controls. The loop ends
        /// only on reaching AllowPlay or on an exit path. requested is false for automatic checks,
        /// and then no prompt is shown.
        /// </summary>
        public async Task ProcessState(bool requested, bool initialInstall, bool startGameIfOk, CancellationToken ct)
        {
            try
            {
                // Every call restarts from the login check, so each step is verified again even if
                // an earlier run passed it.
                _state = State.CheckLogin;
                while(_state != State.AllowPlay)
                {
                    // The inner finally runs on continue, break and return alike, so the panel is
                    // refreshed after each step, including the step that reaches AllowPlay.
                    try
                    {
                        switch(_state)
                        {
                            case State.CheckLogin:
                                SetUi();
                                if(!await _main.IsUserLoggedIn())
                                {
                                    // An automatic run, or a cancelled login prompt, ends the run.
                                    // Otherwise the update check runs and the state stays
                                    // CheckLogin, so the login test repeats until it passes or the
                                    // user cancels.
                                    if(!requested || OnLogin() == DialogResult.Cancel)
                                    {
                                        return;
                                    }
                                    //再取得
                                    await _main.CheckForUpdateAsync(ct);
                                    continue;
                                }
                                _state = State.CheckLicense;
                                continue;
                            case State.CheckLicense:
                                SetUi();
                                // Upgrade info is cleared here and recomputed by the refresh that
                                // follows this step.
                                _upgradeVersion = null;
                                _isUpgradeable = false;
                                UpdateEnabled = false;
                                _isProductFree = await VerifyProductFree();
                                if (_isProductFree)
                                {//フリー製品なので認証不要
                                    _isLicenseValid = true;
                                    _state = State.CheckForNewVersion;
                                    continue;
                                }
                                // The key comes from the signed-in account when it carries keys,
                                // else from the registry. For example, an account without login
                                // keys and an empty registry key goes straight to the unlicensed
                                // branch with no server call.
                                string licenseKey = Main.User.IsUsingLoginLicenseKeys ? Main.User.GetLicenseKey(_install.RefGame.Manifest.ProductId) : _install.RefGame.Registry.LicenseKey;
                                if(string.IsNullOrWhiteSpace(licenseKey))
                                {//レジストリにキーが保存されていないので未購入
                                    _isLicenseValid = false;
                                }
                                else
                                {//キーがあるけど有効かわからない
                                    // An exception from this call is not caught here; it leaves
                                    // the loop through both finally blocks and reaches the caller.
                                    _isLicenseValid = (await ProtectServer.VerifyLicense(_install.RefGame.Manifest.ProductId, licenseKey, Main.User.Id, CancellationToken.None)).IsValid;
                                }
                                if(!_isLicenseValid)
                                {//キーは無効だった
                                    if(requested)
                                    {//購入or認証画面へ遷移する
                                        // After the licence dialog the state is not advanced; the
                                        // break below ends the run, so the licence is checked
                                        // again only on the next call.
                                        OnLicense(_install, Function.CreateKey);
                                        await _main.CheckForUpdateAsync(ct);
                                    }
                                }
                                else
                                {//キーは有効だけど更新が必要かも
                                    // Storing the accepted key in the registry lets
                                    // RefreshControlAsync validate it again, since that method
                                    // reads only the registry key.
                                    _install.RefGame.Registry.LicenseKey = licenseKey;
                                    _state = State.CheckForNewVersion;
                                    continue;
                                }
                                break;
                            case State.CheckForNewVersion:
                                SetUi();
                                _upgradeVersion = _mgr.IsUpgradeAvailable(_install.RefVersion.Version);
                                // Automatic runs skip the upgrade prompt even when a newer version
                                // exists.
                                if(_upgradeVersion == null || !requested)
                                {//保存されているバージョンが最新バージョン
                                    _state = State.CheckInstalledFiles;
                                    continue;
                                }
                                else
                                {//バージョン更新が必要っぽい
                                    UpgradeArgs args = new UpgradeArgs(_install, _upgradeVersion)
                                    {
                                        AllowCancel = true,
                                        ShowConfirmation = true
                                    };
                                    // Only a Cancel result stops the run; any other result goes on
                                    // to the file check.
                                    if(await OnUpgrade(args) == DialogResult.Cancel)
                                    {//更新は必要だが更新しない
                                        break;
                                    }
                                }
                                _state = State.CheckInstalledFiles;
                                continue;
                            case State.CheckInstalledFiles:
                                SetUi();
                                // Returns the exe when the installed files check out, otherwise
                                // null; Refresh drops any cached existence state before the test.
                                _exeFi = await UpdateGameTool.IsInstallValid(_install, ct);
                                _exeFi?.Refresh();
                                _isReady = _exeFi != null && _exeFi.Exists;
                                if(!_isReady)
                                {//対象ファイルがおかしい
                                    if(!requested)
                                    {//人がボタンを押したわけではないので更新をしない
                                        break;
                                    }
                                    UpgradeArgs args = new UpgradeArgs(_install, _install.RefVersion.Version)
                                    {
                                        ShowConfirmation = true,
                                        DisplayMessage = _install.RefGame.Manifest.Name + "の起動にはファイルチェックが必要です。\nファイルチェックを行いますか？",
                                        ProcessMessage = "ファイルチェックをしています。\nしばらくお待ちください。"
                                    };
                                    var result = await OnUpgrade(args);
                                    // Yes or OK repeats this same step, so the files are checked
                                    // again after the repair; any other result ends the run.
                                    if(result != DialogResult.Yes && result != DialogResult.OK)
                                    {//対象ファイルがおかしいので更新は必要だが更新しない
                                        break;
                                    }
                                    _state = State.CheckInstalledFiles;
                                    continue;
                                }
                                _state = State.CheckAutoPlay;
                                continue;
                            case State.CheckAutoPlay:
                                SetUi();
                                // AllowPlay is set first so the continue below ends the loop
                                // whether or not the game starts.
                                _state = State.AllowPlay;
                                // If StartGame fails, it has already shown the error and returns
                                // false, and the run ends at AllowPlay without saving the play
                                // date.
                                if(startGameIfOk && StartGame())
                                {//ゲームスタート
                                    _install.SaveData.LastPlayedDate = DateTime.Now;
                                    await _install.Mgr.SaveManifestAsync(ct);

                                    if (_isProductFree)
                                    {//フリー製品：サーバーへアカウント通知
                                        await RequestFreeProductAccountRegistration();
                                    }
                                    
                                    // Reached only after the play date is saved and, for free
                                    // products, after the registration request has finished.
                                    Program.Exit(ReturnCodes.Ok);
                                }
                                continue;
                            default:
                                return;
                         
                        }
                        // Reached only through a break in a case above; such a stop ends the run
                        // after the refresh in finally.
                        return;
                    }
                    finally
                    {
                        await RefreshControlAsync(ct);
                    }
                }
            }
            finally
            {
                // Set on every exit, exceptions included, from LicenseEnabled as the last refresh
                // left it.
                StartText = LicenseEnabled ? "起動" : "登録";
            }
        }

        private async Task RefreshControlAsync(CancellationToken ct)
        {
            // Raises the suppression counter so watcher events arriving during the checks are
            // dropped instead of starting a nested refresh.
            IsFileWatchEnabled = false;
			try
			{
                // FileInfo and DirectoryInfo cache their state, so each is refreshed before
                // SetUi_Xthread reads Exists.
                _install.InstallDir.Refresh();
                _logFile?.Refresh();
                _manualFile.Refresh();
                _exeFi = await UpdateGameTool.IsInstallValid(_install, ct);
                _exeFi?.Refresh();
                _isReady = _exeFi != null && _exeFi.Exists;
                // Upgrade availability is recomputed here from the installed version, replacing
                // whatever ProcessState left.
                _upgradeVersion = _mgr.IsUpgradeAvailable(_install.RefVersion.Version);
                _isUpgradeable = _upgradeVersion != null;
				IsVersionAvailable = true;

				// Cleared through the property, so a licence that was enabled before shows as
				// disabled unless it is set again further down or by ValidateLicense.
				LicenseEnabled = false;

				// A server error makes VerifyProductFree return false after a dialog, so the
				// product is then treated as paid.
				_isProductFree = await VerifyProductFree();
				if(_isProductFree)
				{//フリー製品のため認証不要
					// A free product gets a purchase date the first time it is seen, stored as the
					// current local time string; an existing date is kept.
					if(string.IsNullOrWhiteSpace(_install.RefGame.Registry.PurchaseDate))
                    {
						_install.RefGame.Registry.PurchaseDate = DateTime.Now.ToString();
                    }
					LicenseEnabled = true;
					DlcEnabled = false;
					QuestionnaireEnabled = false;
				}
				else if(_main.User.IsValid && !string.IsNullOrWhiteSpace(_install.RefGame.Registry.LicenseKey))
                { 
					// Paid products are validated only when the user is valid and the registry
					// holds a key. Otherwise LicenseEnabled stays false, and DlcEnabled and
					// QuestionnaireEnabled keep their previous values.
					await ValidateLicense();
				}
                SetUi();
			}
			finally
			{
                // Lowered in finally so a failed check still restores watching; the counter must
                // end where it started.
                IsFileWatchEnabled = true;
            }
		}

		public async Task CheckForUpdate(CancellationToken ct)
		{
			if(!IsFileWatchEnabled)
			{
				return;
			}
			IsFileWatchEnabled = false;
			try
			{
			}
			finally
			{
				IsFileWatchEnabled = true;
			}
		}

        public override void Dispose()
        {
            base.Dispose();
            // Disposing the watchers stops their events from reaching FileWatcherOnEvent.
            _cts?.Dispose();
            _cts = null;
            _manualFileWatcher?.Dispose();
            _exeFileWatcher?.Dispose();
        }

        private async Task ValidateLicense()
		{
            try
            {
                var result = await ProtectServer.VerifyLicense(_install.RefGame.Manifest.ProductId, _install.RefGame.Registry.LicenseKey, _main.User.Id,CancellationToken.None);
				// The three flags follow the one server result together. On an exception none of
				// them change, so LicenseEnabled stays as RefreshControlAsync cleared it.
				LicenseEnabled = result.IsValid;
				DlcEnabled = result.IsValid;
				QuestionnaireEnabled = result.IsValid;
            }
            catch (Exception e)
            {
				MessageDialogForm.ShowDialog(_parent, e.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// フリー製品を判定する
        /// </summary>
        private async Task<bool> VerifyProductFree() 
		{
			try
			{
				var result = await ProtectServer.VerifyProductFree(_install.RefGame.Manifest.ProductId, CancellationToken.None);
				// An IsValid server result means the product is free; any exception is shown to
				// the user and yields false.
				return result.IsValid;
			}
			catch (Exception e)
			{
				MessageDialogForm.ShowDialog(_parent, e.Message, MessageBoxButtons.OK);
			}
			return false;
		}

		/// <summary>
		/// フリー製品のアカウント登録依頼
		/// </summary>
		private async Task RequestFreeProductAccountRegistration()
        {
			try
			{
				// Failures are only shown, so a registration error does not stop the exit that
				// follows in ProcessState.
				await ProtectServer.RequestFreeProductAccountRegistration(_main.User.Id, _install.RefGame.Manifest.ProductId, CancellationToken.None);
			}
			catch (Exception e)
			{
				MessageDialogForm.ShowDialog(_parent, e.Message, MessageBoxButtons.OK);
			}
		}


		private void SetupFileWatchers()
        {
            // Local helper that watches one name in one directory, without subdirectories, for
            // create, change, delete and rename.
            FileSystemWatcher CreateWatcher(string dir, string name, FileSystemEventHandler handler, RenamedEventHandler rhandler)
            {
                FileSystemWatcher wa = new FileSystemWatcher(dir)
                {
                    Filter = name
                };
                wa.Created += handler;
                // FileWatcherOnEvent takes FileSystemEventArgs, which RenamedEventArgs derives
                // from, so the same method serves as the rename handler.
                wa.Renamed += rhandler;
                wa.Changed += handler;
                wa.Deleted += handler;
                wa.EnableRaisingEvents = true;
                wa.IncludeSubdirectories = false;
                return wa;
            }

            // Each watcher is created once, and only if its directory already exists when
            // StartAsync runs; a directory created later is not watched by this call.
            if(_manualFileWatcher == null && _manualFile.Directory != null && _manualFile.Directory.Exists)
            {
                _manualFileWatcher = CreateWatcher(_manualFile.Directory.FullName, _manualFile.Name, FileWatcherOnEvent, FileWatcherOnEvent);
            }
            
            if(_exeFileWatcher == null && _install.InstallDir.Parent != null && _install.InstallDir.Parent.Exists)
            {
                // Watches the parent folder, filtered to the install folder's name, so it sees the
                // install folder itself being created, deleted, renamed or changed, not the files
                // inside it.
                _exeFileWatcher = CreateWatcher(_install.InstallDir.Parent.FullName, _install.InstallDir.Name, FileWatcherOnEvent, FileWatcherOnEvent);
            }
        }

        public bool IsFileWatchEnabled
        {
            // Enabled while the counter is zero or below. Each false raises it and each true
            // lowers it, so calls must come in pairs; for example, a watcher event sets false (1),
            // its refresh sets false (2), then two trues bring it back to 0.
            get { return _fileWatchCount <= 0; }
            set
            {
                // Interlocked keeps the counter exact when it is set from several threads.
                Interlocked.Add(ref _fileWatchCount, value ? -1 : 1);
            }
        }
        
        /// <summary>
        /// Suppression depth read by IsFileWatchEnabled.
        /// </summary>
        private int _fileWatchCount;

        /// <summary>
        /// async void event handler. Exceptions are swallowed here so they never reach the watcher
        /// thread. Events are passed on to the panel's thread, which runs them one at a time, so
        /// overlapping events are dropped while a refresh runs.
        /// </summary>
        private async void FileWatcherOnEvent(object sender, FileSystemEventArgs e)
        {
            if(_parent.InvokeRequired)
            {
                // BeginInvoke queues the event on the UI thread without blocking the watcher
                // thread; the repeated call then takes the UI-thread path.
                _parent.BeginInvoke(new FileSystemEventHandler(FileWatcherOnEvent), sender, e);
                return;
            }
            // Drops the event if a refresh, an uninstall or another suppressing call is running.
            if(!IsFileWatchEnabled)
            {
                return;
            }
            IsFileWatchEnabled = false;
            try
            {
                await RefreshControlAsync(CancellationToken.None);
            }
            catch(Exception)
            {

            }
            finally
            {
                IsFileWatchEnabled = true;
            }
        }

        private CancellationTokenSource _cts;

        public async Task<DialogResult> UpgradeAsync()
        {
            // Targets the upgrade version left by the last refresh or ProcessState step.
            UpgradeArgs args = new UpgradeArgs(_install, _upgradeVersion)
            {
                ShowConfirmation = true
            };
            DialogResult dr = await OnUpgrade(args);
            // Afterwards ProcessState runs the checks again without prompts or a game start, so
            // the panel reflects the outcome of the dialog.
            await ProcessState(false, false, false, CancellationToken.None);
            return dr;
        }

        public async Task<DialogResult> ReturnLicenseAsync()
        {
            // Same pattern as UpgradeAsync: the dialog result is returned after a silent recheck.
            DialogResult dr = OnLicense(_install, Function.RelinquishKey);
            await ProcessState(false, false, false, CancellationToken.None);
            return dr;
        }

        private bool StartGame()
        {
            try
            {
                if(_exeFi == null)
                {
                    return false;
                }
                string commandPath = _exeFi.FullName;
                string args = "";
                // Launcher and licence IP values in the registry are cleared before each launch.
                _install.RefGame.Registry.LauncherExe = null;
                _install.RefGame.Registry.LicenseIp = null;
                // The /D argument is the exe's directory with its trailing separator, e.g.
                // C:\Games\X\game.exe gives "/DC:\Games\X\". Only the final exe name is cut off.
                args = "/D" + commandPath.Substring(0, commandPath.Length - _exeFi.Name.Length);
                // UseShellExecute is false, so the exe is started directly with the /D argument.
                ProcessStartInfo info = new ProcessStartInfo(commandPath, args)
                {
                    UseShellExecute = false
                };
                Process.Start(info);
                // True means only that the process was started; the game itself is not awaited.
                return true;
            }
            catch(Exception e)
            {
                m.ShowMessageBox(_parent, e, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            return false;
        }

        public async Task UninstallAsync(IWin32Window parent)
        {
            // Suppresses watcher refreshes while files are removed and the manifest is saved.
            IsFileWatchEnabled = false;
            try
            {
                _install.Uninstall(parent, _exeFi);
                await _install.Mgr.SaveManifestAsync(CancellationToken.None);
            }
            finally
            {
                // Watching is restored before the closing refresh, which suppresses events again
                // while it runs.
                IsFileWatchEnabled = true;
                await RefreshControlAsync(CancellationToken.None);
            }
        }

        public void OpenLogFile()
        {
		}

        public void OpenManual()
        {
            _manualFile.Refresh();
            if(_manualFile.Exists)
            { 
                // GetTempFileName creates an empty .tmp file. It is deleted and its name extended
                // with the manual's extension, e.g. tmp1A.tmp becomes tmp1A.tmp.pdf, a fresh path
                // that CopyTo can write.
                FileInfo temp = new FileInfo(Path.GetTempFileName());
                temp.Delete();
                string tempManualFilePath = temp.FullName + _manualFile.Extension;
                _manualFile.CopyTo(tempManualFilePath);
                // The copy, not the original, is opened by path.
                Process.Start(tempManualFilePath);
            }
        }

		public async void OpenQuestionnairePage()
		{
			// async void, so every exception is caught and shown here; none reach the caller.
			try
			{
				// On a valid result Html carries the address to open; otherwise it carries the
				// message shown to the user.
				var result = await ProtectServer.GetQuestionnairePageUrl(_install.RefGame.Manifest.ProductId, CancellationToken.None);
				if (result.IsValid)
				{
					Process.Start(result.Html);
				}
				else
				{
					MessageDialogForm.ShowDialog(_parent, result.Html, MessageBoxButtons.OK);
				}
			}
			catch (Exception e)
			{
				m.ShowMessageBox(_parent, e, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
			}
		}
        #endregion

        /// <summary>
        /// Steps of ProcessState in the order it walks them; None holds until the first run.
        /// </summary>
        public enum State
        {
            None,
            CheckLogin,
            CheckLicense,
            CheckForNewVersion,
            CheckInstalledFiles,
            CheckAutoPlay,
            AllowPlay
        }
    }

    /// <summary>
    /// Passed to OnUpgrade: the installation, the target version, and options for the confirmation
    /// and progress messages. For a file repair, the target is the installed version itself.
    /// </summary>
    public class UpgradeArgs
    {
        public Installation Install { get; }
        public GameVersion UpgradeToVersion { get; }
        public bool ShowConfirmation { get; set; }
        public bool AllowCancel { get; set; }
        public string DisplayMessage { get; set; }
        public string ProcessMessage { get; set; }
        public DialogResult Result { get; set; }

        public UpgradeArgs(Installation install, GameVersion upgradeToVersion)
        {
            this.Install = install;
            this.UpgradeToVersion = upgradeToVersion;
        }
    }
}
