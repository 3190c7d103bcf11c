/*
 * Fills the form from Settings.MailSetting, lets the user edit it, and writes it back only after
 * every check passes. Initialize fills the server and message fields, then shows only the
 * authentication control chosen by the model's IsSupportedMulthSendAuthentication flag. It hands
 * that control this dialog's SystemDefault, Settings and MessageManager, and shrinks the window
 * when the smaller control is used. On OK both checks run before either write, so rejected input
 * leaves Settings untouched and the dialog open. SystemDefault and Settings must be assigned
 * before the form initializes, because Initialize dereferences both.
 */
using System;
using System.Windows.Forms;
using Midarel.Entity;
using Midarel.SFC.Entity;
using Midarel.SFC.UI.Forms.Control;
using Midarel.SFC.Utilities;

namespace Midarel.SFC
{
    /// <summary>
    /// メール通知の設定（設定の MailSetting：送信メールサーバー、宛先・件名・本文、送信認証）を編集するダイアログです。
    /// </summary>
    /// <remarks>
    /// 送信認証は、機種が複数の認証方式に対応していれば MultiAuthenticationControl、そうでなければ PopBeforeSmtpOnlyControl で編集します。
    /// 設定は [OK] で入力を検査してから書き込み、[キャンセル] では書き込みません。
    /// </remarks>
    public partial class MailSettingDialog : BaseWindow
    {
        #region プロパティ

        /// <summary>
        /// 機種の既定値（ポート番号の既定値、除外文字、対応する認証方式）を取得または設定します。
        /// </summary>
        public SystemModelDefault SystemDefault { get; set; }

        /// <summary>
        /// 編集する設定を取得または設定します。
        /// </summary>
        public Settings Settings { get; set; }

        /// <summary>
        /// 送信認証を編集するコントロールを取得します。
        /// </summary>
        private AbstractMailSettingControl AuthenticationControl
        {
            get
            {
                // The choice is read again on every use, so Initialize, the OK checks and the OK
                // writes all reach the same control as long as SystemDefault is not replaced in
                // between.
                return this.SystemDefault.IsSupportedMulthSendAuthentication
                    ? this.MultiAuthenticationControl
                    : this.PopBeforeSmtpOnlyControl;
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// MailSettingDialog クラスの新しいインスタンスを初期化します。
        /// </summary>
        public MailSettingDialog()
        {
            this.InitializeComponent();
        }

        #endregion

        #region 画面処理

        /// <summary>
        /// 設定の値を表示し、機種が対応する送信認証のコントロールだけを表示します。
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            MailSettingEntity mail = this.Settings.MailSetting;

            // 送信メールサーバー
            this.SmtpIpAddressTextBox.Text = mail.SmtpServer.IPAddress;
            this.SmtpPortNumberCheckBox.Checked = mail.SmtpServer.PortNumberCustomize;
            // When the port is not customized, the stored PortNumber is ignored and
            // DefaultSmtpPort is shown instead; whichever value is used must lie within the
            // NumericUpDown's Minimum and Maximum, or the assignment throws.
            this.SmtpPortNumberNumericUpDown.Value = mail.SmtpServer.PortNumberCustomize ? mail.SmtpServer.PortNumber : this.SystemDefault.DefaultSmtpPort;
            this.SmtpPortNumberNumericUpDown.Enabled = this.SmtpPortNumberCheckBox.Checked;
            this.SmtpConnectionSecurityLabel.Visible = this.SystemDefault.IsSupportedSmtpConnectionSecurity;
            this.SmtpConnectionSecurityComboBox.Visible = this.SystemDefault.IsSupportedSmtpConnectionSecurity;
            // The selection is made even when the model has no connection security and the combo
            // box is hidden; in that case Execute leaves UseConnectionSecurity as it was.
            this.SmtpConnectionSecurityComboBox.SelectedValue = Convert.ToInt32(mail.SmtpServer.UseConnectionSecurity);

            // メール
            this.AddressTextBox.Text = mail.Address;
            this.SubjectTextBox.Text = mail.Subject;
            this.BodyTextBox.Text = mail.Body;

            // 送信認証
            AbstractMailSettingControl authentication = this.AuthenticationControl;
            this.MultiAuthenticationControl.Visible = authentication == this.MultiAuthenticationControl;
            this.PopBeforeSmtpOnlyControl.Visible = authentication == this.PopBeforeSmtpOnlyControl;
            authentication.SystemDefault = this.SystemDefault;
            authentication.Settings = this.Settings;
            authentication.MessageManager = this.MessageManager;
            authentication.Initialize();

            // 使わない認証コントロールの高さだけウィンドウを縮める
            int unusedHeight = this.MultiAuthenticationControl.Height - authentication.Height;
            if (unusedHeight > 0)
            {
                this.ButtonPanel.Top -= unusedHeight;
                this.Height -= unusedHeight;
            }
        }

        /// <summary>
        /// ポート番号を変更するかどうかに合わせて、ポート番号の入力を切り替えます。変更しない場合は既定のポート番号に戻します。
        /// </summary>
        private void SmtpPortNumberCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.SmtpPortNumberNumericUpDown.Enabled = this.SmtpPortNumberCheckBox.Checked;
            if (!this.SmtpPortNumberCheckBox.Checked)
            {
                // Unticking discards any typed port, so Execute stores DefaultSmtpPort together
                // with PortNumberCustomize = false.
                this.SmtpPortNumberNumericUpDown.Value = this.SystemDefault.DefaultSmtpPort;
            }
        }

        /// <summary>
        /// [OK] ボタンで入力を検査し、設定に書き込んで閉じます。
        /// </summary>
        private void OKActionButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.Check();
                this.AuthenticationControl.Check();

                this.Execute();
                this.AuthenticationControl.Execute();

                // Setting DialogResult closes the modal dialog, and this happens only after both
                // writes succeed; on any exception it stays unset and the dialog stays open
                // showing the error.
                this.DialogResult = DialogResult.OK;
            }
            catch (ApplicationException ex)
            {
                this.ShowApplicationException(ex);
            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }
        }

        #endregion

        #region ビジネスロジック

        /// <summary>
        /// 送信メールサーバーとメールの入力を検査します。正しくない入力があれば、その入力欄にフォーカスを移して例外を投げます。
        /// </summary>
        /// <exception cref="ApplicationException">正しくない入力がある場合。</exception>
        private void Check()
        {
            // 送信メールサーバーの IP アドレスは、未入力か機器の IP アドレスであること
            string address = this.GetSmtpIpAddress();
            // GetSmtpIpAddress turns text made only of dots and spaces into an empty string, so
            // that input passes as not entered; anything else must satisfy CheckValidIpAddress.
            if (address.Length > 0 && !StringUtility.CheckValidIpAddress(address))
            {
                this.SmtpIpAddressTextBox.Focus();
                throw new ApplicationException(this.GetMessage(MessageID.M1804));
            }

            // 宛先・件名・本文に除外文字を含まないこと
            foreach (TextBox textBox in new TextBox[] { this.AddressTextBox, this.SubjectTextBox, this.BodyTextBox })
            {
                // The boxes are tested in the order address, subject, body, and only the first
                // failing one gets focus. The exclusion set comes from the model, and the test
                // also receives Settings.SystemType.
                if (StringUtility.HasExclusionCharacter(this.SystemDefault.ExclusionString, textBox.Text, this.Settings.SystemType))
                {
                    textBox.Focus();
                    throw new ApplicationException(this.GetMessage((MessageID)711));
                }
            }
        }

        /// <summary>
        /// 送信メールサーバーとメールの入力を設定に書き込みます。
        /// </summary>
        private void Execute()
        {
            MailSettingEntity mail = this.Settings.MailSetting;

            mail.SmtpServer.IPAddress = this.GetSmtpIpAddress();
            mail.SmtpServer.PortNumber = Convert.ToInt32(this.SmtpPortNumberNumericUpDown.Value);
            mail.SmtpServer.PortNumberCustomize = this.SmtpPortNumberCheckBox.Checked;
            // The pattern also requires SelectedValue to be a boxed int; with no selection, the
            // stored security setting is kept.
            if (this.SystemDefault.IsSupportedSmtpConnectionSecurity && this.SmtpConnectionSecurityComboBox.SelectedValue is int security)
            {
                mail.SmtpServer.UseConnectionSecurity = (MailServerConnectionSecurity)security;
            }

            mail.Address = this.AddressTextBox.Text;
            mail.Subject = this.SubjectTextBox.Text;
            mail.Body = this.BodyTextBox.Text;
        }

        /// <summary>
        /// 入力された送信メールサーバーの IP アドレスを取得します。どのフィールドも未入力なら空文字列です。
        /// </summary>
        /// <returns>IP アドレス</returns>
        private string GetSmtpIpAddress()
        {
            string address = this.SmtpIpAddressTextBox.Text;
            return address.Replace(".", string.Empty).Trim().Length == 0 ? string.Empty : address;
        }

        #endregion
    }
}
