/*
 * Tests startup behaviour: the menu text and visibility that follow from a user saved in the
 * registry, window bounds kept in application settings, the error dialog's log file and buttons, a
 * failed start that must log before its dialog and set the exit code, and the UserIdentity
 * registry round trip and key import. Each test that changes shared state (the registry, settings,
 * the Logs folder, global values or the exit code) restores it. Dispose clears the saved user
 * after every test, so no test sees another's login.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using zalvador.UiModel;
using zalvador.Util;

namespace zalvador.Tests
{
    public class StartTests : IDisposable
    {
        public void Dispose() => UserIdentity.CleanRegistry();

        [Fact]
        public async Task StartAsync_SetsTitleAndMenusFromTheRegistryUser()
        {
            await Stand.LoadAsync();
            // The user must be in the registry before StartAsync runs, because the model takes the
            // menu text and the account item's visibility from it at start.
            new UserIdentity("saved@example.com", "abcd1234").SaveToRegistry();
            var model = new MainFormModel();
            await model.StartAsync();
            Assert.Equal(GlobalValues.GetWindowTitle(), model.Title);
            Assert.Equal("saved@example.com", model.LoginToolStripMenuItemText);
            Assert.True(model.AccntToolStripMenuItemVisible);

            // Clearing the registry and building a fresh model gives the logged-out state: the
            // menu falls back to the login label and the account item is hidden.
            UserIdentity.CleanRegistry();
            model = new MainFormModel();
            await model.StartAsync();
            Assert.Equal("ログイン", model.LoginToolStripMenuItemText);
            Assert.False(model.AccntToolStripMenuItemVisible);
        }

        [Fact]
        public async Task MainWindow_ReopensAtTheSizeAndPlaceItWasClosedAt()
        {
            await Stand.LoadWithCurrentLauncherAsync();
            var place = new Point(37, 41);
            Size size;
            try
            {
                using (var window = new MainWindow())
                {
                    // The size is grown by 13 by 17 so that it differs from the size a new window
                    // opens with. The reopened window can then only match if the closing bounds
                    // were really saved.
                    size = window.Invoke(f => f.Size + new Size(13, 17));
                    window.Invoke(f => f.Bounds = new Rectangle(place, size));
                }
                // a new start reads the settings from the file
                Properties.Settings.Default.Reload();
                using (var window = new MainWindow())
                {
                    Assert.Equal((size, place), window.Invoke(f => (f.Size, f.Location)));
                }
            }
            finally
            {
                // Reset puts the settings back to their defaults so the test bounds do not carry
                // into later runs.
                Properties.Settings.Default.Reset();
            }
        }

        [Fact]
        public async Task ErrorDialog_WritesTheLogAndOffersToOpenIt()
        {
            await Stand.LoadWithCurrentLauncherAsync();
            // The Logs folder is removed first, so afterwards it holds exactly the one file this
            // dialog writes; Single would throw on zero or several files.
            var logs = new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs"));
            if (logs.Exists)
            {
                logs.Delete(true);
            }
            using (var window = new MainWindow())
            using (var dialogs = new Dialogs())
            {
                var result = window.Invoke(f => m.ErrorDialog(f, new InvalidOperationException("broken"), MessageBoxButtons.OK));
                Assert.Equal(DialogResult.OK, result);
                // Dialogs records each dialog's three button texts joined by bars. The empty first
                // slot and the open-log button in the second slot match the OK row of the
                // MessageDialogForm theory.
                Assert.Equal(new[] { "|ログを開く|OK" }, dialogs.Buttons);
            }
            Assert.Contains("broken", File.ReadAllText(logs.GetFiles().Single().FullName));
        }

        [Fact]
        public async Task FailedStart_WritesTheLogBeforeItsDialogAndEnds()
        {
            var logs = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");
            if (Directory.Exists(logs))
            {
                Directory.Delete(logs, true);
            }
            // the machine's install folder is a file
            string machineKey = GlobalValues.REGISTRY_ROOT + @"\" + GlobalValues.LAUNCHER_REGKEY, file = Path.GetTempFileName();
            // GetTempFileName creates a real file, and pointing dstpath under the launcher's
            // machine key at it makes the install folder a file, so the start fails.
            using (var key = Registry.LocalMachine.CreateSubKey(machineKey))
            {
                key.SetValue("dstpath", file);
            }
            // logged stays null until the first dialog is seen, and the ?? keeps that first
            // answer. It therefore records whether the single log file already existed when the
            // dialog opened, not at some later point.
            bool? logged = null;
            try
            {
                await Stand.LoadWithCurrentLauncherAsync();
                using (new Dialogs(seen: form => logged = logged ?? (Directory.Exists(logs) && Directory.GetFiles(logs).Length == 1)))
                using (var window = new MainWindow(started: false))
                {
                    // After the failed start the window must close by itself within 30 seconds, or
                    // the assertion fails.
                    Assert.True(window.WaitForExit(30000));
                }
                Assert.True(logged);
                Assert.Equal((int)ReturnCodes.Exception, Environment.ExitCode);
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(machineKey, false);
                File.Delete(file);
                // Global values are reloaded once the key is gone so later tests do not see the
                // broken install path. The exit code is reset because the failure set it for the
                // whole process.
                await GlobalValues.LoadGlobalValues();
                Environment.ExitCode = 0;
            }
        }

        [Fact]
        public void UserIdentity_RegistryRoundTripAndCleaning()
        {
            new UserIdentity("round@example.com", "pass1234").SaveToRegistry();
            var loaded = UserIdentity.LoadFromRegistry();
            Assert.Equal("round@example.com", loaded.Id);
            Assert.Equal("pass1234", loaded.Password);
            Assert.True(loaded.IsValid);

            UserIdentity.CleanRegistry();
            Assert.False(UserIdentity.LoadFromRegistry().IsValid);
        }

        [Fact]
        public void UserIdentity_ImportKeysReadsProductKeyPairs()
        {
            var user = new UserIdentity("keys@example.com", "pass1234");
            Assert.False(user.IsUsingLoginLicenseKeys);
            // The list is read as product and key pairs. The trailing "odd" has no key after it,
            // so looking it up gives an empty string.
            user.ImportKeys("P0001,AAAA-BBBB,P0003,CCCC,odd");
            Assert.True(user.IsUsingLoginLicenseKeys);
            Assert.Equal("AAAA-BBBB", user.GetLicenseKey("P0001"));
            Assert.Equal("CCCC", user.GetLicenseKey("P0003"));
            Assert.Equal("", user.GetLicenseKey("odd"));
        }
    }
}
