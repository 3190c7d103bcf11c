/*
 * Extends the shared mail server settings with the receiving side's login name, password,
 * authentication method and connection security, each starting empty or at None. Copies come from
 * the CloneableClone<T> extension through either the typed Clone or ICloneable.
 */
using System;
using System.ComponentModel;
using Midarel.Extensions;

namespace Midarel.Json.Entity
{
    /// <summary>
    /// 受信メールサーバー情報
    /// </summary>
    public class PopServerSetting : MailServerSettingEntity, ICloneable
    {

        #region プロパティ

        /// <summary>
        /// メールアドレス プロパティ
        /// </summary>
        [DefaultValue("")]
        public string UserID { get; set; } = string.Empty;

        /// <summary>
        /// ユーザー認証のパスワード プロパティ
        /// </summary>
        [DefaultValue("")]
        public string Password { get; set; } = string.Empty;

        /// <summary>
        /// 受信メールサーバー認証方式 プロパティ
        /// </summary>
        [DefaultValue(PopAuthenticationMethod.None)]
        public PopAuthenticationMethod Authentication { get; set; }

        /// <summary>
        /// 受信メールサーバーセキュリティタイプ プロパティ
        /// </summary>
        [DefaultValue(MailServerConnectionSecurity.None)]
        public MailServerConnectionSecurity UseConnectionSecurity { get; set; }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// シリアライズを使ったDeepCopy(複製)したオブジェクトを作成する
        /// </summary>
        /// <returns>複製されたオブジェクト</returns>
        public PopServerSetting Clone()
        {
            // The type argument fixes the result type, so callers get a PopServerSetting without a
            // cast.
            return this.CloneableClone<PopServerSetting>();
        }

        #endregion

        #region ICloneableメンバ

        /// <summary>
        /// This explicit ICloneable member is reached only through an ICloneable reference and
        /// gives the same result as the typed Clone.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.CloneableClone<PopServerSetting>();
        }

        #endregion

    }
}
