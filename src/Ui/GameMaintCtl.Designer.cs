namespace zalvador.Ui
{
    partial class GameMaintCtl
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ContextMenuStrip cmsPopup;
        private UiUtil.BindableToolStripMenuItem miManual;
        private UiUtil.BindableToolStripMenuItem miTakeOver;
        private UiUtil.BindableToolStripMenuItem miUninstall;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button others_button;
        private System.Windows.Forms.PictureBox titleImage;
        private UiUtil.BindableToolStripMenuItem miLog;
        private System.Windows.Forms.Label lblNotes;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label others_label;
        private UiUtil.BindableToolStripMenuItem miDlc;
        private UiUtil.BindableToolStripMenuItem miQuestionnaire;

        /// <summary> 
        /// 使用中のすべてのリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GameMaintCtl));
            this.cmsPopup = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miManual = new zalvador.UiUtil.BindableToolStripMenuItem();
            this.miTakeOver = new zalvador.UiUtil.BindableToolStripMenuItem();
            this.miUninstall = new zalvador.UiUtil.BindableToolStripMenuItem();
            this.miLog = new zalvador.UiUtil.BindableToolStripMenuItem();
            this.miDlc = new zalvador.UiUtil.BindableToolStripMenuItem();
            this.miQuestionnaire = new zalvador.UiUtil.BindableToolStripMenuItem();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.others_button = new System.Windows.Forms.Button();
            this.titleImage = new System.Windows.Forms.PictureBox();
            this.lblNotes = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.others_label = new System.Windows.Forms.Label();
            this.cmsPopup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.titleImage)).BeginInit();
            this.SuspendLayout();
            // 
            // cmsPopup
            // 
            this.cmsPopup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miManual,
            this.miTakeOver,
            this.miUninstall,
            this.miLog,
            this.miDlc,
            this.miQuestionnaire});
            this.cmsPopup.Name = "cmsPopup";
            this.cmsPopup.Size = new System.Drawing.Size(181, 158);
            // 
            // miManual
            // 
            this.miManual.Name = "miManual";
            this.miManual.Size = new System.Drawing.Size(180, 22);
            this.miManual.Text = "マニュアル";
            // 
            // miTakeOver
            // 
            this.miTakeOver.Name = "miTakeOver";
            this.miTakeOver.Size = new System.Drawing.Size(180, 22);
            this.miTakeOver.Text = "引継ぎ";
            // 
            // miUninstall
            // 
            this.miUninstall.Name = "miUninstall";
            this.miUninstall.Size = new System.Drawing.Size(180, 22);
            this.miUninstall.Text = "アンインストール";
            // 
            // miLog
            // 
            this.miLog.Name = "miLog";
            this.miLog.Size = new System.Drawing.Size(180, 22);
            this.miLog.Text = "ログ";
            // 
            // miDlc
            // 
            this.miDlc.Name = "miDlc";
            this.miDlc.Size = new System.Drawing.Size(180, 22);
            this.miDlc.Text = "DLC情報";
            // 
            // miQuestionnaire
            // 
            this.miQuestionnaire.Name = "miQuestionnaire";
            this.miQuestionnaire.Size = new System.Drawing.Size(180, 22);
            this.miQuestionnaire.Text = "Webアンケート";
            // 
            // btnStart
            // 
            this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStart.BackColor = System.Drawing.Color.Transparent;
            this.btnStart.BackgroundImage = global::zalvador.Properties.Resources.btn;
            this.btnStart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnStart.Font = new System.Drawing.Font("游ゴシック", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnStart.ForeColor = System.Drawing.SystemColors.Window;
            this.btnStart.Location = new System.Drawing.Point(575, 16);
            this.btnStart.Margin = new System.Windows.Forms.Padding(2, 16, 2, 4);
            this.btnStart.Name = "btnStart";
            this.btnStart.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnStart.Size = new System.Drawing.Size(77, 40);
            this.btnStart.TabIndex = 1;
            this.btnStart.Text = "起動";
            this.btnStart.UseVisualStyleBackColor = false;
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdate.BackColor = System.Drawing.Color.Transparent;
            this.btnUpdate.BackgroundImage = global::zalvador.Properties.Resources.btn;
            this.btnUpdate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnUpdate.Font = new System.Drawing.Font("游ゴシック", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnUpdate.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnUpdate.Location = new System.Drawing.Point(575, 64);
            this.btnUpdate.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(77, 40);
            this.btnUpdate.TabIndex = 2;
            this.btnUpdate.Text = "更新";
            this.btnUpdate.UseVisualStyleBackColor = false;
            // 
            // others_button
            // 
            this.others_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.others_button.BackgroundImage = global::zalvador.Properties.Resources.purudaun_mark_1;
            this.others_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.others_button.FlatAppearance.BorderSize = 0;
            this.others_button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.others_button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.others_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.others_button.Font = new System.Drawing.Font("游ゴシック", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.others_button.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.others_button.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.others_button.Location = new System.Drawing.Point(656, 112);
            this.others_button.Margin = new System.Windows.Forms.Padding(2, 2, 4, 2);
            this.others_button.Name = "others_button";
            this.others_button.Size = new System.Drawing.Size(30, 30);
            this.others_button.TabIndex = 4;
            this.others_button.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.others_button.UseVisualStyleBackColor = true;
            // 
            // titleImage
            // 
            this.titleImage.Image = ((System.Drawing.Image)(resources.GetObject("titleImage.Image")));
            this.titleImage.Location = new System.Drawing.Point(5, 26);
            this.titleImage.Margin = new System.Windows.Forms.Padding(5, 26, 5, 26);
            this.titleImage.Name = "titleImage";
            this.titleImage.Size = new System.Drawing.Size(186, 105);
            this.titleImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.titleImage.TabIndex = 8;
            this.titleImage.TabStop = false;
            // 
            // lblNotes
            // 
            this.lblNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNotes.BackColor = System.Drawing.Color.Transparent;
            this.lblNotes.Font = new System.Drawing.Font("游ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblNotes.ForeColor = System.Drawing.SystemColors.Control;
            this.lblNotes.Location = new System.Drawing.Point(199, 99);
            this.lblNotes.Margin = new System.Windows.Forms.Padding(3, 0, 3, 16);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(371, 43);
            this.lblNotes.TabIndex = 5;
            this.lblNotes.Text = "version?";
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("游ゴシック", 16F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.SystemColors.Control;
            this.lblTitle.Location = new System.Drawing.Point(197, 16);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(3, 16, 3, 3);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(373, 80);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "gametitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // others_label
            // 
            this.others_label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.others_label.Font = new System.Drawing.Font("游ゴシック", 12.25F);
            this.others_label.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.others_label.Image = global::zalvador.Properties.Resources.btn;
            this.others_label.Location = new System.Drawing.Point(575, 112);
            this.others_label.Margin = new System.Windows.Forms.Padding(2, 4, 2, 16);
            this.others_label.Name = "others_label";
            this.others_label.Size = new System.Drawing.Size(77, 30);
            this.others_label.TabIndex = 9;
            this.others_label.Text = "その他";
            this.others_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // GameMaintCtl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::zalvador.Properties.Resources.bg1;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.others_label);
            this.Controls.Add(this.others_button);
            this.Controls.Add(this.titleImage);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.lblNotes);
            this.Controls.Add(this.lblTitle);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0, 0, 0, 16);
            this.MaximumSize = new System.Drawing.Size(690, 158);
            this.MinimumSize = new System.Drawing.Size(690, 158);
            this.Name = "GameMaintCtl";
            this.Size = new System.Drawing.Size(690, 158);
            this.Load += new System.EventHandler(this.GameMaintCtl_Load);
            this.cmsPopup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.titleImage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
