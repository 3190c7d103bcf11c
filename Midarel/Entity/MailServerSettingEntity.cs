/*
 * Abstract base for mail server settings, holding the server address, the port number and whether
 * the port is changed from its default. It builds no copies itself. Derived settings create their
 * own instance and call CopyServerTo to fill in these three values.
 */
using System.ComponentModel;

namespace Midarel.Entity
{
    /// <summary>
    /// メールサーバー情報（送信・受信に共通のアドレスとポート）を表します。
    /// </summary>
    public abstract class MailServerSettingEntity
    {
        #region フィールド

        private string _ipAddress;
        private int _portNumber;
        private bool _portNumberCustomize;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// アドレス未設定・ポート番号 0 で初期化します。
        /// </summary>
        protected MailServerSettingEntity()
        {
            // An empty address, port 0 and false match the DefaultValue attributes on the
            // properties.
            _ipAddress = string.Empty;
            _portNumber = 0;
            _portNumberCustomize = false;
        }

        #endregion

        #region 公開プロパティ

        /// <summary>
        /// サーバーのアドレスを取得または設定します。
        /// </summary>
        [DefaultValue("")]
        public string IPAddress
        {
            get { return _ipAddress; }
            set { _ipAddress = value; }
        }

        /// <summary>
        /// ポート番号を取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int PortNumber
        {
            get { return _portNumber; }
            set { _portNumber = value; }
        }

        /// <summary>
        /// ポート番号を既定値から変更するかどうかを取得または設定します。
        /// </summary>
        [DefaultValue(false)]
        public bool PortNumberCustomize
        {
            get { return _portNumberCustomize; }
            set { _portNumberCustomize = value; }
        }

        #endregion

        #region 内部メソッド

        /// <summary>
        /// このインスタンスの共通項目を指定したインスタンスに写します。
        /// </summary>
        /// <param name="destination">写し先。</param>
        protected void CopyServerTo(MailServerSettingEntity destination)
        {
            // Overwrites the three values on destination through its setters. Destination must not
            // be null, and values that only the derived type holds are left as they were.
            destination.IPAddress = this.IPAddress;
            destination.PortNumber = this.PortNumber;
            destination.PortNumberCustomize = this.PortNumberCustomize;
        }

        #endregion
    }
}
