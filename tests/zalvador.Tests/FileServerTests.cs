/*
 * Exercises the game catalogue, installation records, file manifests and the main window model
 * against the served test data. LoadGamesAsync is the shared setup: it loads the services, opens a
 * game file session and reads the catalogue into a GameManager whose manifests are cached in the
 * given folder. GameTests and DlcTests reuse it. Later tests build an InstallManager on that
 * catalogue, create and save installation records, and then check what MainFormModel lists,
 * filters and sorts. Tests using GlobalValues.GameInstallationDirectory clear it with
 * Stand.CleanInstalls because other tests share that folder.
 */
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using zalvador.JsonStructs;
using zalvador.Ui;
using zalvador.UiModel;
using zalvador.Util;
using static zalvador.UiModel.MainFormModel;

namespace zalvador.Tests
{
    public class FileServerTests
    {
        private static readonly CancellationToken None = CancellationToken.None;

        /// <summary>
        /// Services must be loaded before GlobalValues.GameFileConn is used. The session is opened
        /// before LoadSettings and disposed once loading ends, so the returned manager holds no
        /// open session.
        /// </summary>
        internal static async Task<GameManager> LoadGamesAsync(DirectoryInfo dir)
        {
            await Stand.LoadAsync();
            var games = new GameManager(dir, "manifest");
            using (var session = GlobalValues.GameFileConn.CreateSession())
            {
                session.Open();
                await games.LoadSettings(session, None);
            }
            return games;
        }

        [Fact]
        public async Task LoadSettings_ReadsTheCatalogueAndReusesOnlyMatchingCachedManifests()
        {
            var dir = Stand.NewDir();
            var games = await LoadGamesAsync(dir);
            // Catalogue order is sample1 to sample3, and versions come newest first, so
            // Versions[0] is 1.1.0 and Versions[1] is 1.0.0.
            Assert.Equal(new[] { "サンプルゲーム1", "サンプルゲーム2", "サンプルゲーム3" }, games.Games.Select(g => g.Manifest.Name));
            Assert.Equal(new[] { "1.1.0", "1.0.0" }, games.GamesByCode["sample1"].Versions.Select(v => v.Version.VersionKey));

            // A second manager on the same folder finds every cached manifest still matching.
            using (var session = new CountingSource(GlobalValues.GameFileConn.CreateSession()))
            {
                await new GameManager(dir, "manifest").LoadSettings(session, None);
                Assert.Equal(1, session.Downloads); // the checksum only

                // Overwriting one cached manifest with an empty object breaks its match. A new
                // load then downloads the checksum plus that manifest, 1 + 1 = 2, and the name
                // comes from the downloaded copy.
                File.WriteAllText(Path.Combine(dir.FullName, "sample1.manifest"), "{}");
                session.Downloads = 0;
                var again = new GameManager(dir, "manifest");
                await again.LoadSettings(session, None);
                Assert.Equal(2, session.Downloads);
                Assert.Equal("サンプルゲーム1", again.GamesByCode["sample1"].Manifest.Name);
            }
        }

        [Fact]
        public async Task InstallManager_SavesAndLoadsInstallationsSkippingBrokenFiles()
        {
            var dir = Stand.NewDir();
            var games = await LoadGamesAsync(dir);
            var installs = new InstallManager(dir);
            await installs.LoadManifestAsync(games, None);
            // Versions[1] is 1.0.0, which the reload must keep as the record's VersionKey.
            var install = installs.CreateInstallation(games, games.GamesByCode["sample1"].Versions[1]);
            await installs.SaveManifestAsync(None);
            // A file with the record extension but no valid JSON is skipped on load, so Single
            // finds only the saved record.
            File.WriteAllText(Path.Combine(dir.FullName, "broken.imanifest"), "not json");

            var loaded = new InstallManager(dir);
            await loaded.LoadManifestAsync(games, None);
            var only = Assert.Single(loaded.Installs);
            Assert.Equal(("1.0.0", install.SaveData.LocalFolder), (only.SaveData.VersionKey, only.SaveData.LocalFolder));
            // install ids are the milliseconds of their date
            Assert.Equal(1500, m.ToEpochMilliseconds(new System.DateTime(1970, 1, 1, 0, 0, 1, 500, System.DateTimeKind.Utc)));
        }

        [Fact]
        public async Task IsUpgradeAvailable_OffersTheNewestVersionOnlyToAnOlderOne()
        {
            var games = await LoadGamesAsync(Stand.NewDir());
            var sample1 = games.GamesByCode["sample1"];
            // 1.0.0 is offered 1.1.0; the newest version itself gets null.
            Assert.Equal("1.1.0", games.IsUpgradeAvailable(sample1.VersionsByKey["1.0.0"].Version).VersionKey);
            Assert.Null(games.IsUpgradeAvailable(sample1.VersionsByKey["1.1.0"].Version));
        }

        /// <summary>
        /// Describes the named files as they are now on disk, so the manifest matches them until
        /// they change. A name with no file gets size 1 in place of a length. The files sit in one
        /// subfolder under an unnamed root.
        /// </summary>
        private static ExeManifest Manifest(DirectoryInfo dir, string folder, params string[] names)
        {
            var root = new ExeFolder();
            var sub = new ExeFolder { Name = folder };
            root.Folders.Add(sub);
            foreach (var name in names)
            {
                var fi = new FileInfo(Path.Combine(dir.FullName, folder, name));
                sub.Files.Add(new ExeFile { Name = name, Size = fi.Exists ? fi.Length : 1, Crc = fi.ToCsum() });
            }
            return new ExeManifest { Name = "game.exe", FileCount = names.Length, Contents = root };
        }

        [Fact]
        public async Task ExeManifestManager_ValidatesAndQueuesOnlyChangedFiles()
        {
            var dir = Stand.NewDir();
            Directory.CreateDirectory(Path.Combine(dir.FullName, "sub"));
            File.WriteAllText(Path.Combine(dir.FullName, "sub", "a.txt"), "alpha");
            File.WriteAllText(Path.Combine(dir.FullName, "sub", "b.txt"), "beta");
            // The manifest is taken from both files as written, so the first validation passes.
            var mgr = new ExeManifestManager(Manifest(dir, "sub", "a.txt", "b.txt"));
            Assert.True(await mgr.ValidateFilesAsync(dir, None));

            File.WriteAllText(Path.Combine(dir.FullName, "sub", "b.txt"), "changed");
            Assert.False(await mgr.ValidateFilesAsync(dir, None));
            // With no session or diff folder, the install folder also serves as the update folder.
            // Only the changed file is queued, under its slash-separated path.
            var updates = await mgr.PrepareUpdateDir(null, null, dir, dir, None);
            Assert.Equal(new[] { "sub/b.txt" }, updates.Files.Select(f => f.DownloadPathName));

            // an update folder apart from the install: its stale copy of a large file is replaced
            // by the valid install copy, so the server's patch for the stale copy is not queued
            var update = Stand.NewDir();
            var stale = new FileInfo(Path.Combine(Directory.CreateDirectory(Path.Combine(update.FullName, "sub")).FullName, "b.txt"));
            File.WriteAllText(stale.FullName, "stale");
            // The manifest records b.txt as it now is in the install folder. Raising the recorded
            // size to 2000000 makes it the large file, while its checksum still matches the
            // install copy.
            var manifest = Manifest(dir, "sub", "b.txt");
            var large = manifest.Contents.Folders[0].Files[0];
            large.Size = 2000000;
            var patches = Directory.CreateDirectory(Path.Combine(Stand.Run, "ftp", "game", "diff", "sub"));
            // A patch from the stale copy's checksum to the manifest checksum is put in the served
            // diff folder. This lets the test show that the patch goes unused.
            File.WriteAllText(Path.Combine(patches.FullName, ExeManifestManager.BuildDiffFileName("b", ".txt", stale.ToCsum(), large.Crc)), "patch");
            await Stand.LoadAsync();
            using (var session = GlobalValues.GameFileConn.CreateSession())
            {
                session.Open();
                var queued = await new ExeManifestManager(manifest).PrepareUpdateDir(session, "diff", dir, update, None);
                // The one queued file has no AltDownloadFile, so no patch was chosen for it.
                Assert.Null(Assert.Single(queued.Files).AltDownloadFile);
            }
        }

        [Fact]
        public async Task ExeManifestManager_RefusesAPathOutsideTheFolder()
        {
            var dir = Stand.NewDir();
            // A folder named .. would place the file outside dir, and validation throws
            // InvalidDataException for it.
            var mgr = new ExeManifestManager(Manifest(dir, "..", "outside.txt"));
            await Assert.ThrowsAsync<InvalidDataException>(() => mgr.ValidateFilesAsync(dir, None));
        }

        [Fact]
        public async Task Start_ListsAGameWithoutARecordBesideTheRecordOfAGameThatLeftTheCatalogue()
        {
            var games = await LoadGamesAsync(Stand.NewDir());
            // Records live in the shared installation directory, so it is cleared here and again
            // in finally.
            Stand.CleanInstalls();
            try
            {
                var installs = new InstallManager(GlobalValues.GameInstallationDirectory);
                await installs.LoadManifestAsync(games, None);
                installs.CreateInstallation(games, games.GamesByCode["sample1"].Versions[0]);
                installs.CreateInstallation(games, games.GamesByCode["sample2"].Versions[0]);
                // a second record of one game, as a panel left over from a sign-in's refresh saves it
                installs.CreateInstallation(games, games.GamesByCode["sample2"].Versions[0]);
                // The fourth record is moved to a game code and product code absent from the
                // catalogue, both in the record and in its archived manifest.
                var gone = installs.CreateInstallation(games, games.GamesByCode["sample1"].Versions[0]).SaveData;
                gone.GameCode = "gone";
                gone.GameManifestArchive = gone.GameManifestArchive.Replace("\"sample1\"", "\"gone\"").Replace("P0001", "P0009");
                await installs.SaveManifestAsync(None);

                await Stand.LoadWithCurrentLauncherAsync();
                var model = new MainFormModel();
                model.OnSelfUpdate += (tool, ct) => Task.CompletedTask;
                await model.StartAsync();
                await model.SelfUpdateCheck();
                // One panel per code is listed. The duplicate sample2 record collapses into one,
                // gone keeps its panel, and sample3 appears without any record.
                Assert.Equal(new[] { "gone", "sample1", "sample2", "sample3" }, model.Items.Select(i => i.Model.Install.RefGame.Code).OrderBy(c => c));
            }
            finally
            {
                Stand.CleanInstalls();
            }
        }

        [Fact]
        public async Task MainWindow_PanelsFollowTheModelAfterASort()
        {
            await Stand.LoadWithCurrentLauncherAsync();
            Stand.CleanInstalls();
            using (var window = new MainWindow())
            {
                // Private fields are read through the Field helper, and UI work goes through
                // window.Invoke so it runs on the window thread.
                var model = window.Field<MainFormModel>("_model");
                var panels = window.Field<System.Windows.Forms.FlowLayoutPanel>("pnlGame").Controls;
                GameMaintCtl Game(string code) => model.Items.Single(i => i.Model.Install.RefGame.Code == code);
                // A descending release-date sort orders the panels sample3, sample1, sample2, the
                // same order the model's Release sort gives in the next test.
                window.Invoke(f => { window.Field<System.Windows.Forms.ToolStripMenuItem>("smiReleaseDateDesc").PerformClick(); return 0; });
                Assert.Equal(new[] { Game("sample3"), Game("sample1"), Game("sample2") }, window.Invoke(f => panels.Cast<GameMaintCtl>().ToArray()));

                var sample2 = Game("sample2");
                // Removing one model item and replacing another with a new control must show in
                // the panels, in the same order.
                window.Invoke(f => model.Items.Remove(Game("sample1")));
                var again = window.Invoke(f => new GameMaintCtl(model, model.Games, sample2.Model.Install, false));
                window.Invoke(f => model.Items[model.Items.IndexOf(sample2)] = again);
                Assert.Equal(new[] { Game("sample3"), again }, window.Invoke(f => panels.Cast<GameMaintCtl>().ToArray()));
            }
        }

        [Fact]
        public async Task Start_ListsTheCatalogueThenFiltersAndSortsThePanels()
        {
            await Stand.LoadWithCurrentLauncherAsync();
            var model = new MainFormModel();
            bool offered = false;
            // With the current launcher loaded, SelfUpdateCheck must not raise OnSelfUpdate.
            model.OnSelfUpdate += (tool, ct) => { offered = true; return Task.CompletedTask; };
            await model.StartAsync();
            await model.SelfUpdateCheck();
            Assert.False(offered);
            var byCode = model.Items.ToDictionary(i => i.Model.Install.RefGame.Code);
            Assert.Equal(new[] { "sample1", "sample2", "sample3" }, byCode.Keys.OrderBy(k => k));
            foreach (var item in model.Items)
            {
                // Each panel is started so Notes and purchase state are filled before filtering.
                await item.Model.StartAsync();
            }
            Assert.Equal("未購入", byCode["sample3"].Model.Notes);

            // sample1 and sample2 count as purchased and sample3 as not purchased. The second call
            // shows only sample3 and hides the other two.
            model.SetGameCtlVisible(DisplayType.Purchased, "購入済み");
            Assert.Equal((true, true, false), (byCode["sample1"].Visible, byCode["sample2"].Visible, byCode["sample3"].Visible));
            model.SetGameCtlVisible(DisplayType.NotPurchased, "未購入");
            Assert.Equal((false, false, true), (byCode["sample1"].Visible, byCode["sample2"].Visible, byCode["sample3"].Visible));

            // GetDateSortOrder returns indexes into model.Items, mapped here to game codes.
            string[] Order(SortType type, bool desc) =>
                model.GetDateSortOrder(type, desc, "").Select(i => model.Items[i].Model.Install.RefGame.Code).ToArray();
            Assert.Equal(new[] { "sample3", "sample1", "sample2" }, Order(SortType.Release, true));
            Assert.Equal(new[] { "sample2", "sample1", "sample3" }, Order(SortType.Release, false));

            // missing dates go last both ways
            byCode["sample1"].Model.Install.RefGame.Registry.UpdateDate = "2024/01/01";
            // With sample3 dated null, descending gives 2024/02/02 then 2024/01/01, and ascending
            // gives 2024/01/01 then 2024/02/02. sample3 comes last in both orders.
            byCode["sample2"].Model.Install.RefGame.Registry.UpdateDate = "2024/02/02";
            byCode["sample3"].Model.Install.RefGame.Registry.UpdateDate = null;
            Assert.Equal(new[] { "sample2", "sample1", "sample3" }, Order(SortType.Update, true));
            Assert.Equal(new[] { "sample1", "sample2", "sample3" }, Order(SortType.Update, false));
        }
    }
}
