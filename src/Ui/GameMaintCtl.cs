/*
 * Shows one installed game as a fixed-size row, binding its labels, buttons and popup menu to a
 * GameMaintCtlModel and turning clicks into calls on that model. The model calls back into the
 * control through four events (exception, license, upgrade, login), and each is answered with a
 * modal dialog whose DialogResult is returned or written to the event args. On Load the control
 * wires all bindings and handlers, awaits the model's StartAsync, then runs ProcessState once with
 * the firstInstall flag. That flag is cleared afterwards, even when ProcessState throws.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Protect;
using zalvador.Properties;
using zalvador.UiModel;
using zalvador.UiUtil;
using zalvador.Util;

namespace zalvador.Ui
{
    internal partial class GameMaintCtl : UserControl
    {
        /// <summary>
        /// Set only by the four-argument constructor, so Load and every handler here rely on that
        /// constructor having been used.
        /// </summary>
        private readonly GameMaintCtlModel _model;

        public override string ToString()
        {
            return $"{_model}";
        }

        public GameMaintCtlModel Model
        {
            get { return _model; }
        }

        /// <summary>
        /// Reaches only the ProcessState call made from Load, and is reset to false in that call's
        /// finally block.
        /// </summary>
        private bool _firstInstall;

        public GameMaintCtl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so InitializeComponent creates the controls
        /// before the model is built with this control as its view.
        /// </summary>
        public GameMaintCtl(MainFormModel main, GameManager games, Installation install, bool firstInstall) : this()
        {
            _model = new GameMaintCtlModel(this, main, games, install);
            _firstInstall = firstInstall;
        }


        // Load は親コンポーネントのコンストラクタ完了後に呼ばれるはず。（親：MainForm::MainForm, マイグループFormなど。）
        private async void GameMaintCtl_Load(object sender, EventArgs e)
        {
            // Handlers are attached before StartAsync and ProcessState run, so any callback the
            // model raises during Load already finds a listener.
            MainForm.SetupToolStrip(cmsPopup);

            // コールバック設定。
            _model.OnException += ModelException;
            _model.OnLicense += OnLicense;
            // OnUpgrade is asynchronous, so the lambda awaits it; OnUpgrade also stores its answer
            // in UpgradeArgs.Result.
            _model.OnUpgrade += async ua => await OnUpgrade(ua);
            _model.OnLogin += OnLogin;

            // 表示設定。
            lblTitle.DataBindings.Add("Text", _model, "Title");
            lblNotes.DataBindings.Add("Text", _model, "Notes");
            lblNotes.DataBindings.Add("ForeColor", _model, "NotesColor");
            titleImage.SizeMode = PictureBoxSizeMode.StretchImage;
            // The resource name is "BG-" plus the product id; ResourceManager.GetObject returns
            // null when there is no such entry, which leaves the picture box empty.
            titleImage.Image = (System.Drawing.Image) Resources.ResourceManager.GetObject("BG-" + _model.Install.RefGame.Manifest.ProductId, Resources.Culture);
            btnStart.DataBindings.Add("Enabled", _model, "StartEnabled");
            btnStart.DataBindings.Add("Text", _model, "StartText");
            // An async delegate wraps Start_Click because Start_Click returns a Task rather than
            // matching the void EventHandler signature.
            btnStart.Click += async delegate (object se, EventArgs ea)
            {
                await Start_Click(se, ea);
            };
            btnUpdate.DataBindings.Add("Visible", _model, "UpdateEnabled");
            btnUpdate.Click += Update_Click;
            // The label and the small arrow button together form the その他 control, so both follow
            // OtherEnabled.
            others_label.DataBindings.Add("Visible", _model, "OtherEnabled");
            others_button.DataBindings.Add("Visible", _model, "OtherEnabled");
            others_button.Click += others_button_Click;
            MainForm.SetupFlatBtn(others_button);
            // This menu item is always hidden and gets no click handler.
            miTakeOver.Visible = false;
            miUninstall.DataBindings.Add("Visible", _model, "UninstallEnabled");
            MainForm.SetupMenuItem(miUninstall, Uninstall_Click);
            miLog.DataBindings.Add("Visible", _model, "LogEnabled");
            MainForm.SetupMenuItem(miLog, Log_Click);
            miManual.DataBindings.Add("Visible", _model, "ManualEnabled");
            MainForm.SetupMenuItem(miManual, Manual_Click);
            miDlc.DataBindings.Add("Visible", _model, "DlcEnabled");
            MainForm.SetupMenuItem(miDlc, Dlc_Click);
            miQuestionnaire.DataBindings.Add("Visible", _model, "QuestionnaireEnabled");
            MainForm.SetupMenuItem(miQuestionnaire, Questionnaire_Click);

            // ViewModel(非同期系)初期化。
            await _model.StartAsync();

            // 確認作業（更新／ライセンス発行）のループ。
            try
            {
                // Load passes false as the first and third flags, where Start_Click passes true.
                await m.RetrySectionAsync(ParentForm, async () =>
                {
                    await _model.ProcessState(false, _firstInstall, false, CancellationToken.None);
                });
            }
            finally
            {
                _firstInstall = false;
            }
        }

        private DialogResult OnLicense(Installation install, ActivationForm.Function function)
        {
            // The dialog is disposed once ShowDialog returns, and its result goes straight back to
            // the model.
            using (var afrm = new ActivationForm(_model.Main.User, install, function))
            {
                return afrm.ShowDialog(this);
            }
        }

        private async System.Threading.Tasks.Task<DialogResult> OnUpgrade(UpgradeArgs e)
        {
            // A null, empty or whitespace DisplayMessage falls back to a built-in prompt. If
            // UpgradeToVersion is null, the ?. leaves the version blank in that text.
            var message =
                string.IsNullOrWhiteSpace(e.DisplayMessage) ?
                    $"ゲームのアップデートが可能です。\n新しいバージョン（{e.UpgradeToVersion?.ToOfficialVersion()}）に更新しますか？" : e.DisplayMessage;
            // When ShowConfirmation is false, no question is asked and the update form opens at
            // once.
            if (e.ShowConfirmation)
            {
                DialogResult ret;
                using (var mdform = new MessageDialogForm())
                {
                    mdform.Message = message;
                    // The Cancel button is added only when AllowCancel is set; No and Yes are
                    // always offered.
                    if (e.AllowCancel)
                    {
                        mdform.Button1Text = "閉じる";
                        mdform.Button1Result = DialogResult.Cancel;
                    }
                    mdform.Button2Text = "いいえ";
                    mdform.Button2Result = DialogResult.No;
                    mdform.Button3Text = "はい";
                    mdform.Button3Result = DialogResult.Yes;
                    ret = mdform.ShowDialog(this);
                }
                // Any answer other than Yes is stored in e.Result and returned without updating.
                if (ret != DialogResult.Yes)
                {
                    return e.Result = ret;
                }
            }
            // File watching is paused while UpdateGameForm runs and is restored in finally, even
            // if the form throws.
            _model.IsFileWatchEnabled = false;
            try
            {
                using (var ufrm = new UpdateGameForm(e.Install, e.UpgradeToVersion, e.ProcessMessage))
                {
                    return e.Result = ufrm.ShowDialog(this);
                }
            }
            finally
            {
                _model.IsFileWatchEnabled = true;
            }
        }

        /// <summary>
        /// Returns OK only when the login dialog returns OK, after the main model has taken the new
        /// user. An exception shows an error dialog and, like any other dialog result, yields
        /// Cancel.
        /// </summary>
        private DialogResult OnLogin()
        {
            try
            {
                using (var form = new LoginForm(_model.Main.User))
                {
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        _model.Main.UpdateUser(form.User);
                        return DialogResult.OK;
                    }
                }
            }
            catch (Exception ex)
            {
                m.ErrorDialog(this, ex, MessageBoxButtons.OK);
            }
            return DialogResult.Cancel;
        }

        // 起動クリック。
        private async System.Threading.Tasks.Task Start_Click(object sender, EventArgs e)
        {
            await _model.ProcessState(true, false, true, CancellationToken.None);
        }

        // 更新クリック。
        private async void Update_Click(object sender, EventArgs e)
        {
            await m.RetrySectionAsync(ParentForm, async () =>
            {
                await _model.UpgradeAsync();
            });
        }

        // ライセンス返還クリック。
        private async void License_Click(object sender, EventArgs e)
        {
            await m.RetrySectionAsync(ParentForm, async () =>
            {
                await _model.ReturnLicenseAsync();
            });
        }

        // アンインストールクリック。
        private async void Uninstall_Click(object sender, EventArgs e)
        {
            try
            {
                // The control stays disabled and file watching stays paused from the confirmation
                // to the end. The finally block restores both, including on the early return after
                // No.
                Enabled = false;
                _model.IsFileWatchEnabled = false;

                var message = $"{_model.Install.RefGame.Manifest.Name} ({_model.Install.RefVersion.Version.ToOfficialVersion()})\nをアンインストールしますか？";
                if (m.ShowMessageBox(this, message, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                {
                    return;
                }

                // The completion message appears for every result except RetryQueryResult.Cancel.
                if (await m.RetrySectionAsync(ParentForm, async () =>
                {
                    await _model.UninstallAsync(Parent);
                }) != RetryQueryResult.Cancel)
                {
                    message = "アンインストールが完了しました。";
                    m.ShowMessageBox(this, message, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
            }
            finally
            {
                Enabled = true;
                _model.IsFileWatchEnabled = true;
            }
        }

        /// <summary>
        /// Closes the popup menu only when it is showing.
        /// </summary>
        public void CmsPopupClose()
        {
            if (cmsPopup.Visible) { cmsPopup.Close(); }
        }

        private void others_button_Click(object sender, EventArgs e)
        {
            // Show takes coordinates relative to the label, so an x of -1 and a y equal to the
            // label's height place the menu just under the label's left edge.
            cmsPopup.Show(others_label, -1, others_label.Height);
        }

        private void Log_Click(object sender, EventArgs e)
        {
            m.RetrySection(ParentForm, () =>
            {
                _model.OpenLogFile();
            });
        }

        private void Manual_Click(object sender, EventArgs e)
        {
            m.RetrySection(ParentForm, () =>
            {
                _model.OpenManual();
            });
        }

        private void Dlc_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlike the log, manual and questionnaire items, this one catches exceptions
                // itself and shows them with an error dialog.
                using (var dif = new DlcInformationForm(_model.Install, _model.Main.User))
                {
                    dif.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                m.ErrorDialog(this, ex, MessageBoxButtons.OK);
            }
        }

        private void Questionnaire_Click(object sender, EventArgs e)
        {
            m.RetrySection(ParentForm, () =>
            {
                _model.OpenQuestionnairePage();
            });
        }

        private void ModelException(UiUtil.ViewModelBase sender, ExceptionArgs e)
        {
            // Cancelled tasks are ignored: no message box is shown and e.Result is left unchanged.
            if (e.Error is System.Threading.Tasks.TaskCanceledException)
            {
                return;
            }
            // Every other error shows a Retry/Cancel box, and the user's choice is passed back to
            // the model through e.Result.
            e.Result = m.ShowMessageBox(this, e.Error, MessageBoxButtons.RetryCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }
    }
}
