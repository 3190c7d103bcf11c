/*
 * Incoming mail server settings, adding a user ID, password, authentication method and connection
 * security to the address and port kept by MailServerSettingEntity. A new instance has empty
 * strings and None for both enums, matching the DefaultValue attributes. CloneableClone sets this
 * class's four values in an initializer and then calls the base CopyServerTo for the address, port
 * and port flag. The typed Clone and ICloneable.Clone both use it.
 */
using System;
using System.ComponentModel;

namespace Midarel.Entity
{
    /// <summary>
    /// 受信メールサーバー情報を表します。
    /// </summary>
    public class PopServerSetting : MailServerSettingEntity, ICloneable
    {
        #region フィールド

        private string _userID;
        private string _password;
        private PopAuthenticationMethod _authentication;
        private MailServerConnectionSecurity _useConnectionSecurity;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 認証なし・暗号化なしの <see cref="PopServerSetting"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public PopServerSetting()
            : base()
        {
            // base() has already set the address and port defaults; only this class's values are
            // set here.
            _userID = string.Empty;
            _password = string.Empty;
            _authentication = PopAuthenticationMethod.None;
            _useConnectionSecurity = MailServerConnectionSecurity.None;
        }

        #endregion

        #region 公開プロパティ

        /// <summary>
        /// ユーザーID（メールアドレス）を取得または設定します。
        /// </summary>
        [DefaultValue("")]
        public string UserID
        {
            get { return _userID; }
            set { _userID = value; }
        }

        /// <summary>
        /// ユーザー認証のパスワードを取得または設定します。
        /// </summary>
        [DefaultValue("")]
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        /// <summary>
        /// 受信メールサーバー認証方式を取得または設定します。
        /// </summary>
        [DefaultValue(PopAuthenticationMethod.None)]
        public PopAuthenticationMethod Authentication
        {
            get { return _authentication; }
            set { _authentication = value; }
        }

        /// <summary>
        /// 受信メールサーバーのセキュリティタイプを取得または設定します。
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
        public PopServerSetting Clone()
        {
            // The cast always holds because CloneableClone builds a PopServerSetting.
            return (PopServerSetting)this.CloneableClone();
        }

        /// <summary>
        /// このインスタンスのコピーを作成します。
        /// </summary>
        /// <returns>このインスタンスのコピー。</returns>
        protected object CloneableClone()
        {
            // The initializer covers only the values declared in this class.
            var clone = new PopServerSetting()
            {
                UserID = this.UserID,
                Password = this.Password,
                Authentication = this.Authentication,
                UseConnectionSecurity = this.UseConnectionSecurity,
            };
            // Without this call, the copy would keep the base constructor's empty address, port 0
            // and false flag.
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
            // Returns the same copy as the typed Clone, typed as object.
            return this.CloneableClone();
        }

        #endregion
    }
}
