/*
 * Main window of the launcher: it builds its menus and buttons, creates a MainFormModel and binds
 * labels, menu visibility and the window title to it, and mirrors the model's Items collection as
 * controls in a scrolling panel. Load also installs dialog delegates into the shared
 * zalvador.Util.m hooks, so later error and message dialogs anywhere are shown through this form
 * and read the model's Title. Startup runs StartAsync, then a self-update check, then a repeating
 * update timer. Failures are written to a log file whose path is kept in logFilePath, and error
 * dialogs can open that file. Menu actions run through the model, and those that change the
 * account run the update check again afterwards.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using zalvador.UiModel;
using static zalvador.UiModel.MainFormModel;

namespace zalvador.Ui {
    /// <summary>
    /// Owns the model for its lifetime: the model is created in Load and disposed in OnClosed.
    /// </summary>
    internal class MainForm : Form {
        /// <summary>
        /// Null until MainForm_Load runs, so any handler that reads it before Load would throw.
        /// </summary>
        MainFormModel        _model;
        /// <summary>
        /// Path of the newest log that WriteErrorLogToFile wrote in full. It stays empty until the
        /// first write succeeds, and a failed write leaves the previous path in place.
        /// </summary>
        private string logFilePath = "";

        public MainForm() {
            InitializeComponent();
        }

        #region ### Windowsイベント ###

        /// <summary>
        /// Order matters here. The model is created before any binding or delegate reads it. The
        /// dialog hooks are set before StartAsync, so startup errors already use them. Info events
        /// are attached only after StartAsync succeeds.
        /// </summary>
        async void MainForm_Load(object sender, EventArgs e) {
            try {
                SetupToolStrip(menuStrip);
                SetupToolStrip(filterMenuStrip);
                SetupToolStrip(sortMenuStrip);

                // Every DataBindings.Add below takes this instance as its source, so it must exist
                // before them.
                _model = new MainFormModel();
                _model.OnException += ModelException;
                _model.OnSelfUpdate += ModelOnSelfUpdate;
                _model.Items.CollectionChanged += ItemsOnCollectionChanged;
                Closed += OnClosed;
                // Closing stores the size and place; Mono's Application.Exit raises Closing, not Closed.
                FormClosing += (s, a) => {
                    (Properties.Settings.Default.F1Size, Properties.Settings.Default.F1Location, Properties.Settings.Default.F1State) = zalvador.Util.m.GetSizePosition(this);
                    Properties.Settings.Default.Save();
                };
                // A MouseWheel handler has to be added in code, because the designer code below
                // sets only the panel's layout.
                pnlGame.MouseWheel += pnlGame_MouseWheel;

                // Replaces the global error dialog. The exception is logged first, so logFilePath
                // already names this error's file when the user asks to open the log.
                zalvador.Util.m.ErrorDialog = (window, exception, buttons) => {
                    // ログファイル書き込み
                    WriteErrorLogToFile(exception);
                    // The final argument true asks MessageDialogForm for its log-capable layout;
                    // the plain MessageDialog hook below passes false.
                    DialogResult result = MessageDialogForm.ShowDialog(window, exception, buttons, nameof(MainForm_Load), _model.Title, true);
                    // The result that means "open the log" depends on the buttons. With
                    // RetryCancel, Cancel must keep its normal meaning, so Ignore is used instead.
                    // With OK or any other set, Cancel is used. For example, RetryCancel returning
                    // Ignore opens the log, while OK returning Cancel also opens it.
                    DialogResult IgnoreOrCancel = DialogResult.Cancel;
                    if (buttons == System.Windows.Forms.MessageBoxButtons.RetryCancel) {
                        IgnoreOrCancel = System.Windows.Forms.DialogResult.Ignore;
                    }
                    if (result == IgnoreOrCancel) {
                        // The file can be missing if no log was ever written or it was deleted, so
                        // the user gets a short notice instead of a failed launch.
                        if (System.IO.File.Exists(logFilePath)) {
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo { FileName = logFilePath, UseShellExecute = true });
                        } else {
                            string message = "ログファイルが見つかりませんでした。";
                            zalvador.Util.m.MessageDialog(this, message, System.Windows.Forms.MessageBoxButtons.OK);
                        }
                    }
                    // The dialog result is returned unchanged, so callers still see Retry or
                    // Cancel after the log is opened.
                    return result;
                };

                // Unlike ErrorDialog, this writes no log. It opens whichever file
                // WriteErrorLogToFile last stored, so the callers in this form write their log
                // before they show this dialog.
                zalvador.Util.m.ErrorMessage = (window, message, buttons) => {
                    DialogResult result = MessageDialogForm.ShowDialog(window, message, buttons, nameof(MainForm_Load), _model.Title, true);
                    DialogResult IgnoreOrCancel = DialogResult.Cancel;
                    if (buttons == System.Windows.Forms.MessageBoxButtons.RetryCancel) {
                        IgnoreOrCancel = System.Windows.Forms.DialogResult.Ignore;
                    }
                    if (result == IgnoreOrCancel) {
                        if (System.IO.File.Exists(logFilePath)) {
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo { FileName = logFilePath, UseShellExecute = true });
                        } else {
                            string userMsg = "ログファイルが見つかりませんでした。";
                            zalvador.Util.m.MessageDialog(this, userMsg, System.Windows.Forms.MessageBoxButtons.OK);
                        }
                    }
                    return result;
                };

                // Plain informational dialog: nothing is logged and there is no log handling,
                // hence false.
                zalvador.Util.m.MessageDialog = (window, message, buttons) => MessageDialogForm.ShowDialog(window, message, buttons, nameof(MainForm_Load), _model.Title, false);

                // Restores the size, place and window state that the FormClosing handler saved.
                zalvador.Util.m.RestoreSizePosition(this, Properties.Settings.Default.F1Size, Properties.Settings.Default.F1Location, Properties.Settings.Default.F1State);


                // The label text follows the model's FilterLabelText through change notification
                // on the model; it is not set directly here.
                labelFilter.DataBindings.Add("Text", _model, nameof(_model.FilterLabelText));
                btnFilter.Click      += btnFilter_Click;
                SetupFlatBtn(btnFilter);

                labelSort.DataBindings.Add("Text", _model, nameof(_model.SortLabelText));
                btnSort.Click      += btnSort_Click;
                SetupFlatBtn(btnSort);

                // The update-available entry appears only while the model says a launcher update
                // exists, and clicking it runs the same check as the Help menu entry.
                UpdateAvailableToolStripMenuItem.DataBindings.Add("Visible", _model, nameof(_model.LauncherUpdateAvailableEnabled));
                UpdateAvailableToolStripMenuItem.Click += CheckForUpdateToolStripMenuItem_Click;

                LoginToolStripMenuItem.DataBindings.Add("Text", _model, nameof(_model.LoginToolStripMenuItemText));
                LoginToolStripMenuItem.Click += LoginToolStripMenuItem_Click;

                // The form's own caption is bound to Title, the same value passed to every dialog
                // as its caption.
                DataBindings.Add("Text", _model, nameof(_model.Title));
                LogToolStripMenuItem.DataBindings.Add("Visible", _model, nameof(_model.LogEnabled));
                CheckForUpdateToolStripMenuItem.DataBindings.Add("Visible", _model, nameof(_model.CheckForUpdatesEnabled));
                AccntToolStripMenuItem.DataBindings.Add("Visible", _model, nameof(_model.AccntToolStripMenuItemVisible));

                // SetupMenuItem styles each entry and attaches its click handler in one step.
                SetupMenuItem(CloseToolStripMenuItem, CloseToolStripMenuItem_Click);
                SetupMenuItem(SupportToolStripMenuItem, SupportToolStripMenuItem_Click);
                SetupMenuItem(LogToolStripMenuItem, LogToolStripMenuItem_Click);
                SetupMenuItem(CheckForUpdateToolStripMenuItem, CheckForUpdateToolStripMenuItem_Click);
                SetupMenuItem(AccntInfoToolStripMenuItem, AccntInfoToolStripMenuItem_Click);
                SetupMenuItem(ChangePasswordToolStripMenuItem, ChangePasswordToolStripMenuItem_Click);
                SetupMenuItem(LogoutToolStripMenuItem, LogoutToolStripMenuItem_Click);

                SetupMenuItem(fmiAll, FilterAll_Click);
                SetupMenuItem(fmiPurchased, FilterPurchased_Click);
                SetupMenuItem(fmiNotPurchased, FilterNotPurchased_Click);

                // Ascending and descending entries share one handler per date kind; the handler
                // tells them apart by the sender.
                SetupMenuItem(smiReleaseDateAsc, SortReleaseDate_Click);
                SetupMenuItem(smiReleaseDateDesc, SortReleaseDate_Click);
                SetupMenuItem(smiPurchaseDateAsc, SortPurchaseDate_Click);
                SetupMenuItem(smiPurchaseDateDesc, SortPurchaseDate_Click);
                SetupMenuItem(smiUpdateDateAsc, SortUpdateDate_Click);
                SetupMenuItem(smiUpdateDateDesc, SortUpdateDate_Click);

                SetupMenuItem(RegistrationItem, RegistrationItem_Click);

                // Entries without a click handler are not passed to SetupMenuItem, so they keep
                // their designer look.
                SetupMenuItem(OpenLogFolderToolStripMenuItem, OpenLogFolderToolStripMenuItem_Click);
                
                // This inner try catches every exception from StartAsync, network errors included.
                // Those errors therefore get the generic restart message here and never reach the
                // network handlers at the end of this method.
                try {
                    await _model.StartAsync();
                } catch (UnauthorizedAccessException ex) {
                    // Access failures show a fixed message and end the program with an exception
                    // return code built from the message.
                    zalvador.Util.m.MessageDialog(this, zalvador.Util.m.UNAUTHORIZED_ACCESS_MESSAGE, System.Windows.Forms.MessageBoxButtons.OK);
                    Program.Exit(Program.MakeErrCode(ReturnCodes.Exception, ex.Message));
                    WriteErrorLogToFile(ex);
                    return;
                } catch (Exception ex) {
                    string userMessage = "エラーが発生しました。\r\nSSBコネクトを再起動してください。\r\n\r\n" +
                    "問題が解決しない場合は、\r\nエラーログをサポートへ送付してください。";
                    WriteErrorLogToFile(ex);
                    zalvador.Util.m.ErrorMessage(this, userMessage, System.Windows.Forms.MessageBoxButtons.OK);
                    Program.Exit(Program.MakeErrCode(ReturnCodes.Exception, ex.Message));
                    return;
                }

                // Attached only after a successful start; if startup fails, the browser never
                // receives info updates.
                _model.Info.InfoUpdated  += InformationUpdated;
                infoBrowser.Navigating += InformationNavigating;

                // RetrySectionAsync lets the user retry a failing self-update check. Choosing
                // Cancel closes the window instead of continuing without the check.
                if (await zalvador.Util.m.RetrySectionAsync(ParentForm, async () => await _model.SelfUpdateCheck()) == zalvador.Util.RetryQueryResult.Cancel) {
                    Close();
                } else {
                    // Replaces the designer interval of 300000 ms (5 minutes) with 15 minutes,
                    // that is 900000 ms, before the timer is first started.
                    tmrUpdateCheck.Interval = (int)TimeSpan.FromMinutes(15).TotalMilliseconds;
                    tmrUpdateCheck.Start();
                }
            } catch (System.Net.Http.HttpRequestException ex) {
                string userMessage = "サーバーとの通信に失敗しました。\r\n" +
                            "ネットワーク接続を確認するか、しばらく時間をおいてから再度お試しください。";
                WriteErrorLogToFile(ex);
                zalvador.Util.m.ErrorMessage(this, userMessage, System.Windows.Forms.MessageBoxButtons.OK);
                Program.Exit(Program.MakeErrCode(ReturnCodes.Exception, ex.Message));
            } catch (System.Net.Sockets.SocketException ex) {
                string userMessage = "サーバーとの通信に失敗しました。\r\n" +
                            "ネットワーク接続を確認するか、しばらく時間をおいてから再度お試しください。";
                WriteErrorLogToFile(ex);
                zalvador.Util.m.ErrorMessage(this, userMessage, System.Windows.Forms.MessageBoxButtons.OK);
                Program.Exit(Program.MakeErrCode(ReturnCodes.Exception, ex.Message));
            } catch (TimeoutException ex) { 
                string userMessage = "サーバーとの通信に失敗しました。\r\n" +
                            "ネットワーク接続を確認するか、しばらく時間をおいてから再度お試しください。";
                WriteErrorLogToFile(ex);
                zalvador.Util.m.ErrorMessage(this, userMessage, System.Windows.Forms.MessageBoxButtons.OK);
                Program.Exit(Program.MakeErrCode(ReturnCodes.Exception, ex.Message));
            } catch (Exception ex) {
                string userMessage = "エラーが発生しました。\r\nSSBコネクトを再起動してください。\r\n\r\n" +
                    "問題が解決しない場合は、\r\nエラーログをサポートへ送付してください。";
                WriteErrorLogToFile(ex);
                zalvador.Util.m.ErrorMessage(this, userMessage, System.Windows.Forms.MessageBoxButtons.OK);
                Program.Exit(Program.MakeErrCode(ReturnCodes.Exception, ex.Message));
            }
        }

        /// <summary>
        /// 例外情報をログファイルに書き込む（MainForm側は保持）
        /// </summary>
        private void WriteErrorLogToFile(Exception ex)
        {
            try
            {
                // The log folder sits under the application's base directory and is created on
                // first use.
                string logDir = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, zalvador.Util.m.LOG_FOLDER);
                if (!System.IO.Directory.Exists(logDir)) { System.IO.Directory.CreateDirectory(logDir); }

                // The name has one-second resolution, so two errors within the same second share a
                // name, and WriteAllText keeps only the later text.
                string fileName = string.Format("{0:yyyyMMdd_HHmmss}.log", DateTime.Now);
                string filePath = System.IO.Path.Combine(logDir, fileName);

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.AppendLine("==================================================");
                sb.AppendLine(string.Format("発生日時 : {0:yyyy/MM/dd HH:mm:ss}", DateTime.Now));

                sb.AppendLine("OSの説明 : " + System.Runtime.InteropServices.RuntimeInformation.OSDescription);
                sb.AppendLine(string.Format("OSアーキ : {0}", System.Runtime.InteropServices.RuntimeInformation.OSArchitecture));
                sb.AppendLine(string.Format("OSver(内): {0}", Environment.OSVersion));

                sb.AppendLine("エラー型 : " + ex.GetType().FullName);
                sb.AppendLine("メッセージ: " + ex.Message);
                sb.AppendLine("==================================================");

                sb.AppendLine("【スタックトレース (エラーの発生場所)】");
                sb.AppendLine(ex.StackTrace);

                // 内部エラー情報は2階層まで出力
                if (ex.InnerException != null)
                {
                    sb.AppendLine("\n【内部エラー詳細】");
                    sb.AppendLine("内部エラー型 : " + ex.InnerException.GetType().FullName);
                    sb.AppendLine("内部メッセージ: " + ex.InnerException.Message);
                }

                System.IO.File.WriteAllText(filePath, sb.ToString(), System.Text.Encoding.UTF8);

                
                // Set only after the write succeeds, so the error dialogs never point at a file
                // that failed to write.
                logFilePath = filePath; // 絶対パスを保持
            }
            catch (Exception) { }
        }

        // 更新確認タイマーのイベント
        async void UpdateCheck_Tick(object sender, EventArgs e) {
            try {
                await _model.CheckForUpdate();
            } catch (Exception) {
                return;
            }
        }


        /// <summary>
        /// Called when the model reports an exception. Cancelled tasks return early and leave
        /// e.Result at its default. Any other error shows a Retry/Cancel box, and the chosen button
        /// is handed back to the model through e.Result.
        /// </summary>
        void ModelException(zalvador.UiUtil.ViewModelBase sender, zalvador.UiUtil.ExceptionArgs e) {
            if (e.Error is System.Threading.Tasks.TaskCanceledException) {
                // キャンセルされた場合はメッセージを表示しない（リトライしない）
                return;
            }
            // リトライ可能な例外
            e.Result = zalvador.Util.m.ShowMessageBox(this, e.Error, System.Windows.Forms.MessageBoxButtons.RetryCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Keeps pnlGame in step with Items, whose entries are GameMaintCtl controls; a non-control
        /// entry would make the casts throw. Move actions are not handled, so moving an item leaves
        /// the panel unchanged. Layout is suspended so that a batch of changes is laid out once.
        /// </summary>
        void ItemsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            pnlGame.SuspendLayout();

            if (e.Action == NotifyCollectionChangedAction.Reset) {
                pnlGame.Controls.Clear();
            } else if (e.Action == NotifyCollectionChangedAction.Add) {
                foreach (GameMaintCtl ctl in e.NewItems) {
                    pnlGame.Controls.Add(ctl);
                }
            } else if (e.Action == NotifyCollectionChangedAction.Remove) {
                // Removed by reference: after SortItems the panel order differs from the item
                // order, so OldStartingIndex may name another control.
                foreach (GameMaintCtl ctl in e.OldItems) {
                    pnlGame.Controls.Remove(ctl);
                }
            } else if (e.Action == NotifyCollectionChangedAction.Replace) {
                // Each new control takes the panel position of the control it replaces.
                for(int i=0; i<e.OldItems.Count; ++i) {
                    GameMaintCtl ctl = (GameMaintCtl)e.NewItems[i];
                    int index = pnlGame.Controls.GetChildIndex((GameMaintCtl)e.OldItems[i]);
                    pnlGame.Controls.Remove((GameMaintCtl)e.OldItems[i]);
                    pnlGame.Controls.Add(ctl);
                    pnlGame.Controls.SetChildIndex(ctl, index);
                }
            }

            // ResumeLayout applies the deferred layout, and Refresh repaints so that removed
            // controls disappear at once.
            pnlGame.ResumeLayout();
            pnlGame.Refresh();
        }

        /// <summary>
        /// order lists indexes into Items in display order; each one is moved to position i in
        /// turn. Example: {2,0,1} puts Items[2] first, Items[0] second and Items[1] third.
        /// Positions already filled are never moved again, so order must be a permutation of all
        /// item indexes.
        /// </summary>
        void SortItems(int[] order) {
            pnlGame.SuspendLayout();

            for(int i=0; i<order.Length; ++i) {
                pnlGame.Controls.SetChildIndex(_model.Items[order[i]], i);
            }

            pnlGame.ResumeLayout();
        }

        /// <summary>
        /// Shows the update notice as a modal dialog owned by this form. The returned task
        /// completes only after the notice closes.
        /// </summary>
        async System.Threading.Tasks.Task ModelOnSelfUpdate(zalvador.Util.UpdateTool tool, System.Threading.CancellationToken ct) {
            using (SelfUpdateNoticeForm form = new SelfUpdateNoticeForm(tool)) {
                form.ShowDialog(this);
            }
        }

        void OnClosed(object sender, EventArgs e) {
            _model?.Dispose();
        }

        void CloseToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                this.Close();
            } catch (Exception) {
                return;
            }
        }

        /// <summary>
        /// Closes any open popup of every item when the panel scrolls by wheel.
        /// </summary>
        void pnlGame_MouseWheel(object sender, MouseEventArgs e) {
            for (int i = 0; i < _model.Items.Count; ++i) {
                _model.Items[i].CmsPopupClose();
            }
        }
        #endregion


        /// <summary>
        /// RetrySection re-runs the action while the user chooses Retry after a failure.
        /// </summary>
        void SupportToolStripMenuItem_Click(object sender, EventArgs e) {
            zalvador.Util.m.RetrySection(ParentForm, () => _model.OpenSupportPage());
        }

        void LogToolStripMenuItem_Click(object sender, EventArgs e) {
            zalvador.Util.m.RetrySection(ParentForm, () => _model.OpenLog());
        }

        async void CheckForUpdateToolStripMenuItem_Click(object sender, EventArgs e) {
            await CheckForUpdates();
        }

        void OpenLogFolderToolStripMenuItem_Click(object sender, EventArgs e) {
            zalvador.Util.m.RetrySection(ParentForm, () => _model.OpenErrorLogFolder());
        }

        /// <summary>
        /// Shared by the update menu entries and by the account actions. The whole form is disabled
        /// during the check and re-enabled in finally, even after a failure. Cancel in the retry
        /// prompt closes the window.
        /// </summary>
        async System.Threading.Tasks.Task CheckForUpdates() {
            try {
                Enabled = false;
                if (await zalvador.Util.m.RetrySectionAsync(ParentForm, async () => await _model.CheckForUpdateAsync(System.Threading.CancellationToken.None)) == zalvador.Util.RetryQueryResult.Cancel) {
                    Close();
                }
            } finally {
                Enabled = true;
            }
        }

        /// <summary>
        /// After a confirmed edit, the update check runs again so the model sees the changed
        /// account. Errors are logged first, so the error dialog's log entry opens this error's
        /// file.
        /// </summary>
        async void AccntInfoToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                using (AccountEditForm form = new AccountEditForm(_model.User)) {
                    if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                        await CheckForUpdates();
                    }
                }
            } catch (Exception ex) {
                string userMessage = "エラーが発生しました。\r\nSSBコネクトを再起動してください。\r\n\r\n" +
                    "問題が解決しない場合は、\r\nエラーログをサポートへ送付してください。";
                WriteErrorLogToFile(ex);
                zalvador.Util.m.ErrorMessage(this, userMessage, System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }
        }

        /// <summary>
        /// Same flow as the account info entry: the check runs again only when the dialog returns
        /// OK.
        /// </summary>
        async void ChangePasswordToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                using (ChangePasswordForm form = new ChangePasswordForm(_model.User)) {
                    if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                        await CheckForUpdates();
                    }
                }
            } catch (Exception ex) {
                string userMessage = "エラーが発生しました。\r\nSSBコネクトを再起動してください。\r\n\r\n" +
                    "問題が解決しない場合は、\r\nエラーログをサポートへ送付してください。";
                WriteErrorLogToFile(ex);
                zalvador.Util.m.ErrorMessage(this, userMessage, System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }
        }

        /// <summary>
        /// Nothing happens unless the user answers Yes. Logout runs before the update check, so the
        /// check sees the logged-out state.
        /// </summary>
        async void LogoutToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                if (MessageDialogForm.ShowDialog(this,"ログアウトします。よろしいですか？", System.Windows.Forms.MessageBoxButtons.YesNo, nameof(LogoutToolStripMenuItem_Click)) == System.Windows.Forms.DialogResult.Yes) {
                    _model.Logout();
                    await CheckForUpdates();
                }
            } catch (Exception ex) {
                string userMessage = "エラーが発生しました。\r\nSSBコネクトを再起動してください。\r\n\r\n" +
                    "問題が解決しない場合は、\r\nエラーログをサポートへ送付してください。";
                WriteErrorLogToFile(ex);
                zalvador.Util.m.ErrorMessage(this, userMessage, System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }
        }

        /// <summary>
        /// The click does nothing while the current user is valid. After a successful login, the
        /// model takes the dialog's user before the check runs.
        /// </summary>
        async void LoginToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                if (!_model.User.IsValid) {
                    using (LoginForm form = new LoginForm(_model.User)) {
                        if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                            _model.UpdateUser(form.User);
                            await CheckForUpdates();
                        }
                    }
                }
            } catch (Exception ex) {
                string userMessage = "エラーが発生しました。\r\nSSBコネクトを再起動してください。\r\n\r\n" +
                    "問題が解決しない場合は、\r\nエラーログをサポートへ送付してください。";
                WriteErrorLogToFile(ex);
                zalvador.Util.m.ErrorMessage(this, userMessage, System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }
        }

        #region ### ツールストリーム/ボタン ###

        /// <summary>
        /// Each strip gets its own renderer instance, but ToolStripManager.Renderer is
        /// process-wide, so the last strip passed in decides it. Load calls this for all three
        /// strips with identical color tables, so the result is the same.
        /// </summary>
        public static void SetupToolStrip(ToolStrip ms) {
            ms.Renderer = new MyRenderer();
            // Mono's drop-down menus take the manager's renderer rather than their owner's.
            ToolStripManager.Renderer = ms.Renderer;
        }

        /// <summary>
        /// A null onClick is allowed and leaves the item only styled.
        /// </summary>
        public static void SetupMenuItem(ToolStripMenuItem mi, EventHandler onClick) {
            mi.BackColor = System.Drawing.Color.Transparent;
            mi.BackgroundImage = Properties.Resources.btn;
            mi.ForeColor = System.Drawing.SystemColors.ControlLight;
            if (onClick != null) {
                mi.Click += onClick;
            }
        }

        /// <summary>
        /// The border shows while the button is hovered or focused and is hidden again on leave or
        /// click. The click reset hides the border that focus would otherwise leave visible.
        /// </summary>
        public static void SetupFlatBtn(Button btn) {
            btn.FlatAppearance.BorderColor = System.Drawing.SystemColors.Highlight;
            btn.MouseEnter                += (sender, e) => btn.FlatAppearance.BorderSize = 1;
            btn.MouseLeave                += (sender, e) => btn.FlatAppearance.BorderSize = 0;
            btn.Enter                     += (sender, e) => btn.FlatAppearance.BorderSize = 1;
            btn.Leave                     += (sender, e) => btn.FlatAppearance.BorderSize = 0;
            btn.Click                     += (sender, e) => btn.FlatAppearance.BorderSize = 0;
        }

        /// <summary>
        /// Opens the filter menu just under the label, shifted one pixel left to line up with the
        /// label's 3D border.
        /// </summary>
        void btnFilter_Click(object sender, EventArgs e) {
            filterMenuStrip.Show(labelFilter, new System.Drawing.Point(-1, labelFilter.Height));
        }

        /// <summary>
        /// The item's text goes to the model together with the display type, so the model has the
        /// text of the chosen entry.
        /// </summary>
        void FilterAll_Click(object sender, EventArgs e) {
            _model.SetGameCtlVisible(DisplayType.All, fmiAll.Text);
        }

        void FilterPurchased_Click(object sender, EventArgs e) {
            _model.SetGameCtlVisible(DisplayType.Purchased, fmiPurchased.Text);
        }

        void FilterNotPurchased_Click(object sender, EventArgs e) {
            _model.SetGameCtlVisible(DisplayType.NotPurchased, fmiNotPurchased.Text);
        }

        void btnSort_Click(object sender, EventArgs e) {
            sortMenuStrip.Show(labelSort, new System.Drawing.Point(-1, labelSort.Height));
        }

        /// <summary>
        /// isDesc is true only for the descending entry, so any other sender sorts ascending. The
        /// model returns the index order, and SortItems then rearranges the panel.
        /// </summary>
        void SortReleaseDate_Click(object sender, EventArgs e) {
            bool isDesc = sender == smiReleaseDateDesc;
            SortItems(_model.GetDateSortOrder(SortType.Release, isDesc, isDesc ? smiReleaseDateDesc.Text : smiReleaseDateAsc.Text));
        }

        void SortPurchaseDate_Click(object sender, EventArgs e) {
            bool isDesc = sender == smiPurchaseDateDesc;
            SortItems(_model.GetDateSortOrder(SortType.Purchase, isDesc, isDesc ? smiPurchaseDateDesc.Text : smiPurchaseDateAsc.Text));
        }

        void SortUpdateDate_Click(object sender, EventArgs e) {
            bool isDesc = sender == smiUpdateDateDesc;
            SortItems(_model.GetDateSortOrder(SortType.Update, isDesc, isDesc ? smiUpdateDateDesc.Text : smiUpdateDateAsc.Text));
        }

        void InformationUpdated(object sender, EventArgs e) {
            var newUri = _model.Info.GetInfoUri();
            if (newUri != null) {
                // InfoUrl must be set before Navigate, or InformationNavigating would cancel this
                // navigation. A null URI leaves the current page in place.
                _model.InfoUrl = newUri.ToString();
                infoBrowser.Navigate(newUri);
            }
        }

        /// <summary>
        /// Only the URL set in InformationUpdated may load inside the panel. Every other navigation,
        /// such as a clicked link, is cancelled and passed to OpenHtmlLink. The match is an exact
        /// string comparison, so any URL that differs from InfoUrl, even slightly, is diverted.
        /// </summary>
        void InformationNavigating(object sender, WebBrowserNavigatingEventArgs e) {
            if (_model.InfoUrl != e.Url.ToString()) {
                e.Cancel = true;
                _model.OpenHtmlLink(e.Url.ToString());
            }
        }

        void RegistrationItem_Click(object sender, EventArgs e) {
            try {
                if (_model.User.IsValid) {
                    using (DLCLicenseKeyForm form = new DLCLicenseKeyForm(_model.User)) {
                        form.ShowDialog(this);
                    }
                } else {
                    string message = "SSBのユーザアカウントでログインしてください。";
                    zalvador.Util.m.MessageDialog(this, message, System.Windows.Forms.MessageBoxButtons.OK);
                }
            } catch (Exception ex) {
                string userMessage = "エラーが発生しました。\r\nSSBコネクトを再起動してください。\r\n\r\n" +
                    "問題が解決しない場合は、\r\nエラーログをサポートへ送付してください。";
                WriteErrorLogToFile(ex);
                zalvador.Util.m.ErrorMessage(this, userMessage, System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }
        }
        #endregion

        #region ### ToolStripMenuRenderer ###

        /// <summary>
        /// Dark menu theme: selected, strip and drop-down backgrounds use #232323, which is
        /// 35,35,35, the same as the form's BackColor. Pressed items use a slightly lighter
        /// gradient.
        /// </summary>
        public class MyRenderer : ToolStripProfessionalRenderer {
            public MyRenderer() : base(new MyColors()) {}

            private class MyColors : ProfessionalColorTable {
                public override System.Drawing.Color MenuItemSelected                   => System.Drawing.ColorTranslator.FromHtml("#232323");
                public override System.Drawing.Color MenuItemSelectedGradientBegin      => System.Drawing.ColorTranslator.FromHtml("#232323");
                public override System.Drawing.Color MenuItemSelectedGradientEnd        => System.Drawing.ColorTranslator.FromHtml("#232323");
                public override System.Drawing.Color MenuItemPressedGradientBegin       => System.Drawing.ColorTranslator.FromHtml("#4C4A48");
                public override System.Drawing.Color MenuItemPressedGradientEnd         => System.Drawing.ColorTranslator.FromHtml("#5F5D5B");
                public override System.Drawing.Color MenuStripGradientBegin             => System.Drawing.ColorTranslator.FromHtml("#232323");
                public override System.Drawing.Color MenuStripGradientEnd               => System.Drawing.ColorTranslator.FromHtml("#232323");
                public override System.Drawing.Color ToolStripDropDownBackground        => System.Drawing.ColorTranslator.FromHtml("#232323");
            }
        }
        #endregion

        #region ### レイアウト ###

        IContainer                                  components;
        MenuStrip                                   menuStrip;
        ToolStripMenuItem                           ZALVADORToolStripMenuItem;
        ToolStripMenuItem                           CloseToolStripMenuItem;
        ToolStripMenuItem                           HelpToolStripMenuItem;
        ToolStripMenuItem                           SupportToolStripMenuItem;
        zalvador.UiUtil.BindableToolStripMenuItem        LogToolStripMenuItem;
        zalvador.UiUtil.BindableToolStripMenuItem        CheckForUpdateToolStripMenuItem;
        zalvador.UiUtil.BindableToolStripMenuItem        LoginToolStripMenuItem;
        /// <summary>
        /// The designer gives it a 5-minute interval, but Load sets 15 minutes before the first
        /// Start, and it never runs before that.
        /// </summary>
        System.Windows.Forms.Timer                  tmrUpdateCheck;
        zalvador.UiUtil.BindableToolStripMenuItem        UpdateAvailableToolStripMenuItem;
        /// <summary>
        /// Holds one GameMaintCtl per item. It follows Items order until SortItems rearranges it.
        /// </summary>
        FlowLayoutPanel                             pnlGame;
        ContextMenuStrip                            sortMenuStrip;
        zalvador.UiUtil.BindableToolStripMenuItem        smiReleaseDateAsc;
        zalvador.UiUtil.BindableToolStripMenuItem        smiPurchaseDateAsc;
        zalvador.UiUtil.BindableToolStripMenuItem        smiUpdateDateAsc;
        ContextMenuStrip                            filterMenuStrip;
        zalvador.UiUtil.BindableToolStripMenuItem        fmiAll;
        zalvador.UiUtil.BindableToolStripMenuItem        fmiPurchased;
        zalvador.UiUtil.BindableToolStripMenuItem        fmiNotPurchased;
        Button                                      btnFilter;
        zalvador.UiUtil.BindableToolStripMenuItem        AccntToolStripMenuItem;
        ToolStripMenuItem                           ChangePasswordToolStripMenuItem;
        ToolStripMenuItem                           LogoutToolStripMenuItem;
        ToolStripMenuItem                           AccntInfoToolStripMenuItem;
        ToolStripMenuItem                           smiReleaseDateDesc;
        ToolStripMenuItem                           smiPurchaseDateDesc;
        ToolStripMenuItem                           smiUpdateDateDesc;
        Label                                       labelFilter;
        Label                                       labelSort;
        Button                                      btnSort;
        WebBrowser                                  infoBrowser;
        ToolStripMenuItem                           DLCStripMenuItem;
        ToolStripMenuItem                           RegistrationItem;
        zalvador.UiUtil.BindableToolStripMenuItem        OpenLogFolderToolStripMenuItem;

        /// <summary>
        /// components owns the timer and both context menus; child controls are disposed by
        /// base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menus, context menus, panel, browser and buttons, loads their texts and
        /// layout from the form's resources, and hooks Load last. Event handlers other than the
        /// timer's Tick and Load are attached in MainForm_Load.
        /// </summary>
        void InitializeComponent() {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            menuStrip = new MenuStrip();
            ZALVADORToolStripMenuItem = new ToolStripMenuItem();
            CloseToolStripMenuItem = new ToolStripMenuItem();
            AccntToolStripMenuItem = new zalvador.UiUtil.BindableToolStripMenuItem();
            AccntInfoToolStripMenuItem = new ToolStripMenuItem();
            ChangePasswordToolStripMenuItem = new ToolStripMenuItem();
            LogoutToolStripMenuItem = new ToolStripMenuItem();
            LoginToolStripMenuItem = new zalvador.UiUtil.BindableToolStripMenuItem();
            DLCStripMenuItem = new ToolStripMenuItem();
            RegistrationItem = new ToolStripMenuItem();
            HelpToolStripMenuItem = new ToolStripMenuItem();
            SupportToolStripMenuItem = new ToolStripMenuItem();
            LogToolStripMenuItem = new zalvador.UiUtil.BindableToolStripMenuItem();
            CheckForUpdateToolStripMenuItem = new zalvador.UiUtil.BindableToolStripMenuItem();
            OpenLogFolderToolStripMenuItem = new zalvador.UiUtil.BindableToolStripMenuItem();
            UpdateAvailableToolStripMenuItem = new zalvador.UiUtil.BindableToolStripMenuItem();
            tmrUpdateCheck = new System.Windows.Forms.Timer(components);
            pnlGame = new FlowLayoutPanel();
            sortMenuStrip = new ContextMenuStrip(components);
            smiReleaseDateAsc = new zalvador.UiUtil.BindableToolStripMenuItem();
            smiReleaseDateDesc = new ToolStripMenuItem();
            smiPurchaseDateAsc = new zalvador.UiUtil.BindableToolStripMenuItem();
            smiPurchaseDateDesc = new ToolStripMenuItem();
            smiUpdateDateAsc = new zalvador.UiUtil.BindableToolStripMenuItem();
            smiUpdateDateDesc = new ToolStripMenuItem();
            filterMenuStrip = new ContextMenuStrip(components);
            fmiAll = new zalvador.UiUtil.BindableToolStripMenuItem();
            fmiPurchased = new zalvador.UiUtil.BindableToolStripMenuItem();
            fmiNotPurchased = new zalvador.UiUtil.BindableToolStripMenuItem();
            labelSort = new Label();
            btnSort = new Button();
            labelFilter = new Label();
            btnFilter = new Button();
            infoBrowser = new WebBrowser();
            menuStrip.SuspendLayout();
            sortMenuStrip.SuspendLayout();
            filterMenuStrip.SuspendLayout();
            SuspendLayout();

            // menuStrip
            menuStrip.BackColor = System.Drawing.Color.Transparent;
            menuStrip.Items.AddRange(new ToolStripItem[] {
                ZALVADORToolStripMenuItem,
                AccntToolStripMenuItem,
                LoginToolStripMenuItem,
                DLCStripMenuItem,
                HelpToolStripMenuItem,
                UpdateAvailableToolStripMenuItem});
            resources.ApplyResources(menuStrip, "menuStrip");
            menuStrip.Name = "menuStrip";

            // ZALVADORToolStripMenuItem
            ZALVADORToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                CloseToolStripMenuItem});
            resources.ApplyResources(ZALVADORToolStripMenuItem, "ZALVADORToolStripMenuItem");
            ZALVADORToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlLight;
            ZALVADORToolStripMenuItem.Name = "ZALVADORToolStripMenuItem";

            // CloseToolStripMenuItem
            resources.ApplyResources(CloseToolStripMenuItem, "CloseToolStripMenuItem");
            CloseToolStripMenuItem.Name = "CloseToolStripMenuItem";

            // AccntToolStripMenuItem
            AccntToolStripMenuItem.Alignment = ToolStripItemAlignment.Right;
            resources.ApplyResources(AccntToolStripMenuItem, "AccntToolStripMenuItem");
            AccntToolStripMenuItem.BackColor = System.Drawing.Color.Transparent;
            AccntToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                AccntInfoToolStripMenuItem,
                ChangePasswordToolStripMenuItem,
                LogoutToolStripMenuItem});
            AccntToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlLight;
            AccntToolStripMenuItem.Image = Properties.Resources.purudaun_mark_1;
            AccntToolStripMenuItem.Name = "AccntToolStripMenuItem";

            // AccntInfoToolStripMenuItem
            AccntInfoToolStripMenuItem.Name = "AccntInfoToolStripMenuItem";
            resources.ApplyResources(AccntInfoToolStripMenuItem, "AccntInfoToolStripMenuItem");

            // ChangePasswordToolStripMenuItem
            ChangePasswordToolStripMenuItem.Name = "ChangePasswordToolStripMenuItem";
            resources.ApplyResources(ChangePasswordToolStripMenuItem, "ChangePasswordToolStripMenuItem");

            // LogoutToolStripMenuItem
            LogoutToolStripMenuItem.Name = "LogoutToolStripMenuItem";
            resources.ApplyResources(LogoutToolStripMenuItem, "LogoutToolStripMenuItem");

            // LoginToolStripMenuItem
            LoginToolStripMenuItem.Alignment = ToolStripItemAlignment.Right;
            resources.ApplyResources(LoginToolStripMenuItem, "LoginToolStripMenuItem");
            LoginToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlLight;
            LoginToolStripMenuItem.Name = "LoginToolStripMenuItem";

            // DLCStripMenuItem
            DLCStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                RegistrationItem});
            resources.ApplyResources(DLCStripMenuItem, "DLCStripMenuItem");
            DLCStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlLight;
            DLCStripMenuItem.Name = "DLCStripMenuItem";

            // RegistrationItem
            resources.ApplyResources(RegistrationItem, "RegistrationItem");
            RegistrationItem.Name = "RegistrationItem";

            // HelpToolStripMenuItem
            HelpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                SupportToolStripMenuItem,
                LogToolStripMenuItem,
                CheckForUpdateToolStripMenuItem,
                OpenLogFolderToolStripMenuItem});
            resources.ApplyResources(HelpToolStripMenuItem, "HelpToolStripMenuItem");
            HelpToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlLight;
            HelpToolStripMenuItem.Name = "HelpToolStripMenuItem";

            // SupportToolStripMenuItem
            resources.ApplyResources(SupportToolStripMenuItem, "SupportToolStripMenuItem");
            SupportToolStripMenuItem.Name = "SupportToolStripMenuItem";

            // LogToolStripMenuItem
            resources.ApplyResources(LogToolStripMenuItem, "LogToolStripMenuItem");
            LogToolStripMenuItem.Name = "LogToolStripMenuItem";

            // CheckForUpdateToolStripMenuItem
            resources.ApplyResources(CheckForUpdateToolStripMenuItem, "CheckForUpdateToolStripMenuItem");
            CheckForUpdateToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlLight;
            CheckForUpdateToolStripMenuItem.Name = "CheckForUpdateToolStripMenuItem";

            // OpenLogFolderToolStripMenuItem
            resources.ApplyResources(OpenLogFolderToolStripMenuItem, "OpenLogFolderToolStripMenuItem");
            OpenLogFolderToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlLight;
            OpenLogFolderToolStripMenuItem.Name = "OpenLogFolderToolStripMenuItem";

            // UpdateAvailableToolStripMenuItem
            UpdateAvailableToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlLight;
            UpdateAvailableToolStripMenuItem.Name = "UpdateAvailableToolStripMenuItem";
            resources.ApplyResources(UpdateAvailableToolStripMenuItem, "UpdateAvailableToolStripMenuItem");

            // tmrUpdateCheck
            tmrUpdateCheck.Interval = 300000;
            tmrUpdateCheck.Tick += UpdateCheck_Tick;

            // pnlGame
            resources.ApplyResources(pnlGame, "pnlGame");
            pnlGame.Name = "pnlGame";

            // sortMenuStrip
            resources.ApplyResources(sortMenuStrip, "sortMenuStrip");
            sortMenuStrip.Items.AddRange(new ToolStripItem[] {
                smiReleaseDateAsc,
                smiReleaseDateDesc,
                smiPurchaseDateAsc,
                smiPurchaseDateDesc,
                smiUpdateDateAsc,
                smiUpdateDateDesc});
            sortMenuStrip.Name = "cmsPopup";

            // smiReleaseDateAsc
            resources.ApplyResources(smiReleaseDateAsc, "smiReleaseDateAsc");
            smiReleaseDateAsc.Name = "smiReleaseDateAsc";

            // smiReleaseDateDesc
            resources.ApplyResources(smiReleaseDateDesc, "smiReleaseDateDesc");
            smiReleaseDateDesc.Name = "smiReleaseDateDesc";

            // smiPurchaseDateAsc
            resources.ApplyResources(smiPurchaseDateAsc, "smiPurchaseDateAsc");
            smiPurchaseDateAsc.Name = "smiPurchaseDateAsc";

            // smiPurchaseDateDesc
            resources.ApplyResources(smiPurchaseDateDesc, "smiPurchaseDateDesc");
            smiPurchaseDateDesc.Name = "smiPurchaseDateDesc";

            // smiUpdateDateAsc
            resources.ApplyResources(smiUpdateDateAsc, "smiUpdateDateAsc");
            smiUpdateDateAsc.Name = "smiUpdateDateAsc";

            // smiUpdateDateDesc
            resources.ApplyResources(smiUpdateDateDesc, "smiUpdateDateDesc");
            smiUpdateDateDesc.Name = "smiUpdateDateDesc";

            // filterMenuStrip
            resources.ApplyResources(filterMenuStrip, "filterMenuStrip");
            filterMenuStrip.Items.AddRange(new ToolStripItem[] {
                fmiAll,
                fmiPurchased,
                fmiNotPurchased});
            filterMenuStrip.Name = "cmsPopup";

            // fmiAll
            resources.ApplyResources(fmiAll, "fmiAll");
            fmiAll.Name = "fmiAll";

            // fmiPurchased
            resources.ApplyResources(fmiPurchased, "fmiPurchased");
            fmiPurchased.Name = "fmiPurchased";

            // fmiNotPurchased
            resources.ApplyResources(fmiNotPurchased, "fmiNotPurchased");
            fmiNotPurchased.Name = "fmiNotPurchased";

            // labelSort
            labelSort.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources(labelSort, "labelSort");
            labelSort.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            labelSort.Image = Properties.Resources.btn;
            labelSort.Name = "labelSort";

            // btnSort
            btnSort.BackColor = System.Drawing.Color.Transparent;
            btnSort.BackgroundImage = Properties.Resources.purudaun_mark_1;
            resources.ApplyResources(btnSort, "btnSort");
            btnSort.FlatAppearance.BorderSize = 0;
            btnSort.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnSort.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnSort.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            btnSort.Name = "btnSort";
            btnSort.UseVisualStyleBackColor = false;

            // labelFilter
            labelFilter.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources(labelFilter, "labelFilter");
            labelFilter.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            labelFilter.Image = Properties.Resources.btn;
            labelFilter.Name = "labelFilter";

            // btnFilter
            btnFilter.BackColor = System.Drawing.Color.Transparent;
            btnFilter.BackgroundImage = Properties.Resources.purudaun_mark_1;
            resources.ApplyResources(btnFilter, "btnFilter");
            btnFilter.FlatAppearance.BorderSize = 0;
            btnFilter.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnFilter.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnFilter.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            btnFilter.Name = "btnFilter";
            btnFilter.UseVisualStyleBackColor = false;

            // infoBrowser
            infoBrowser.AllowWebBrowserDrop = false;
            resources.ApplyResources(infoBrowser, "infoBrowser");
            infoBrowser.IsWebBrowserContextMenuEnabled = false;
            infoBrowser.Name = "infoBrowser";
            infoBrowser.ScrollBarsEnabled = false;
            infoBrowser.TabStop = false;
            infoBrowser.WebBrowserShortcutsEnabled = false;

            // MainForm
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            Controls.Add(infoBrowser);
            Controls.Add(labelSort);
            Controls.Add(btnSort);
            Controls.Add(labelFilter);
            Controls.Add(btnFilter);
            Controls.Add(pnlGame);
            Controls.Add(menuStrip);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MainMenuStrip = menuStrip;
            MaximizeBox = false;
            Name = "MainForm";
            Load += MainForm_Load;
            menuStrip.ResumeLayout(false);
            menuStrip.PerformLayout();
            sortMenuStrip.ResumeLayout(false);
            filterMenuStrip.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
