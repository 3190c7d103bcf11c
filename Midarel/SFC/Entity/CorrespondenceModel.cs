using System.ComponentModel;
using System.Xml.Serialization;

namespace Midarel.SFC.Entity
{
    /// <summary>
    /// 対応機種
    /// </summary>
    public class CorrespondenceModel
    {
        /// <summary>
        /// システム No
        /// </summary>
        [XmlAttribute]
        [DefaultValue(0)]
        public int No { get; set; }

        /// <summary>
        /// システム種別。
        /// </summary>
        [XmlAttribute]
        [DefaultValue(SystemTypes.None)]
        public SystemTypes SystemType { get; set; } = SystemTypes.None;

        /// <summary>
        /// モデル名(マスク処理無し)
        /// </summary>
        [DefaultValue("")]
        public string ModelName { get; set; } = string.Empty;

        /// <summary>
        /// デフォルト使用フラグ
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool DefaultModel { get; set; }

        /// <summary>
        /// 選択不可フラグ
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool IgnoreSelection { get; set; }

        /// <summary>
        /// 選択可能判定
        /// </summary>
        [XmlIgnore]
        public bool CanSelect
        {
            // Derived from IgnoreSelection and never serialized. Every lookup below filters on it
            // unless told to include ignored models.
            get { return !this.IgnoreSelection; }
        }

        /// <summary>
        /// サーバー種別。
        /// </summary>
        [DefaultValue(ServerTypes.None)]
        public ServerTypes TargetServerType { get; set; }

        /// <summary>
        /// 対応ソフトバージョン
        /// </summary>
        [DefaultValue("")]
        public string SoftwareVersion { get; set; } = string.Empty;

        /// <summary>
        /// 対応Webバージョン
        /// </summary>
        [DefaultValue("")]
        public string WebVersion { get; set; } = string.Empty;

        /// <summary>
        /// マイナーアップデート実施番号
        /// </summary>
        [DefaultValue(0)]
        public int Update { get; set; }

        /// <summary>
        /// 機密管理品種
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool SecretOnly { get; set; }

        /// <summary>
        /// SSL通信機能利用有無
        /// </summary>
        [DefaultValue(ConnectionMethodType.None)]
        public ConnectionMethodType UseConnectionSSL { get; set; }

        /// <summary>
        /// FTP接続時の初期タイムアウト。
        /// </summary>
        [DefaultValue(0)]
        public int DefaultTimeoutFTP { get; set; }

        /// <summary>
        /// Telnet接続時の初期タイムアウト。
        /// </summary>
        [DefaultValue(0)]
        public int DefaultTimeoutTelnet { get; set; }

        /// <summary>
        /// デフォルト設定
        /// </summary>
        public CorrespondenceDefault DefaultSetting { get; set; } = new CorrespondenceDefault();
    }
}
