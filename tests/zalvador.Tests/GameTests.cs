/*
 * Runs whole game flows through MainFormModel and its panels: install and start of a free game,
 * the sign-in prompt, an update, file repair, uninstall and reinstall, a deleted game folder,
 * delete retries and a refused activation. StartAsync builds the main model the way the window
 * would, and PanelAsync takes one game's panel and answers its dialogs. InstallAsync puts a
 * version on disk beforehand through UpdateGameTool. Tests share
 * GlobalValues.GameInstallationDirectory and clear it with Stand.CleanInstalls before installing.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using zalvador.Ui;
using zalvador.UiModel;
using zalvador.Util;

namespace zalvador.Tests
{
    public class GameTests : IDisposable
    {
        private static readonly CancellationToken None = CancellationToken.None;

        // a start with a signed-in user saves it to the registry
        public void Dispose() => UserIdentity.CleanRegistry();

        /// <summary>
        /// The main model after a start with a signed-in user, the launcher up to date.
        /// </summary>
        private static async Task<MainFormModel> StartAsync(UserIdentity user)
        {
            await Stand.LoadWithCurrentLauncherAsync();
            var main = new MainFormModel();
            main.OnSelfUpdate += (tool, ct) => Task.CompletedTask;
            // the main window starts each new panel when it shows it
            main.Items.CollectionChanged += (s, e) =>
            {
                // e.NewItems is null for changes that add nothing, such as a removal, hence the
                // empty array. The started task is not awaited.
                foreach (GameMaintCtl item in e.NewItems ?? new GameMaintCtl[0])
                {
                    _ = item.Model.StartAsync();
                }
            };
            await main.StartAsync();
            // A null user takes the signed-out path through Logout.
            if (user != null)
            {
                main.UpdateUser(user);
            }
            else
            {
                main.Logout();
            }
            await main.SelfUpdateCheck();
            return main;
        }

        /// <summary>
        /// A game's panel with the dialogs answered as a user would: updates run in UpdateGameForm.
        /// </summary>
        private static async Task<GameMaintCtlModel> PanelAsync(MainFormModel main, string code)
        {
            var panel = main.Items.Single(i => i.Model.Install.RefGame.Code == code).Model;
            // OnUpgrade shows the real update dialog and returns its result. Licence and sign-in
            // prompts are cancelled unless a test replaces them.
            panel.OnUpgrade = async args =>
            {
                using (var form = new UpdateGameForm(args.Install, args.UpgradeToVersion, args.ProcessMessage))
                {
                    return form.ShowDialog();
                }
            };
            panel.OnLicense = (install, function) => DialogResult.Cancel;
            panel.OnLogin = () => DialogResult.Cancel;
            // StartAsync is followed by a ProcessState pass with every flag false before the panel
            // is handed to a test.
            await panel.StartAsync();
            await panel.ProcessState(false, false, false, None);
            return panel;
        }

        /// <summary>
        /// Installs a version as an earlier launcher run would have.
        /// </summary>
        private static async Task<Installation> InstallAsync(string code, string versionKey)
        {
            await Stand.LoadAsync();
            Stand.CleanInstalls();
            var games = await FileServerTests.LoadGamesAsync(GlobalValues.GameInstallationDirectory);
            var installs = new InstallManager(GlobalValues.GameInstallationDirectory);
            await installs.LoadManifestAsync(games, None);
            // VersionsByKey picks the exact version, independent of its position in the
            // newest-first list.
            var install = installs.CreateInstallation(games, games.GamesByCode[code].VersionsByKey[versionKey]);
            using (var session = GlobalValues.GameFileConn.CreateSession())
            {
                // UpdateAsync to the record's own version lays its files on disk. The test fails
                // at once if it returns false.
                Assert.True(await new UpdateGameTool(install, install.RefVersion.Version).UpdateAsync(null, session, e => { }, null, new CancellationTokenSource()));
            }
            // Refresh makes InstallDir.Exists reflect the folder created by UpdateAsync.
            install.InstallDir.Refresh();
            return install;
        }

        /// <summary>
        /// Reads data/&lt;code&gt;.dat, whose text carries the installed version, such as
        /// Ver.1.1.0.
        /// </summary>
        private static string Data(Installation install, string code) =>
            File.ReadAllText(Path.Combine(install.InstallDir.FullName, "data", code + ".dat"));

        [Fact]
        public async Task Start_InstallsAFreeGameRunsItAndEndsTheLauncher()
        {
            await Stand.LoadAsync();
            Stand.CleanInstalls();
            var user = await WebServiceTests.RegisterAsync();
            var panel = await PanelAsync(await StartAsync(user), "sample2");
            // Setting -1 first lets the final check prove that the start flow set the exit code to
            // ReturnCodes.Ok.
            Environment.ExitCode = -1;

            // This pass installs the game, writes the installation manifest beside its folder and
            // starts the game.
            await panel.ProcessState(true, false, true, None);

            var dir = panel.Install.InstallDir;
            Assert.True(File.Exists(Path.Combine(dir.FullName, "sample2.exe")));
            Assert.True(File.Exists(Path.Combine(dir.Parent.FullName, panel.Install.SaveData.InstallationManifestFile)));
            var played = new FileInfo(Path.Combine(dir.FullName, "played.txt"));
            // The started game writes played.txt on its own. Polling up to 100 times at 100 ms
            // gives it about ten seconds.
            for (int i = 0; i < 100 && !played.Exists; i++)
            {
                await Task.Delay(100);
                played.Refresh();
            }
            // The game gets the install folder as a /D argument ending in exactly one separator,
            // whether or not FullName already ends in one.
            Assert.EndsWith("/D" + dir.FullName.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, File.ReadAllText(played.FullName).Trim());
            // web.log holds the free-product registration for this user and P0002.
            Assert.Contains($"FREEPRODUCT {user.Id} P0002", File.ReadAllText(Path.Combine(Stand.Run, "web.log")));
            Assert.Equal((int)ReturnCodes.Ok, Environment.ExitCode);
        }

        [Fact]
        public async Task Start_WhileSignedOutAsksForSignInFirst()
        {
            await Stand.LoadAsync();
            Stand.CleanInstalls();
            var panel = await PanelAsync(await StartAsync(null), "sample2");
            bool asked = false;
            panel.OnLogin = () => { asked = true; return DialogResult.Cancel; };
            await panel.ProcessState(true, false, true, None);
            Assert.True(asked);
            // Cancelling the sign-in leaves the install folder uncreated.
            Assert.False(panel.Install.InstallDir.Exists);
        }

        [Fact]
        public async Task Update_BringsAnOlderInstallToTheNewestVersion()
        {
            var older = await InstallAsync("sample1", "1.0.0");
            var panel = await PanelAsync(await StartAsync(await WebServiceTests.RegisterAsync()), "sample1");
            // The panel picks up the install made before the start, with the same LocalFolder.
            Assert.Equal(older.SaveData.LocalFolder, panel.Install.SaveData.LocalFolder);
            Assert.True(panel.UpdateEnabled);

            Assert.Equal(DialogResult.OK, await panel.UpgradeAsync());

            Assert.Equal("1.1.0", panel.Install.SaveData.VersionKey);
            Assert.Contains("Ver.1.1.0", Data(panel.Install, "sample1"));
            Assert.Equal("Ver.1.1.0", panel.Notes);
        }

        [Fact]
        public async Task FileCheck_RepairsADeletedAndAChangedFile()
        {
            var install = await InstallAsync("sample2", "1.0.0");
            var manual = Path.Combine(install.InstallDir.FullName, "manual.txt");
            string text = File.ReadAllText(manual);
            File.WriteAllText(manual, "damaged");
            File.Delete(Path.Combine(install.InstallDir.FullName, "data", "sample2.dat"));
            // IsInstallValid returns null for a damaged install and non-null for a valid one.
            Assert.Null(await UpdateGameTool.IsInstallValid(install, None));

            var panel = await PanelAsync(await StartAsync(await WebServiceTests.RegisterAsync()), "sample2");
            // This pass checks the files, restores the text of manual.txt and brings back the
            // deleted data file.
            await panel.ProcessState(true, false, false, None);

            Assert.Equal(text, File.ReadAllText(manual));
            Assert.Contains("Ver.1.0.0", Data(install, "sample2"));
            Assert.NotNull(await UpdateGameTool.IsInstallValid(panel.Install, None));
        }

        [Fact]
        public async Task IsInstallValid_RejectsAHalfDoneUpdate()
        {
            var install = await InstallAsync("sample2", "1.0.0");
            install.SaveData.UpdateInProgress = true;
            // The files are intact, but the UpdateInProgress flag alone makes the install invalid.
            Assert.Null(await UpdateGameTool.IsInstallValid(install, None));
        }

        [Fact]
        public async Task Uninstall_RemovesTheFilesAndAReinstallIsFoundAtTheNextStart()
        {
            await InstallAsync("sample2", "1.0.0");
            var user = await WebServiceTests.RegisterAsync();
            var panel = await PanelAsync(await StartAsync(user), "sample2");
            Assert.True(panel.UninstallEnabled);

            await panel.UninstallAsync(null);

            Assert.False(Directory.Exists(panel.Install.InstallDir.FullName));
            Assert.False(panel.UninstallEnabled);
            // Start on the same panel: the file check installs it again
            await panel.ProcessState(true, false, false, None);

            // A new main model, as at the next launcher start, finds the reinstalled game.
            var next = await PanelAsync(await StartAsync(user), "sample2");
            Assert.True(next.UninstallEnabled);
            Assert.NotNull(await UpdateGameTool.IsInstallValid(next.Install, None));
        }

        [Fact]
        public async Task DeletedGameFolder_RefreshesItsPanelOnTheWindowThread()
        {
            var install = await InstallAsync("sample2", "1.0.0");
            await Stand.LoadWithCurrentLauncherAsync();
            using (var window = new MainWindow())
            {
                var panel = window.Field<MainFormModel>("_model").Items.Single(i => i.Model.Install.RefGame.Code == "sample2").Model;
                // the panel's first pass has ended
                Assert.True(SpinWait.SpinUntil(() => panel.StartText != null, 30000));
                Assert.True(panel.UninstallEnabled);
                // The window's thread id, read on that thread through Invoke, to compare with each
                // PropertyChanged.
                int windowThread = window.Invoke(f => Thread.CurrentThread.ManagedThreadId);
                var threads = new System.Collections.Concurrent.ConcurrentBag<int>();
                panel.PropertyChanged += (s, e) => threads.Add(Thread.CurrentThread.ManagedThreadId);

                // The folder is deleted from outside with no call to the panel. The panel must
                // still turn its uninstall option off, with every property notice arriving on the
                // window thread.
                Directory.Delete(install.InstallDir.FullName, true);

                Assert.True(SpinWait.SpinUntil(() => !panel.UninstallEnabled, 30000));
                Assert.All(threads, thread => Assert.Equal(windowThread, thread));
            }
        }

        [Fact]
        public void DeleteWithRetryIgnore_StopsOnAbort()
        {
            // a folder stands for a file that can't be deleted
            var locked = new FileInfo(Stand.NewDir().FullName);
            // The answer to the error prompt decides the outcome: Ignore makes
            // DeleteWithRetryIgnore return true, and Abort makes it throw
            // OperationCanceledException.
            m.ErrorMessage = (window, message, buttons) => DialogResult.Ignore;
            try
            {
                Assert.True(locked.DeleteWithRetryIgnore(null));
                m.ErrorMessage = (window, message, buttons) => DialogResult.Abort;
                Assert.Throws<OperationCanceledException>(() => locked.DeleteWithRetryIgnore(null));
            }
            finally
            {
                // Reset to null so the handler does not outlast this test.
                m.ErrorMessage = null;
            }
        }

        [Fact]
        public async Task Activation_IsRefusedAndThePaidGameStaysUnpurchased()
        {
            await Stand.LoadAsync();
            Stand.CleanInstalls();
            var main = await StartAsync(await WebServiceTests.RegisterAsync());
            var panel = await PanelAsync(main, "sample3");
            bool? activated = null;
            panel.OnLicense = (install, function) =>
            {
                // The licence callback returns a DialogResult and not a task, so activation is
                // waited on through Result. The refusal shows one message.
                activated = new ActivationFormModel(new Control(), main.User, install).ActivateAsync("ABCD2345EFGH").Result;
                return activated == true ? DialogResult.OK : DialogResult.Cancel;
            };
            using (var dialogs = new Dialogs())
            {
                await panel.ProcessState(true, false, true, None);
                Assert.Equal(new[] { "ライセンスキーが無効です。" }, dialogs.Messages);
            }
            Assert.False(activated);
            // After the refusal the registry holds an empty licence key and the game stays
            // unpurchased.
            Assert.Equal("", panel.Install.RefGame.Registry.LicenseKey);
            Assert.Equal("未購入", panel.Notes);
        }
    }
}
