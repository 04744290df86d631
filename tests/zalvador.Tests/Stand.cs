using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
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
            await gv.LoadGlobalValues();
        }

        public static string MailCode(string mail)
        {
            var codes = File.ReadAllLines(Path.Combine(Run, "web.log"))
                .Select(l => Regex.Match(l, @"MAILCODE (\S+) (\d{4})"))
                .Where(mt => mt.Success && mt.Groups[1].Value == mail);
            return codes.Last().Groups[2].Value;
        }

        public static string NewMail() => $"u{Guid.NewGuid():N}@example.com";
    }

    /// <summary>
    /// Answers every MessageDialogForm that opens while it lives and keeps its messages.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        private readonly System.Threading.Timer _timer;
        private readonly HashSet<Form> _seen = new HashSet<Form>();
        public List<string> Messages { get; } = new List<string>();

        public Dialogs(DialogResult answer = DialogResult.OK)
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
                    }
                    form.BeginInvoke(new Action(() => form.DialogResult = answer));
                }
            }, null, 100, 100);
        }

        public void Dispose() => _timer.Dispose();
    }
}
