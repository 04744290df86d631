/*
 * Holds the state behind the launcher's main window: the saved user, the game catalogue, the local
 * installs and one GameMaintCtl per game in Items. StartAsync loads the user and prepares the
 * install directory. SelfUpdateCheck then either hands a pending launcher update to the
 * OnSelfUpdate handler, or downloads the game manifest and rebuilds Items through
 * RefreshInstallsAsync. RefreshInstallsAsync sizes _itemOrder, which GetDateSortOrder fills with a
 * permutation of Items indexes, and SetGameCtlVisible filters the same controls by license. Login
 * state is cached in _isLoggedIn, and UpdateUser and Logout write the user to or clear it from the
 * registry.
 */
using zalvador.Ui;
using zalvador.Util;
using zalvador.FileUtil;
using zalvador.UiUtil;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace zalvador.UiModel
{
    internal class MainFormModel : ViewModelBase
    {
        /// <summary>
        /// Filter choices for SetGameCtlVisible; Purchased and NotPurchased split the controls on
        /// their LicenseEnabled flag.
        /// </summary>
        public enum DisplayType
        {
            All,
            Purchased,
            NotPurchased,
        }

        /// <summary>
        /// Chooses which date GetDateSortOrder reads for each game: Release comes from the
        /// manifest, and Purchase and Update from the registry data. None reads no date.
        /// </summary>
        public enum SortType
        {
            None,
            Release,
            Purchase,
            Update,
        }

        private DirectoryInfo _localDir;
        private UserIdentity _user;
        private GameManager _games;
        private InstallManager _installs;
        private UpdateInformation _info;
        private string _infoUrl;
        /// <summary>
        /// Set only while SelfUpdateCheck runs and reset to null afterwards, so Dispose has a
        /// source to dispose only while a check is in progress.
        /// </summary>
        private CancellationTokenSource _cts;
        /// <summary>
        /// Created in StartAsync and only cancelled, in Dispose.
        /// </summary>
        private CancellationTokenSource _updateCts;

        /// <summary>
        /// Caches a successful server login, so IsUserLoggedIn asks the server only until one check
        /// succeeds.
        /// </summary>
        private bool _isLoggedIn;

        /// <summary>
        /// Called by SelfUpdateCheck with the UpdateTool that found out-of-date launcher files and
        /// with the check's token. SelfUpdateCheck throws if no handler is attached.
        /// </summary>
        public event Func<UpdateTool, CancellationToken, Task> OnSelfUpdate;

        public GameManager Games => _games;

        public UserIdentity User => _user;

        public UpdateInformation Info => _info;

        public ObservableCollection<GameMaintCtl> Items { get; } = new ObservableCollection<GameMaintCtl>();

        public string InfoUrl { get => _infoUrl; set => _infoUrl = value; }

        /// <summary>
        /// Last permutation produced by GetDateSortOrder. RefreshInstallsAsync allocates it with
        /// one slot per item and GetDateSortOrder writes into it in place, so its length must match
        /// Items.Count.
        /// </summary>
        private int[] _itemOrder { get; set; }

        public override async Task StartAsync()
        {
            Title = GlobalValues.GetWindowTitle();

            _user = UserIdentity.LoadFromRegistry();

            _localDir = GlobalValues.GameInstallationDirectory;
            m.CreateDirectoryTree(_localDir);
            // Refresh reloads the cached state of _localDir, so its properties reflect the
            // directory as it stands after the call above.
            _localDir.Refresh();

            CheckForUpdatesEnabled = true;

            SetUi();

            _updateCts = new CancellationTokenSource();
            // Built from the folder holding the launcher executable; its information is refreshed
            // at the end of each SelfUpdateCheck.
            _info = new UpdateInformation(new DirectoryInfo(System.Windows.Forms.Application.StartupPath));
        }

        private void SetUi()
        {
            // The menu shows the user's id once a valid identity is loaded, and the login label
            // otherwise.
            LoginToolStripMenuItemText = _user.IsValid ? _user.Id : "ログイン"; 
            AccntToolStripMenuItemVisible = _user.IsValid;
        }

        /// <summary>
        /// Checks the launcher first, then asks each item in Items in turn to check its own game.
        /// The loop awaits each game's check before starting the next. The token comes from a
        /// source local to this call.
        /// </summary>
        public async Task CheckForUpdate()
        {
            using (var cts = new CancellationTokenSource())
            {
                var ct = cts.Token;
                // LauncherUpdateAvailableEnabled stays true once set, so later calls skip the
                // launcher and go straight to the games.
                if (!this.LauncherUpdateAvailableEnabled)
                {
                    FileInfo appFile = new FileInfo(System.Windows.Forms.Application.ExecutablePath);
                    UpdateTool updateTool = new UpdateTool(appFile, GlobalValues.LauncherFileConn);

                    if (await updateTool.Step0CheckForUpdate(ct))
                    {
                        this.LauncherUpdateAvailableEnabled = true;
                    }

                    if (ct.IsCancellationRequested)
                    {
                        return;
                    }
                }

                foreach (zalvador.Ui.GameMaintCtl gamectl in this.Items)
                {
                    await gamectl.Model.CheckForUpdate(ct);

                    if (ct.IsCancellationRequested)
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the launcher update steps in order: the manifest is fetched in step 1 before step 2
        /// compares local files against it. If the launcher is out of date, control passes to
        /// OnSelfUpdate and the game list is left as it is. Otherwise the game manifest is
        /// downloaded and Items is rebuilt. Both paths end by refreshing _info.
        /// </summary>
        public async Task SelfUpdateCheck()
        {
            if (this.OnSelfUpdate == null)
            {
                throw new ArgumentNullException("OnSelfUpdate");
            }

            // The source is kept in _cts so Dispose can reach it while the awaits below are
            // pending.
            using (this._cts = new CancellationTokenSource())
            {
                var ct = _cts.Token;

                var file = new FileInfo(System.Windows.Forms.Application.ExecutablePath);
                
                UpdateTool updateTool = new UpdateTool(file, GlobalValues.LauncherFileConn);

                await updateTool.Step1RetrieveManifestFromServerAsync(null, ct);
                if (await updateTool.Step2AreLocalFilesOutOfDateAsync(ct))
                {
                    await this.OnSelfUpdate(updateTool, _cts.Token);
                }
                else
                {
                    // The session is opened only for the manifest download and is closed before
                    // the installs are rebuilt. The rebuild reads from the local directory and the
                    // already loaded _games.
                    using (var session = GlobalValues.GameFileConn.CreateSession())
                    {
                        session.Open();
                        await this.DownloadGamesAsync(session, ct);
                    }
                    await RefreshInstallsAsync(ct);
                }
            }
            // Cleared after the using block has disposed the source, so Dispose does not dispose
            // it a second time.
            this._cts = null;

            await _info.UpdateInformationAsync();
        }
        
        /// <summary>
        /// Loads the settings read through the open session into a new GameManager rooted at the
        /// install directory. _games is replaced only after the load, so a load that throws leaves
        /// the previous catalogue in place.
        /// </summary>
        private async Task DownloadGamesAsync(IFileSource session, CancellationToken ct)
        {
            GameManager games = new GameManager(this._localDir, "manifest");
            await games.LoadSettings(session, ct);

            DateTime today = DateTime.Now.Date;
            foreach (Game game in games.Games)
            {
                foreach (GameVersion version in game.Versions)
                {
                    double elapsed_days = (today - version.Version.Released.Date).TotalDays;
                    string date_str = elapsed_days <= 0 ? "today" : $"{elapsed_days} day(s) old";
                    string.Format("{0}   ({1} -- {2:yyyy-MMM-dd ddd HH:mm} -- {3})", version.Version.BuildId, version.Version.DisplayVersion, version.Version.Released, date_str);
                }
            }
            this._games = games;
        }

        /// <summary>
        /// Rebuilds Items from scratch: installed games first, then one entry for each catalogue
        /// game with no listed install, and finally resets the filter and sort. It depends on
        /// _games having been loaded by DownloadGamesAsync.
        /// </summary>
        private async Task RefreshInstallsAsync(CancellationToken ct)
        {
            InstallManager installMgr = new InstallManager(this._localDir);
            await installMgr.LoadManifestAsync(this._games, ct);

            this._installs = installMgr;
            // Items is cleared before the null check, so when the manager has no install list the
            // window shows no games and _itemOrder keeps its old size.
            this.Items.Clear();

            if (installMgr.Installs == null)
            {
                return;
            }

            List<string> installed_products = new List<string>();

            // Only installs with save data are listed, with the most recently played first and
            // install date breaking ties. Each product is listed once, through its first record in
            // that order. Their product ids are collected to skip them here and in the next loop.
            foreach (Installation inst in installMgr.Installs.Where(inst => inst.SaveData != null).OrderByDescending(inst => inst.SaveData.LastPlayedDate).ThenByDescending(inst => inst.SaveData.InstallationDate))
            {
                if (installed_products.Contains(inst.RefGame.Manifest.ProductId))
                {
                    continue;
                }
                this.AddInstall(false, inst);
                installed_products.Add(inst.RefGame.Manifest.ProductId);
            }

            // Games with no install are offered through their first version (Versions[0]), so
            // every game must have at least one version. Installs are not counted: one of a game
            // that left the catalogue must not hide a game that has none.
            if (this._games.Games.Any(game => !installed_products.Contains(game.Manifest.ProductId)))
            {
                for (int i = 0; i < this._games.Games.Count; i++)
                {
                    if (!installed_products.Contains(this._games.Games[i].Manifest.ProductId))
                    {
                        GameVersion gv = this._games.Games[i].Versions[0];
                        // The installation is created only to be shown, and AddInstall receives
                        // firstInstall true for it.
                        Installation install = this._installs.CreateInstallation(this._games, gv);
                        this.AddInstall(true, install);
                    }
                }
            }

            // Resized here because the number of items changes on each rebuild. The default view
            // then shows every item, ordered by update date with the oldest first.
            _itemOrder = new int[this.Items.Count];
            this.SetGameCtlVisible(DisplayType.All, "フィルター");
            GetDateSortOrder(SortType.Update, false, "並び替え");
        }

        /// <summary>
        /// Wraps one installation in a GameMaintCtl that fills its host cell and appends it, so the
        /// order of Items is the order of these calls.
        /// </summary>
        private void AddInstall(bool firstInstall, Installation gi)
        {
            GameMaintCtl giCtl = new GameMaintCtl(this, this._games, gi, firstInstall);
            giCtl.Dock = DockStyle.Fill;
            this.Items.Add(giCtl);
        }

        /// <summary>
        /// Applies the filter to every control and stores text as the filter label. A value outside
        /// the three cases leaves each control's visibility unchanged.
        /// </summary>
        public void SetGameCtlVisible(DisplayType dType, string text)
        {
            this.FilterLabelText = text;

            foreach (GameMaintCtl ctl in this.Items)
            {
                switch (dType)
                {
                    case DisplayType.All:
                        ctl.Model.SetVisible(true);
                        break;
                    case DisplayType.Purchased:
                        ctl.Model.SetVisible(ctl.Model.LicenseEnabled);
                        break;
                    case DisplayType.NotPurchased:
                        ctl.Model.SetVisible(!ctl.Model.LicenseEnabled);
                        break;
                }
            }
        }

        /// <summary>
        /// Returns a permutation of Items indexes ordered by the chosen date, and also stores it in
        /// _itemOrder. Unparsable or missing dates are pushed to the end in either direction. For
        /// SortType.None every entry gets the same fallback date, so the order stays as it is, or
        /// is reversed when isDesc is true.
        /// </summary>
        public int[] GetDateSortOrder(SortType sType, bool isDesc, string text)
        {
            this.SortLabelText = text;
            int n = this.Items.Count;
            var date_list = new DateTime?[n];

            for (int i = 0; i < n; i++)
            {
                // 発売日、購入日、更新日で日付、または文字列の取得
                string date_str = "";
                switch (sType)
                {
                    case SortType.Release:
                        date_str = this.Items[i].Model.Install.RefGame.Manifest.Released;
                        break;
                    case SortType.Purchase:
                        date_str = this.Items[i].Model.Install.RefGame.Registry.PurchaseDate;
                        break;
                    case SortType.Update:
                        date_str = this.Items[i].Model.Install.RefGame.Registry.UpdateDate;
                        break;
                }

                // Parsing uses the current culture, the same culture DateTime.Now.ToString() uses
                // when UpdateGameFormModel writes UpdateDate.
                if (DateTime.TryParse(date_str, out DateTime value))
                {
                    date_list[i] = value;
                }
                else
                {
                    // With isDesc true the array is reversed below, so the 0001 fallback ends up
                    // last. With isDesc false no reversal happens and the 9999 fallback sorts last
                    // in ascending order.
                    date_str = isDesc ? "0001/01/01 00:00:00" : "9999/12/31 23:59:59";
                    date_list[i] = DateTime.Parse(date_str);
                }
            }

            // Example with dates Mar 5, Jan 2 and one unparsable date, isDesc false: date_list
            // becomes [Mar 5, Jan 2, 9999-12-31], sorting gives [Jan 2, Mar 5, 9999-12-31], and
            // _itemOrder becomes [1, 0, 2].
            var orig_list = new DateTime?[n];
            Array.Copy(date_list, orig_list, n);
            Array.Sort(date_list);

            for (int i = 0; i < n; i++)
            {
                // Nulling each matched slot makes IndexOf skip it next time, so equal dates map to
                // distinct indexes in their original order. Two items at 0 and 2 with the same
                // date give 0, then 2.
                int index = Array.IndexOf(orig_list, date_list[i]);
                _itemOrder[i] = index;
                orig_list[index] = null;
            }

            // Array.Sort is ascending, so the reversal gives newest-first when isDesc is true.
            if (isDesc)
            {
                Array.Reverse(_itemOrder);
            }

            return _itemOrder;
        }

        #region BindingProperties

        private string _title;
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        private bool _logEnabled;
        public bool LogEnabled
        {
            get => _logEnabled;
            set => SetProperty(ref _logEnabled, value);
        }

        private bool _checkForUpdatesEnabled;
        public bool CheckForUpdatesEnabled
        {
            get => _checkForUpdatesEnabled;
            set => SetProperty(ref _checkForUpdatesEnabled, value);
        }
        private bool _accntToolStripMenuItemVisible;
        public bool AccntToolStripMenuItemVisible
        {
            get => _accntToolStripMenuItemVisible;
            set => SetProperty(ref _accntToolStripMenuItemVisible, value);
        }

        private string _loginToolStripMenuItemText;
        public string LoginToolStripMenuItemText
        {
            get => _loginToolStripMenuItemText;
            set => SetProperty(ref _loginToolStripMenuItemText, value);
        }

        private bool _launcherUpdateAvailableEnabled;
        public bool LauncherUpdateAvailableEnabled
        {
            get => _launcherUpdateAvailableEnabled;
            set => SetProperty(ref _launcherUpdateAvailableEnabled, value);
        }

        private string _filterLabelText;
        public string FilterLabelText
        {
            get => _filterLabelText;
            set => SetProperty(ref _filterLabelText, value);
        }

        private string _sortLabelText;
        public string SortLabelText
        {
            get => _sortLabelText;
            set => SetProperty(ref _sortLabelText, value);
        }
        #endregion BindingProperties

        /// <summary>
        /// Returns false without a server call when the stored identity is invalid. Otherwise it
        /// verifies the id and password and caches the outcome. Only a true outcome short-circuits
        /// later calls, so a failed check is repeated. A default token is passed, which cannot be
        /// cancelled.
        /// </summary>
        public async Task<bool> IsUserLoggedIn()
        {
            if (!this.User.IsValid)
            {
                return false;
            }
            if (_isLoggedIn)
            {
                return true;
            }
            PhpResult result = await ProtectServer.VerifyLogin(User.Id, User.Password, new CancellationToken());
            // A valid result with response code -2 carries keys in its Html, and these are
            // imported into the user before the login is cached.
            if (result.IsValid && result.ResponseCode == -2)
            {
                this.User.ImportKeys(result.Html);
            }
            return _isLoggedIn = result.IsValid;
        }

        /// <summary>
        /// The user is saved to the registry first, then becomes the current user, and the menu
        /// text follows it.
        /// </summary>
        public void UpdateUser(UserIdentity user)
        {
            user.SaveToRegistry();
            _user = user;
            SetUi();
        }

        /// <summary>
        /// Clears both the in-memory user and the registry copy, then resets the menu to the login
        /// label.
        /// </summary>
        public void Logout()
        {
            _user = UserIdentity.Empty;
            UserIdentity.CleanRegistry();
            SetUi();
        }

        public void OpenSupportPage()
        {
            Process.Start("https://www.launcher-vendor.example/support/");
        }

        public void OpenHtmlLink(string url)
        {
            Process.Start(url);
        }

        public void OpenLog()
        {
        }

        /// <summary>
        /// SelfUpdateCheck may rebuild Items, so the loop below runs over the new controls. Each
        /// control is asked to process its state with all three flags false.
        /// </summary>
        public async Task CheckForUpdateAsync(CancellationToken ct)
        {
            await SelfUpdateCheck();
            foreach (GameMaintCtl ctl in this.Items)
            {
                await ctl.Model.ProcessState(false, false, false, ct);
            }
        }

        public void OpenErrorLogFolder()
        {
            // The log folder is looked up under the application's base directory.
            String dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, m.LOG_FOLDER);
            if (Directory.Exists(dir))
            {
                System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo();
                info.FileName = dir;
                // Shell execution is what lets a folder path be started, and it opens the folder
                // in the system's file browser.
                info.UseShellExecute = true;
                System.Diagnostics.Process.Start(info);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("フォルダが見つかりませんでした。");
            }
        }

        /// <summary>
        /// Cancels _updateCts before the base class is disposed, then disposes any source left
        /// behind by a SelfUpdateCheck still in progress.
        /// </summary>
        public override void  Dispose()
        {
            _updateCts?.Cancel();

            base.Dispose();

            _cts?.Dispose();
            this._cts = null;
        }
    }
}
