/*
 * Tests the launcher's own update. UpdateTool detects a changed launcher file and builds an update
 * folder with its manifest. SelfUpdateTool's command line applies such a folder and starts the
 * launcher again, and its validation refuses a changed file, a missing manifest or a missing
 * folder. ManifestOf records every file of a folder with its size and checksum, and Tool reaches
 * SelfUpdateTool's non-public constructor through reflection.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Xunit;
using zalvador.JsonStructs;
using zalvador.Util;

namespace zalvador.Tests
{
    public class SelfUpdateTests
    {
        private static readonly CancellationToken None = CancellationToken.None;

        /// <summary>
        /// Only top-level files are listed, placed in the root, and FileCount is set to their
        /// count.
        /// </summary>
        private static ExeManifest ManifestOf(DirectoryInfo dir)
        {
            var manifest = new ExeManifest { Name = "zalvador.exe" };
            foreach (var fi in dir.GetFiles())
            {
                manifest.Contents.Files.Add(new ExeFile { Name = fi.Name, Size = fi.Length, Crc = fi.ToCsum() });
            }
            manifest.FileCount = manifest.Contents.Files.Count;
            return manifest;
        }

        private static SelfUpdateTool Tool(string exe, string manifest, string dir) =>
            (SelfUpdateTool)Activator.CreateInstance(typeof(SelfUpdateTool), BindingFlags.NonPublic | BindingFlags.Instance, null,
                new object[] { new FileInfo(exe), new FileInfo(manifest), new DirectoryInfo(dir) }, null);

        [Fact]
        public async Task UpdateTool_FindsAChangedFileAndBuildsTheUpdateFolder()
        {
            await Stand.LoadAsync();
            var app = Stand.NewDir();
            // A copy of the test run's own folder acts as the installed launcher and matches the
            // served launcher files, so no update is found at first.
            foreach (var fi in new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).GetFiles())
            {
                fi.CopyTo(Path.Combine(app.FullName, fi.Name));
            }
            var tool = new UpdateTool(new FileInfo(Path.Combine(app.FullName, "zalvador.exe")), GlobalValues.LauncherFileConn);
            Assert.False(await tool.Step0CheckForUpdate(None));

            // Overwriting the config makes it differ, so the next check finds an update.
            File.WriteAllText(Path.Combine(app.FullName, "zalvador.exe.config"), "<configuration />");
            Assert.True(await tool.Step0CheckForUpdate(None));
            int verified = 0;
            // The steps run in order: step 3 reports progress up to 100, and step 4 downloads into
            // UpdateDir. That folder is then compared with the original config and validated
            // against the manifest written beside it.
            await tool.Step3UpdateFileOutDirAsync(e => verified = e.ProgressPercentage, None);
            await tool.Step4DownloadUpdatedFilesAsync(null, e => { }, new CancellationTokenSource());

            Assert.Equal(100, verified);
            Assert.Equal(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "zalvador.exe.config")),
                File.ReadAllText(Path.Combine(tool.UpdateDir.FullName, "zalvador.exe.config")));
            Assert.True(tool.ManifestFile.Exists);
            var manifest = JsonConvert.DeserializeObject<ExeManifest>(File.ReadAllText(tool.ManifestFile.FullName));
            Assert.True(await new ExeManifestManager(manifest).ValidateFilesAsync(tool.UpdateDir, None));
        }

        [Fact]
        public async Task UpdateMode_AppliesTheFolderAndStartsTheLauncherAgain()
        {
            await Stand.LoadAsync();
            var app = Stand.NewDir();
            var upd = Stand.NewDir();
            File.WriteAllText(Path.Combine(app.FullName, "zalvador.exe"), "old");
            // the stand-in game plays the updated launcher: it writes played.txt when started
            File.Copy(Path.Combine(Stand.Run, "ftp/game/vers/sample2/1.0.0/files/sample2.exe"), Path.Combine(upd.FullName, "zalvador.exe"));
            File.WriteAllText(Path.Combine(upd.FullName, "update_note.txt"), "new");
            var manifest = Path.Combine(Stand.NewDir().FullName, "launcher.manifest");
            File.WriteAllText(manifest, JsonConvert.SerializeObject(ManifestOf(upd)));

            // A first argument other than update is not handled and gives false. After update come
            // the launcher path, the manifest and the update folder, in that order.
            Assert.False(SelfUpdateTool.ExecuteCommandLine(new[] { "other" }));
            Assert.True(SelfUpdateTool.ExecuteCommandLine(new[] { "update", Path.Combine(app.FullName, "zalvador.exe"), manifest, upd.FullName }));

            // The folder's files are copied over the app folder, and starting the copied launcher
            // is what makes played.txt appear.
            Assert.Equal("new", File.ReadAllText(Path.Combine(app.FullName, "update_note.txt")));
            var played = new FileInfo(Path.Combine(app.FullName, "played.txt"));
            for (int i = 0; i < 100 && !played.Exists; i++)
            {
                await Task.Delay(100);
                played.Refresh();
            }
            Assert.True(played.Exists);
        }

        [Fact]
        public async Task SelfUpdateTool_RefusesAChangedFileAMissingManifestOrFolder()
        {
            var app = Stand.NewDir();
            var upd = Stand.NewDir();
            File.WriteAllText(Path.Combine(upd.FullName, "zalvador.exe"), "new");
            var manifest = Path.Combine(app.FullName, "launcher.manifest");
            File.WriteAllText(manifest, JsonConvert.SerializeObject(ManifestOf(upd)));
            var exe = Path.Combine(app.FullName, "zalvador.exe");
            // A manifest taken from the folder as it now is validates true, and one changed file
            // makes it false.
            Assert.True(await Tool(exe, manifest, upd.FullName).ValidateAsync(None));

            File.WriteAllText(Path.Combine(upd.FullName, "zalvador.exe"), "changed");
            Assert.False(await Tool(exe, manifest, upd.FullName).ValidateAsync(None));
            // A missing manifest or folder throws LauncherException with these message starts
            // instead of returning false.
            var missingManifest = await Assert.ThrowsAsync<LauncherException>(() => Tool(exe, manifest + ".gone", upd.FullName).ValidateAsync(None));
            Assert.StartsWith("Missing manifest", missingManifest.Message);
            var missingDir = await Assert.ThrowsAsync<LauncherException>(() => Tool(exe, manifest, upd.FullName + "gone").ValidateAsync(None));
            Assert.StartsWith("Missing update directory", missingDir.Message);
        }
    }
}
