/*
 * Holds one server's name, network addressing and four groups of relay interfaces, each group
 * paired with a count of interfaces in use, plus free-form options, all shaped for XmlSerializer.
 * The parameterless constructor leaves every group empty for XML loading to fill. The numbered
 * constructor builds the default set of unused interfaces through CreateInterfaces. Clone produces
 * an independent copy by cloning each interface array through RelayInterface.CloneArray and
 * cloning Options. CompareTo orders servers by MasterName, which is kept only in memory.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Midarel.Entity
{
    /// <summary>
    /// ESMRT保有サーバー情報（アドレスと各インターフェースの設定）を表します。
    /// </summary>
    public class ServerSetting : IComparable, ICloneable
    {
        #region 定数

        /// <summary>
        /// 新規サーバーが持つ TCS-NET通信(20/21)インターフェースの数。
        /// </summary>
        /// <remarks>BACnet ローカルサーバーでは呼び出し側が 12 まで補います。</remarks>
        public const int DefaultTcsNetInterfaceCount = 8;

        /// <summary>
        /// 新規サーバーが持つデジタルIO(30)インターフェースの数。
        /// </summary>
        public const int DefaultDigitalIOInterfaceCount = 8;

        /// <summary>
        /// 新規サーバーが持つパルス(50)インターフェースの数。
        /// </summary>
        public const int DefaultPulseInterfaceCount = 8;

        /// <summary>
        /// 新規サーバーが持つ本体機内蔵I/Oインターフェースの数。
        /// </summary>
        public const int DefaultBuiltInIOInterfaceCount = 1;

        /// <summary>
        /// 1 インターフェースあたりのチャンネル数（入力 8 点 + 出力 8 点。添字 8 以降が出力）。
        /// </summary>
        public const int ChannelCount = 16;

        #endregion

        #region フィールド

        /// <summary>
        /// Serialized as an XML attribute through No; 0 is the value before any number is assigned.
        /// </summary>
        private int _no;
        private string _masterName;
        private string _name;
        private string _ipAddress;
        private string _subnetMask;
        private string _defaultGateway;
        private string _proxy;
        private string _dns;
        private SettingMethodType _addressSettingType;
        private RelayInterface[] _tcsNetInterface;
        /// <summary>
        /// Each count is stored alongside its array and is not derived from the array's length; for
        /// a new numbered server the count is 0 while the array holds 8 interfaces.
        /// </summary>
        private int _tcsNetCount;
        private RelayInterface[] _digitalIOInterface;
        private int _digitalIOCount;
        private RelayInterface[] _pulseInterface;
        private int _pulseCount;
        private RelayInterface[] _builtInIOInterface;
        /// <summary>
        /// Options can be set to null through its setter; CloneableClone then copies the null
        /// instead of calling Clone on it.
        /// </summary>
        private KeyValueCollection _options;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// インターフェースを持たない <see cref="ServerSetting"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <remarks>XML の読込みと変換で使用します。インターフェースの配列は読み込んだ内容で置き換わります。</remarks>
        public ServerSetting()
        {
            // Every string starts empty rather than null, which equals the DefaultValue("") on
            // those properties, so a new server writes none of these elements to XML.
            _no = 0;
            _masterName = string.Empty;
            _name = string.Empty;
            _ipAddress = string.Empty;
            _subnetMask = string.Empty;
            _defaultGateway = string.Empty;
            _proxy = string.Empty;
            _dns = string.Empty;
            // Manual equals the DefaultValue on AddressSettingType, so a manually addressed server
            // omits that element from XML.
            _addressSettingType = SettingMethodType.Manual;
            // Zero-length arrays keep the interface properties non-null until deserialization or
            // the numbered constructor replaces them.
            _tcsNetInterface = new RelayInterface[0];
            _tcsNetCount = 0;
            _digitalIOInterface = new RelayInterface[0];
            _digitalIOCount = 0;
            _pulseInterface = new RelayInterface[0];
            _pulseCount = 0;
            _builtInIOInterface = new RelayInterface[0];
            // Each instance gets its own empty collection, so two servers share an option list
            // only if a caller assigns the same one.
            _options = new KeyValueCollection();
        }

        /// <summary>
        /// サーバーNoを指定して、未使用のインターフェース一式を持つ <see cref="ServerSetting"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="no">サーバーNo。</param>
        /// <param name="systemType">サーバーを追加する設定のシステム種別。</param>
        /// <remarks>
        /// どのインターフェースも機器ナンバー 0（未使用）で作成し、使用数（TcsNetCount など）は 0 とします。
        /// 現在のところインターフェースの構成はシステム種別によらず同じです。
        /// </remarks>
        public ServerSetting(int no, SystemTypes systemType)
            : this()
        {
            _no = no;
            // Network interfaces are created with 0 channels, while the other three kinds get
            // ChannelCount (16) each. A new server therefore has 8 channel-less network
            // interfaces, 8 digital and 8 pulse interfaces of 16 channels each, and 1 built-in
            // interface of 16 channels.
            _tcsNetInterface = CreateInterfaces(DefaultTcsNetInterfaceCount, 0);
            _digitalIOInterface = CreateInterfaces(DefaultDigitalIOInterfaceCount, ChannelCount);
            _pulseInterface = CreateInterfaces(DefaultPulseInterfaceCount, ChannelCount);
            // The built-in group uses the same per-interface layout as the digital and pulse
            // groups, but with a single interface.
            _builtInIOInterface = CreateInterfaces(DefaultBuiltInIOInterfaceCount, ChannelCount);
        }

        #endregion

        #region 公開プロパティ

        /// <summary>
        /// サーバーNoを取得または設定します。
        /// </summary>
        [XmlAttribute]
        public int No
        {
            get { return _no; }
            set { _no = value; }
        }

        /// <summary>
        /// サーバー名の並び替え用名称を取得または設定します（保存しません）。
        /// </summary>
        [XmlIgnore]
        public string MasterName
        {
            // Because of XmlIgnore, this value survives Clone but not a save and reload, including
            // the serializer-based copy of the whole Settings.
            get { return _masterName; }
            set { _masterName = value; }
        }

        /// <summary>
        /// サーバー名を取得または設定します。
        /// </summary>
        [DefaultValue("")]
        public string Name
        {
            // An empty name equals DefaultValue("") and is left out of XML. A null name is also
            // left out, and loading then keeps the empty string set by the constructor.
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// IPアドレスを取得または設定します。
        /// </summary>
        [DefaultValue("")]
        public string IPAddress
        {
            get { return _ipAddress; }
            set { _ipAddress = value; }
        }

        /// <summary>
        /// サブネットマスクを取得または設定します。
        /// </summary>
        [DefaultValue("")]
        public string SubnetMask
        {
            get { return _subnetMask; }
            set { _subnetMask = value; }
        }

        /// <summary>
        /// デフォルトゲートウェイを取得または設定します。
        /// </summary>
        [DefaultValue("")]
        public string DefaultGateway
        {
            get { return _defaultGateway; }
            set { _defaultGateway = value; }
        }

        /// <summary>
        /// プロキシを取得または設定します。
        /// </summary>
        [DefaultValue("")]
        public string Proxy
        {
            get { return _proxy; }
            set { _proxy = value; }
        }

        /// <summary>
        /// ドメインネームサーバ設定を取得または設定します。
        /// </summary>
        [DefaultValue("")]
        public string Dns
        {
            get { return _dns; }
            set { _dns = value; }
        }

        /// <summary>
        /// アドレスの設定方法を取得または設定します。
        /// </summary>
        [DefaultValue(SettingMethodType.Manual)]
        public SettingMethodType AddressSettingType
        {
            get { return _addressSettingType; }
            set { _addressSettingType = value; }
        }

        /// <summary>
        /// TCS-NET通信(20/21)インターフェース設定を取得または設定します。
        /// </summary>
        [XmlArray("TcsNetInterface")]
        [XmlArrayItem("Interface", typeof(RelayInterface))]
        public RelayInterface[] TcsNetInterface
        {
            get { return _tcsNetInterface; }
            // The setter accepts any array, including null or one whose length differs from the
            // defaults; XmlSerializer uses it to install the loaded array.
            set { _tcsNetInterface = value; }
        }

        /// <summary>
        /// 使用する TCS-NET通信(20/21)インターフェースの数を取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int TcsNetCount
        {
            // Because of DefaultValue(0), a count of 0 is not written, and a file without this
            // element loads as 0 from the constructor.
            get { return _tcsNetCount; }
            set { _tcsNetCount = value; }
        }

        /// <summary>
        /// デジタルIO(30)インターフェース設定を取得または設定します。
        /// </summary>
        [XmlArray("DigitalIOInterface")]
        [XmlArrayItem("Interface", typeof(RelayInterface))]
        public RelayInterface[] DigitalIOInterface
        {
            get { return _digitalIOInterface; }
            set { _digitalIOInterface = value; }
        }

        /// <summary>
        /// 使用するデジタルIO(30)インターフェースの数を取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int DigitalIOCount
        {
            get { return _digitalIOCount; }
            set { _digitalIOCount = value; }
        }

        /// <summary>
        /// パルス(50)インターフェース設定を取得または設定します。
        /// </summary>
        [XmlArray("PulseInterface")]
        [XmlArrayItem("Interface", typeof(RelayInterface))]
        public RelayInterface[] PulseInterface
        {
            get { return _pulseInterface; }
            set { _pulseInterface = value; }
        }

        /// <summary>
        /// 使用するパルス(50)インターフェースの数を取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int PulseCount
        {
            get { return _pulseCount; }
            set { _pulseCount = value; }
        }

        /// <summary>
        /// 本体機内蔵I/O の設定を取得または設定します。
        /// </summary>
        [XmlArray("BuiltInIOInterface")]
        [XmlArrayItem("Interface", typeof(RelayInterface))]
        public RelayInterface[] BuiltInIOInterface
        {
            get { return _builtInIOInterface; }
            set { _builtInIOInterface = value; }
        }

        /// <summary>
        /// オプション設定を取得または設定します。
        /// </summary>
        [XmlArray("Options"), XmlArrayItem("Option", typeof(KeyValueEntity))]
        public KeyValueCollection Options
        {
            // The setter lets XML loading replace the empty collection built by the constructor
            // with the loaded Option items.
            get { return _options; }
            set { _options = value; }
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// このインスタンスのコピーを作成します。
        /// </summary>
        /// <returns>このインスタンスのコピー。</returns>
        public ServerSetting Clone()
        {
            // The cast always succeeds because CloneableClone always builds a ServerSetting.
            return (ServerSetting)this.CloneableClone();
        }

        /// <summary>
        /// サーバー名の並び替え用名称で比較します。
        /// </summary>
        /// <param name="obj">比較する <see cref="ServerSetting"/>。</param>
        /// <returns>比較値。</returns>
        public int CompareTo(object obj)
        {
            // ServerSetting 以外はキャストで例外になる。MasterName は保存しないため、読み込んだ直後は
            // どのサーバーも空文字で等しくなる。
            return this.MasterName.CompareTo(((ServerSetting)obj).MasterName);
        }

        /// <summary>
        /// このインスタンスのコピーを作成します。
        /// </summary>
        /// <returns>このインスタンスのコピー。</returns>
        /// <remarks>インターフェースとオプションも要素ごとに複製します。</remarks>
        protected object CloneableClone()
        {
            // Values are copied onto a parameterless instance, so its empty default arrays are
            // discarded. CloneArray returns null for a null array, so a missing group stays
            // missing in the copy; counts are plain ints and copy by value.
            return new ServerSetting()
            {
                No = this.No,
                MasterName = this.MasterName,
                Name = this.Name,
                IPAddress = this.IPAddress,
                SubnetMask = this.SubnetMask,
                DefaultGateway = this.DefaultGateway,
                Proxy = this.Proxy,
                Dns = this.Dns,
                AddressSettingType = this.AddressSettingType,
                TcsNetInterface = RelayInterface.CloneArray(this.TcsNetInterface),
                TcsNetCount = this.TcsNetCount,
                DigitalIOInterface = RelayInterface.CloneArray(this.DigitalIOInterface),
                DigitalIOCount = this.DigitalIOCount,
                PulseInterface = RelayInterface.CloneArray(this.PulseInterface),
                PulseCount = this.PulseCount,
                BuiltInIOInterface = RelayInterface.CloneArray(this.BuiltInIOInterface),
                Options = (this.Options == null) ? null : this.Options.Clone(),
            };
        }

        #endregion

        #region 内部メソッド

        /// <summary>
        /// 機器ナンバー 0（未使用）のインターフェースを指定数作成します。
        /// </summary>
        /// <param name="count">インターフェース数。</param>
        /// <param name="channelCount">1 インターフェースあたりのチャンネル数。</param>
        /// <returns>インターフェースの配列。</returns>
        private static RelayInterface[] CreateInterfaces(int count, int channelCount)
        {
            // A count of 0 returns an empty array. Each element is a separate RelayInterface, so
            // no two interfaces share a channel array.
            var result = new RelayInterface[count];
            for (int i = 0; i < count; i++)
            {
                result[i] = new RelayInterface(channelCount);
            }
            return result;
        }

        #endregion

        #region ICloneableメンバ

        /// <summary>
        /// このインスタンスのコピーを作成します。
        /// </summary>
        object ICloneable.Clone()
        {
            // The explicit interface member and the public Clone both use CloneableClone, so
            // either one returns an equivalent copy.
            return this.CloneableClone();
        }

        #endregion
    }
}
