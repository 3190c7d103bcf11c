/*
 * Edits the POP before SMTP authentication part of the mail settings. Initialize loads the POP3
 * server entries and the flag from the shared Settings into the controls, Check validates them,
 * and Execute writes them back. Initialize has to run first, because it both fills the fields and
 * attaches the handlers that report each edit through OnEdited. Check moves focus to the first bad
 * field and throws ApplicationException with a message from MessageManager. The server group and
 * the port box are enabled only while their check boxes are ticked, and an unticked port box is
 * reset to the default POP3 port.
 */
namespace Midarel.SFC.UI.Forms.Control
{
    using VALRIVIA.Framework.Globalization.Formatter;
    using VALRIVIA.Framework.UI.Forms.Control;
    using Midarel.Entity;
    using Midarel.SFC.UI;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Net;
    using System.Windows.Forms;

    public class PopBeforeSmtpOnlyControl : AbstractMailSettingControl
    {
        private IContainer components;
        internal BasicGroupBox AuthenticationGroupBox;
        internal BasicCheckBox PopBeforeSmtpCheckBox;
        internal BasicGroupBox PopServerGroupBox;
        internal BasicLabel PopIpAddressLabel;
        internal BasicLabel PopPortNumberLabel;
        internal BasicLabel PopUserIdLabel;
        internal BasicLabel PopPasswordLabel;
        internal NetworkBox PopIpAddressTextBox;
        internal BasicNumericUpDown PopPortNumberNumericUpDown;
        internal BasicTextBox PopUserIdTextBox;
        internal BasicTextBox PopPasswordTextBox;
        internal BasicCheckBox PopPortNumberCheckBox;

        public override void Initialize()
        {
            this.PopIpAddressTextBox.Text = ((MailServerSettingEntity)base.Settings.MailSetting.Pop3Server).IPAddress;
            this.PopPortNumberNumericUpDown.Value = ((MailServerSettingEntity)base.Settings.MailSetting.Pop3Server).PortNumber;
            this.PopPortNumberCheckBox.Checked = ((MailServerSettingEntity)base.Settings.MailSetting.Pop3Server).PortNumberCustomize;
            this.PopUserIdTextBox.Text = base.Settings.MailSetting.Pop3Server.UserID;
            this.PopPasswordTextBox.Text = base.Settings.MailSetting.Pop3Server.Password;
            this.PopBeforeSmtpCheckBox.Checked = base.Settings.MailSetting.PopBeforeSmtpCheck;
            // Enabled states are copied from the loaded check boxes here, because no
            // CheckedChanged handler is attached yet.
            this.PopServerGroupBox.Enabled = this.PopBeforeSmtpCheckBox.Checked;
            this.PopPortNumberNumericUpDown.Enabled = this.PopPortNumberCheckBox.Checked;
            // With a non-custom port, the stored number is replaced on screen by the default, so a
            // later Execute saves the default.
            if (!this.PopPortNumberCheckBox.Checked)
            {
                this.PopPortNumberNumericUpDown.Value = SystemDefault.DefaultPop3Port;
            }
            this.AuthenticationGroupBox.Enabled = !SystemDefault.AuthenticationGroupBoxDisabled;
            // Handlers are attached only after every field is filled, so loading the settings
            // raises no OnEdited.
            this.PopBeforeSmtpCheckBox.CheckedChanged += new EventHandler(this.PopBeforeSmtpCheckBox_CheckedChanged);
            this.PopIpAddressTextBox.FieldChanged += new NetworkBoxFieldChangedEventHandler(this.IpAddressTextBox_FieldChanged);
            this.PopPortNumberNumericUpDown.TextChanged += new EventHandler(this.PortNumberNumericUpDown_TextChanged);
            this.PopPortNumberNumericUpDown.ValueChanged += new EventHandler(this.Setting_ValueChanged);
            this.PopPortNumberCheckBox.CheckedChanged += new EventHandler(this.PopPortNumberCheckBox_CheckedChanged);
            this.PopUserIdTextBox.TextChanged += new EventHandler(this.Setting_TextChanged);
            this.PopPasswordTextBox.TextChanged += new EventHandler(this.Setting_TextChanged);
        }

        public override void Check()
        {
            // Fields are checked only while POP before SMTP is ticked; otherwise Check does
            // nothing and throws nothing.
            if (this.PopBeforeSmtpCheckBox.Checked)
            {
                IPAddress address;
                // Checks run in a fixed order: address, user ID empty, user ID characters,
                // password empty, password characters. Each failure focuses its box before
                // throwing, so the user lands on that field.
                if (!IPAddress.TryParse(this.PopIpAddressTextBox.Text, out address))
                {
                    this.PopIpAddressTextBox.Focus();
                    throw new ApplicationException(MessageManager.GetMessage(0x2bd));
                }
                if (string.IsNullOrEmpty(this.PopUserIdTextBox.Text))
                {
                    this.PopUserIdTextBox.Focus();
                    throw new ApplicationException(MessageManager.GetMessage(0x2be));
                }
                // User ID and password share one rule and one message. The value is rejected if it
                // holds any character from SystemDefault.ExclusionString, as judged for the
                // current SystemType.
                if (Utilities.StringUtility.HasExclusionCharacter(SystemDefault.ExclusionString, this.PopUserIdTextBox.Text, Settings.SystemType))
                {
                    this.PopUserIdTextBox.Focus();
                    throw new ApplicationException(MessageManager.GetMessage(0x2c7));
                }
                if (string.IsNullOrEmpty(this.PopPasswordTextBox.Text))
                {
                    this.PopPasswordTextBox.Focus();
                    throw new ApplicationException(MessageManager.GetMessage(0x2bf));
                }
                if (Utilities.StringUtility.HasExclusionCharacter(SystemDefault.ExclusionString, this.PopPasswordTextBox.Text, Settings.SystemType))
                {
                    this.PopPasswordTextBox.Focus();
                    throw new ApplicationException(MessageManager.GetMessage(0x2c7));
                }
            }
        }

        public override void Execute()
        {
            // The flag is always saved, but the server fields are written only while it is ticked,
            // so unticking keeps the server values stored earlier.
            base.Settings.MailSetting.PopBeforeSmtpCheck = this.PopBeforeSmtpCheckBox.Checked;
            // The port is converted from the up-down's decimal Value, whose Maximum of 65535 keeps
            // it well inside Int32.
            if (this.PopBeforeSmtpCheckBox.Checked)
            {
                ((MailServerSettingEntity)base.Settings.MailSetting.Pop3Server).IPAddress = this.PopIpAddressTextBox.Text;
                ((MailServerSettingEntity)base.Settings.MailSetting.Pop3Server).PortNumber = Convert.ToInt32(this.PopPortNumberNumericUpDown.Value);
                ((MailServerSettingEntity)base.Settings.MailSetting.Pop3Server).PortNumberCustomize = this.PopPortNumberCheckBox.Checked;
                base.Settings.MailSetting.Pop3Server.UserID = this.PopUserIdTextBox.Text;
                base.Settings.MailSetting.Pop3Server.Password = this.PopPasswordTextBox.Text;
            }
        }

        public PopBeforeSmtpOnlyControl()
        {
            this.InitializeComponent();
        }

        private void PopBeforeSmtpCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.PopServerGroupBox.Enabled = this.PopBeforeSmtpCheckBox.Checked;
            this.OnEdited(EventArgs.Empty);
        }

        /// <summary>
        /// Unticking forces the default port back into the box. When that changes the value,
        /// Setting_ValueChanged also fires, so OnEdited can run twice for one click.
        /// </summary>
        private void PopPortNumberCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.PopPortNumberNumericUpDown.Enabled = this.PopPortNumberCheckBox.Checked;
            if (!this.PopPortNumberNumericUpDown.Enabled)
            {
                this.PopPortNumberNumericUpDown.Value = SystemDefault.DefaultPop3Port;
            }
            this.OnEdited(EventArgs.Empty);
        }

        private void IpAddressTextBox_FieldChanged(object sender, NetworkBoxFieldChangedEventArgs e)
        {
            this.OnEdited(EventArgs.Empty);
        }

        /// <summary>
        /// An emptied up-down is refilled at once with its Minimum, so the field never stays blank.
        /// </summary>
        private void PortNumberNumericUpDown_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.PopPortNumberNumericUpDown.Text))
            {
                this.PopPortNumberNumericUpDown.Text = this.PopPortNumberNumericUpDown.Minimum.ToString();
            }
        }

        private void Setting_TextChanged(object sender, EventArgs e)
        {
            this.OnEdited(EventArgs.Empty);
        }

        private void Setting_ValueChanged(object sender, EventArgs e)
        {
            this.OnEdited(EventArgs.Empty);
        }

        /// <summary>
        /// components is disposed only on explicit disposal. base.Dispose sits in finally so it
        /// runs even if that throws.
        /// </summary>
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

        /// <summary>
        /// Builds the layout: the authentication group holds the flag box, and the server group
        /// holds the labels and inputs. Layout and the up-down's initialisation stay suspended
        /// until every property is set, so nothing re-lays out or validates halfway. The up-down
        /// accepts only digits, up to 65535, and user ID and password are capped at 64 bytes.
        /// </summary>
        private void InitializeComponent()
        {
            CustomFormatter customFormatter1 = new CustomFormatter();
            CustomFormatter customFormatter2 = new CustomFormatter();
            CustomFormatter customFormatter3 = new CustomFormatter();
            CustomFormatter customFormatter4 = new CustomFormatter();
            CustomFormatter customFormatter5 = new CustomFormatter();
            CustomFormatter customFormatter6 = new CustomFormatter();
            CustomFormatter customFormatter7 = new CustomFormatter();
            this.AuthenticationGroupBox = new BasicGroupBox();
            this.PopBeforeSmtpCheckBox = new BasicCheckBox();
            this.PopServerGroupBox = new BasicGroupBox();
            this.PopIpAddressLabel = new BasicLabel();
            this.PopPortNumberLabel = new BasicLabel();
            this.PopUserIdLabel = new BasicLabel();
            this.PopPasswordLabel = new BasicLabel();
            this.PopIpAddressTextBox = new NetworkBox();
            this.PopPortNumberNumericUpDown = new BasicNumericUpDown();
            this.PopUserIdTextBox = new BasicTextBox();
            this.PopPasswordTextBox = new BasicTextBox();
            this.PopPortNumberCheckBox = new BasicCheckBox();
            this.AuthenticationGroupBox.SuspendLayout();
            this.PopServerGroupBox.SuspendLayout();
            ((ISupportInitialize)this.PopPortNumberNumericUpDown).BeginInit();
            this.SuspendLayout();
            // 
            // AuthenticationGroupBox
            // 
            this.AuthenticationGroupBox.Controls.Add(this.PopBeforeSmtpCheckBox);
            this.AuthenticationGroupBox.Location = new Point(0, 0);
            this.AuthenticationGroupBox.Name = "AuthenticationGroupBox";
            this.AuthenticationGroupBox.Size = new Size(438, 52);
            this.AuthenticationGroupBox.TabIndex = 16;
            this.AuthenticationGroupBox.TabStop = false;
            this.AuthenticationGroupBox.Text = "認証方式";
            // 
            // PopBeforeSmtpCheckBox
            // 
            this.PopBeforeSmtpCheckBox.AutoSize = true;
            this.PopBeforeSmtpCheckBox.Location = new Point(15, 23);
            this.PopBeforeSmtpCheckBox.Name = "PopBeforeSmtpCheckBox";
            this.PopBeforeSmtpCheckBox.Size = new Size(116, 16);
            this.PopBeforeSmtpCheckBox.TabIndex = 14;
            this.PopBeforeSmtpCheckBox.Text = "POP before SMTP";
            this.PopBeforeSmtpCheckBox.UseVisualStyleBackColor = true;
            // 
            // PopServerGroupBox
            // 
            this.PopServerGroupBox.Controls.Add(this.PopIpAddressLabel);
            this.PopServerGroupBox.Controls.Add(this.PopPortNumberLabel);
            this.PopServerGroupBox.Controls.Add(this.PopUserIdLabel);
            this.PopServerGroupBox.Controls.Add(this.PopPasswordLabel);
            this.PopServerGroupBox.Controls.Add(this.PopIpAddressTextBox);
            this.PopServerGroupBox.Controls.Add(this.PopPortNumberNumericUpDown);
            this.PopServerGroupBox.Controls.Add(this.PopUserIdTextBox);
            this.PopServerGroupBox.Controls.Add(this.PopPasswordTextBox);
            this.PopServerGroupBox.Controls.Add(this.PopPortNumberCheckBox);
            this.PopServerGroupBox.Location = new Point(0, 67);
            this.PopServerGroupBox.Name = "PopServerGroupBox";
            this.PopServerGroupBox.Size = new Size(438, 130);
            this.PopServerGroupBox.TabIndex = 17;
            this.PopServerGroupBox.TabStop = false;
            this.PopServerGroupBox.Text = "POPサーバ";
            // 
            // PopIpAddressLabel
            // 
            this.PopIpAddressLabel.AutoSize = true;
            customFormatter1.FormatPattern = "";
            this.PopIpAddressLabel.CustomFormatter = customFormatter1;
            this.PopIpAddressLabel.Location = new Point(13, 25);
            this.PopIpAddressLabel.Name = "PopIpAddressLabel";
            this.PopIpAddressLabel.Size = new Size(51, 12);
            this.PopIpAddressLabel.TabIndex = 16;
            this.PopIpAddressLabel.Text = "IPアドレス";
            this.PopIpAddressLabel.Value = "IPアドレス";
            // 
            // PopPortNumberLabel
            // 
            this.PopPortNumberLabel.AutoSize = true;
            customFormatter2.FormatPattern = "";
            this.PopPortNumberLabel.CustomFormatter = customFormatter2;
            this.PopPortNumberLabel.Location = new Point(13, 50);
            this.PopPortNumberLabel.Name = "PopPortNumberLabel";
            this.PopPortNumberLabel.Size = new Size(57, 12);
            this.PopPortNumberLabel.TabIndex = 18;
            this.PopPortNumberLabel.Text = "ポート番号";
            this.PopPortNumberLabel.Value = "ポート番号";
            // 
            // PopUserIdLabel
            // 
            this.PopUserIdLabel.AutoSize = true;
            customFormatter3.FormatPattern = "";
            this.PopUserIdLabel.CustomFormatter = customFormatter3;
            this.PopUserIdLabel.Location = new Point(13, 75);
            this.PopUserIdLabel.Name = "PopUserIdLabel";
            this.PopUserIdLabel.Size = new Size(46, 12);
            this.PopUserIdLabel.TabIndex = 21;
            this.PopUserIdLabel.Text = "ユーザID";
            this.PopUserIdLabel.Value = "ユーザID";
            // 
            // PopPasswordLabel
            // 
            this.PopPasswordLabel.AutoSize = true;
            customFormatter4.FormatPattern = "";
            this.PopPasswordLabel.CustomFormatter = customFormatter4;
            this.PopPasswordLabel.Location = new Point(13, 100);
            this.PopPasswordLabel.Name = "PopPasswordLabel";
            this.PopPasswordLabel.Size = new Size(52, 12);
            this.PopPasswordLabel.TabIndex = 23;
            this.PopPasswordLabel.Text = "パスワード";
            this.PopPasswordLabel.Value = "パスワード";
            // 
            // PopIpAddressTextBox
            // 
            this.PopIpAddressTextBox.AllowInternalTab = false;
            this.PopIpAddressTextBox.AutoHeight = true;
            this.PopIpAddressTextBox.BackColor = SystemColors.Window;
            this.PopIpAddressTextBox.BorderStyle = BorderStyle.Fixed3D;
            this.PopIpAddressTextBox.Cursor = Cursors.IBeam;
            this.PopIpAddressTextBox.Location = new Point(136, 22);
            this.PopIpAddressTextBox.MinimumSize = new Size(90, 19);
            this.PopIpAddressTextBox.Name = "PopIpAddressTextBox";
            this.PopIpAddressTextBox.ReadOnly = false;
            this.PopIpAddressTextBox.Size = new Size(128, 19);
            this.PopIpAddressTextBox.TabIndex = 17;
            this.PopIpAddressTextBox.Text = "...";
            // 
            // PopPortNumberNumericUpDown
            // 
            customFormatter5.FormatPattern = "";
            this.PopPortNumberNumericUpDown.CustomFormatter = customFormatter5;
            this.PopPortNumberNumericUpDown.Location = new Point(136, 47);
            this.PopPortNumberNumericUpDown.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.PopPortNumberNumericUpDown.Name = "PopPortNumberNumericUpDown";
            this.PopPortNumberNumericUpDown.PageIncrement = new decimal(new int[] { 1, 0, 0, 0 });
            this.PopPortNumberNumericUpDown.PossiblePattern = "[0-9]";
            this.PopPortNumberNumericUpDown.Size = new Size(70, 19);
            this.PopPortNumberNumericUpDown.TabIndex = 19;
            this.PopPortNumberNumericUpDown.Tag = "110";
            this.PopPortNumberNumericUpDown.TextAlign = HorizontalAlignment.Right;
            this.PopPortNumberNumericUpDown.Value = new decimal(new int[] { 110, 0, 0, 0 });
            // 
            // PopUserIdTextBox
            // 
            customFormatter6.FormatPattern = "";
            this.PopUserIdTextBox.CustomFormatter = customFormatter6;
            this.PopUserIdTextBox.HighlightText = true;
            this.PopUserIdTextBox.ImeMode = ImeMode.Disable;
            this.PopUserIdTextBox.Location = new Point(136, 72);
            this.PopUserIdTextBox.MaxLength = 64;
            this.PopUserIdTextBox.MaxLengthUnit = LengthUnit.Byte;
            this.PopUserIdTextBox.Name = "PopUserIdTextBox";
            this.PopUserIdTextBox.Size = new Size(280, 19);
            this.PopUserIdTextBox.TabIndex = 22;
            // 
            // PopPasswordTextBox
            // 
            customFormatter7.FormatPattern = "";
            this.PopPasswordTextBox.CustomFormatter = customFormatter7;
            this.PopPasswordTextBox.HighlightText = true;
            this.PopPasswordTextBox.ImeMode = ImeMode.Disable;
            this.PopPasswordTextBox.Location = new Point(136, 97);
            this.PopPasswordTextBox.MaxLength = 64;
            this.PopPasswordTextBox.MaxLengthUnit = LengthUnit.Byte;
            this.PopPasswordTextBox.Name = "PopPasswordTextBox";
            this.PopPasswordTextBox.Size = new Size(280, 19);
            this.PopPasswordTextBox.TabIndex = 24;
            // 
            // PopPortNumberCheckBox
            // 
            this.PopPortNumberCheckBox.AutoSize = true;
            this.PopPortNumberCheckBox.Location = new Point(253, 49);
            this.PopPortNumberCheckBox.Name = "PopPortNumberCheckBox";
            this.PopPortNumberCheckBox.Size = new Size(128, 16);
            this.PopPortNumberCheckBox.TabIndex = 20;
            this.PopPortNumberCheckBox.Text = "ポート番号を変更する";
            this.PopPortNumberCheckBox.UseVisualStyleBackColor = true;
            // 
            // PopBeforeSmtpOnlyControl
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.AuthenticationGroupBox);
            this.Controls.Add(this.PopServerGroupBox);
            this.Name = "PopBeforeSmtpOnlyControl";
            this.Size = new Size(438, 200);
            this.AuthenticationGroupBox.ResumeLayout(false);
            this.AuthenticationGroupBox.PerformLayout();
            this.PopServerGroupBox.ResumeLayout(false);
            this.PopServerGroupBox.PerformLayout();
            ((ISupportInitialize)this.PopPortNumberNumericUpDown).EndInit();
            this.ResumeLayout(false);
        }
    }
}
