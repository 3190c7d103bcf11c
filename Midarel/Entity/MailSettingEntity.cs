/*
 * Gathers what mail notification needs: recipient address, subject and body, the outgoing and
 * incoming server settings, the send authentication method and the POP before SMTP flag. The
 * constructor creates both server objects, so a new setting starts with them present, though the
 * setters accept null. CloneableClone copies the text and enum values and copies each server
 * through its own Clone, keeping a null server null. The typed Clone and ICloneable.Clone both use
 * it.
 */
using System;
using System.ComponentModel;

namespace Midarel.Entity
{
    /// <summary>
    /// メール通知の設定を表します。
    /// </summary>
    public class MailSettingEntity : ICloneable
    {
        #region フィールド

        private string _address;
        private string _subject;
        private string _body;
        private SmtpServerSetting _smtpServer;
        private PopServerSetting _pop3Server;
        private SendAuthenticationMethod _sendAuthentication;
        private bool _popBeforeSmtpCheck;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 宛先なし・送信認証なしの <see cref="MailSettingEntity"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public MailSettingEntity()
        {
            _address = string.Empty;
            _subject = string.Empty;
            _body = string.Empty;
            // Both servers exist from the start, so callers can set their values on a new setting
            // without creating them first.
            _smtpServer = new SmtpServerSetting();
            _pop3Server = new PopServerSetting();
            // None matches the DefaultValue attribute on SendAuthentication.
            _sendAuthentication = SendAuthenticationMethod.None;
            _popBeforeSmtpCheck = false;
        }

        #endregion

        #region 公開プロパティ

        /// <summary>
        /// 宛先アドレスを取得または設定します。
        /// </summary>
        [DefaultValue("")]
        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }

        /// <summary>
        /// 件名を取得または設定します。
        /// </summary>
        [DefaultValue("")]
        public string Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }

        /// <summary>
        /// 本文を取得または設定します。
        /// </summary>
        [DefaultValue("")]
        public string Body
        {
            get { return _body; }
            set { _body = value; }
        }

        /// <summary>
        /// 送信メールサーバー情報を取得または設定します。
        /// </summary>
        public SmtpServerSetting SmtpServer
        {
            get { return _smtpServer; }
            // Stores the given object itself, not a copy, and accepts null.
            set { _smtpServer = value; }
        }

        /// <summary>
        /// 受信メールサーバー情報を取得または設定します。
        /// </summary>
        public PopServerSetting Pop3Server
        {
            get { return _pop3Server; }
            set { _pop3Server = value; }
        }

        /// <summary>
        /// 送信時の認証方式を取得または設定します。
        /// </summary>
        [DefaultValue(SendAuthenticationMethod.None)]
        public SendAuthenticationMethod SendAuthentication
        {
            get { return _sendAuthentication; }
            set { _sendAuthentication = value; }
        }

        /// <summary>
        /// POP before SMTP を確認するかどうかを取得または設定します。
        /// </summary>
        [DefaultValue(false)]
        public bool PopBeforeSmtpCheck
        {
            get { return _popBeforeSmtpCheck; }
            set { _popBeforeSmtpCheck = value; }
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// このインスタンスのコピーを作成します。
        /// </summary>
        /// <returns>このインスタンスのコピー。</returns>
        public MailSettingEntity Clone()
        {
            // The cast always holds because CloneableClone builds a MailSettingEntity.
            return (MailSettingEntity)this.CloneableClone();
        }

        /// <summary>
        /// このインスタンスのコピーを作成します。
        /// </summary>
        /// <returns>このインスタンスのコピー。</returns>
        /// <remarks>サーバー情報も複製するため、コピー側の編集は元に影響しません。</remarks>
        protected object CloneableClone()
        {
            // Each server is cloned only after a null check, so a setting whose server was set to
            // null can still be copied and the copy's server is null too. PopServerSetting.Clone
            // builds a new instance, so the copy's POP3 server can be edited without touching this
            // one.
            return new MailSettingEntity()
            {
                Address = this.Address,
                Subject = this.Subject,
                Body = this.Body,
                SmtpServer = (this.SmtpServer == null) ? null : this.SmtpServer.Clone(),
                Pop3Server = (this.Pop3Server == null) ? null : this.Pop3Server.Clone(),
                SendAuthentication = this.SendAuthentication,
                PopBeforeSmtpCheck = this.PopBeforeSmtpCheck,
            };
        }

        #endregion

        #region ICloneableメンバ

        /// <summary>
        /// このインスタンスのコピーを作成します。
        /// </summary>
        object ICloneable.Clone()
        {
            // Returns the same copy as the typed Clone, typed as object.
            return this.CloneableClone();
        }

        #endregion
    }
}
