/*
 * Holds the settings of one BMS gateway as read-write properties shaped for XmlSerializer. Scalar
 * values become elements, and the serializer fills the get-only lists by adding items to their
 * existing instances. Options carries extra key/value pairs. The constructor gives every string
 * and list a non-null starting value, so elements missing from the XML keep those values after
 * deserialization. Encoding is not stored; it is rebuilt from Charset each time it is read.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Xml.Serialization;

namespace Midarel.Entity
{
    /// <summary>
    /// Bmsゲートウェイのエンティティクラス
    /// </summary>
    public class BmsEntity
    {
        /// <summary> 空調システムタイプ </summary>
        private SystemTypes _systemType;
        /// <summary> サーバータイプ </summary>
        private ServerTypes _serverType;
        /// <summary> 国タイプ </summary>
        private CountryTypes _countryType;
        /// <summary> 文字エンコード </summary>
        private string _charset;
        /// <summary> ファイル拡張子 </summary>
        private string _fileExtension;
        /// <summary> 置き換え文字列 </summary>
        private string _exclusionString;
        /// <summary> テンプレートファイルパス </summary>
        private string _templateFilePath;
        /// <summary> アドレスファイルパス </summary>
        private string _addressFilePath;
        /// <summary> 接続文字列 </summary>
        private string _connectionString;
        /// <summary> エンジニア機名称書式 </summary>
        private string _defaultNameFormat;
        /// <summary> デフォルトアドレス </summary>
        private List<string> _defaultAddress;
        /// <summary> デフォルトIPアドレス </summary>
        private string _defaultIpAddress;
        /// <summary> デフォルトネットマスク </summary>
        private string _defaultNetMask;
        /// <summary> デフォルトディフォルトゲートウェイ </summary>
        private string _defaultGateway;
        /// <summary> デフォルトSMTPポート番号 </summary>
        private int _defaultSmtpPort;
        /// <summary> デフォルトPOP3ポート番号 </summary>
        private int _defaultPop3Port;
        /// <summary> 消去ファイル名称 </summary>
        private string _reportClearFile;
        /// <summary> IPアドレス変更可否 </summary>
        private bool _canIpChangeable;
        /// <summary> 停電復帰設定可否 </summary>
        private bool _canPowerRestorationSetting;
        /// <summary> エンジニア機ファイル出力可否 </summary>
        private bool _canEngineerFileCreate;
        /// <summary> 加熱器接続可否 </summary>
        private bool _IsConnectableHeater;
        /// <summary> 加湿器接続可否 </summary>
        private bool _IsConnectableHumidifier;
        /// <summary> 給電設定表示可否 </summary>
        private bool _IsSelectablePowerSupply;
        /// <summary> 1システム内の室内機最大接続台数 </summary>
        private int _maximumIndoorCount;
        /// <summary> 接続可能な室内機ユニットリスト </summary>
        private List<UnitTypes> _connectableIndoorUnit;
        /// <summary> 接続可能な室内機形名リスト </summary>
        private List<ModelTypes> _connectableIndoorModel;
        /// <summary> 接続可能な室外機ユニットタイプリスト </summary>
        private List<UnitTypes> _connectableOutdoorUnit;
        /// <summary> メッセージ コードのライバル値 </summary>
        private string _tolerance;
        /// <summary> エンジニア操作レポートのパス </summary>
        private string _reportDirectory;
        /// <summary> その他 </summary>
        private KeyValueCollection _options;
        /// <summary>文字コード</summary>
        private string _SystemCharset;

        /// <summary>保守ツールの空調システムタイプ</summary>
        public SystemTypes SystemType
        {
            // The constructor does not set this, so a new instance starts at the enum's zero
            // value; ServerType and CountryType start the same way.
            get { return _systemType; }
            set { _systemType = value; }
        }

        /// <summary> サーバータイプ </summary>
        public ServerTypes ServerType
        {
            get { return _serverType; }
            set { _serverType = value; }
        }

        /// <summary>国</summary>
        public CountryTypes CountryType
        {
            get { return _countryType; }
            set { _countryType = value; }
        }

        /// <summary>エンコード</summary>
        [XmlIgnore()]
        public Encoding Encoding
        {
            // Resolves the encoding from Charset on every read. A charset name the platform does
            // not recognise therefore makes this getter throw, while the Charset setter does not.
            // XmlIgnore keeps this computed value out of the serialized form.
            get { return Encoding.GetEncoding(_charset); }
        }

        /// <summary>エンコード(IANA Character Sets.に準拠した文字セット名称で指定）</summary>
        public string Charset
        {
            // This is the name that Encoding passes to Encoding.GetEncoding, so it must be a
            // charset name the platform accepts.
            get { return _charset; }
            set { _charset = value; }
        }

        /// <summary>文字コード名称を設定する</summary>
        [DefaultValue("")]
        public string SystemCharset
        {
            // The DefaultValue of an empty string matches what the constructor assigns, so
            // XmlSerializer leaves this element out while it is still empty.
            get { return this._SystemCharset; }
            set { this._SystemCharset = value; }
        }

        /// <summary>ファイル拡張子</summary>
        public string FileExtension
        {
            get { return _fileExtension; }
            set { _fileExtension = value; }
        }

        /// <summary>文字列置換</summary>
        public string ExclusionString
        {
            get { return _exclusionString; }
            set { _exclusionString = value; }
        }

        /// <summary>テンプレートファイル</summary>
        public string TemplateFilePath
        {
            get { return _templateFilePath; }
            set { _templateFilePath = value; }
        }

        /// <summary>アドレスファイル</summary>
        public string AddressFilePath
        {
            get { return _addressFilePath; }
            set { _addressFilePath = value; }
        }

        /// <summary>接続文字列</summary>
        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

        /// <summary>エンジニア機名称フォーマット</summary>
        public string DefaultNameFormat
        {
            get { return _defaultNameFormat; }
            set { _defaultNameFormat = value; }
        }

        /// <summary>デフォルトアドレス</summary>
        [XmlArrayItem("Address", typeof(string))]
        public List<string> DefaultAddress
        {
            // Get-only, so callers change it in place. XmlSerializer fills it by adding Address
            // items to the list the constructor creates.
            get { return _defaultAddress; }
        }

        /// <summary>デフォルトIPアドレス</summary>
        public string DefaultIpAddress
        {
            get { return _defaultIpAddress; }
            set { _defaultIpAddress = value; }
        }

        /// <summary>デフォルトネットマスク</summary>
        public string DefaultNetMask
        {
            get { return _defaultNetMask; }
            set { _defaultNetMask = value; }
        }

        /// <summary>デフォルトデフォルトゲートウェイ</summary>
        public string DefaultGateway
        {
            get { return _defaultGateway; }
            set { _defaultGateway = value; }
        }

        /// <summary>デフォルトSMTPポート番号</summary>
        public int DefaultSmtpPort
        {
            get { return _defaultSmtpPort; }
            set { _defaultSmtpPort = value; }
        }

        /// <summary>デフォルトPOP3ポート番号</summary>
        public int DefaultPop3Port
        {
            get { return _defaultPop3Port; }
            set { _defaultPop3Port = value; }
        }

        /// <summary>消去ファイル名称</summary>
        public string ReportClearFile
        {
            get { return _reportClearFile; }
            set { _reportClearFile = value; }
        }

        /// <summary>IPアドレス変更可否</summary>
        [DefaultValue(true)]
        public bool CanIpChangeable
        {
            // The DefaultValue of true mirrors the constructor, so the element is written only
            // when this has been set to false. The other flags have no DefaultValue and start
            // false.
            get { return _canIpChangeable; }
            set { _canIpChangeable = value; }
        }

        /// <summary>停電復帰設定可否</summary>
        public bool CanPowerRestorationSetting
        {
            get { return _canPowerRestorationSetting; }
            set { _canPowerRestorationSetting = value; }
        }

        /// <summary>エンジニア機ファイル出力可否</summary>
        public bool CanEngineerFileCreate
        {
            get { return _canEngineerFileCreate; }
            set { _canEngineerFileCreate = value; }
        }

        /// <summary>加熱器接続可否</summary>
        public bool IsConnectableHeater
        {
            get { return this._IsConnectableHeater; }
            set { this._IsConnectableHeater = value; }
        }

        /// <summary>加湿器接続可否</summary>
        public bool IsConnectableHumidifier
        {
            get { return this._IsConnectableHumidifier; }
            set { this._IsConnectableHumidifier = value; }
        }

        /// <summary>給電設定表示可否</summary>
        public bool IsSelectablePowerSupply
        {
            get { return this._IsSelectablePowerSupply; }
            set { this._IsSelectablePowerSupply = value; }
        }

        /// <summary>1システム内の室内機最大接続台数</summary>
        public int MaximumIndoorCount
        {
            // Starts at 0, because the constructor leaves it unset.
            get { return _maximumIndoorCount; }
            set { _maximumIndoorCount = value; }
        }

        /// <summary>接続可能な室内機ユニットリスト</summary>
        [XmlArrayItem("Unit", typeof(UnitTypes))]
        public List<UnitTypes> ConnectableIndoorUnit
        {
            // Like the other two connectable lists, this is get-only and created in the
            // constructor. Deserialization appends Unit or Model items to it rather than replacing
            // it.
            get { return _connectableIndoorUnit; }
        }

        /// <summary>接続可能な室内機形名リスト</summary>
        [XmlArrayItem("Model", typeof(ModelTypes))]
        public List<ModelTypes> ConnectableIndoorModel
        {
            get { return _connectableIndoorModel; }
        }

        /// <summary>接続可能な室外機ユニットタイプリスト</summary>
        [XmlArrayItem("Unit", typeof(UnitTypes))]
        public List<UnitTypes> ConnectableOutdoorUnit
        {
            get { return _connectableOutdoorUnit; }
        }

        /// <summary>メッセージ コードのライバル値</summary>
        public string Tolerance
        {
            get { return _tolerance; }
            set { _tolerance = value; }
        }

        /// <summary>エンジニア操作レポートのパス</summary>
        public string ReportDirectory
        {
            get { return _reportDirectory; }
            set { _reportDirectory = value; }
        }

        /// <summary>その他</summary>
        [XmlArray("Options"), XmlArrayItem("Option", typeof(KeyValueEntity))]
        public KeyValueCollection Options
        {
            // Serialized as an Options element holding Option items. Lookups by key go through
            // KeyValueCollection.GetKeyValueEntity.
            get { return _options; }
        }

        /// <summary>コンストラクタ</summary>
        public BmsEntity()
        {
            // utf-8 is the starting charset, so the Encoding property resolves to a value before
            // any settings are loaded.
            _charset = "utf-8";
            _fileExtension = string.Empty;
            _exclusionString = string.Empty;
            _templateFilePath = string.Empty;
            _addressFilePath = string.Empty;
            _connectionString = string.Empty;
            _defaultNameFormat = string.Empty;
            // Each list and collection is created here because their properties are get-only and
            // have no setter to build them.
            _defaultAddress = new List<string>();
            _defaultIpAddress = string.Empty;
            _defaultNetMask = string.Empty;
            _defaultGateway = string.Empty;
            // 25 and 110 are the standard SMTP and POP3 ports.
            _defaultSmtpPort = 25;
            _defaultPop3Port = 110;
            _reportClearFile = string.Empty;
            // Kept in step with the DefaultValue(true) on CanIpChangeable.
            _canIpChangeable = true;
            _connectableIndoorUnit = new List<UnitTypes>();
            _connectableIndoorModel = new List<ModelTypes>();
            _connectableOutdoorUnit = new List<UnitTypes>();
            _tolerance = string.Empty;
            _reportDirectory = string.Empty;
            _options = new KeyValueCollection();
            // This goes through the property, which only stores the value. The result is the same
            // empty string that the DefaultValue attribute expects.
            this.SystemCharset = "";
        }

    }
}
