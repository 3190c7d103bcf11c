/*
 * Holds the outgoing mail server's authentication method and connection security on top of the
 * server settings kept by the base class, and makes independent copies of itself. The typed Clone
 * and ICloneable.Clone both go through CloneableClone, so copying is defined in one place.
 */
using System;
using System.ComponentModel;

namespace Midarel.Entity
{
    /// <summary>
    /// 送信メールサーバー情報を表します。
    /// </summary>
    public class SmtpServerSetting : MailServerSettingEntity, ICloneable
    {
        #region フィールド

        /// <summary>
        /// Both fields start at None in the constructor, which matches the DefaultValue attributes
        /// on their properties. Tools that honour that attribute treat None as unchanged, so the
        /// constructor values and the attributes should stay equal.
        /// </summary>
        private SmtpAuthenticationMethod _authentication;
        private MailServerConnectionSecurity _useConnectionSecurity;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 認証なし・暗号化なしの <see cref="SmtpServerSetting"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public SmtpServerSetting()
            : base()
        {
            _authentication = SmtpAuthenticationMethod.None;
            _useConnectionSecurity = MailServerConnectionSecurity.None;
        }

        #endregion

        #region 公開プロパティ

        /// <summary>
        /// 送信メールサーバー認証方式を取得または設定します。
        /// </summary>
        [DefaultValue(SmtpAuthenticationMethod.None)]
        public SmtpAuthenticationMethod Authentication
        {
            get { return _authentication; }
            set { _authentication = value; }
        }

        /// <summary>
        /// 送信メールサーバーのセキュリティタイプを取得または設定します。
        /// </summary>
        [DefaultValue(MailServerConnectionSecurity.None)]
        public MailServerConnectionSecurity UseConnectionSecurity
        {
            get { return _useConnectionSecurity; }
            set { _useConnectionSecurity = value; }
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// このインスタンスのコピーを作成します。
        /// </summary>
        /// <returns>このインスタンスのコピー。</returns>
        public SmtpServerSetting Clone()
        {
            // The cast cannot fail, since CloneableClone always returns a new SmtpServerSetting.
            return (SmtpServerSetting)this.CloneableClone();
        }

        /// <summary>
        /// このインスタンスのコピーを作成します。
        /// </summary>
        /// <returns>このインスタンスのコピー。</returns>
        protected object CloneableClone()
        {
            var clone = new SmtpServerSetting()
            {
                Authentication = this.Authentication,
                UseConnectionSecurity = this.UseConnectionSecurity,
            };
            // The initializer covers only the two properties declared in this class. Everything
            // else the copy needs from the base class is left to CopyServerTo.
            this.CopyServerTo(clone);
            return clone;
        }

        #endregion

        #region ICloneableメンバ

        /// <summary>
        /// このインスタンスのコピーを作成します。
        /// </summary>
        object ICloneable.Clone()
        {
            return this.CloneableClone();
        }

        #endregion
    }
}
