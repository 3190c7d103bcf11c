/*
 * Binds the send-authentication method, POP credentials, POP server address, port, APOP flag and
 * connection security, and the SMTP authentication method in Settings.MailSetting to the controls
 * built in InitializeComponent. Initialize copies the stored values into the controls and only
 * then attaches the change handlers, and finally runs the method-selection handler to set which
 * group and tab are enabled. Check validates only what the selected method uses, focusing the bad
 * field and throwing ApplicationException at the first failure. Execute writes the controls back,
 * keeping or resetting server settings by method. Change handlers report edits through OnEdited.
 */
using System;
using System.Net;
using System.Windows.Forms;
using VALRIVIA.Framework.UI.Forms.Control;
using Midarel.Entity;
using Midarel.SFC.Utilities;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// 多様な認証形式で送信認証を行うコントロールです。
    /// </summary>
    public partial class MultiAuthenticationControl : AbstractMailSettingControl
    {
        #region メソッド

        /// <summary>
        /// コントロールを初期化します。
        /// </summary>
        public override void Initialize()
        {
            // 送信認証方式の初期化
            this.SendAuthenticationComboBox.SelectedValue = Convert.ToInt32(this.Settings.MailSetting.SendAuthentication);

            // ユーザID・パスワードの初期化
            this.PopUserIdTextBox.Text = this.Settings.MailSetting.Pop3Server.UserID;
            this.PopPasswordTextBox.Text = this.Settings.MailSetting.Pop3Server.Password;

            // POPサーバ設定の初期化
            this.PopIpAddressTextBox.Text = this.Settings.MailSetting.Pop3Server.IPAddress;
            // Loaded even when customization is off; the block below then replaces it with the
            // system default, so a stored port survives only when PortNumberCustomize is true.
            this.PopPortNumberNumericUpDown.Value = this.Settings.MailSetting.Pop3Server.PortNumber;
            this.PopPortNumberCheckBox.Checked = this.Settings.MailSetting.Pop3Server.PortNumberCustomize;
            // Only Apop shows as checked; any other stored PopAuthenticationMethod shows
            // unchecked, and Execute would write None back for it.
            this.ApopCheckBox.Checked = (this.Settings.MailSetting.Pop3Server.Authentication == PopAuthenticationMethod.Apop);
            // Enum settings go through Convert.ToInt32 to match the int values the combos hold, as
            // the int test in SendAuthenticationComboBox_SelectedIndexChanged expects; Execute
            // casts them back.
            this.PopConnectionSecurityComboBox.SelectedValue = Convert.ToInt32(this.Settings.MailSetting.Pop3Server.UseConnectionSecurity);

            // SMTPサーバ設定の初期化
            this.SmtpAuthenticationComboBox.SelectedValue = Convert.ToInt32(this.Settings.MailSetting.SmtpServer.Authentication);

            // ポート番号テキストボックスの使用可能・不可を切り替える
            this.PopPortNumberNumericUpDown.Enabled = this.PopPortNumberCheckBox.Checked;

            // デフォルトのポート番号を取得
            if (!this.PopPortNumberCheckBox.Checked)
            {
                // Example: a stored port other than the default, with customization off, is shown
                // as the default in a disabled box, and Execute under POP before SMTP would save
                // that default.
                this.PopPortNumberNumericUpDown.Value = SystemDefault.DefaultPop3Port;
            }

            // イベントハンドラを登録
            this.SendAuthenticationComboBox.SelectedIndexChanged += new EventHandler(this.SendAuthenticationComboBox_SelectedIndexChanged);

            // Handlers are attached only after every value above is loaded, so those assignments
            // do not raise OnEdited through them.
            this.PopUserIdTextBox.TextChanged += new EventHandler(this.Setting_TextChanged);
            this.PopPasswordTextBox.TextChanged += new EventHandler(this.Setting_TextChanged);

            // The NetworkBox reports edits through FieldChanged, so a change in any address field
            // marks the control edited.
            this.PopIpAddressTextBox.FieldChanged += new NetworkBoxFieldChangedEventHandler(this.PopIpAddressTextBox_FieldChanged);
            this.PopPortNumberNumericUpDown.ValueChanged += new EventHandler(this.PopPortNumberNumericUpDown_ValueChanged);
            // This handler both toggles the port box and may reset its value, not just notify.
            this.PopPortNumberCheckBox.CheckedChanged += new EventHandler(this.PopPortNumberCheckBox_CheckedChanged);
            this.ApopCheckBox.CheckedChanged += new EventHandler(this.Setting_CheckedChanged);
            this.PopConnectionSecurityComboBox.SelectedIndexChanged += new EventHandler(this.Setting_SelectedIndexChanged);

            // Both server combos share the generic handler; the direct handler call after this
            // applies enabling for the loaded method and raises OnEdited once.
            this.SmtpAuthenticationComboBox.SelectedIndexChanged += new EventHandler(this.Setting_SelectedIndexChanged);

            // タブ切り替えの初期化
            this.SendAuthenticationComboBox_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// 認証サーバの設定を検証します。
        /// </summary>
        public override void Check()
        {
            // ユーザ認証入力チェック
            if ((this.PopBeforeSmtpTabPage.Enabled) || (this.SmtpAuthenticationTabPage.Enabled))
            {
                // 入力確認
                if (String.IsNullOrEmpty(this.PopUserIdTextBox.Text))
                {
                    // Focus moves to the failing field before the throw, and checks stop at the
                    // first failure, so only one message is shown per call.
                    this.PopUserIdTextBox.Focus();
                    throw new ApplicationException(MessageManager.GetMessage(702));
                }
                // The password below gets the same exclusion test and the same message number,
                // 711, so both fields share one error text.
                if (StringUtility.HasExclusionCharacter(SystemDefault.ExclusionString, this.PopUserIdTextBox.Text, this.Settings.SystemType))
                {
                    this.PopUserIdTextBox.Focus();
                    throw new ApplicationException(MessageManager.GetMessage(711));
                }

                if (String.IsNullOrEmpty(this.PopPasswordTextBox.Text))
                {
                    this.PopPasswordTextBox.Focus();
                    throw new ApplicationException(MessageManager.GetMessage(703));
                }
                if (StringUtility.HasExclusionCharacter(SystemDefault.ExclusionString, this.PopPasswordTextBox.Text, this.Settings.SystemType))
                {
                    this.PopPasswordTextBox.Focus();
                    throw new ApplicationException(MessageManager.GetMessage(711));
                }
            }

            // POPサーバ入力チェック
            IPAddress address;
            // The address is required only when the POP page is enabled; the designer's initial
            // text "..." does not parse, so an untouched address is rejected.
            if ((this.PopBeforeSmtpTabPage.Enabled) && (!IPAddress.TryParse(this.PopIpAddressTextBox.Text, out address)))
            {
                this.PopIpAddressTextBox.Focus();
                throw new ApplicationException(MessageManager.GetMessage(701));
            }
        }

        /// <summary>
        /// 認証サーバの設定を実行します。
        /// </summary>
        public override void Execute()
        {
            // Stored first because the switch below branches on the saved value rather than the
            // combo.
            this.Settings.MailSetting.SendAuthentication = (SendAuthenticationMethod)this.SendAuthenticationComboBox.SelectedValue;
            // Credentials are saved for every method except None; under None the switch replaces
            // Pop3Server entirely, so previously stored credentials are dropped too.
            if (this.Settings.MailSetting.SendAuthentication != SendAuthenticationMethod.None)
            {
                this.Settings.MailSetting.Pop3Server.UserID = this.PopUserIdTextBox.Text;
                this.Settings.MailSetting.Pop3Server.Password = this.PopPasswordTextBox.Text;
            }

            switch (this.Settings.MailSetting.SendAuthentication)
            {
                // Only this branch stores POP server fields; under SMTP authentication they keep
                // whatever was saved before.
                case SendAuthenticationMethod.PopBeforeSmtp:
                    // POPサーバ
                    this.Settings.MailSetting.Pop3Server.IPAddress = this.PopIpAddressTextBox.Text;
                    // The up-down holds whole numbers capped at 0xffff by the designer, so the
                    // conversion fits an int.
                    this.Settings.MailSetting.Pop3Server.PortNumber = Convert.ToInt32(this.PopPortNumberNumericUpDown.Value);
                    this.Settings.MailSetting.Pop3Server.PortNumberCustomize = this.PopPortNumberCheckBox.Checked;
                    // Unchecked saves None, overwriting any other POP authentication method loaded
                    // earlier.
                    this.Settings.MailSetting.Pop3Server.Authentication = (this.ApopCheckBox.Checked ? PopAuthenticationMethod.Apop : PopAuthenticationMethod.None);
                    this.Settings.MailSetting.Pop3Server.UseConnectionSecurity = (MailServerConnectionSecurity)this.PopConnectionSecurityComboBox.SelectedValue;
                    break;
                case SendAuthenticationMethod.SmtpAuthentication:
                    // Only the SMTP authentication method changes; POP address, port and security
                    // keep their earlier values.
                    this.Settings.MailSetting.SmtpServer.Authentication = (SmtpAuthenticationMethod)this.SmtpAuthenticationComboBox.SelectedValue; 
                    break;
                case SendAuthenticationMethod.None:
                    // A fresh PopServerSetting resets every POP member, including user ID and
                    // password.
                    this.Settings.MailSetting.Pop3Server = new PopServerSetting();
                    // Only Authentication is reset, to the default of a new SmtpServerSetting; the
                    // other SmtpServer members stay as they were.
                    this.Settings.MailSetting.SmtpServer.Authentication = new SmtpServerSetting().Authentication; 
                    break;
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public MultiAuthenticationControl()
        {
            // Initialize depends on the controls created here, so it must run after construction.
            this.InitializeComponent();
        }

        #endregion

        #region イベントハンドラ

        /// <summary>
        /// 送信認証方式選択変更イベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発生元。</param>
        /// <param name="e">イベント情報。</param>
        private void SendAuthenticationComboBox_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // With no int selection, such as when nothing is selected, the handler returns before
            // touching enabling and without raising OnEdited.
            if (!(this.SendAuthenticationComboBox.SelectedValue is int))
            {
                return;
            }

            // Exactly one of the three methods is matched below; None leaves the group box and
            // both tabs disabled.
            SendAuthenticationMethod method = (SendAuthenticationMethod)this.SendAuthenticationComboBox.SelectedValue;

            // ユーザー認証GroupBoxの使用可能/使用不可を切り替える
            if (method == SendAuthenticationMethod.None)
            {
                this.UserAuthenticationGroupBox.Enabled = false;
            }
            else
            {
                this.UserAuthenticationGroupBox.Enabled = true;
            }

            // POPサーバ設定を変更し、SMTP-AUTH・POPのTabを変更する。
            if (method == SendAuthenticationMethod.PopBeforeSmtp)
            {
                // The matching page is brought to front before being enabled; at most one page is
                // enabled, which Check relies on to decide what to validate.
                this.ServerSettingTabControl.SelectedTab = this.PopBeforeSmtpTabPage;
                this.PopBeforeSmtpTabPage.Enabled = true;
            }
            else
            {
                this.PopBeforeSmtpTabPage.Enabled = false;
            }

            // SMTPサーバ認証Tabを変更する
            if (method == SendAuthenticationMethod.SmtpAuthentication)
            {
                this.ServerSettingTabControl.SelectedTab = this.SmtpAuthenticationTabPage;
                this.SmtpAuthenticationTabPage.Enabled = true;
            }
            else
            {
                this.SmtpAuthenticationTabPage.Enabled = false;
            }

            // Raised on every valid selection, including the call at the end of Initialize.
            this.OnEdited(EventArgs.Empty);
        }

        /// <summary>
        /// POPサーバIPアドレス変更イベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発生元。</param>
        /// <param name="e">イベント情報。</param>
        private void PopIpAddressTextBox_FieldChanged(Object sender, NetworkBoxFieldChangedEventArgs e)
        {
            this.OnEdited(EventArgs.Empty);
        }

        /// <summary>
        /// POPサーバポート番号変更イベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発生元。</param>
        /// <param name="e">イベント情報。</param>
        private void PopPortNumberNumericUpDown_ValueChanged(Object sender, EventArgs e)
        {
            this.OnEdited(EventArgs.Empty);
        }

        /// <summary>
        /// POPポート番号変更チェック変更イベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発生元。</param>
        /// <param name="e">イベント情報。</param>
        private void PopPortNumberCheckBox_CheckedChanged(Object sender, EventArgs e)
        {
            // The port is editable only while the checkbox is checked.
            this.PopPortNumberNumericUpDown.Enabled = this.PopPortNumberCheckBox.Checked;

            if (!this.PopPortNumberNumericUpDown.Enabled)
            {
                // Unchecking restores the default port; if that changes the value, the
                // ValueChanged handler raises OnEdited as well, so two notifications may follow.
                this.PopPortNumberNumericUpDown.Value = SystemDefault.DefaultPop3Port;
            }

            this.OnEdited(EventArgs.Empty);
        }

        /// <summary>
        /// テキスト変更イベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発生元。</param>
        /// <param name="e">イベント情報。</param>
        private void Setting_TextChanged(Object sender, EventArgs e)
        {
            // Shared by both credential boxes; it only reports the edit, and validation waits for
            // Check.
            this.OnEdited(EventArgs.Empty);
        }

        /// <summary>
        /// チェック状態変更イベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発生元。</param>
        /// <param name="e">イベント情報。</param>
        private void Setting_CheckedChanged(Object sender, EventArgs e)
        {
            // Used only by the APOP checkbox; the port checkbox has its own handler because it
            // also changes the port box.
            this.OnEdited(EventArgs.Empty);
        }

        /// <summary>
        /// 選択項目変更イベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発生元。</param>
        /// <param name="e">イベント情報。</param>
        private void Setting_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // Shared by the POP security and SMTP authentication combos; the method combo has its
            // own handler because it also switches tabs.
            this.OnEdited(EventArgs.Empty);
        }

        #endregion
    }
}
