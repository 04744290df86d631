/*
 * Runs the self-update window. Once shown, it validates the update files, applies them to the
 * launcher's folder and starts the updated launcher. Any failure is reported and ends with
 * ReturnCodes.Exception, and the form closes at the end in every case.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using zalvador.Util;

namespace zalvador.Ui
{
    internal partial class ApplyUpdateForm : Form
    {
        readonly SelfUpdateTool _tool;

        public ApplyUpdateForm(SelfUpdateTool tool)
        {
            InitializeComponent();
            _tool = tool;
            // As in SelfUpdateNoticeForm, hidden on Load.
            Load += (s, e) => ControlBox = false;
        }

        private async void ApplyUpdateForm_Shown(object sender, EventArgs e)
        {
            try
            {
                // No cancellation is offered, so validation runs to completion.
                if (await _tool.ValidateAsync(CancellationToken.None))
                {
                    SetStatus("ファイルをコピーしています。");
                    _tool.Apply(this, _tool.ExeToUpdate.Directory, _tool.UpdateFromDir);
                    // Apply ends a cancelled update with SelfUpdateCancel: the launcher is not started then.
                    if (Environment.ExitCode != (int)ReturnCodes.SelfUpdateCancel)
                    {
                        SetStatus("ランチャーを起動しています。");
                        // Started directly, not through the shell, and with this process's working
                        // directory.
                        Process.Start(new ProcessStartInfo(_tool.ExeToUpdate.FullName) { UseShellExecute = false, WorkingDirectory = Environment.CurrentDirectory });
                    }
                }
                else
                {
                    // A failed validation copies nothing, so the message states that the launcher
                    // is unchanged.
                    MessageDialogForm.ShowDialog(this, "更新ファイルの確認に失敗しました。\nランチャーは更新されていません。", MessageBoxButtons.OK, nameof(ApplyUpdateForm));
                    Program.Exit(ReturnCodes.Exception);
                }
            }
            catch (Exception ex)
            {
                m.ShowMessageBox(this, ex, MessageBoxButtons.OK);
                Program.Exit(ReturnCodes.Exception);
            }
            // Reached on every path, because the catch takes all exceptions, so the window never
            // stays open.
            Close();
        }

        // Apply runs on this thread, so the label is painted at once.
        void SetStatus(string text)
        {
            lblStatus.Text = text;
            lblStatus.Refresh();
        }
    }
}
