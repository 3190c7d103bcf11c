/*
 * Extends the shared mail server settings with the sending side's authentication method and
 * connection security, both starting at None, and makes copies through the CloneableClone<T>
 * extension.
 */
using System;
using System.ComponentModel;
using Midarel.Extensions;

namespace Midarel.Json.Entity
{
    /// <summary>
    /// 送信メールサーバー情報
    /// </summary>
    public class SmtpServerSetting : MailServerSettingEntity, ICloneable
    {

        #region プロパティ

        /// <summary>
        /// 送信メールサーバー認証方式 プロパティ
        /// </summary>
        [DefaultValue(SmtpAuthenticationMethod.None)]
        public SmtpAuthenticationMethod Authentication { get; set; }

        /// <summary>
        /// 送信メールサーバーセキュリティタイプ プロパティ
        /// </summary>
        [DefaultValue(MailServerConnectionSecurity.None)]
        public MailServerConnectionSecurity UseConnectionSecurity { get; set; }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// シリアライズを使ったDeepCopy(複製)したオブジェクトを作成する
        /// </summary>
        /// <returns>複製されたオブジェクト</returns>
        public SmtpServerSetting Clone()
        {
            return this.CloneableClone<SmtpServerSetting>();
        }

        #endregion

        #region ICloneableメンバ

        /// <summary>
        /// Reached only through an ICloneable reference, this returns the same copy as the typed
        /// Clone, as an object.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.CloneableClone<SmtpServerSetting>();
        }

        #endregion

    }
}
