using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using zalvador.Ui;
using zalvador.Util;

namespace zalvador.Tests
{
    /// <summary>
    /// The stand-ins that test.sh started (ZALVADOR_RUN): their ini files, and the web service's
    /// log where mail codes land.
    /// </summary>
    internal static class Stand
    {
        public static string Run => Environment.GetEnvironmentVariable("ZALVADOR_RUN")
            ?? throw new InvalidOperationException("run the tests through test.sh");

        /// <summary>
        /// Copies the ini files into the working directory and loads them as the launcher does.
        /// </summary>
        public static async Task LoadAsync()
        {
            foreach (var ini in new[] { "rl.ini", "rg.ini", "rz.ini" })
            {
                File.Copy(Path.Combine(Run, ini), ini, true);
            }
            await GlobalValues.LoadGlobalValues();
        }

        public static string MailCode(string mail)
        {
            var codes = File.ReadAllLines(Path.Combine(Run, "web.log"))
                .Select(l => Regex.Match(l, @"MAILCODE (\S+) (\d{4})"))
                .Where(mt => mt.Success && mt.Groups[1].Value == mail);
            return codes.Last().Groups[2].Value;
        }

        public static string NewMail() => $"u{Guid.NewGuid():N}@example.com";

        public static DirectoryInfo NewDir() =>
            Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "zt" + Guid.NewGuid().ToString("N")));

        /// <summary>
        /// Removes the installs that earlier tests left in the launcher's install folder.
        /// </summary>
        public static void CleanInstalls()
        {
            var dir = GlobalValues.GameInstallationDirectory;
            foreach (var fi in dir.GetFiles("*.imanifest"))
            {
                fi.Delete();
            }
            foreach (var di in dir.GetDirectories("sample*_*"))
            {
                di.Delete(true);
            }
        }

        /// <summary>
        /// A launcher folder on the file server whose manifest lists no file, so the launcher
        /// that runs the tests counts as up to date.
        /// </summary>
        public static async Task LoadWithCurrentLauncherAsync()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Run, "ftp", "current"));
            File.WriteAllText(Path.Combine(dir.FullName, "manifest_active.txt"), "current.manifest");
            File.WriteAllText(Path.Combine(dir.FullName, "current.manifest"), "{\"Name\":\"zalvador.exe\",\"FileCount\":0}");
            await LoadAsync();
            File.WriteAllText("rl.ini", File.ReadAllText("rl.ini").Replace("/launcher", "/current"));
            await GlobalValues.LoadGlobalValues();
        }
    }

    /// <summary>
    /// Answers every MessageDialogForm that opens while it lives and keeps its messages.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        private readonly System.Threading.Timer _timer;
        private readonly HashSet<Form> _seen = new HashSet<Form>();
        public List<string> Messages { get; } = new List<string>();
        public List<string> Buttons { get; } = new List<string>();

        /// <param name="seen">called with each dialog before it is answered</param>
        public Dialogs(DialogResult answer = DialogResult.OK, Action<MessageDialogForm> seen = null)
        {
            _timer = new System.Threading.Timer(_ =>
            {
                foreach (var form in Application.OpenForms.OfType<MessageDialogForm>().ToArray())
                {
                    lock (_seen)
                    {
                        if (!_seen.Add(form))
                        {
                            continue;
                        }
                        Messages.Add(form.Message);
                        Buttons.Add(string.Join("|", form.Button1Text, form.Button2Text, form.Button3Text));
                    }
                    seen?.Invoke(form);
                    form.BeginInvoke(new Action(() => form.DialogResult = answer));
                }
            }, null, 100, 100);
        }

        public void Dispose() => _timer.Dispose();
    }

    /// <summary>
    /// The main window run as Program.Main runs it: on a thread of its own with its message loop.
    /// </summary>
    internal sealed class MainWindow : IDisposable
    {
        private readonly System.Threading.Thread _thread;
        public MainForm Form { get; private set; }

        /// <param name="started">false for a start that fails: only the window is waited for</param>
        public MainWindow(bool started = true)
        {
            var shown = new TaskCompletionSource<bool>();
            _thread = new System.Threading.Thread(() =>
            {
                Form = new MainForm();
                System.Threading.SynchronizationContext.SetSynchronizationContext(new FormContext(Form));
                Form.Shown += (s, e) => shown.SetResult(true);
                Application.Run(Form);
            });
            _thread.SetApartmentState(System.Threading.ApartmentState.STA);
            _thread.Start();
            Assert.True(shown.Task.Wait(30000));
            if (started)
            {
                // MainForm_Load goes on until the update timer starts
                var timer = Field<System.Windows.Forms.Timer>("tmrUpdateCheck");
                Assert.True(System.Threading.SpinWait.SpinUntil(() => Invoke(f => timer.Enabled), 30000));
            }
        }

        public T Invoke<T>(Func<MainForm, T> action) => (T)Form.Invoke(action, Form);

        /// <summary>
        /// A private field of the window, such as its model or one of its controls.
        /// </summary>
        public T Field<T>(string name) => (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);

        /// <summary>
        /// Waits for the window's message loop to end, as it does when the launcher exits.
        /// </summary>
        public bool WaitForExit(int milliseconds) => _thread.Join(milliseconds);

        /// <summary>
        /// Resumes the form's awaits on its thread. Mono's WinForms context posts to a control of
        /// the thread that first used it, which in the test host runs no message loop.
        /// </summary>
        private sealed class FormContext : System.Threading.SynchronizationContext
        {
            private readonly Control _form;
            public FormContext(Control form) => _form = form;
            public override void Post(System.Threading.SendOrPostCallback d, object state) => _form.BeginInvoke(d, state);
            public override void Send(System.Threading.SendOrPostCallback d, object state) => _form.Invoke(d, state);
        }

        public void Dispose()
        {
            if (_thread.IsAlive)
            {
                Form.BeginInvoke(new Action(Form.Close));
            }
            _thread.Join();
            // the hooks that MainForm_Load set
            m.ErrorDialog = null;
            m.ErrorMessage = null;
            m.MessageDialog = null;
        }
    }
}

namespace zalvador.Tests
{
    using System.Threading;
    using zalvador.FileUtil;

    /// <summary>
    /// A file source that counts the texts it downloads.
    /// </summary>
    internal sealed class CountingSource : IFileSource
    {
        private readonly IFileSource _inner;
        public int Downloads { get; set; }

        public CountingSource(IFileSource inner) => _inner = inner;

        public void Open() => _inner.Open();
        public Task<string> DownloadStringAsync(string path, CancellationToken ct)
        {
            Downloads++;
            return _inner.DownloadStringAsync(path, ct);
        }
        public bool FileExists(string path) => _inner.FileExists(path);
        public FileSourceInfo GetFileInfo(string path) => _inner.GetFileInfo(path);
        public FileDownload GetFileAsync(string path, DirectoryInfo toDir, CancellationToken ct) => _inner.GetFileAsync(path, toDir, ct);
        public void Dispose() => _inner.Dispose();
    }
}
