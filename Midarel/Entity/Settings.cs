/*
 * Root of the XML settings file: scalar header values plus one object per settings section, with
 * every section created in the constructor so callers and XmlSerializer find nothing null.
 * Serialization writes the public read-write properties. The XmlIgnore shortcut properties only
 * view ServerSettings, returning either its first server or a new list of the rest. Clone
 * round-trips the whole object through XmlSerializer and a MemoryStream, so the copy equals what a
 * save followed by a load would produce.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using VALRIVIA.Framework.Collections;

namespace Midarel.Entity
{
    /// <summary>
    /// 設定ファイル（XML）のルートを表します。
    /// </summary>
    /// <remarks>
    /// JSON 形式の <c>Midarel.Json.Entity.Settings</c> と同名のプロパティを持ち、SettingConverter が
    /// プロパティ名で対応付けます。どのセクションも作成直後から null ではありません。
    /// </remarks>
    public class Settings : ICloneable
    {
        #region フィールド

        private string _productName;
        private string _fileVersion;
        private string _productRunMode;
        private CountryTypes _countryType;
        private string _outline;
        private SystemTypes _systemType;
        private int _frequency;
        private string _customer;
        private string _vendor;
        private ServerTypes _serverType;
        private SystemSetting _systemSetting;
        private OptionEntity _optionSetting;
        private ServerSettingCollection _serverSettings;
        private ControllerBuildInSetting _controllerBuildInSetting;
        private OutdoorSettingCollection _outdoorSettings;
        private ZoneComposite _zoneSetting;
        private LevelSetting _levelSetting;
        private ZoneNameSetting _zoneNameSetting;
        private MailSettingEntity _mailSetting;
        private DigitalIOEquipmentSettingCollection _digitalIOEquipmentSettings;
        private PeakCutSetting _peakCutSetting;
        private KeyValueCollection _options;
        private List<string> _logs;
        private int _systemModelNo;
        /// <summary>
        /// Typed as the generic base collection, unlike the sections that have their own collection
        /// classes.
        /// </summary>
        private GenericCollection<IOKitInterface> _ioKitSettings;
        private DemandCollection _demandCollection;
        private BACnetSetting _bacnetSetting;
        private ControlCommunicationSetting _controlCommunicationSetting;
        private DemandControlSetting _demandControlSetting;
        private LantaliaLinkSettingEntity _lantaliaLinkSetting;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// システム種別未定の <see cref="Settings"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <remarks>
        /// XmlSerializer はこのコンストラクタで作成した後、ファイルにある要素だけを上書きします。
        /// </remarks>
        public Settings()
        {
            // String values start empty so that no string property is null.
            _productName = string.Empty;
            _fileVersion = string.Empty;
            _productRunMode = string.Empty;
            // default(CountryTypes) is the enum value 0; because CountryType has no DefaultValue
            // attribute, it is still written out.
            _countryType = default(CountryTypes);
            _outline = string.Empty;
            _systemType = SystemTypes.None;
            // The frequency starts at 50 unless a caller or the loaded file sets it.
            _frequency = 50;
            _customer = string.Empty;
            _vendor = string.Empty;
            _serverType = ServerTypes.None;
            // Each section gets its own new object; sections absent from a loaded file keep these
            // fresh defaults because the serializer never touches them.
            _systemSetting = new SystemSetting();
            _optionSetting = new OptionEntity();
            // An empty server collection means ControllerSetting and the other first-server
            // shortcuts return null until a server is added.
            _serverSettings = new ServerSettingCollection();
            _controllerBuildInSetting = new ControllerBuildInSetting();
            _outdoorSettings = new OutdoorSettingCollection();
            // 変換処理は作成直後の ZoneSetting と Children へ直接書き込むので、ここで必ず作成する。
            _zoneSetting = new ZoneComposite();
            _levelSetting = new LevelSetting();
            _zoneNameSetting = new ZoneNameSetting();
            _mailSetting = new MailSettingEntity();
            _digitalIOEquipmentSettings = new DigitalIOEquipmentSettingCollection();
            _peakCutSetting = new PeakCutSetting();
            _options = new KeyValueCollection();
            _logs = new List<string>();
            // 0 matches the DefaultValue on SystemModelNo, so an unset model number is not
            // written.
            _systemModelNo = 0;
            _ioKitSettings = new GenericCollection<IOKitInterface>();
            _demandCollection = new DemandCollection();
            _bacnetSetting = new BACnetSetting();
            _controlCommunicationSetting = new ControlCommunicationSetting();
            _demandControlSetting = new DemandControlSetting();
            _lantaliaLinkSetting = new LantaliaLinkSettingEntity();
        }

        /// <summary>
        /// システム種別を指定して <see cref="Settings"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="systemType">システム種別。</param>
        /// <remarks>サーバーなどの初期値は呼び出し側がシステム種別に応じて設定します。</remarks>
        public Settings(SystemTypes systemType)
            : this()
        {
            // Only the system type differs from the parameterless constructor; all sections still
            // start empty.
            _systemType = systemType;
        }

        #endregion

        #region 公開プロパティ

        /// <summary>
        /// 製品名を取得または設定します。
        /// </summary>
        public string ProductName
        {
            // Without a DefaultValue, an empty product name is still written, as an empty element.
            get { return _productName; }
            set { _productName = value; }
        }

        /// <summary>
        /// ファイルバージョンを取得または設定します。
        /// </summary>
        public string FileVersion
        {
            get { return _fileVersion; }
            set { _fileVersion = value; }
        }

        /// <summary>
        /// 運用モードを取得または設定します。
        /// </summary>
        [DefaultValue("")]
        public string ProductRunMode
        {
            // An empty mode equals its DefaultValue and is omitted from the file; loading a file
            // without it leaves the constructor's empty string.
            get { return _productRunMode; }
            set { _productRunMode = value; }
        }

        /// <summary>
        /// 国情報を取得または設定します。
        /// </summary>
        public CountryTypes CountryType
        {
            get { return _countryType; }
            set { _countryType = value; }
        }

        /// <summary>
        /// 概要を取得または設定します。
        /// </summary>
        [DefaultValue("")]
        public string Outline
        {
            get { return _outline; }
            set { _outline = value; }
        }

        /// <summary>
        /// システム種別を取得または設定します。
        /// </summary>
        public SystemTypes SystemType
        {
            // Without a DefaultValue, the system type is written even when it is None.
            get { return _systemType; }
            set { _systemType = value; }
        }

        /// <summary>
        /// 周波数を取得または設定します。
        /// </summary>
        public int Frequency
        {
            // Written to XML every time, since there is no DefaultValue attribute; 50 is not
            // omitted.
            get { return _frequency; }
            set { _frequency = value; }
        }

        /// <summary>
        /// 納入顧客を取得または設定します。
        /// </summary>
        [DefaultValue("")]
        public string Customer
        {
            get { return _customer; }
            set { _customer = value; }
        }

        /// <summary>
        /// 納入代理店を取得または設定します。
        /// </summary>
        [DefaultValue("")]
        public string Vendor
        {
            get { return _vendor; }
            set { _vendor = value; }
        }

        /// <summary>
        /// サーバー種別を取得または設定します。
        /// </summary>
        public ServerTypes ServerType
        {
            // Starts at ServerTypes.None from the constructor and, with no DefaultValue, is always
            // written.
            get { return _serverType; }
            set { _serverType = value; }
        }

        /// <summary>
        /// システム設定を取得または設定します。
        /// </summary>
        public SystemSetting SystemSetting
        {
            get { return _systemSetting; }
            set { _systemSetting = value; }
        }

        /// <summary>
        /// オプション設定を取得または設定します。
        /// </summary>
        public OptionEntity OptionSetting
        {
            get { return _optionSetting; }
            set { _optionSetting = value; }
        }

        /// <summary>
        /// ESMRT保有サーバー情報を取得または設定します。
        /// </summary>
        [XmlArray("ServerSettings")]
        [XmlArrayItem("ServerSetting", typeof(ServerSetting))]
        public ServerSettingCollection ServerSettings
        {
            // XML loading fills or replaces the empty collection set in the constructor with the
            // loaded ServerSetting items.
            get { return _serverSettings; }
            // A null assignment is tolerated by GetFirstServer and GetFollowingServers, which then
            // return null and an empty list.
            set { _serverSettings = value; }
        }

        /// <summary>
        /// コントローラ内蔵I/O設定を取得または設定します。
        /// </summary>
        public ControllerBuildInSetting ControllerBuildInSetting
        {
            get { return _controllerBuildInSetting; }
            set { _controllerBuildInSetting = value; }
        }

        /// <summary>
        /// 室外機集合を取得または設定します。
        /// </summary>
        [XmlArray("OutdoorSettings")]
        [XmlArrayItem("OutdoorSetting", typeof(OutdoorSetting))]
        public OutdoorSettingCollection OutdoorSettings
        {
            get { return _outdoorSettings; }
            set { _outdoorSettings = value; }
        }

        /// <summary>
        /// ゾーン構成（最上位のゾーン）を取得または設定します。
        /// </summary>
        public ZoneComposite ZoneSetting
        {
            // Replacing this reference swaps the whole zone tree; the constructor's instance is
            // only the starting point.
            get { return _zoneSetting; }
            set { _zoneSetting = value; }
        }

        /// <summary>
        /// レベル設定を取得または設定します。
        /// </summary>
        public LevelSetting LevelSetting
        {
            get { return _levelSetting; }
            set { _levelSetting = value; }
        }

        /// <summary>
        /// ゾーン名設定を取得または設定します。
        /// </summary>
        public ZoneNameSetting ZoneNameSetting
        {
            get { return _zoneNameSetting; }
            set { _zoneNameSetting = value; }
        }

        /// <summary>
        /// メール設定を取得または設定します。
        /// </summary>
        public MailSettingEntity MailSetting
        {
            get { return _mailSetting; }
            set { _mailSetting = value; }
        }

        /// <summary>
        /// デジタルIO機器設定を取得または設定します。
        /// </summary>
        [XmlArray("DigitalIOEquipmentSettings")]
        [XmlArrayItem("DigitalIOEquipmentSetting", typeof(DigitalIOEquipmentSetting))]
        public DigitalIOEquipmentSettingCollection DigitalIOEquipmentSettings
        {
            get { return _digitalIOEquipmentSettings; }
            set { _digitalIOEquipmentSettings = value; }
        }

        /// <summary>
        /// ピークカット設定グループを取得または設定します。
        /// </summary>
        public PeakCutSetting PeakCutSetting
        {
            get { return _peakCutSetting; }
            set { _peakCutSetting = value; }
        }

        /// <summary>
        /// オプション連携（キーと値の組）を取得または設定します。
        /// </summary>
        [XmlArray("Options"), XmlArrayItem("Option", typeof(KeyValueEntity))]
        public KeyValueCollection Options
        {
            // This option list is separate from each server's Options, although both use the same
            // Option item element.
            get { return _options; }
            set { _options = value; }
        }

        /// <summary>
        /// 運用情報を取得または設定します。
        /// </summary>
        [XmlArray("Logs"), XmlArrayItem("Log")]
        public List<string> Logs
        {
            // Each string is written as a Log element; an empty list still produces an empty Logs
            // element.
            get { return _logs; }
            set { _logs = value; }
        }

        /// <summary>
        /// システム機種番号を取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int SystemModelNo
        {
            get { return _systemModelNo; }
            set { _systemModelNo = value; }
        }

        /// <summary>
        /// IO-KIT の設定を取得または設定します（XML のみ）。
        /// </summary>
        [XmlArray("IOKitSettings")]
        [XmlArrayItem("IOKit", typeof(IOKitInterface))]
        public GenericCollection<IOKitInterface> IOKitSettings
        {
            // The collection comes from the constructor, and loading fills or replaces it with
            // IOKit items.
            get { return _ioKitSettings; }
            set { _ioKitSettings = value; }
        }

        /// <summary>
        /// デマンド設定を取得または設定します（XML のみ）。
        /// </summary>
        public DemandCollection DemandCollection
        {
            get { return _demandCollection; }
            // Like the sections below, this one is documented as XML-only, and Clone copies it
            // with the rest through the serializer.
            set { _demandCollection = value; }
        }

        /// <summary>
        /// BACnetゲートウェイ設定を取得または設定します（XML のみ）。
        /// </summary>
        public BACnetSetting BACnetSetting
        {
            // A plain stored reference; the BACnetServerSetting shortcut does not use it and reads
            // ServerSettings instead.
            get { return _bacnetSetting; }
            set { _bacnetSetting = value; }
        }

        /// <summary>
        /// LonWorks-VAV通信設定を取得または設定します（XML のみ）。
        /// </summary>
        public ControlCommunicationSetting ControlCommunicationSetting
        {
            get { return _controlCommunicationSetting; }
            set { _controlCommunicationSetting = value; }
        }

        /// <summary>
        /// デマンド・使用電力制御設定を取得または設定します（XML のみ）。
        /// </summary>
        public DemandControlSetting DemandControlSetting
        {
            get { return _demandControlSetting; }
            set { _demandControlSetting = value; }
        }

        /// <summary>
        /// LANTALIA-LINK通信設定を取得または設定します（XML のみ）。
        /// </summary>
        public LantaliaLinkSettingEntity LantaliaLinkSetting
        {
            get { return _lantaliaLinkSetting; }
            set { _lantaliaLinkSetting = value; }
        }

        /// <summary>
        /// 本体コントローラのサーバー設定（先頭のサーバー）を取得します。サーバーが無い場合は null。
        /// </summary>
        /// <remarks>ServerSettings の要素そのものを返すので、変更は ServerSettings に反映されます。</remarks>
        [XmlIgnore]
        public ServerSetting ControllerSetting
        {
            // ControllerSetting, CompliantSetting and BACnetServerSetting all return the same
            // first element, so a change made through one is visible through the others.
            get { return this.GetFirstServer(); }
        }

        /// <summary>
        /// Compliant 系の機器のサーバー設定（先頭のサーバー）を取得します。サーバーが無い場合は null。
        /// </summary>
        /// <remarks>ServerSettings の要素そのものを返すので、変更は ServerSettings に反映されます。</remarks>
        [XmlIgnore]
        public ServerSetting CompliantSetting
        {
            get { return this.GetFirstServer(); }
        }

        /// <summary>
        /// BACnet 機器のサーバー設定（先頭のサーバー）を取得します。サーバーが無い場合は null。
        /// </summary>
        /// <remarks>ServerSettings の要素そのものを返すので、変更は ServerSettings に反映されます。</remarks>
        [XmlIgnore]
        public ServerSetting BACnetServerSetting
        {
            get { return this.GetFirstServer(); }
        }

        /// <summary>
        /// ゲートウェイ配下のサーバー設定（2 番目以降のサーバー）を取得します。
        /// </summary>
        /// <remarks>新しいリストに ServerSettings の要素そのものを並べて返します。</remarks>
        [XmlIgnore]
        public List<ServerSetting> GatawayServerSettings
        {
            // Each read builds a new list, so adding or removing items in it leaves ServerSettings
            // unchanged, while edits to the server objects inside it do show.
            get { return this.GetFollowingServers(); }
        }

        /// <summary>
        /// インテリジェントサーバーの設定（2 番目以降のサーバー）を取得します。
        /// </summary>
        /// <remarks>新しいリストに ServerSettings の要素そのものを並べて返します。</remarks>
        [XmlIgnore]
        public List<ServerSetting> IntelligentServerSettings
        {
            // Returns the same elements as GatawayServerSettings, in a new list on each read.
            get { return this.GetFollowingServers(); }
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// XML シリアライズを使って DeepCopy（複製）したオブジェクトを作成します。
        /// </summary>
        /// <returns>複製されたオブジェクト。</returns>
        /// <remarks>保存と読込みを 1 回行うのと同じ結果になり、XmlIgnore の値は引き継ぎません。</remarks>
        public Settings Clone()
        {
            // The cast holds because the serializer is created for typeof(Settings).
            return (Settings)this.CloneableClone();
        }

        /// <summary>
        /// XML シリアライズを使って DeepCopy（複製）したオブジェクトを作成します。
        /// </summary>
        /// <returns>複製されたオブジェクト。</returns>
        protected object CloneableClone()
        {
            // Serialization writes public read-write members not marked XmlIgnore. Values equal to
            // a DefaultValue are omitted, but for the shown properties the constructor defaults
            // match those attributes, so they still reach the copy.
            var serializer = new XmlSerializer(typeof(Settings));
            // The stream is disposed when the block exits, after Deserialize has built the copy.
            using (var stream = new MemoryStream())
            {
                // The whole object graph is written to memory first; a member type that
                // XmlSerializer cannot handle throws here, before any copy exists.
                serializer.Serialize(stream, this);
                // Rewinding is required because writing left the position at the end;
                // deserializing from there would find no XML and fail.
                stream.Position = 0;
                // Deserialize returns object, and the typed Clone casts it; MasterName values and
                // other XmlIgnore data come back as the constructors' defaults.
                return serializer.Deserialize(stream);
            }
        }

        #endregion

        #region 内部メソッド

        /// <summary>
        /// 先頭のサーバー設定を取得します。
        /// </summary>
        private ServerSetting GetFirstServer()
        {
            // Checking for null first keeps a Settings whose ServerSettings was set to null from
            // throwing here.
            return (_serverSettings == null || _serverSettings.Count == 0) ? null : _serverSettings[0];
        }

        /// <summary>
        /// 2 番目以降のサーバー設定を取得します。
        /// </summary>
        private List<ServerSetting> GetFollowingServers()
        {
            // With no servers or only one, there is nothing after the first, so an empty list is
            // returned without calling GetRange.
            if (_serverSettings == null || _serverSettings.Count <= 1)
            {
                // A fresh empty list, so callers may add to it without affecting the settings.
                return new List<ServerSetting>();
            }
            // With 3 servers, this asks for 2 items starting at index 1, which are the second and
            // third servers, as the same object references.
            return _serverSettings.GetRange(1, _serverSettings.Count - 1);
        }

        #endregion

        #region ICloneableメンバ

        /// <summary>
        /// XML シリアライズを使って DeepCopy（複製）したオブジェクトを作成します。
        /// </summary>
        object ICloneable.Clone()
        {
            // Uses the same serializer round trip as the public Clone.
            return this.CloneableClone();
        }

        #endregion
    }
}
