using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using zalvador.UiModel;
using zalvador.Util;

namespace zalvador.Ui
{
    internal partial class SelfUpdateNoticeForm : Form
    {
        readonly UpdateTool _tool;
        readonly SelfUpdateNoticeModel _model;

        public SelfUpdateNoticeForm(UpdateTool tool)
        {
            InitializeComponent();
            _tool = tool;
            _model = new SelfUpdateNoticeModel(tool);
        }

        private async void SelfUpdateNoticeForm_Load(object sender, EventArgs e)
        {
            // Set here, not in the designer: under Mono an earlier change shrinks the client area.
            ControlBox = false;
            _model.PropertyChanged += ModelChanged;
            FormClosed += (s, a) => _model.PropertyChanged -= ModelChanged;
            btnOk.Click += btnOk_Click;
            btnCancel.Click += btnCancel_Click;
            _model.Title = _model.Title ?? "ランチャーの更新";
            await _model.StartAsync();
        }

        private async void SelfUpdateNoticeForm_Shown(object sender, EventArgs e)
        {
            // res stays Cancel when the section fails or is cancelled.
            var res = DialogResult.Cancel;
            await m.RetrySectionAsync(this, async () => res = await _model.StartDownloadAsync(this));
            if (res == DialogResult.Cancel)
            {
                this.DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        // Progress may be reported from worker threads.
        void ModelChanged(object sender, PropertyChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new PropertyChangedEventHandler(ModelChanged), sender, e);
                return;
            }
            lblTitle.Text = _model.Title;
            pbVerify.Value = _model.VerifyProgressPercent;
            pbDownload.Value = _model.DownloadProgressPercent;
            btnOk.Enabled = _model.OkEnabled;
            btnCancel.Enabled = _model.CancelEnabled;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The copy in the update folder applies the update and starts this launcher again.
            Process.Start(new ProcessStartInfo(m.FileCombine(_tool.UpdateDir, "zalvador.exe").FullName,
                $"{SelfUpdateTool.CODE} \"{m.ExeFile.FullName}\" \"{_tool.ManifestFile.FullName}\" \"{_tool.UpdateDir.FullName}\"") { UseShellExecute = false });
            this.DialogResult = DialogResult.OK;
            // Under Mono the end of the modal loop touches the owner, which Program.Exit disposes.
            Owner = null;
            Close();
            Program.Exit(ReturnCodes.Ok);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _model.Cancel();
            this.DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
