/*
 * Shows a license dialog that either activates a typed key or relinquishes the current one, as
 * chosen by Function at construction. ActivationFormModel does the work. The form binds its Title,
 * starts it on Load and calls it from the execute button, and model errors return through
 * OnException.
 */
using zalvador.UiModel;
using zalvador.Util;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Protect
{
    internal partial class ActivationForm : Form
    {
        public enum Function
        {
            CreateKey,
            RelinquishKey,
        }

        readonly ActivationFormModel _model;
        readonly Function _function;

        public ActivationForm(UserIdentity user, Installation install, Function function)
        {
            InitializeComponent();
            _model = new ActivationFormModel(this, user, install);
            _function = function;
        }

        /// <summary>
        /// In RelinquishKey mode the texts change and the key box shows the model's key read-only,
        /// because RelinquishAsync takes no typed input.
        /// </summary>
        private async void ActivationForm_Load(object sender, EventArgs e)
        {
            _model.OnException += ModelException;

            lblTitle.DataBindings.Add("Text", _model, "Title");
            if (_function == Function.RelinquishKey)
            {
                Text = "ライセンス返却";
                lblMessage.Text = "このライセンスキーを返却します。";
                btnExecute.Text = "返却";
                txtKey.ReadOnly = true;
                txtKey.Text = _model.LicenseKey;
            }
            // The click handler is attached only after OnException is subscribed, so errors from a
            // click always reach ModelException.
            btnExecute.Click += btnExecute_Click;

            await _model.StartAsync();
        }

        private async void btnExecute_Click(object sender, EventArgs e)
        {
            await m.RetrySectionAsync(this, async () =>
            {
                // A refusal has already been shown by the model and keeps the dialog open.
                if (_function == Function.CreateKey ? await _model.ActivateAsync(txtKey.Text) : await _model.RelinquishAsync())
                {
                    // OK is set only when the model reports success. Any other way out leaves
                    // Cancel or the default result.
                    DialogResult = DialogResult.OK;
                    Close();
                }
            });
        }

        void ModelException(zalvador.UiUtil.ViewModelBase sender, zalvador.UiUtil.ExceptionArgs e)
        {
            // A cancelled task shows nothing and leaves e.Result unset.
            if (e.Error is TaskCanceledException)
            {
                return;
            }
            e.Result = m.ShowMessageBox(this, e.Error, MessageBoxButtons.RetryCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }
    }
}
