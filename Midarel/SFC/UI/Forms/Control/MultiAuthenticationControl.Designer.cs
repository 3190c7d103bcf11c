namespace Midarel.SFC.UI.Forms.Control
{
    using VALRIVIA.Framework.Globalization.Formatter;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class MultiAuthenticationControl : AbstractMailSettingControl
    {
        private IContainer components;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicGroupBox SendAuthenticationGroupBox;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel PopUserIdLabel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel PopPasswordLabel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicTextBox PopUserIdTextBox;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicTextBox PopPasswordTextBox;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicComboBox SendAuthenticationComboBox;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicGroupBox UserAuthenticationGroupBox;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicTabControl ServerSettingTabControl;
        internal TabPage PopBeforeSmtpTabPage;
        internal TabPage SmtpAuthenticationTabPage;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel PopConnectionSecurityLabel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel PopAuthenticationLabel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel PopIpAddressLabel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel PopPortNumberLabel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicCheckBox ApopCheckBox;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicCheckBox PopPortNumberCheckBox;
        internal VALRIVIA.Framework.UI.Forms.Control.NetworkBox PopIpAddressTextBox;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicNumericUpDown PopPortNumberNumericUpDown;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel SmtpAuthenticationLabel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicComboBox SmtpAuthenticationComboBox;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicComboBox PopConnectionSecurityComboBox;

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (this.components != null))
                {
                    this.components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            this.SendAuthenticationGroupBox = new VALRIVIA.Framework.UI.Forms.Control.BasicGroupBox();
            this.SendAuthenticationComboBox = new VALRIVIA.Framework.UI.Forms.Control.BasicComboBox();
            this.PopUserIdLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.PopPasswordLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.PopUserIdTextBox = new VALRIVIA.Framework.UI.Forms.Control.BasicTextBox();
            this.PopPasswordTextBox = new VALRIVIA.Framework.UI.Forms.Control.BasicTextBox();
            this.UserAuthenticationGroupBox = new VALRIVIA.Framework.UI.Forms.Control.BasicGroupBox();
            this.ServerSettingTabControl = new VALRIVIA.Framework.UI.Forms.Control.BasicTabControl();
            this.PopBeforeSmtpTabPage = new TabPage();
            this.PopConnectionSecurityComboBox = new VALRIVIA.Framework.UI.Forms.Control.BasicComboBox();
            this.PopConnectionSecurityLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.PopAuthenticationLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.PopIpAddressLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.PopPortNumberLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.ApopCheckBox = new VALRIVIA.Framework.UI.Forms.Control.BasicCheckBox();
            this.PopPortNumberCheckBox = new VALRIVIA.Framework.UI.Forms.Control.BasicCheckBox();
            this.PopIpAddressTextBox = new VALRIVIA.Framework.UI.Forms.Control.NetworkBox();
            this.PopPortNumberNumericUpDown = new VALRIVIA.Framework.UI.Forms.Control.BasicNumericUpDown();
            this.SmtpAuthenticationTabPage = new TabPage();
            this.SmtpAuthenticationComboBox = new VALRIVIA.Framework.UI.Forms.Control.BasicComboBox();
            this.SmtpAuthenticationLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.SendAuthenticationGroupBox.SuspendLayout();
            this.UserAuthenticationGroupBox.SuspendLayout();
            this.ServerSettingTabControl.SuspendLayout();
            this.PopBeforeSmtpTabPage.SuspendLayout();
            this.PopPortNumberNumericUpDown.BeginInit();
            this.SmtpAuthenticationTabPage.SuspendLayout();
            base.SuspendLayout();
            this.SendAuthenticationGroupBox.Controls.Add(this.SendAuthenticationComboBox);
            this.SendAuthenticationGroupBox.Location = new System.Drawing.Point(0, 0);
            this.SendAuthenticationGroupBox.Name = "SendAuthenticationGroupBox";
            this.SendAuthenticationGroupBox.Size = new System.Drawing.Size(0x1b6, 0x34);
            this.SendAuthenticationGroupBox.TabIndex = 0;
            this.SendAuthenticationGroupBox.TabStop = false;
            this.SendAuthenticationGroupBox.Text = "認証方式";
            this.SendAuthenticationComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.SendAuthenticationComboBox.FormattingEnabled = true;
            this.SendAuthenticationComboBox.Location = new System.Drawing.Point(0x88, 0x12);
            this.SendAuthenticationComboBox.Name = "SendAuthenticationComboBox";
            this.SendAuthenticationComboBox.Size = new System.Drawing.Size(280, 20);
            this.SendAuthenticationComboBox.TabIndex = 0;
            this.PopUserIdLabel.AutoSize = true;
            CustomFormatter formatter = new CustomFormatter {
                FormatPattern = ""
            };
            this.PopUserIdLabel.CustomFormatter = formatter;
            this.PopUserIdLabel.Location = new System.Drawing.Point(13, 0x18);
            this.PopUserIdLabel.Name = "PopUserIdLabel";
            this.PopUserIdLabel.Size = new System.Drawing.Size(0x2e, 12);
            this.PopUserIdLabel.TabIndex = 0;
            this.PopUserIdLabel.Text = "ユーザID";
            this.PopUserIdLabel.Value = "ユーザID";
            this.PopPasswordLabel.AutoSize = true;
            formatter = new CustomFormatter {
                FormatPattern = ""
            };
            this.PopPasswordLabel.CustomFormatter = formatter;
            this.PopPasswordLabel.Location = new System.Drawing.Point(13, 0x31);
            this.PopPasswordLabel.Name = "PopPasswordLabel";
            this.PopPasswordLabel.Size = new System.Drawing.Size(0x34, 12);
            this.PopPasswordLabel.TabIndex = 2;
            this.PopPasswordLabel.Text = "パスワード";
            this.PopPasswordLabel.Value = "パスワード";
            formatter = new CustomFormatter {
                FormatPattern = ""
            };
            this.PopUserIdTextBox.CustomFormatter = formatter;
            this.PopUserIdTextBox.HighlightText = true;
            this.PopUserIdTextBox.ImeMode = ImeMode.Disable;
            this.PopUserIdTextBox.Location = new System.Drawing.Point(0x88, 0x15);
            this.PopUserIdTextBox.MaxLength = 0x40;
            this.PopUserIdTextBox.MaxLengthUnit = VALRIVIA.Framework.UI.Forms.Control.LengthUnit.Byte;
            this.PopUserIdTextBox.Name = "PopUserIdTextBox";
            this.PopUserIdTextBox.Size = new System.Drawing.Size(280, 0x13);
            this.PopUserIdTextBox.TabIndex = 1;
            formatter = new CustomFormatter {
                FormatPattern = ""
            };
            this.PopPasswordTextBox.CustomFormatter = formatter;
            this.PopPasswordTextBox.HighlightText = true;
            this.PopPasswordTextBox.ImeMode = ImeMode.Disable;
            this.PopPasswordTextBox.Location = new System.Drawing.Point(0x88, 0x2e);
            this.PopPasswordTextBox.MaxLength = 0x40;
            this.PopPasswordTextBox.MaxLengthUnit = VALRIVIA.Framework.UI.Forms.Control.LengthUnit.Byte;
            this.PopPasswordTextBox.Name = "PopPasswordTextBox";
            this.PopPasswordTextBox.Size = new System.Drawing.Size(280, 0x13);
            this.PopPasswordTextBox.TabIndex = 3;
            this.UserAuthenticationGroupBox.Controls.Add(this.PopUserIdTextBox);
            this.UserAuthenticationGroupBox.Controls.Add(this.PopPasswordTextBox);
            this.UserAuthenticationGroupBox.Controls.Add(this.PopUserIdLabel);
            this.UserAuthenticationGroupBox.Controls.Add(this.PopPasswordLabel);
            this.UserAuthenticationGroupBox.Location = new System.Drawing.Point(0, 0x43);
            this.UserAuthenticationGroupBox.Name = "UserAuthenticationGroupBox";
            this.UserAuthenticationGroupBox.Size = new System.Drawing.Size(0x1b6, 80);
            this.UserAuthenticationGroupBox.TabIndex = 1;
            this.UserAuthenticationGroupBox.TabStop = false;
            this.UserAuthenticationGroupBox.Text = "ユーザ認証";
            this.ServerSettingTabControl.Controls.Add(this.PopBeforeSmtpTabPage);
            this.ServerSettingTabControl.Controls.Add(this.SmtpAuthenticationTabPage);
            this.ServerSettingTabControl.Location = new System.Drawing.Point(0, 0xa2);
            this.ServerSettingTabControl.Name = "ServerSettingTabControl";
            this.ServerSettingTabControl.SelectedIndex = 0;
            this.ServerSettingTabControl.Size = new System.Drawing.Size(0x1b6, 0x9c);
            this.ServerSettingTabControl.TabIndex = 2;
            this.PopBeforeSmtpTabPage.Controls.Add(this.PopConnectionSecurityComboBox);
            this.PopBeforeSmtpTabPage.Controls.Add(this.PopConnectionSecurityLabel);
            this.PopBeforeSmtpTabPage.Controls.Add(this.PopAuthenticationLabel);
            this.PopBeforeSmtpTabPage.Controls.Add(this.PopIpAddressLabel);
            this.PopBeforeSmtpTabPage.Controls.Add(this.PopPortNumberLabel);
            this.PopBeforeSmtpTabPage.Controls.Add(this.ApopCheckBox);
            this.PopBeforeSmtpTabPage.Controls.Add(this.PopPortNumberCheckBox);
            this.PopBeforeSmtpTabPage.Controls.Add(this.PopIpAddressTextBox);
            this.PopBeforeSmtpTabPage.Controls.Add(this.PopPortNumberNumericUpDown);
            this.PopBeforeSmtpTabPage.Location = new System.Drawing.Point(4, 0x16);
            this.PopBeforeSmtpTabPage.Name = "PopBeforeSmtpTabPage";
            this.PopBeforeSmtpTabPage.Padding = new Padding(3);
            this.PopBeforeSmtpTabPage.Size = new System.Drawing.Size(430, 130);
            this.PopBeforeSmtpTabPage.TabIndex = 0;
            this.PopBeforeSmtpTabPage.Text = "POPサーバ";
            this.PopBeforeSmtpTabPage.UseVisualStyleBackColor = true;
            this.PopConnectionSecurityComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.PopConnectionSecurityComboBox.FormattingEnabled = true;
            this.PopConnectionSecurityComboBox.Location = new System.Drawing.Point(0x86, 0x5b);
            this.PopConnectionSecurityComboBox.Name = "PopConnectionSecurityComboBox";
            this.PopConnectionSecurityComboBox.Size = new System.Drawing.Size(280, 20);
            this.PopConnectionSecurityComboBox.TabIndex = 9;
            this.PopConnectionSecurityLabel.AutoSize = true;
            formatter = new CustomFormatter {
                FormatPattern = ""
            };
            this.PopConnectionSecurityLabel.CustomFormatter = formatter;
            this.PopConnectionSecurityLabel.Location = new System.Drawing.Point(11, 0x5f);
            this.PopConnectionSecurityLabel.Name = "PopConnectionSecurityLabel";
            this.PopConnectionSecurityLabel.Size = new System.Drawing.Size(0x3f, 12);
            this.PopConnectionSecurityLabel.TabIndex = 7;
            this.PopConnectionSecurityLabel.Text = "接続の保護";
            this.PopConnectionSecurityLabel.Value = "接続の保護";
            this.PopAuthenticationLabel.AllowDrop = true;
            this.PopAuthenticationLabel.AutoSize = true;
            formatter = new CustomFormatter {
                FormatPattern = ""
            };
            this.PopAuthenticationLabel.CustomFormatter = formatter;
            this.PopAuthenticationLabel.Location = new System.Drawing.Point(11, 70);
            this.PopAuthenticationLabel.Name = "PopAuthenticationLabel";
            this.PopAuthenticationLabel.Size = new System.Drawing.Size(0x40, 12);
            this.PopAuthenticationLabel.TabIndex = 5;
            this.PopAuthenticationLabel.Text = "POP-AUTH";
            this.PopAuthenticationLabel.Value = "POP-AUTH";
            this.PopIpAddressLabel.AutoSize = true;
            formatter = new CustomFormatter {
                FormatPattern = ""
            };
            this.PopIpAddressLabel.CustomFormatter = formatter;
            this.PopIpAddressLabel.Location = new System.Drawing.Point(11, 20);
            this.PopIpAddressLabel.Name = "PopIpAddressLabel";
            this.PopIpAddressLabel.Size = new System.Drawing.Size(0x33, 12);
            this.PopIpAddressLabel.TabIndex = 0;
            this.PopIpAddressLabel.Text = "IPアドレス";
            this.PopIpAddressLabel.Value = "IPアドレス";
            this.PopPortNumberLabel.AutoSize = true;
            formatter = new CustomFormatter {
                FormatPattern = ""
            };
            this.PopPortNumberLabel.CustomFormatter = formatter;
            this.PopPortNumberLabel.Location = new System.Drawing.Point(11, 0x2d);
            this.PopPortNumberLabel.Name = "PopPortNumberLabel";
            this.PopPortNumberLabel.Size = new System.Drawing.Size(0x39, 12);
            this.PopPortNumberLabel.TabIndex = 2;
            this.PopPortNumberLabel.Text = "ポート番号";
            this.PopPortNumberLabel.Value = "ポート番号";
            this.ApopCheckBox.AutoSize = true;
            this.ApopCheckBox.Location = new System.Drawing.Point(0x86, 0x45);
            this.ApopCheckBox.Name = "ApopCheckBox";
            this.ApopCheckBox.Size = new System.Drawing.Size(0x36, 0x10);
            this.ApopCheckBox.TabIndex = 6;
            this.ApopCheckBox.Text = "APOP";
            this.ApopCheckBox.UseVisualStyleBackColor = true;
            this.PopPortNumberCheckBox.AutoSize = true;
            this.PopPortNumberCheckBox.Location = new System.Drawing.Point(0xfb, 0x2c);
            this.PopPortNumberCheckBox.Name = "PopPortNumberCheckBox";
            this.PopPortNumberCheckBox.Size = new System.Drawing.Size(0x80, 0x10);
            this.PopPortNumberCheckBox.TabIndex = 4;
            this.PopPortNumberCheckBox.Text = "ポート番号を変更する";
            this.PopPortNumberCheckBox.UseVisualStyleBackColor = true;
            this.PopIpAddressTextBox.AllowInternalTab = false;
            this.PopIpAddressTextBox.AutoHeight = true;
            this.PopIpAddressTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.PopIpAddressTextBox.BorderStyle = BorderStyle.Fixed3D;
            this.PopIpAddressTextBox.Cursor = Cursors.IBeam;
            this.PopIpAddressTextBox.Location = new System.Drawing.Point(0x86, 0x11);
            this.PopIpAddressTextBox.MinimumSize = new System.Drawing.Size(90, 0x13);
            this.PopIpAddressTextBox.Name = "PopIpAddressTextBox";
            this.PopIpAddressTextBox.ReadOnly = false;
            this.PopIpAddressTextBox.Size = new System.Drawing.Size(0x80, 0x13);
            this.PopIpAddressTextBox.TabIndex = 1;
            this.PopIpAddressTextBox.Text = "...";
            formatter = new CustomFormatter {
                FormatPattern = ""
            };
            this.PopPortNumberNumericUpDown.CustomFormatter = formatter;
            this.PopPortNumberNumericUpDown.Location = new System.Drawing.Point(0x86, 0x2a);
            int[] bits = new int[] { 0xffff, 0, 0, 0 };
            this.PopPortNumberNumericUpDown.Maximum = new decimal(bits);
            this.PopPortNumberNumericUpDown.Name = "PopPortNumberNumericUpDown";
            int[] numArray2 = new int[] { 1, 0, 0, 0 };
            this.PopPortNumberNumericUpDown.PageIncrement = new decimal(numArray2);
            this.PopPortNumberNumericUpDown.PossiblePattern = "[0-9]";
            this.PopPortNumberNumericUpDown.Size = new System.Drawing.Size(70, 0x13);
            this.PopPortNumberNumericUpDown.TabIndex = 3;
            this.PopPortNumberNumericUpDown.Tag = "110";
            this.PopPortNumberNumericUpDown.TextAlign = HorizontalAlignment.Right;
            int[] numArray3 = new int[] { 110, 0, 0, 0 };
            this.PopPortNumberNumericUpDown.Value = new decimal(numArray3);
            this.SmtpAuthenticationTabPage.Controls.Add(this.SmtpAuthenticationComboBox);
            this.SmtpAuthenticationTabPage.Controls.Add(this.SmtpAuthenticationLabel);
            this.SmtpAuthenticationTabPage.Location = new System.Drawing.Point(4, 0x16);
            this.SmtpAuthenticationTabPage.Name = "SmtpAuthenticationTabPage";
            this.SmtpAuthenticationTabPage.Padding = new Padding(3);
            this.SmtpAuthenticationTabPage.Size = new System.Drawing.Size(430, 130);
            this.SmtpAuthenticationTabPage.TabIndex = 1;
            this.SmtpAuthenticationTabPage.Text = "SMTP認証";
            this.SmtpAuthenticationTabPage.UseVisualStyleBackColor = true;
            this.SmtpAuthenticationComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.SmtpAuthenticationComboBox.FormattingEnabled = true;
            this.SmtpAuthenticationComboBox.Location = new System.Drawing.Point(0x7c, 0x11);
            this.SmtpAuthenticationComboBox.Name = "SmtpAuthenticationComboBox";
            this.SmtpAuthenticationComboBox.Size = new System.Drawing.Size(0x11e, 20);
            this.SmtpAuthenticationComboBox.TabIndex = 1;
            this.SmtpAuthenticationLabel.AllowDrop = true;
            this.SmtpAuthenticationLabel.AutoSize = true;
            formatter = new CustomFormatter {
                FormatPattern = ""
            };
            this.SmtpAuthenticationLabel.CustomFormatter = formatter;
            this.SmtpAuthenticationLabel.Location = new System.Drawing.Point(11, 20);
            this.SmtpAuthenticationLabel.Name = "SmtpAuthenticationLabel";
            this.SmtpAuthenticationLabel.Size = new System.Drawing.Size(0x48, 12);
            this.SmtpAuthenticationLabel.TabIndex = 0;
            this.SmtpAuthenticationLabel.Text = "SMTP-AUTH";
            this.SmtpAuthenticationLabel.Value = "SMTP-AUTH";
            this.AutoScaleMode = AutoScaleMode.Inherit;
            base.Controls.Add(this.ServerSettingTabControl);
            base.Controls.Add(this.UserAuthenticationGroupBox);
            base.Controls.Add(this.SendAuthenticationGroupBox);
            base.Name = "MultiAuthenticationControl";
            base.Size = new System.Drawing.Size(0x1b6, 320);
            this.SendAuthenticationGroupBox.ResumeLayout(false);
            this.UserAuthenticationGroupBox.ResumeLayout(false);
            this.UserAuthenticationGroupBox.PerformLayout();
            this.ServerSettingTabControl.ResumeLayout(false);
            this.PopBeforeSmtpTabPage.ResumeLayout(false);
            this.PopBeforeSmtpTabPage.PerformLayout();
            this.PopPortNumberNumericUpDown.EndInit();
            this.SmtpAuthenticationTabPage.ResumeLayout(false);
            this.SmtpAuthenticationTabPage.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
