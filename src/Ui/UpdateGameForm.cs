/*
 * Shows a game update's progress: the model's title, verify and download percentages and button
 * states are bound one way onto the controls. On load the form subscribes to the model's exception
 * and change events, wires Cancel to the model and awaits StartAsync. On Shown it runs the
 * download and closes with its result. Bindings never update on their own; each model change
 * rereads every binding on the UI thread.
 */
using zalvador.UiModel;
using zalvador.Util;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace zalvador.Ui
{
    internal partial class UpdateGameForm : Form
    {
        readonly UpdateGameFormModel _model;

        public UpdateGameForm(Installation install, JsonStructs.GameVersion toGameVersion, string processMessage)
        {
            InitializeComponent();
            _model = new UpdateGameFormModel(install, toGameVersion);
            // A null message keeps the label text set by InitializeComponent.
            if (processMessage != null)
            {
                lblMessage.Text = processMessage;
            }
        }

        private async void UpdateGameForm_Load(object sender, EventArgs e)
        {
            _model.OnException += ModelException;

            btnCancel.Click += (o, args) => _model.Cancel();
            Bind(lblTitle, "Text", "Title");
            Bind(pbVerify, "Value", "VerifyProgressPercent");
            Bind(pbDownload, "Value", "DownloadProgressPercent");
            Bind(btnOk, "Enabled", "OkEnabled");
            Bind(btnOk, "Text", "OkText");
            Bind(btnCancel, "Enabled", "CancelEnabled");
            // Progress arrives from worker threads, so bindings are only read on the UI thread.
            _model.PropertyChanged += Model_PropertyChanged;

            await _model.StartAsync();
        }

        private void Bind(Control c, string property, string member)
        {
            // ControlUpdateMode.Never stops the binding from pushing model changes by itself, so
            // controls change only when ReadBindings calls ReadValue.
            c.DataBindings.Add(property, _model, member).ControlUpdateMode = ControlUpdateMode.Never;
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the read on the UI thread without blocking the thread that
                // raised the change.
                BeginInvoke(new MethodInvoker(ReadBindings));
                return;
            }
            ReadBindings();
        }

        private void ReadBindings()
        {
            foreach (Control c in Controls)
            {
                foreach (Binding b in c.DataBindings)
                {
                    // ReadValue copies the bound model property into the control's property.
                    b.ReadValue();
                }
            }
        }

        private async void UpdateGameForm_Shown(object sender, EventArgs e)
        {
            DialogResult result;
            try
            {
                result = await _model.StartDownloadAsync(this);
            }
            catch (Exception ex)
            {
                // A cancelled download closes without a message.
                if (!(ex is OperationCanceledException))
                {
                    // TaskCanceledException derives from OperationCanceledException, so every kind
                    // of cancellation skips this box.
                    m.ShowMessageBox(this, ex, MessageBoxButtons.OK);
                }
                result = DialogResult.Cancel;
            }
            // DialogResult is set before Close so whoever showed the form receives the download's
            // result, or Cancel after any failure.
            DialogResult = result;
            Close();
        }

        void ModelException(UiUtil.ViewModelBase sender, UiUtil.ExceptionArgs e)
        {
            if (e.Error is TaskCanceledException)
            {
                // Returning leaves Result at None, which HandleException hands back to the model.
                return;
            }
            // The chosen button becomes the model's answer through ExceptionArgs.Result.
            e.Result = m.ShowMessageBox(this, e.Error, MessageBoxButtons.RetryCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }
    }
}
