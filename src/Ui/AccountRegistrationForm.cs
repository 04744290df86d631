/*
 * Connects the registration form to an AccountRegistrationFormModel that holds all field state. On
 * Load, each input is data-bound to a model property and most text boxes get a Validating handler
 * that shows the model's message through errProvider; then the model is started. The send button
 * asks the model to send a mail code. The register button checks the model, then runs registration
 * inside a retry section and closes with OK on success. Model exceptions are shown in a
 * Retry/Cancel box, except task cancellations, which are ignored.
 */
using zalvador.UiModel;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace zalvador.Ui
{
    internal partial class AccountRegistrationForm : Form
    {
        /// <summary>
        /// Only the bool constructor creates this. A form built with the parameterless constructor
        /// has it null, so Load, Model and User would then fail.
        /// </summary>
        readonly AccountRegistrationFormModel _model;

        private async void AccountRegistrationForm_Load(object sender, EventArgs e)
        {
            // The designer never sets ControlBox, so it starts true and this hides the title-bar
            // box, leaving the Cancel button as the form's own way out.
            ControlBox = !ControlBox;

            _model.OnException += ModelException;

            btnCancel.Click += btnCancel_Click;
            btnSendMail.Click += btnSendMail_Click;
            // The model decides when registering is allowed; the button follows its
            // RegistrationEnabled value.
            btnRegistration.DataBindings.Add("Enabled", _model, "RegistrationEnabled");
            btnRegistration.Click += btnRegistration_Click;

            txtEmail.DataBindings.Add("Text", _model, "EmailText");
            txtEmail.DataBindings.Add("Enabled", _model, "EmailEnabled");
            // args.Cancel is never set, so focus still moves on. Whatever string ValidateEmail
            // returns is shown beside the box; an empty one clears the icon.
            txtEmail.Validating += (object o, System.ComponentModel.CancelEventArgs args) =>
            {
                errProvider.SetError(txtEmail, _model.ValidateEmail());
            };

            txtMailCode.DataBindings.Add("Text", _model, "MailCodeText");
            txtMailCode.DataBindings.Add("Enabled", _model, "MailCodeEnabled");
            txtMailCode.Validating += (object o, System.ComponentModel.CancelEventArgs args) =>
            {
                errProvider.SetError(txtMailCode, _model.ValidateMailCode());
            };

            txtPassword1.DataBindings.Add("Text", _model, "Password1Text");
            txtPassword1.Validating += (object o, System.ComponentModel.CancelEventArgs args) =>
            {
                errProvider.SetError(txtPassword1, _model.ValidatePassword1());
            };
            txtPassword2.DataBindings.Add("Text", _model, "Password2Text");
            txtPassword2.Validating += (object o, System.ComponentModel.CancelEventArgs args) =>
            {
                errProvider.SetError(txtPassword2, _model.ValidatePassword2());
            };

            txtLastName.DataBindings.Add("Text", _model, "LastNameText");
            txtFirstName.DataBindings.Add("Text", _model, "FirstNameText");
            txtLastNameKana.DataBindings.Add("Text", _model, "LastNameKanaText");
            txtLastNameKana.Validating += (object o, System.ComponentModel.CancelEventArgs args) =>
            {
                errProvider.SetError(txtLastNameKana, _model.ValidateLastNameKana());
            };
            txtFirstNameKana.DataBindings.Add("Text", _model, "FirstNameKanaText");
            txtFirstNameKana.Validating += (object o, System.ComponentModel.CancelEventArgs args) =>
            {
                errProvider.SetError(txtFirstNameKana, _model.ValidateFirstNameKana());
            };

            txtDob.DataBindings.Add("Text", _model, "DobText");
            txtDob.Validating += (object o, System.ComponentModel.CancelEventArgs args) =>
            {
                errProvider.SetError(txtDob, _model.ValidateDob());
            };

            rbGenderMale.DataBindings.Add("Checked", _model, "GenderMaleChecked");
            rbGenderFemale.DataBindings.Add("Checked", _model, "GenderFemaleChecked");
            rbGenderOther.DataBindings.Add("Checked", _model, "GenderOtherChecked");

            txtPostCode.DataBindings.Add("Text", _model, "PostalCodeText");
            txtPostCode.Validating += (object o, System.ComponentModel.CancelEventArgs args) =>
            {
                errProvider.SetError(txtPostCode, _model.ValidatePostalCode());
            };
            txtAddress.DataBindings.Add("Text", _model, "AddressText");

            rbMailYes.DataBindings.Add("Checked", _model, "MailYesChecked");
            rbMailNo.DataBindings.Add("Checked", _model, "MailNoChecked");

            // Runs after every binding and the exception handler are attached, so values the model
            // sets here reach the controls and its errors reach ModelException.
            await _model.StartAsync();
        }

        private async void btnSendMail_Click(object sender, EventArgs e)
        {
            await _model.SendMailCode();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private async void btnRegistration_Click(object sender, EventArgs e)
        {
            // On failed validation, registration is never attempted.
            if (!_model.Validate())
            {
                return;
            }

            // The form closes with OK only when RegistrationAsync returns true; a false result
            // leaves it open.
            await Util.m.RetrySectionAsync(ParentForm, async () =>
            {
                if (await _model.RegistrationAsync())
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    Close();
                }
            });
        }

        void ModelException(UiUtil.ViewModelBase sender, UiUtil.ExceptionArgs e)
        {
            // Cancelled tasks set no result and show no message box.
            if (e.Error is TaskCanceledException)
            {
                return;
            }

            // The user's Retry or Cancel choice goes back to the model through e.Result.
            e.Result = Util.m.ShowMessageBox(this, e.Error, MessageBoxButtons.RetryCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }

        public override string ToString()
        {
            return $"{_model}";
        }

        public AccountRegistrationForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// notNeeded is not read. This overload runs InitializeComponent first, then creates the
        /// model with this form.
        /// </summary>
        public AccountRegistrationForm(bool notNeeded)
            : this()
        {
            _model = new AccountRegistrationFormModel(this);
        }

        public AccountRegistrationFormModel Model
        {
            get { return _model; }
        }

        public Util.UserIdentity User
        {
            get { return _model.User; }
        }
    }
}
