/*
 * A WinForms dialog for editing a user's account, with the form acting as a thin view over
 * AccountEditFormModel. The constructor creates the model from this form and the user, then builds
 * the layout. Load wires the buttons, binds each control to a model property by name, attaches
 * per-field validators that feed errProvider, and only then awaits StartAsync. Radio clicks become
 * numeric codes on the model. Update validates, runs UpdateAsync inside m.RetrySectionAsync and
 * closes with OK on success. Model exceptions other than TaskCanceledException go to
 * m.ShowMessageBox with Retry/Cancel buttons, and its return value is stored in e.Result.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using zalvador.UiModel;
using zalvador.UiUtil;
using zalvador.Util;

namespace zalvador.Ui
{
    internal class AccountEditForm : Form
    {
        private readonly AccountEditFormModel _model;
        private IContainer components;
        private Button btnCancel;
        private Button btnUpdate;
        private CustomGroupBox genderGroupBox;
        private RadioButton rbGenderOther;
        private RadioButton rbGenderFemale;
        private RadioButton rbGenderMale;
        private TextBox txtDob;
        private Label birthLabel;
        private TextBox txtPostCode;
        private TextBox txtFirstNameKana;
        private TextBox txtLastNameKana;
        private TextBox txtFirstName;
        private TextBox txtLastName;
        private Label mailmagazineLabel;
        private Label addressLabel;
        private Label postcodeLabel;
        private Label genderLabel;
        private Label firstname_kanaLabel;
        private Label lastname_kanaLabel;
        private Label name_kanaLabel;
        private Label firstnameLabel;
        private Label lastnameLabel;
        private Label nameLabel;
        private Label IDLabel;
        private Label label1;
        private ErrorProvider errProvider;
        private CustomGroupBox mailGroupBox;
        private RadioButton rbMailNo;
        private RadioButton rbMailYes;
        private TextBox txtAddress;
        private Label emailLabel;

        public AccountEditForm(UserIdentity user)
        {
            _model = new AccountEditFormModel(this, user);
            InitializeComponent();
            // Bindings and handlers are attached in Load rather than here, so the controls and the
            // model both already exist when they are wired.
            Load += AccountEditForm_Load;
        }

        private async void AccountEditForm_Load(object sender, EventArgs e)
        {
            // The designer never sets ControlBox, so it starts at its default of true and this
            // flips it to false, leaving the Cancel and Update buttons as the ways to close the
            // dialog.
            ControlBox = !ControlBox;

            // Subscribed before StartAsync so that failures during the initial load also reach
            // ModelException.
            _model.OnException += ModelException;

            //operations
            btnCancel.Click += btnCancel_Click;
            btnUpdate.Click += btnUpdate_Click;

            //bindings
            emailLabel.DataBindings.Add("Text", _model, "EmailText");
            txtLastName.DataBindings.Add("Text", _model, "LastNameText");
            txtFirstName.DataBindings.Add("Text", _model, "FirstNameText");
            txtLastNameKana.DataBindings.Add("Text", _model, "LastNameKanaText");
            // SetError with an empty string clears the icon. Cancel is never set, so focus can
            // still leave a field that shows an error.
            txtLastNameKana.Validating += (object o, CancelEventArgs args) =>
            {
                errProvider.SetError(txtLastNameKana, _model.ValidateLastNameKana());
            };
            txtFirstNameKana.DataBindings.Add("Text", _model, "FirstNameKanaText");
            txtFirstNameKana.Validating += (object o, CancelEventArgs args) =>
            {
                errProvider.SetError(txtFirstNameKana, _model.ValidateFirstNameKana());
            };
            txtDob.DataBindings.Add("Text", _model, "DobText");
            txtDob.Validating += (object o, CancelEventArgs args) =>
            {
                errProvider.SetError(txtDob, _model.ValidateDob());
            };
            rbGenderMale.DataBindings.Add("Checked", _model, "GenderMaleChecked");
            rbGenderFemale.DataBindings.Add("Checked", _model, "GenderFemaleChecked");
            rbGenderOther.DataBindings.Add("Checked", _model, "GenderOtherChecked");
            // Checked is bound, but the explicit model call on click is what records the choice as
            // a numeric code.
            rbGenderMale.Click += rbGender_Click;
            rbGenderFemale.Click += rbGender_Click;
            rbGenderOther.Click += rbGender_Click;
            txtPostCode.DataBindings.Add("Text", _model, "PostalCodeText");
            txtPostCode.Validating += (object o, CancelEventArgs args) =>
            {
                errProvider.SetError(txtPostCode, _model.ValidatePostalCode());
            };
            txtAddress.DataBindings.Add("Text", _model, "AddressText");
            rbMailYes.DataBindings.Add("Checked", _model, "MailYesChecked");
            rbMailNo.DataBindings.Add("Checked", _model, "MailNoChecked");
            rbMailYes.Click += rbMail_Click;
            rbMailNo.Click += rbMail_Click;

            // Awaited last, after every binding is in place.
            await _model.StartAsync();
        }

        private void rbGender_Click(object sender, EventArgs e)
        {
            // Codes are male 0, female 1, other 2. If none is checked, SetGender is not called.
            if (rbGenderMale.Checked)
                _model.SetGender(0);
            else if (rbGenderFemale.Checked)
                _model.SetGender(1);
            else if (rbGenderOther.Checked)
                _model.SetGender(2);
        }

        private void rbMail_Click(object sender, EventArgs e)
        {
            // Yes maps to 1; any other state, including neither checked, maps to 0.
            if (rbMailYes.Checked)
                _model.SetMailMagazine(1);
            else
                _model.SetMailMagazine(0);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private async void btnUpdate_Click(object sender, EventArgs e)
        {
            // When validation fails the method returns and the form stays open.
            if (!_model.Validate())
                return;

            await m.RetrySectionAsync(this.ParentForm, async () =>
            {
                // A false result from UpdateAsync leaves the dialog open with DialogResult
                // unchanged.
                if (await _model.UpdateAsync())
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            });
        }

        private void ModelException(ViewModelBase sender, ExceptionArgs e)
        {
            // Cancellations are ignored, so e.Result keeps whatever value it already had.
            if (e.Error is TaskCanceledException)
                return;

            e.Result = m.ShowMessageBox(this, e.Error, MessageBoxButtons.RetryCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }

        protected override void Dispose(bool disposing)
        {
            // components owns errProvider, which is created with it as its container.
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Sets the designer defaults: rbGenderMale and rbMailNo start checked, txtDob is limited
        /// to 8 characters and txtPostCode to 7.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtDob = new System.Windows.Forms.TextBox();
            this.birthLabel = new System.Windows.Forms.Label();
            this.txtPostCode = new System.Windows.Forms.TextBox();
            this.txtFirstNameKana = new System.Windows.Forms.TextBox();
            this.txtLastNameKana = new System.Windows.Forms.TextBox();
            this.txtFirstName = new System.Windows.Forms.TextBox();
            this.txtLastName = new System.Windows.Forms.TextBox();
            this.mailmagazineLabel = new System.Windows.Forms.Label();
            this.addressLabel = new System.Windows.Forms.Label();
            this.postcodeLabel = new System.Windows.Forms.Label();
            this.genderLabel = new System.Windows.Forms.Label();
            this.firstname_kanaLabel = new System.Windows.Forms.Label();
            this.lastname_kanaLabel = new System.Windows.Forms.Label();
            this.name_kanaLabel = new System.Windows.Forms.Label();
            this.firstnameLabel = new System.Windows.Forms.Label();
            this.lastnameLabel = new System.Windows.Forms.Label();
            this.nameLabel = new System.Windows.Forms.Label();
            this.IDLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.errProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.mailGroupBox = new zalvador.Ui.CustomGroupBox();
            this.rbMailNo = new System.Windows.Forms.RadioButton();
            this.rbMailYes = new System.Windows.Forms.RadioButton();
            this.genderGroupBox = new zalvador.Ui.CustomGroupBox();
            this.rbGenderOther = new System.Windows.Forms.RadioButton();
            this.rbGenderFemale = new System.Windows.Forms.RadioButton();
            this.rbGenderMale = new System.Windows.Forms.RadioButton();
            this.emailLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).BeginInit();
            this.mailGroupBox.SuspendLayout();
            this.genderGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtDob
            // 
            this.txtDob.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Bold);
            this.txtDob.Location = new System.Drawing.Point(19, 253);
            this.txtDob.Margin = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this.txtDob.MaxLength = 8;
            this.txtDob.Name = "txtDob";
            this.txtDob.Size = new System.Drawing.Size(245, 29);
            this.txtDob.TabIndex = 14;
            this.txtDob.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // birthLabel
            // 
            this.birthLabel.AutoSize = true;
            this.birthLabel.BackColor = System.Drawing.Color.Transparent;
            this.birthLabel.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.birthLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.birthLabel.Location = new System.Drawing.Point(15, 231);
            this.birthLabel.Name = "birthLabel";
            this.birthLabel.Size = new System.Drawing.Size(201, 19);
            this.birthLabel.TabIndex = 13;
            this.birthLabel.Text = "生年月日（例：19850210）";
            // 
            // txtPostCode
            // 
            this.txtPostCode.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Bold);
            this.txtPostCode.Location = new System.Drawing.Point(210, 340);
            this.txtPostCode.MaxLength = 7;
            this.txtPostCode.Name = "txtPostCode";
            this.txtPostCode.Size = new System.Drawing.Size(138, 29);
            this.txtPostCode.TabIndex = 18;
            this.txtPostCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtFirstNameKana
            // 
            this.txtFirstNameKana.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Bold);
            this.txtFirstNameKana.Location = new System.Drawing.Point(330, 176);
            this.txtFirstNameKana.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
            this.txtFirstNameKana.Name = "txtFirstNameKana";
            this.txtFirstNameKana.Size = new System.Drawing.Size(124, 29);
            this.txtFirstNameKana.TabIndex = 12;
            this.txtFirstNameKana.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtLastNameKana
            // 
            this.txtLastNameKana.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Bold);
            this.txtLastNameKana.Location = new System.Drawing.Point(135, 176);
            this.txtLastNameKana.Name = "txtLastNameKana";
            this.txtLastNameKana.Size = new System.Drawing.Size(121, 29);
            this.txtLastNameKana.TabIndex = 10;
            this.txtLastNameKana.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtFirstName
            // 
            this.txtFirstName.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Bold);
            this.txtFirstName.Location = new System.Drawing.Point(330, 136);
            this.txtFirstName.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Size = new System.Drawing.Size(124, 29);
            this.txtFirstName.TabIndex = 7;
            this.txtFirstName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtLastName
            // 
            this.txtLastName.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Bold);
            this.txtLastName.Location = new System.Drawing.Point(135, 136);
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Size = new System.Drawing.Size(121, 29);
            this.txtLastName.TabIndex = 5;
            this.txtLastName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // mailmagazineLabel
            // 
            this.mailmagazineLabel.AutoSize = true;
            this.mailmagazineLabel.BackColor = System.Drawing.Color.Transparent;
            this.mailmagazineLabel.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.mailmagazineLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.mailmagazineLabel.Location = new System.Drawing.Point(15, 448);
            this.mailmagazineLabel.Name = "mailmagazineLabel";
            this.mailmagazineLabel.Size = new System.Drawing.Size(204, 19);
            this.mailmagazineLabel.TabIndex = 21;
            this.mailmagazineLabel.Text = "案内メールを希望しますか？";
            // 
            // addressLabel
            // 
            this.addressLabel.AutoSize = true;
            this.addressLabel.BackColor = System.Drawing.Color.Transparent;
            this.addressLabel.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.addressLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.addressLabel.Location = new System.Drawing.Point(15, 382);
            this.addressLabel.Name = "addressLabel";
            this.addressLabel.Size = new System.Drawing.Size(39, 19);
            this.addressLabel.TabIndex = 19;
            this.addressLabel.Text = "住所";
            // 
            // postcodeLabel
            // 
            this.postcodeLabel.AutoSize = true;
            this.postcodeLabel.BackColor = System.Drawing.Color.Transparent;
            this.postcodeLabel.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.postcodeLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.postcodeLabel.Location = new System.Drawing.Point(15, 344);
            this.postcodeLabel.Name = "postcodeLabel";
            this.postcodeLabel.Size = new System.Drawing.Size(189, 19);
            this.postcodeLabel.TabIndex = 17;
            this.postcodeLabel.Text = "郵便番号（ハイフンなし）";
            // 
            // genderLabel
            // 
            this.genderLabel.AutoSize = true;
            this.genderLabel.BackColor = System.Drawing.Color.Transparent;
            this.genderLabel.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.genderLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.genderLabel.Location = new System.Drawing.Point(15, 304);
            this.genderLabel.Name = "genderLabel";
            this.genderLabel.Size = new System.Drawing.Size(39, 19);
            this.genderLabel.TabIndex = 15;
            this.genderLabel.Text = "性別";
            // 
            // firstname_kanaLabel
            // 
            this.firstname_kanaLabel.AutoSize = true;
            this.firstname_kanaLabel.BackColor = System.Drawing.Color.Transparent;
            this.firstname_kanaLabel.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.firstname_kanaLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.firstname_kanaLabel.Location = new System.Drawing.Point(285, 180);
            this.firstname_kanaLabel.Name = "firstname_kanaLabel";
            this.firstname_kanaLabel.Size = new System.Drawing.Size(39, 19);
            this.firstname_kanaLabel.TabIndex = 11;
            this.firstname_kanaLabel.Text = "メイ";
            // 
            // lastname_kanaLabel
            // 
            this.lastname_kanaLabel.AutoSize = true;
            this.lastname_kanaLabel.BackColor = System.Drawing.Color.Transparent;
            this.lastname_kanaLabel.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lastname_kanaLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.lastname_kanaLabel.Location = new System.Drawing.Point(90, 180);
            this.lastname_kanaLabel.Name = "lastname_kanaLabel";
            this.lastname_kanaLabel.Size = new System.Drawing.Size(39, 19);
            this.lastname_kanaLabel.TabIndex = 9;
            this.lastname_kanaLabel.Text = "セイ";
            // 
            // name_kanaLabel
            // 
            this.name_kanaLabel.AutoSize = true;
            this.name_kanaLabel.BackColor = System.Drawing.Color.Transparent;
            this.name_kanaLabel.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.name_kanaLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.name_kanaLabel.Location = new System.Drawing.Point(15, 180);
            this.name_kanaLabel.Name = "name_kanaLabel";
            this.name_kanaLabel.Size = new System.Drawing.Size(69, 19);
            this.name_kanaLabel.TabIndex = 8;
            this.name_kanaLabel.Text = "フリガナ";
            // 
            // firstnameLabel
            // 
            this.firstnameLabel.AutoSize = true;
            this.firstnameLabel.BackColor = System.Drawing.Color.Transparent;
            this.firstnameLabel.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.firstnameLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.firstnameLabel.Location = new System.Drawing.Point(300, 140);
            this.firstnameLabel.Name = "firstnameLabel";
            this.firstnameLabel.Size = new System.Drawing.Size(24, 19);
            this.firstnameLabel.TabIndex = 6;
            this.firstnameLabel.Text = "名";
            // 
            // lastnameLabel
            // 
            this.lastnameLabel.AutoSize = true;
            this.lastnameLabel.BackColor = System.Drawing.Color.Transparent;
            this.lastnameLabel.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lastnameLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.lastnameLabel.Location = new System.Drawing.Point(90, 140);
            this.lastnameLabel.Name = "lastnameLabel";
            this.lastnameLabel.Size = new System.Drawing.Size(24, 19);
            this.lastnameLabel.TabIndex = 4;
            this.lastnameLabel.Text = "姓";
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.BackColor = System.Drawing.Color.Transparent;
            this.nameLabel.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.nameLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.nameLabel.Location = new System.Drawing.Point(15, 140);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(39, 19);
            this.nameLabel.TabIndex = 3;
            this.nameLabel.Text = "氏名";
            // 
            // IDLabel
            // 
            this.IDLabel.AutoSize = true;
            this.IDLabel.BackColor = System.Drawing.Color.Transparent;
            this.IDLabel.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.IDLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.IDLabel.Location = new System.Drawing.Point(15, 61);
            this.IDLabel.Name = "IDLabel";
            this.IDLabel.Size = new System.Drawing.Size(236, 19);
            this.IDLabel.TabIndex = 1;
            this.IDLabel.Text = "ID（メールアドレス）※変更不可";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.label1.Location = new System.Drawing.Point(152, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(187, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "SSBユーザーアカウント";
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BackgroundImage = global::zalvador.Properties.Resources.btn;
            this.btnCancel.Font = new System.Drawing.Font("游ゴシック", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.btnCancel.Location = new System.Drawing.Point(69, 492);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(131, 41);
            this.btnCancel.TabIndex = 24;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnUpdate
            // 
            this.btnUpdate.BackColor = System.Drawing.Color.Transparent;
            this.btnUpdate.BackgroundImage = global::zalvador.Properties.Resources.btn;
            this.btnUpdate.Font = new System.Drawing.Font("游ゴシック", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnUpdate.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.btnUpdate.Location = new System.Drawing.Point(273, 492);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(131, 41);
            this.btnUpdate.TabIndex = 23;
            this.btnUpdate.Text = "変更";
            this.btnUpdate.UseVisualStyleBackColor = false;
            // 
            // errProvider
            // 
            this.errProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errProvider.ContainerControl = this;
            // 
            // txtAddress
            // 
            this.txtAddress.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Bold);
            this.txtAddress.Location = new System.Drawing.Point(19, 404);
            this.txtAddress.Margin = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(435, 29);
            this.txtAddress.TabIndex = 20;
            this.txtAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtAddress.WordWrap = false;
            // 
            // mailGroupBox
            // 
            this.mailGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.mailGroupBox.BorderColor = System.Drawing.Color.Transparent;
            this.mailGroupBox.Controls.Add(this.rbMailNo);
            this.mailGroupBox.Controls.Add(this.rbMailYes);
            this.mailGroupBox.Location = new System.Drawing.Point(225, 435);
            this.mailGroupBox.Name = "mailGroupBox";
            this.mailGroupBox.Size = new System.Drawing.Size(229, 37);
            this.mailGroupBox.TabIndex = 22;
            this.mailGroupBox.TabStop = false;
            // 
            // rbMailNo
            // 
            this.rbMailNo.AutoSize = true;
            this.rbMailNo.Checked = true;
            this.rbMailNo.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rbMailNo.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.rbMailNo.Location = new System.Drawing.Point(115, 10);
            this.rbMailNo.Name = "rbMailNo";
            this.rbMailNo.Size = new System.Drawing.Size(108, 25);
            this.rbMailNo.TabIndex = 1;
            this.rbMailNo.TabStop = true;
            this.rbMailNo.Text = "希望しない";
            this.rbMailNo.UseVisualStyleBackColor = true;
            // 
            // rbMailYes
            // 
            this.rbMailYes.AutoSize = true;
            this.rbMailYes.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rbMailYes.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.rbMailYes.Location = new System.Drawing.Point(17, 10);
            this.rbMailYes.Name = "rbMailYes";
            this.rbMailYes.Size = new System.Drawing.Size(92, 25);
            this.rbMailYes.TabIndex = 0;
            this.rbMailYes.Text = "希望する";
            this.rbMailYes.UseVisualStyleBackColor = true;
            // 
            // genderGroupBox
            // 
            this.genderGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.genderGroupBox.BorderColor = System.Drawing.Color.Transparent;
            this.genderGroupBox.Controls.Add(this.rbGenderOther);
            this.genderGroupBox.Controls.Add(this.rbGenderFemale);
            this.genderGroupBox.Controls.Add(this.rbGenderMale);
            this.genderGroupBox.Location = new System.Drawing.Point(60, 297);
            this.genderGroupBox.Name = "genderGroupBox";
            this.genderGroupBox.Size = new System.Drawing.Size(379, 37);
            this.genderGroupBox.TabIndex = 16;
            this.genderGroupBox.TabStop = false;
            // 
            // rbGenderOther
            // 
            this.rbGenderOther.AutoSize = true;
            this.rbGenderOther.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rbGenderOther.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.rbGenderOther.Location = new System.Drawing.Point(186, 4);
            this.rbGenderOther.Name = "rbGenderOther";
            this.rbGenderOther.Size = new System.Drawing.Size(76, 25);
            this.rbGenderOther.TabIndex = 2;
            this.rbGenderOther.Text = "その他";
            this.rbGenderOther.UseVisualStyleBackColor = true;
            // 
            // rbGenderFemale
            // 
            this.rbGenderFemale.AutoSize = true;
            this.rbGenderFemale.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rbGenderFemale.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.rbGenderFemale.Location = new System.Drawing.Point(99, 4);
            this.rbGenderFemale.Name = "rbGenderFemale";
            this.rbGenderFemale.Size = new System.Drawing.Size(60, 25);
            this.rbGenderFemale.TabIndex = 1;
            this.rbGenderFemale.Text = "女性";
            this.rbGenderFemale.UseVisualStyleBackColor = true;
            // 
            // rbGenderMale
            // 
            this.rbGenderMale.AutoSize = true;
            this.rbGenderMale.Checked = true;
            this.rbGenderMale.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rbGenderMale.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.rbGenderMale.Location = new System.Drawing.Point(16, 4);
            this.rbGenderMale.Name = "rbGenderMale";
            this.rbGenderMale.Size = new System.Drawing.Size(60, 25);
            this.rbGenderMale.TabIndex = 0;
            this.rbGenderMale.TabStop = true;
            this.rbGenderMale.Text = "男性";
            this.rbGenderMale.UseVisualStyleBackColor = true;
            // 
            // emailLabel
            // 
            this.emailLabel.BackColor = System.Drawing.Color.Transparent;
            this.emailLabel.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Bold);
            this.emailLabel.ForeColor = System.Drawing.Color.DimGray;
            this.emailLabel.Location = new System.Drawing.Point(15, 83);
            this.emailLabel.Margin = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this.emailLabel.Name = "emailLabel";
            this.emailLabel.Size = new System.Drawing.Size(437, 29);
            this.emailLabel.TabIndex = 2;
            this.emailLabel.Text = "メールアドレス";
            this.emailLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AccountEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(35)))), ((int)(((byte)(35)))));
            this.ClientSize = new System.Drawing.Size(473, 552);
            this.Controls.Add(this.emailLabel);
            this.Controls.Add(this.mailGroupBox);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.genderGroupBox);
            this.Controls.Add(this.txtDob);
            this.Controls.Add(this.birthLabel);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.txtPostCode);
            this.Controls.Add(this.txtFirstNameKana);
            this.Controls.Add(this.txtLastNameKana);
            this.Controls.Add(this.txtFirstName);
            this.Controls.Add(this.txtLastName);
            this.Controls.Add(this.mailmagazineLabel);
            this.Controls.Add(this.addressLabel);
            this.Controls.Add(this.postcodeLabel);
            this.Controls.Add(this.genderLabel);
            this.Controls.Add(this.firstname_kanaLabel);
            this.Controls.Add(this.lastname_kanaLabel);
            this.Controls.Add(this.name_kanaLabel);
            this.Controls.Add(this.firstnameLabel);
            this.Controls.Add(this.lastnameLabel);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.IDLabel);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AccountEditForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "アカウント情報";
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).EndInit();
            this.mailGroupBox.ResumeLayout(false);
            this.mailGroupBox.PerformLayout();
            this.genderGroupBox.ResumeLayout(false);
            this.genderGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
