namespace zalvador.Ui
{
    partial class AccountRegistrationForm
    {
        /// <summary>
        /// 必需なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label IDLabel;
        private System.Windows.Forms.Label mailcodeMessageLabel;
        private System.Windows.Forms.Label mailcodeLabel;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.Label lastnameLabel;
        private System.Windows.Forms.Label firstnameLabel;
        private System.Windows.Forms.Label name_kanaLabel;
        private System.Windows.Forms.Label lastname_kanaLabel;
        private System.Windows.Forms.Label firstname_kanaLabel;
        private System.Windows.Forms.Label genderLabel;
        private System.Windows.Forms.Label postcodeLabel;
        private System.Windows.Forms.Label addressLabel;
        private System.Windows.Forms.Label mailmagazineLabel;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.TextBox txtMailCode;
        private System.Windows.Forms.TextBox txtPassword1;
        private System.Windows.Forms.TextBox txtLastName;
        private System.Windows.Forms.TextBox txtFirstName;
        private System.Windows.Forms.TextBox txtLastNameKana;
        private System.Windows.Forms.TextBox txtFirstNameKana;
        private System.Windows.Forms.TextBox txtPostCode;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label birthLabel;
        private System.Windows.Forms.Label confirmpasswordLabel;
        private System.Windows.Forms.TextBox txtPassword2;
        private System.Windows.Forms.TextBox txtDob;
        private CustomGroupBox genderGroupBox;
        private System.Windows.Forms.RadioButton rbGenderOther;
        private System.Windows.Forms.RadioButton rbGenderFemale;
        private System.Windows.Forms.RadioButton rbGenderMale;
        private CustomGroupBox mailmagazineGroupBox;
        private System.Windows.Forms.RadioButton rbMailYes;
        private System.Windows.Forms.RadioButton rbMailNo;
        private System.Windows.Forms.Button btnRegistration;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSendMail;
        private System.Windows.Forms.ErrorProvider errProvider;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージリソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.IDLabel = new System.Windows.Forms.Label();
            this.mailcodeMessageLabel = new System.Windows.Forms.Label();
            this.mailcodeLabel = new System.Windows.Forms.Label();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.nameLabel = new System.Windows.Forms.Label();
            this.lastnameLabel = new System.Windows.Forms.Label();
            this.firstnameLabel = new System.Windows.Forms.Label();
            this.name_kanaLabel = new System.Windows.Forms.Label();
            this.lastname_kanaLabel = new System.Windows.Forms.Label();
            this.firstname_kanaLabel = new System.Windows.Forms.Label();
            this.genderLabel = new System.Windows.Forms.Label();
            this.postcodeLabel = new System.Windows.Forms.Label();
            this.addressLabel = new System.Windows.Forms.Label();
            this.mailmagazineLabel = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.txtMailCode = new System.Windows.Forms.TextBox();
            this.txtPassword1 = new System.Windows.Forms.TextBox();
            this.txtLastName = new System.Windows.Forms.TextBox();
            this.txtFirstName = new System.Windows.Forms.TextBox();
            this.txtLastNameKana = new System.Windows.Forms.TextBox();
            this.txtFirstNameKana = new System.Windows.Forms.TextBox();
            this.txtPostCode = new System.Windows.Forms.TextBox();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.birthLabel = new System.Windows.Forms.Label();
            this.confirmpasswordLabel = new System.Windows.Forms.Label();
            this.txtPassword2 = new System.Windows.Forms.TextBox();
            this.txtDob = new System.Windows.Forms.TextBox();
            this.btnRegistration = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.mailmagazineGroupBox = new zalvador.Ui.CustomGroupBox();
            this.rbMailNo = new System.Windows.Forms.RadioButton();
            this.rbMailYes = new System.Windows.Forms.RadioButton();
            this.genderGroupBox = new zalvador.Ui.CustomGroupBox();
            this.rbGenderOther = new System.Windows.Forms.RadioButton();
            this.rbGenderFemale = new System.Windows.Forms.RadioButton();
            this.rbGenderMale = new System.Windows.Forms.RadioButton();
            this.btnSendMail = new System.Windows.Forms.Button();
            this.errProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.mailmagazineGroupBox.SuspendLayout();
            this.genderGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.label1.Location = new System.Drawing.Point(93, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(267, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "SSBユーザーアカウント　新規登録";
            // 
            // IDLabel
            // 
            this.IDLabel.AutoSize = true;
            this.IDLabel.BackColor = System.Drawing.Color.Transparent;
            this.IDLabel.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.IDLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.IDLabel.Location = new System.Drawing.Point(12, 61);
            this.IDLabel.Name = "IDLabel";
            this.IDLabel.Size = new System.Drawing.Size(221, 19);
            this.IDLabel.TabIndex = 1;
            this.IDLabel.Text = "ID（メールアドレス）　※必須";
            // 
            // mailcodeMessageLabel
            // 
            this.mailcodeMessageLabel.AutoSize = true;
            this.mailcodeMessageLabel.BackColor = System.Drawing.Color.Transparent;
            this.mailcodeMessageLabel.Font = new System.Drawing.Font("游ゴシック", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.mailcodeMessageLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.mailcodeMessageLabel.Location = new System.Drawing.Point(12, 121);
            this.mailcodeMessageLabel.Name = "mailcodeMessageLabel";
            this.mailcodeMessageLabel.Size = new System.Drawing.Size(247, 16);
            this.mailcodeMessageLabel.TabIndex = 3;
            this.mailcodeMessageLabel.Text = "「送信」を押すと認証コードが送られます。";
            // 
            // mailcodeLabel
            // 
            this.mailcodeLabel.AutoSize = true;
            this.mailcodeLabel.BackColor = System.Drawing.Color.Transparent;
            this.mailcodeLabel.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.mailcodeLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.mailcodeLabel.Location = new System.Drawing.Point(11, 149);
            this.mailcodeLabel.Name = "mailcodeLabel";
            this.mailcodeLabel.Size = new System.Drawing.Size(84, 19);
            this.mailcodeLabel.TabIndex = 4;
            this.mailcodeLabel.Text = "認証コード";
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.BackColor = System.Drawing.Color.Transparent;
            this.passwordLabel.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.passwordLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.passwordLabel.Location = new System.Drawing.Point(11, 188);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(273, 19);
            this.passwordLabel.TabIndex = 6;
            this.passwordLabel.Text = "パスワード（半角英数8ケタ）　※必須";
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.BackColor = System.Drawing.Color.Transparent;
            this.nameLabel.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.nameLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.nameLabel.Location = new System.Drawing.Point(14, 335);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(39, 19);
            this.nameLabel.TabIndex = 10;
            this.nameLabel.Text = "氏名";
            // 
            // lastnameLabel
            // 
            this.lastnameLabel.AutoSize = true;
            this.lastnameLabel.BackColor = System.Drawing.Color.Transparent;
            this.lastnameLabel.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lastnameLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.lastnameLabel.Location = new System.Drawing.Point(98, 334);
            this.lastnameLabel.Name = "lastnameLabel";
            this.lastnameLabel.Size = new System.Drawing.Size(24, 19);
            this.lastnameLabel.TabIndex = 11;
            this.lastnameLabel.Text = "姓";
            // 
            // firstnameLabel
            // 
            this.firstnameLabel.AutoSize = true;
            this.firstnameLabel.BackColor = System.Drawing.Color.Transparent;
            this.firstnameLabel.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.firstnameLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.firstnameLabel.Location = new System.Drawing.Point(284, 333);
            this.firstnameLabel.Name = "firstnameLabel";
            this.firstnameLabel.Size = new System.Drawing.Size(24, 19);
            this.firstnameLabel.TabIndex = 13;
            this.firstnameLabel.Text = "名";
            // 
            // name_kanaLabel
            // 
            this.name_kanaLabel.AutoSize = true;
            this.name_kanaLabel.BackColor = System.Drawing.Color.Transparent;
            this.name_kanaLabel.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.name_kanaLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.name_kanaLabel.Location = new System.Drawing.Point(12, 375);
            this.name_kanaLabel.Name = "name_kanaLabel";
            this.name_kanaLabel.Size = new System.Drawing.Size(69, 19);
            this.name_kanaLabel.TabIndex = 15;
            this.name_kanaLabel.Text = "フリガナ";
            // 
            // lastname_kanaLabel
            // 
            this.lastname_kanaLabel.AutoSize = true;
            this.lastname_kanaLabel.BackColor = System.Drawing.Color.Transparent;
            this.lastname_kanaLabel.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lastname_kanaLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.lastname_kanaLabel.Location = new System.Drawing.Point(93, 375);
            this.lastname_kanaLabel.Name = "lastname_kanaLabel";
            this.lastname_kanaLabel.Size = new System.Drawing.Size(39, 19);
            this.lastname_kanaLabel.TabIndex = 16;
            this.lastname_kanaLabel.Text = "セイ";
            // 
            // firstname_kanaLabel
            // 
            this.firstname_kanaLabel.AutoSize = true;
            this.firstname_kanaLabel.BackColor = System.Drawing.Color.Transparent;
            this.firstname_kanaLabel.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.firstname_kanaLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.firstname_kanaLabel.Location = new System.Drawing.Point(270, 375);
            this.firstname_kanaLabel.Name = "firstname_kanaLabel";
            this.firstname_kanaLabel.Size = new System.Drawing.Size(39, 19);
            this.firstname_kanaLabel.TabIndex = 18;
            this.firstname_kanaLabel.Text = "メイ";
            // 
            // genderLabel
            // 
            this.genderLabel.AutoSize = true;
            this.genderLabel.BackColor = System.Drawing.Color.Transparent;
            this.genderLabel.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.genderLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.genderLabel.Location = new System.Drawing.Point(11, 495);
            this.genderLabel.Name = "genderLabel";
            this.genderLabel.Size = new System.Drawing.Size(39, 19);
            this.genderLabel.TabIndex = 22;
            this.genderLabel.Text = "性別";
            // 
            // postcodeLabel
            // 
            this.postcodeLabel.AutoSize = true;
            this.postcodeLabel.BackColor = System.Drawing.Color.Transparent;
            this.postcodeLabel.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.postcodeLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.postcodeLabel.Location = new System.Drawing.Point(12, 539);
            this.postcodeLabel.Name = "postcodeLabel";
            this.postcodeLabel.Size = new System.Drawing.Size(189, 19);
            this.postcodeLabel.TabIndex = 24;
            this.postcodeLabel.Text = "郵便番号（ハイフンなし）";
            // 
            // addressLabel
            // 
            this.addressLabel.AutoSize = true;
            this.addressLabel.BackColor = System.Drawing.Color.Transparent;
            this.addressLabel.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.addressLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.addressLabel.Location = new System.Drawing.Point(12, 571);
            this.addressLabel.Name = "addressLabel";
            this.addressLabel.Size = new System.Drawing.Size(39, 19);
            this.addressLabel.TabIndex = 26;
            this.addressLabel.Text = "住所";
            // 
            // mailmagazineLabel
            // 
            this.mailmagazineLabel.AutoSize = true;
            this.mailmagazineLabel.BackColor = System.Drawing.Color.Transparent;
            this.mailmagazineLabel.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.mailmagazineLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.mailmagazineLabel.Location = new System.Drawing.Point(11, 649);
            this.mailmagazineLabel.Name = "mailmagazineLabel";
            this.mailmagazineLabel.Size = new System.Drawing.Size(204, 19);
            this.mailmagazineLabel.TabIndex = 28;
            this.mailmagazineLabel.Text = "案内メールを希望しますか？";
            // 
            // txtEmail
            // 
            this.txtEmail.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.txtEmail.Location = new System.Drawing.Point(12, 86);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(347, 25);
            this.txtEmail.TabIndex = 2;
            this.txtEmail.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtMailCode
            // 
            this.txtMailCode.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.txtMailCode.Location = new System.Drawing.Point(102, 148);
            this.txtMailCode.MaxLength = 4;
            this.txtMailCode.Name = "txtMailCode";
            this.txtMailCode.Size = new System.Drawing.Size(60, 25);
            this.txtMailCode.TabIndex = 5;
            this.txtMailCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtPassword1
            // 
            this.txtPassword1.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.txtPassword1.Location = new System.Drawing.Point(12, 214);
            this.txtPassword1.MaxLength = 8;
            this.txtPassword1.Name = "txtPassword1";
            this.txtPassword1.Size = new System.Drawing.Size(138, 25);
            this.txtPassword1.TabIndex = 7;
            this.txtPassword1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtLastName
            // 
            this.txtLastName.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.txtLastName.Location = new System.Drawing.Point(136, 332);
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Size = new System.Drawing.Size(121, 25);
            this.txtLastName.TabIndex = 12;
            this.txtLastName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtFirstName
            // 
            this.txtFirstName.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.txtFirstName.Location = new System.Drawing.Point(318, 333);
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Size = new System.Drawing.Size(124, 25);
            this.txtFirstName.TabIndex = 14;
            this.txtFirstName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtLastNameKana
            // 
            this.txtLastNameKana.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.txtLastNameKana.Location = new System.Drawing.Point(136, 373);
            this.txtLastNameKana.Name = "txtLastNameKana";
            this.txtLastNameKana.Size = new System.Drawing.Size(121, 25);
            this.txtLastNameKana.TabIndex = 17;
            this.txtLastNameKana.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtFirstNameKana
            // 
            this.txtFirstNameKana.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.txtFirstNameKana.Location = new System.Drawing.Point(318, 373);
            this.txtFirstNameKana.Name = "txtFirstNameKana";
            this.txtFirstNameKana.Size = new System.Drawing.Size(124, 25);
            this.txtFirstNameKana.TabIndex = 19;
            this.txtFirstNameKana.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtPostCode
            // 
            this.txtPostCode.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.txtPostCode.Location = new System.Drawing.Point(207, 537);
            this.txtPostCode.MaxLength = 7;
            this.txtPostCode.Name = "txtPostCode";
            this.txtPostCode.Size = new System.Drawing.Size(138, 25);
            this.txtPostCode.TabIndex = 25;
            this.txtPostCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtAddress
            // 
            this.txtAddress.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.txtAddress.Location = new System.Drawing.Point(18, 599);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(409, 25);
            this.txtAddress.TabIndex = 27;
            this.txtAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // birthLabel
            // 
            this.birthLabel.AutoSize = true;
            this.birthLabel.BackColor = System.Drawing.Color.Transparent;
            this.birthLabel.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.birthLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.birthLabel.Location = new System.Drawing.Point(12, 414);
            this.birthLabel.Name = "birthLabel";
            this.birthLabel.Size = new System.Drawing.Size(201, 19);
            this.birthLabel.TabIndex = 20;
            this.birthLabel.Text = "生年月日（例：19850210）";
            // 
            // confirmpasswordLabel
            // 
            this.confirmpasswordLabel.AutoSize = true;
            this.confirmpasswordLabel.BackColor = System.Drawing.Color.Transparent;
            this.confirmpasswordLabel.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.confirmpasswordLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.confirmpasswordLabel.Location = new System.Drawing.Point(8, 253);
            this.confirmpasswordLabel.Name = "confirmpasswordLabel";
            this.confirmpasswordLabel.Size = new System.Drawing.Size(189, 19);
            this.confirmpasswordLabel.TabIndex = 8;
            this.confirmpasswordLabel.Text = "パスワード再入力　※必須";
            // 
            // txtPassword2
            // 
            this.txtPassword2.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.txtPassword2.Location = new System.Drawing.Point(12, 280);
            this.txtPassword2.MaxLength = 8;
            this.txtPassword2.Name = "txtPassword2";
            this.txtPassword2.Size = new System.Drawing.Size(138, 25);
            this.txtPassword2.TabIndex = 9;
            this.txtPassword2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtDob
            // 
            this.txtDob.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.txtDob.Location = new System.Drawing.Point(12, 448);
            this.txtDob.MaxLength = 8;
            this.txtDob.Name = "txtDob";
            this.txtDob.Size = new System.Drawing.Size(245, 25);
            this.txtDob.TabIndex = 21;
            this.txtDob.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnRegistration
            // 
            this.btnRegistration.BackColor = System.Drawing.Color.Transparent;
            this.btnRegistration.BackgroundImage = global::zalvador.Properties.Resources.btn;
            this.btnRegistration.Font = new System.Drawing.Font("游ゴシック", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnRegistration.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.btnRegistration.Location = new System.Drawing.Point(267, 687);
            this.btnRegistration.Name = "btnRegistration";
            this.btnRegistration.Size = new System.Drawing.Size(131, 41);
            this.btnRegistration.TabIndex = 31;
            this.btnRegistration.Text = "登録";
            this.btnRegistration.UseVisualStyleBackColor = false;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BackgroundImage = global::zalvador.Properties.Resources.btn;
            this.btnCancel.Font = new System.Drawing.Font("游ゴシック", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.btnCancel.Location = new System.Drawing.Point(57, 687);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(131, 41);
            this.btnCancel.TabIndex = 30;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // mailmagazineGroupBox
            // 
            this.mailmagazineGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.mailmagazineGroupBox.BorderColor = System.Drawing.Color.Transparent;
            this.mailmagazineGroupBox.Controls.Add(this.rbMailNo);
            this.mailmagazineGroupBox.Controls.Add(this.rbMailYes);
            this.mailmagazineGroupBox.Location = new System.Drawing.Point(222, 644);
            this.mailmagazineGroupBox.Name = "mailmagazineGroupBox";
            this.mailmagazineGroupBox.Size = new System.Drawing.Size(226, 37);
            this.mailmagazineGroupBox.TabIndex = 29;
            this.mailmagazineGroupBox.TabStop = false;
            // 
            // rbMailNo
            // 
            this.rbMailNo.AutoSize = true;
            this.rbMailNo.Checked = true;
            this.rbMailNo.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rbMailNo.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.rbMailNo.Location = new System.Drawing.Point(112, 5);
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
            this.rbMailYes.Location = new System.Drawing.Point(14, 4);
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
            this.genderGroupBox.Location = new System.Drawing.Point(57, 490);
            this.genderGroupBox.Name = "genderGroupBox";
            this.genderGroupBox.Size = new System.Drawing.Size(379, 37);
            this.genderGroupBox.TabIndex = 23;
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
            this.rbGenderOther.TabStop = true;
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
            this.rbGenderFemale.TabStop = true;
            this.rbGenderFemale.Text = "女性";
            this.rbGenderFemale.UseVisualStyleBackColor = true;
            // 
            // rbGenderMale
            // 
            this.rbGenderMale.AutoSize = true;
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
            // btnSendMail
            // 
            this.btnSendMail.BackColor = System.Drawing.Color.Transparent;
            this.btnSendMail.BackgroundImage = global::zalvador.Properties.Resources.btn;
            this.btnSendMail.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSendMail.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.btnSendMail.Location = new System.Drawing.Point(374, 85);
            this.btnSendMail.Name = "btnSendMail";
            this.btnSendMail.Size = new System.Drawing.Size(68, 31);
            this.btnSendMail.TabIndex = 32;
            this.btnSendMail.Text = "送信";
            this.btnSendMail.UseVisualStyleBackColor = false;
            // 
            // errProvider
            // 
            this.errProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errProvider.ContainerControl = this;
            // 
            // AccountRegistrationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(35)))), ((int)(((byte)(35)))));
            this.ClientSize = new System.Drawing.Size(460, 740);
            this.Controls.Add(this.btnSendMail);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRegistration);
            this.Controls.Add(this.mailmagazineGroupBox);
            this.Controls.Add(this.genderGroupBox);
            this.Controls.Add(this.txtDob);
            this.Controls.Add(this.txtPassword2);
            this.Controls.Add(this.confirmpasswordLabel);
            this.Controls.Add(this.birthLabel);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.txtPostCode);
            this.Controls.Add(this.txtFirstNameKana);
            this.Controls.Add(this.txtLastNameKana);
            this.Controls.Add(this.txtFirstName);
            this.Controls.Add(this.txtLastName);
            this.Controls.Add(this.txtPassword1);
            this.Controls.Add(this.txtMailCode);
            this.Controls.Add(this.txtEmail);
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
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.mailcodeLabel);
            this.Controls.Add(this.mailcodeMessageLabel);
            this.Controls.Add(this.IDLabel);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AccountRegistrationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "アカウント登録";
            this.Load += new System.EventHandler(this.AccountRegistrationForm_Load);
            this.mailmagazineGroupBox.ResumeLayout(false);
            this.mailmagazineGroupBox.PerformLayout();
            this.genderGroupBox.ResumeLayout(false);
            this.genderGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
