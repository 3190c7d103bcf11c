namespace Midarel.SFC
{
    partial class MailSettingDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.SmtpServerGroupBox = new VALRIVIA.Framework.UI.Forms.Control.BasicGroupBox();
            this.SmtpIpAddressLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.SmtpIpAddressTextBox = new VALRIVIA.Framework.UI.Forms.Control.NetworkBox();
            this.SmtpPortNumberLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.SmtpPortNumberNumericUpDown = new VALRIVIA.Framework.UI.Forms.Control.BasicNumericUpDown();
            this.SmtpPortNumberCheckBox = new VALRIVIA.Framework.UI.Forms.Control.BasicCheckBox();
            this.SmtpConnectionSecurityLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.SmtpConnectionSecurityComboBox = new VALRIVIA.Framework.UI.Forms.Control.BasicComboBox();
            this.MailGroupBox = new VALRIVIA.Framework.UI.Forms.Control.BasicGroupBox();
            this.AddressLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.AddressTextBox = new VALRIVIA.Framework.UI.Forms.Control.BasicTextBox();
            this.SubjectLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.SubjectTextBox = new VALRIVIA.Framework.UI.Forms.Control.BasicTextBox();
            this.BodyLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.BodyTextBox = new VALRIVIA.Framework.UI.Forms.Control.BasicTextBox();
            this.MultiAuthenticationControl = new Midarel.SFC.UI.Forms.Control.MultiAuthenticationControl();
            this.PopBeforeSmtpOnlyControl = new Midarel.SFC.UI.Forms.Control.PopBeforeSmtpOnlyControl();
            this.ButtonPanel = new System.Windows.Forms.Panel();
            this.OKActionButton = new VALRIVIA.Framework.UI.Forms.Control.BasicButton();
            this.CancelActionButton = new VALRIVIA.Framework.UI.Forms.Control.BasicButton();
            this.SmtpServerGroupBox.SuspendLayout();
            this.MailGroupBox.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SmtpPortNumberNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // SmtpServerGroupBox
            // 
            this.SmtpServerGroupBox.Location = new System.Drawing.Point(12, 12);
            this.SmtpServerGroupBox.Size = new System.Drawing.Size(438, 100);
            this.SmtpServerGroupBox.TabIndex = 1;
            this.SmtpServerGroupBox.TabStop = false;
            this.SmtpServerGroupBox.Text = "送信メールサーバー";
            this.SmtpServerGroupBox.Controls.Add(this.SmtpConnectionSecurityComboBox);
            this.SmtpServerGroupBox.Controls.Add(this.SmtpConnectionSecurityLabel);
            this.SmtpServerGroupBox.Controls.Add(this.SmtpPortNumberCheckBox);
            this.SmtpServerGroupBox.Controls.Add(this.SmtpPortNumberNumericUpDown);
            this.SmtpServerGroupBox.Controls.Add(this.SmtpPortNumberLabel);
            this.SmtpServerGroupBox.Controls.Add(this.SmtpIpAddressTextBox);
            this.SmtpServerGroupBox.Controls.Add(this.SmtpIpAddressLabel);
            this.SmtpServerGroupBox.Name = "SmtpServerGroupBox";
            // 
            // SmtpIpAddressLabel
            // 
            this.SmtpIpAddressLabel.AutoSize = true;
            this.SmtpIpAddressLabel.Location = new System.Drawing.Point(12, 22);
            this.SmtpIpAddressLabel.Size = new System.Drawing.Size(62, 12);
            this.SmtpIpAddressLabel.TabIndex = 2;
            this.SmtpIpAddressLabel.Text = "IP アドレス";
            this.SmtpIpAddressLabel.Name = "SmtpIpAddressLabel";
            // 
            // SmtpIpAddressTextBox
            // 
            this.SmtpIpAddressTextBox.Location = new System.Drawing.Point(136, 18);
            this.SmtpIpAddressTextBox.Size = new System.Drawing.Size(150, 19);
            this.SmtpIpAddressTextBox.TabIndex = 3;
            this.SmtpIpAddressTextBox.Name = "SmtpIpAddressTextBox";
            // 
            // SmtpPortNumberLabel
            // 
            this.SmtpPortNumberLabel.AutoSize = true;
            this.SmtpPortNumberLabel.Location = new System.Drawing.Point(12, 48);
            this.SmtpPortNumberLabel.Size = new System.Drawing.Size(59, 12);
            this.SmtpPortNumberLabel.TabIndex = 4;
            this.SmtpPortNumberLabel.Text = "ポート番号";
            this.SmtpPortNumberLabel.Name = "SmtpPortNumberLabel";
            // 
            // SmtpPortNumberNumericUpDown
            // 
            this.SmtpPortNumberNumericUpDown.Location = new System.Drawing.Point(136, 46);
            this.SmtpPortNumberNumericUpDown.Size = new System.Drawing.Size(80, 19);
            this.SmtpPortNumberNumericUpDown.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.SmtpPortNumberNumericUpDown.TabIndex = 5;
            this.SmtpPortNumberNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.SmtpPortNumberNumericUpDown.Name = "SmtpPortNumberNumericUpDown";
            // 
            // SmtpPortNumberCheckBox
            // 
            this.SmtpPortNumberCheckBox.AutoSize = true;
            this.SmtpPortNumberCheckBox.Location = new System.Drawing.Point(228, 47);
            this.SmtpPortNumberCheckBox.Size = new System.Drawing.Size(72, 16);
            this.SmtpPortNumberCheckBox.TabIndex = 6;
            this.SmtpPortNumberCheckBox.Text = "変更する";
            this.SmtpPortNumberCheckBox.UseVisualStyleBackColor = true;
            this.SmtpPortNumberCheckBox.CheckedChanged += new System.EventHandler(this.SmtpPortNumberCheckBox_CheckedChanged);
            this.SmtpPortNumberCheckBox.Name = "SmtpPortNumberCheckBox";
            // 
            // SmtpConnectionSecurityLabel
            // 
            this.SmtpConnectionSecurityLabel.AutoSize = true;
            this.SmtpConnectionSecurityLabel.Location = new System.Drawing.Point(12, 74);
            this.SmtpConnectionSecurityLabel.Size = new System.Drawing.Size(41, 12);
            this.SmtpConnectionSecurityLabel.TabIndex = 7;
            this.SmtpConnectionSecurityLabel.Text = "暗号化";
            this.SmtpConnectionSecurityLabel.Name = "SmtpConnectionSecurityLabel";
            // 
            // SmtpConnectionSecurityComboBox
            // 
            this.SmtpConnectionSecurityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SmtpConnectionSecurityComboBox.FormattingEnabled = true;
            this.SmtpConnectionSecurityComboBox.Location = new System.Drawing.Point(136, 70);
            this.SmtpConnectionSecurityComboBox.Size = new System.Drawing.Size(150, 20);
            this.SmtpConnectionSecurityComboBox.TabIndex = 8;
            this.SmtpConnectionSecurityComboBox.Name = "SmtpConnectionSecurityComboBox";
            // 
            // MailGroupBox
            // 
            this.MailGroupBox.Location = new System.Drawing.Point(12, 118);
            this.MailGroupBox.Size = new System.Drawing.Size(438, 150);
            this.MailGroupBox.TabIndex = 9;
            this.MailGroupBox.TabStop = false;
            this.MailGroupBox.Text = "メール";
            this.MailGroupBox.Controls.Add(this.BodyTextBox);
            this.MailGroupBox.Controls.Add(this.BodyLabel);
            this.MailGroupBox.Controls.Add(this.SubjectTextBox);
            this.MailGroupBox.Controls.Add(this.SubjectLabel);
            this.MailGroupBox.Controls.Add(this.AddressTextBox);
            this.MailGroupBox.Controls.Add(this.AddressLabel);
            this.MailGroupBox.Name = "MailGroupBox";
            // 
            // AddressLabel
            // 
            this.AddressLabel.AutoSize = true;
            this.AddressLabel.Location = new System.Drawing.Point(12, 22);
            this.AddressLabel.Size = new System.Drawing.Size(29, 12);
            this.AddressLabel.TabIndex = 10;
            this.AddressLabel.Text = "宛先";
            this.AddressLabel.Name = "AddressLabel";
            // 
            // AddressTextBox
            // 
            this.AddressTextBox.Location = new System.Drawing.Point(136, 18);
            this.AddressTextBox.Size = new System.Drawing.Size(290, 19);
            this.AddressTextBox.TabIndex = 11;
            this.AddressTextBox.Name = "AddressTextBox";
            // 
            // SubjectLabel
            // 
            this.SubjectLabel.AutoSize = true;
            this.SubjectLabel.Location = new System.Drawing.Point(12, 47);
            this.SubjectLabel.Size = new System.Drawing.Size(29, 12);
            this.SubjectLabel.TabIndex = 12;
            this.SubjectLabel.Text = "件名";
            this.SubjectLabel.Name = "SubjectLabel";
            // 
            // SubjectTextBox
            // 
            this.SubjectTextBox.Location = new System.Drawing.Point(136, 43);
            this.SubjectTextBox.Size = new System.Drawing.Size(290, 19);
            this.SubjectTextBox.TabIndex = 13;
            this.SubjectTextBox.Name = "SubjectTextBox";
            // 
            // BodyLabel
            // 
            this.BodyLabel.AutoSize = true;
            this.BodyLabel.Location = new System.Drawing.Point(12, 72);
            this.BodyLabel.Size = new System.Drawing.Size(29, 12);
            this.BodyLabel.TabIndex = 14;
            this.BodyLabel.Text = "本文";
            this.BodyLabel.Name = "BodyLabel";
            // 
            // BodyTextBox
            // 
            this.BodyTextBox.Location = new System.Drawing.Point(136, 68);
            this.BodyTextBox.Multiline = true;
            this.BodyTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.BodyTextBox.Size = new System.Drawing.Size(290, 70);
            this.BodyTextBox.TabIndex = 15;
            this.BodyTextBox.Name = "BodyTextBox";
            // 
            // MultiAuthenticationControl
            // 
            this.MultiAuthenticationControl.Location = new System.Drawing.Point(12, 274);
            this.MultiAuthenticationControl.Size = new System.Drawing.Size(438, 320);
            this.MultiAuthenticationControl.TabIndex = 16;
            this.MultiAuthenticationControl.Name = "MultiAuthenticationControl";
            // 
            // PopBeforeSmtpOnlyControl
            // 
            this.PopBeforeSmtpOnlyControl.Location = new System.Drawing.Point(12, 274);
            this.PopBeforeSmtpOnlyControl.Size = new System.Drawing.Size(438, 200);
            this.PopBeforeSmtpOnlyControl.TabIndex = 17;
            this.PopBeforeSmtpOnlyControl.Name = "PopBeforeSmtpOnlyControl";
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Location = new System.Drawing.Point(0, 600);
            this.ButtonPanel.Size = new System.Drawing.Size(462, 40);
            this.ButtonPanel.TabIndex = 18;
            this.ButtonPanel.Controls.Add(this.CancelActionButton);
            this.ButtonPanel.Controls.Add(this.OKActionButton);
            this.ButtonPanel.Name = "ButtonPanel";
            // 
            // OKActionButton
            // 
            this.OKActionButton.Location = new System.Drawing.Point(290, 8);
            this.OKActionButton.Size = new System.Drawing.Size(75, 23);
            this.OKActionButton.TabIndex = 19;
            this.OKActionButton.Text = "OK";
            this.OKActionButton.UseVisualStyleBackColor = true;
            this.OKActionButton.Click += new System.EventHandler(this.OKActionButton_Click);
            this.OKActionButton.Name = "OKActionButton";
            // 
            // CancelActionButton
            // 
            this.CancelActionButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelActionButton.Location = new System.Drawing.Point(371, 8);
            this.CancelActionButton.Size = new System.Drawing.Size(75, 23);
            this.CancelActionButton.TabIndex = 20;
            this.CancelActionButton.Text = "キャンセル";
            this.CancelActionButton.UseVisualStyleBackColor = true;
            this.CancelActionButton.Name = "CancelActionButton";
            // 
            // MailSettingDialog
            // 
            this.AcceptButton = this.OKActionButton;
            this.CancelButton = this.CancelActionButton;
            this.ClientSize = new System.Drawing.Size(462, 640);
            this.Controls.Add(this.ButtonPanel);
            this.Controls.Add(this.PopBeforeSmtpOnlyControl);
            this.Controls.Add(this.MultiAuthenticationControl);
            this.Controls.Add(this.MailGroupBox);
            this.Controls.Add(this.SmtpServerGroupBox);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MailSettingDialog";
            this.SavePosition = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "メール設定";
            ((System.ComponentModel.ISupportInitialize)(this.SmtpPortNumberNumericUpDown)).EndInit();
            this.SmtpServerGroupBox.ResumeLayout(false);
            this.SmtpServerGroupBox.PerformLayout();
            this.MailGroupBox.ResumeLayout(false);
            this.MailGroupBox.PerformLayout();
            this.ButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        internal VALRIVIA.Framework.UI.Forms.Control.BasicGroupBox SmtpServerGroupBox;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel SmtpIpAddressLabel;
        internal VALRIVIA.Framework.UI.Forms.Control.NetworkBox SmtpIpAddressTextBox;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel SmtpPortNumberLabel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicNumericUpDown SmtpPortNumberNumericUpDown;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicCheckBox SmtpPortNumberCheckBox;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel SmtpConnectionSecurityLabel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicComboBox SmtpConnectionSecurityComboBox;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicGroupBox MailGroupBox;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel AddressLabel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicTextBox AddressTextBox;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel SubjectLabel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicTextBox SubjectTextBox;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel BodyLabel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicTextBox BodyTextBox;
        internal Midarel.SFC.UI.Forms.Control.MultiAuthenticationControl MultiAuthenticationControl;
        internal Midarel.SFC.UI.Forms.Control.PopBeforeSmtpOnlyControl PopBeforeSmtpOnlyControl;
        internal System.Windows.Forms.Panel ButtonPanel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicButton OKActionButton;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicButton CancelActionButton;
    }
}
