/*
 * Holds one system's configuration as a mutable object that XmlSerializer can write and read,
 * along with a copy routine. The parameterless constructor assigns the starting values. Because
 * XmlSerializer builds objects through that constructor, an element missing from a read document
 * keeps the value the constructor gave it. Most members are get/set wrappers over private fields.
 * Address and Comments convert line breaks on the way in and out, WattsConversion is derived from
 * DivideType, and many properties carry DefaultValue attributes. CloneableClone starts from a
 * fresh instance and copies the settings across, rebuilding the contacts array and calling Clone
 * on the nested pipe and meter-reading objects.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
// ツール > オプション > テキスト エディター > C# > 詳細 > タブの保持 を ON

#pragma warning disable

// 空のステートメントで警告への対応
#pragma warning disable 0642

namespace Midarel.Entity
{
    /// <summary>
    /// XMLシリアイライズ用
    /// </summary>
    /// <remarks>
    /// XML要素名が「_xy」の場合は、「xy」に変更する。
    /// </remarks>
    public class SystemSetting : ICloneable
    {
        #region フィールド

        /// <summary>
        /// Private backing fields for the public properties below. XmlSerializer only sees them
        /// through those read/write properties. The constructor gives most of them a value before a
        /// document is read into the object.
        /// </summary>
        string _buildingName;
        string _systemName;
        string _controllerID;
        ControllerNoTypes _controllerNo;
        Permissions _integrationServer;
        Permissions _controllerBuiltInIO;
        int _ioKitCount;
        int _gatewayCount;
        int _localServerCount;
        int _remoteWatchServerCount;
        int _indoorUnitCount;
        /// <summary>
        /// Holds a full DateTime even though the constructor fills it from a time-only string. Its
        /// date part is therefore the day the instance was created, not a fixed date.
        /// </summary>
        DateTime _dailyReport;
        int _monthlyReport;
        CentralizedControlTypes _linkageLockCentralizedControl;
        DateTimeFormats _dateTimeFormat;
        FirstDayOfWeeks _firstDayOfWeek;
        CentralizedControlTypes _scheduleOperationCentralizedControl;
        ScheduleSettingUnits _scheduleSettingUnit;
        EnergyMonitorings _energyMonitoring;
        Permissions _pulseConstants;
        DivideTypes _divideType;
        Permissions _reportByBill;
        Permissions _filterSignView;
        WholeBuildingDisplayModes _wholeBuildingDisplayMode;
        int _numberOfBlockDisplayButtons;
        int _numberOfTenantDisplayButtons;
        int _numberOfAreaDisplayButtons;
        int _numberOfRCGroupIndoorDisplayButtons;
        int _backLightSaveCount;
        string _codeFileLanguage;
        TemperatureIntervals _temperatureInterval;
        TemperatureUnits _temperatureUnit;
        Permissions _signalLogic;
        /// <summary>
        /// The array length depends on whoever assigns it. The constructor makes ten slots, and
        /// Clone copies whatever length is present, so a longer or shorter array read from a
        /// document keeps its length in copies.
        /// </summary>
        string[] _contacts;
        string _serviceCompanyID;
        string _centerServerIpAddress;

        BuildingTypes _building;
        string _propertyNo;
        string _propertyName;
        string _customerName;
        string _contactName;
        string _address;
        string _installerName;
        DateTime _installDate;
        DateTime _commissioningDate;
        string _personInCharge;
        string _comments;
        string _version;

        SystemSelection _systemSelection;
        /// <summary>
        /// Nullable, and the constructor never assigns them, so a new instance holds no value for
        /// either until one is set. Clone carries null across as null.
        /// </summary>
        decimal? _coolingTemperature;
        decimal? _heatingTemperature;

        /// <summary>
        /// A reference-type member that the constructor creates up front. Clone calls this object's
        /// own Clone instead of passing the same reference to the copy.
        /// </summary>
        PipeLengthEntity _commonPipeToBranch;
        /// <summary>
        /// The constructor never assigns this field, so it starts at 0, the same number its
        /// property declares with DefaultValue(0).
        /// </summary>
        double _commonHeightBetweenIndoor;

        #endregion

        #region 初期化

        /// <summary>
        /// Sets the starting values for the settings. XmlSerializer creates instances through this
        /// constructor before applying elements, so these are also the values kept for any element
        /// a document lacks. CloneableClone also begins here and then overwrites the values with
        /// the source's.
        /// </summary>
        public SystemSetting()
        {
            // Starting as empty strings rather than null means XmlSerializer writes these as empty
            // elements instead of leaving them out. Code that reads them also gets "" rather than
            // null on a fresh instance.
            _buildingName = string.Empty;
            _systemName = string.Empty;
            _controllerID = string.Empty;
            _controllerNo = ControllerNoTypes.No1;
            _integrationServer = Permissions.Allowed;

            _controllerBuiltInIO = Permissions.NotAllowed;
            _ioKitCount = 0;
            // This class keeps the counts as plain ints with no range check. Gateway and
            // remote-watch server counts start at 1; IO kit, local server and indoor unit counts
            // start at 0.
            _gatewayCount = 1;
            _localServerCount = 0;
            _remoteWatchServerCount = 1;
            _indoorUnitCount = 0;

            // DateTime.Parse with a time-only string takes the date part from the current day. An
            // instance created on any given day therefore holds that day at 23:59, not a date-free
            // time.
            _dailyReport = DateTime.Parse("23:59");
            // A plain int that nothing in this class limits to any range. The constructor starts
            // it at 31.
            _monthlyReport = 31;
            _linkageLockCentralizedControl = CentralizedControlTypes.NotAllowed;
            _dateTimeFormat = DateTimeFormats.None;
            _firstDayOfWeek = FirstDayOfWeeks.None;
            _scheduleOperationCentralizedControl = CentralizedControlTypes.NotAllowed;
            _scheduleSettingUnit = ScheduleSettingUnits.NumberOfRCGroupIndoor;
            _energyMonitoring = EnergyMonitorings.Void;
            _pulseConstants = Permissions.Allowed;
            _divideType = DivideTypes.ProportionalPower;

            _reportByBill = Permissions.NotAllowed;
            _filterSignView = Permissions.Allowed;
            _wholeBuildingDisplayMode = WholeBuildingDisplayModes.Block;
            _numberOfBlockDisplayButtons = 2;
            _numberOfTenantDisplayButtons = 2;
            _numberOfAreaDisplayButtons = 2;
            _numberOfRCGroupIndoorDisplayButtons = 4;
            _backLightSaveCount = 10;
            // The code file language starts as "en", while DisplayLanguage further down starts
            // empty. Neither value is checked against any list of languages.
            _codeFileLanguage = "en";
            _temperatureInterval = TemperatureIntervals.One;
            _temperatureUnit = TemperatureUnits.Celsius;
            _signalLogic = Permissions.Allowed;
            // Ten slots, each null until assigned. XmlSerializer writes the array as it stands,
            // and Clone copies every slot, null entries included.
            _contacts = new string[10];
            _serviceCompanyID = string.Empty;
            _centerServerIpAddress = string.Empty;

            _building = BuildingTypes.NewConstruction;
            _propertyNo = string.Empty;
            _propertyName = string.Empty;
            _customerName = string.Empty;
            _contactName = string.Empty;
            _address = string.Empty;
            _installerName = string.Empty;
            // Both dates take the clock reading at construction. A fresh instance, or one read
            // from a document without these elements, shows the moment it was created. Clone later
            // replaces both with the source's dates.
            _installDate = DateTime.Now;
            _commissioningDate = DateTime.Now;
            _personInCharge = string.Empty;
            _comments = string.Empty;
            // Version is held as a string starting at "1". Nothing in this class parses, compares
            // or increments it.
            _version = "1";
            _systemSelection = SystemSelection.None;

            // Created here so that CloneableClone can call Clone on this member without a null
            // check, as long as no caller has replaced it with null.
            this._commonPipeToBranch = new PipeLengthEntity();

            // From here on the constructor assigns through properties rather than fields, because
            // these members keep their private backing fields next to their properties. Their
            // setters only store the value, so the effect is the same as a field assignment.
            SimpleSettingMode = Permissions.NotAllowed;
            TouchController128GroupSetting = GroupSettingType.Header;

            DisplayLanguage = string.Empty;
            ProcessFireAlarm = ProcessFunction.NormalStop;
            ProcessPowerOutage = ProcessFunction.NormalStop;
            ProcessPrivatePowerGeneration = ProcessFunction.NormalStop;
            ProcessSecurity = ProcessFunction.NormalStop;
            ProcessGeneral = ProcessFunction.NormalStop;
            ProcessDemand = ProcessFunction.NormalStop;
            ReturnMethodFireAlarm = ReturnMethod.ReturnDirection;
            ReturnMethodPowerOutage = ReturnMethod.ReturnDirection;
            // Plain ints with no DefaultValue attribute and no range check, so XmlSerializer
            // writes them whatever they hold. A document without them leaves 8 and 7 in place.
            PriorityArrayDetect = 8;
            EventPriority = 7;

            TogetherSmartManager = Permissions.NotAllowed;
            TogetherTouchController = Permissions.NotAllowed;
            TogetherRemoteMonitoring = Permissions.NotAllowed;
            TogetherRemoteMonitoringType = TogetherSystemType.None;

            AllowedSchedule = Permissions.Allowed;
            AllowedCalendar = Permissions.Allowed;
            AllowedTrendLogReadRange = Permissions.Allowed;
            AllowedAccumulator = Permissions.Allowed;
            AllowedSubscribeCOV = Permissions.Allowed;
            AllowedCommandFailuerNotice = Permissions.Allowed;
            // A bool with no DefaultValue attribute, so XmlSerializer writes it whether true or
            // false. A document lacking the element keeps true from here.
            DefaultPresentValue = true;
            // Starts at 60 even though AllowedSummerTime below starts as NotAllowed. The two are
            // stored independently, and nothing here ties one value to the other.
            CorrectSummerTime = 60;
            AllowedSummerTime = Permissions.NotAllowed;

            AssignAllFlapInGroup = Permissions.NotAllowed;

            MemoryRefresh = Permissions.NotAllowed;
            // These three switches carry DefaultValue attributes on their properties (0, 1 and 1).
            // A document that leaves them out is read back with the values assigned here.
            SwitchStartMode = StartModeTypes.Cold;
            SwitchCentralAddress = CentralAddressTypes.Central;
            SwitchCommandIndoorConnection = IndoorConnectionCommandTypes.Command82;

            AllowedOutputAlertHistory = AllowedOutputTypes.Allowed;
            EnabledWindVelocity5Speed = false;
            DetailSettingMode = SettingModeType.Simple;
            ConnectionSiteRegion = SiteRegionType.Europe;
            UsageCloud = UsageCloudType.ExistCloud;

            AllowedDualSetPointSchedule = Permissions.NotAllowed;
            DecimalSeparator = DecimalSeparator.Period;

            AllowedMiddleEastESMA = Permissions.NotAllowed;

            PowerPeakcutCondition = PeakcutConditionType.None;
            PowerPeakcutMeasurement = PowerMeasurementType.None;

            CentralID = CentralIDType.None;
            LocalID = string.Empty;

            // Created empty so a fresh instance has a collection to fill. CloneableClone calls
            // Clone on this collection, so it relies on the property still holding an instance.
            MonthlyMeterReadings = new MonthlyMeterReadingCollection();

            AllowedRefrigerantLeakage = Permissions.NotAllowed;

            CalcTargetMultiTenantSetting = MultiTenantUnitChargeType.Charge;

            BACnetProtocolVersion = ProtocolVersionType.BACnet2012;

            ProhibitRequest = ProhibitRequestTypes.None;

            WhohasService = WhohasService.Void;

            DisplayOfSettingGridConnectedDefrost = Visibility.Hidden;
            AllowedDualSetPointSetting = Permissions.NotAllowed;
            // Starts as string.Empty, which matches the DefaultValue("") on its property. A fresh
            // instance therefore writes no element for it.
            DeviceObjectNameSetting = string.Empty;

            AllowedReliabilityProperty = Permissions.NotAllowed;

            EnergymonitorUnitgraphExtendDisplaySetting = ViewSetting.NotDisplay;
            // These last display settings are written through properties whose DefaultValue(0)
            // attributes describe their defaults for serializers and designers.
            EstimatedEerCopDisplayScopeSetting = DisplayScope.ODU;
        }

        #endregion

        #region プロパティ

        public string BuildingName
        {
            get { return _buildingName; }
            set { _buildingName = value; }
        }

        public string SystemName
        {
            get { return _systemName; }
            set { _systemName = value; }
        }

        public string ControllerID
        {
            get { return _controllerID; }
            set { _controllerID = value; }
        }

        public ControllerNoTypes ControllerNo
        {
            // Like most properties in this region, the getter and setter only read and write the
            // backing field, with no validation or change notification.
            get { return _controllerNo; }
            set { _controllerNo = value; }
        }

        public Permissions IntegrationServer
        {
            get { return _integrationServer; }
            set { _integrationServer = value; }
        }

        public int GatewayCount
        {
            get { return _gatewayCount; }
            set { _gatewayCount = value; }
        }

        public int LocalServerCount
        {
            get { return _localServerCount; }
            set { _localServerCount = value; }
        }

        public int RemoteWatchServerCount
        {
            get { return _remoteWatchServerCount; }
            set { _remoteWatchServerCount = value; }
        }

        public Permissions ControllerBuiltInIO
        {
            get { return _controllerBuiltInIO; }
            set { _controllerBuiltInIO = value; }
        }

        public int IOKitCount
        {
            get { return _ioKitCount; }
            set { _ioKitCount = value; }
        }

        public int IndoorUnitCount
        {
            get { return _indoorUnitCount; }
            set { _indoorUnitCount = value; }
        }

        public DateTime DailyReport
        {
            // XmlSerializer writes a DateTime as a full date-and-time value. The XML therefore
            // records the date this value was created with, not just 23:59.
            get { return _dailyReport; }
            set { _dailyReport = value; }
        }

        public int MonthlyReport
        {
            get { return _monthlyReport; }
            set { _monthlyReport = value; }
        }

        public CentralizedControlTypes LinkageLockCentralizedControl
        {
            get { return _linkageLockCentralizedControl; }
            set { _linkageLockCentralizedControl = value; }
        }

        public DateTimeFormats DateTimeFormat
        {
            get { return _dateTimeFormat; }
            set { _dateTimeFormat = value; }
        }

        public FirstDayOfWeeks FirstDayOfWeek
        {
            get { return _firstDayOfWeek; }
            set { _firstDayOfWeek = value; }
        }

        public CentralizedControlTypes ScheduleOperationCentralizedControl
        {
            get { return _scheduleOperationCentralizedControl; }
            set { _scheduleOperationCentralizedControl = value; }
        }

        public ScheduleSettingUnits ScheduleSettingUnit
        {
            get { return _scheduleSettingUnit; }
            set { _scheduleSettingUnit = value; }
        }

        /// <summary>
        /// The DefaultValue attribute declares the value that serializers and designers treat as
        /// this property's default. A document without the element keeps the constructor's
        /// NotAllowed.
        /// </summary>
        [DefaultValue(0)]
        public Permissions SimpleSettingMode
        {
            get { return _SimpleSettingMode; }
            set { _SimpleSettingMode = value; }
        }
        /// <summary>
        /// The backing field is declared beside its property instead of in the field region. Its
        /// starting value comes from the constructor through the property.
        /// </summary>
        private Permissions _SimpleSettingMode;

        [DefaultValue(0)]
        public GroupSettingType TouchController128GroupSetting
        {
            get { return _TouchController128GroupSetting; }
            set { _TouchController128GroupSetting = value; }
        }
        private GroupSettingType _TouchController128GroupSetting;

        // エネルギーモニタリング
        public EnergyMonitorings EnergyMonitoring
        {
            // The members from here to BackLightSaveCount use backing fields from the field
            // region. The constructor gives them values directly, before it switches to property
            // assignments.
            get { return _energyMonitoring; }
            set { _energyMonitoring = value; }
        }

        // パルス定数
        public Permissions PulseConstants
        {
            get { return _pulseConstants; }
            set { _pulseConstants = value; }
        }

        // 比例配分方式
        public DivideTypes DivideType
        {
            get { return _divideType; }
            set { _divideType = value; }
        }

        // 料金
        public Permissions ReportByBill
        {
            get { return _reportByBill; }
            set { _reportByBill = value; }
        }

        // フィルタ信号表示
        public Permissions FilterSignView
        {
            get { return _filterSignView; }
            set { _filterSignView = value; }
        }

        // 全体俯瞰
        public WholeBuildingDisplayModes WholeBuildingDisplayMode
        {
            get { return _wholeBuildingDisplayMode; }
            set { _wholeBuildingDisplayMode = value; }
        }

        /// <summary>
        /// 全体俯瞰のBlock表示初期画面のボタン数
        /// </summary>
        public int NumberOfBlockDisplayButtons
        {
            // These four button counts start at 2, 2, 2 and 4. They are plain ints with no range
            // check, and nothing here relates them to WholeBuildingDisplayMode.
            get { return _numberOfBlockDisplayButtons; }
            set { _numberOfBlockDisplayButtons = value; }
        }

        /// <summary>
        /// 全体俯瞰のTenant表示初期画面のボタン数
        /// </summary>
        public int NumberOfTenantDisplayButtons
        {
            get { return _numberOfTenantDisplayButtons; }
            set { _numberOfTenantDisplayButtons = value; }
        }

        /// <summary>
        /// 全体俯瞰のArea表示初期画面のボタン数
        /// </summary>
        public int NumberOfAreaDisplayButtons
        {
            get { return _numberOfAreaDisplayButtons; }
            set { _numberOfAreaDisplayButtons = value; }
        }

        /// <summary>
        /// 全体俯瞰のRCGroup/Indoor表示初期画面のボタン数
        /// </summary>
        public int NumberOfRCGroupIndoorDisplayButtons
        {
            get { return _numberOfRCGroupIndoorDisplayButtons; }
            set { _numberOfRCGroupIndoorDisplayButtons = value; }
        }

        // バックライト常時点灯回数
        public int BackLightSaveCount
        {
            get { return _backLightSaveCount; }
            set { _backLightSaveCount = value; }
        }

        public string DisplayLanguage
        {
            // Starts as an empty string, which XmlSerializer writes as an empty element. A null
            // value assigned later would be left out of the XML instead.
            get { return _DisplayLanguage; }
            set { _DisplayLanguage = value; }
        }
        private string _DisplayLanguage;

        // コードファイル言語
        public string CodeFileLanguage
        {
            get { return _codeFileLanguage; }
            set { _codeFileLanguage = value; }
        }

        // 温度間隔
        public TemperatureIntervals TemperatureInterval
        {
            get { return _temperatureInterval; }
            set { _temperatureInterval = value; }
        }

        // 温度の単位
        public TemperatureUnits TemperatureUnit
        {
            get { return _temperatureUnit; }
            set { _temperatureUnit = value; }
        }

        [DefaultValue(0)]
        public int TemperatureGraphDisplayMinimum
        {
            // The constructor never assigns this, so it starts at 0, equal to its DefaultValue(0).
            // XmlSerializer leaves out an int equal to its DefaultValue, so no element is written
            // until a nonzero value is set. Nothing here keeps the minimum below the maximum.
            get { return _TemperatureGraphDisplayMinimum; }
            set { _TemperatureGraphDisplayMinimum = value; }
        }
        private int _TemperatureGraphDisplayMinimum;

        [DefaultValue(0)]
        public int TemperatureGraphDisplayMaximum
        {
            get { return _TemperatureGraphDisplayMaximum; }
            set { _TemperatureGraphDisplayMaximum = value; }
        }
        private int _TemperatureGraphDisplayMaximum;

        // 信号出力論理
        public Permissions SignalLogic
        {
            get { return _signalLogic; }
            set { _signalLogic = value; }
        }

        // 『火災対応時の処理方法』スマートフォーカス
        public ProcessFunction ProcessFireAlarm
        {
            // The six process settings and two return methods share these enum types, but each has
            // its own field. Changing one never changes another, and Clone copies each one
            // separately.
            get { return _ProcessFireAlarm; }
            set { _ProcessFireAlarm = value; }
        }
        private ProcessFunction _ProcessFireAlarm;

        // 『停電対応時の処理方法』スマートフォーカス
        public ProcessFunction ProcessPowerOutage
        {
            get { return _ProcessPowerOutage; }
            set { _ProcessPowerOutage = value; }
        }
        private ProcessFunction _ProcessPowerOutage;

        // 『自家発電対応時の処理方法』スマートフォーカス
        public ProcessFunction ProcessPrivatePowerGeneration
        {
            get { return _ProcessPrivatePowerGeneration; }
            set { _ProcessPrivatePowerGeneration = value; }
        }
        private ProcessFunction _ProcessPrivatePowerGeneration;

        // 『セキュリティー対応時の処理方法』スマートフォーカス
        public ProcessFunction ProcessSecurity
        {
            get { return _ProcessSecurity; }
            set { _ProcessSecurity = value; }
        }
        private ProcessFunction _ProcessSecurity;

        // 『一般対応時の処理方法』スマートフォーカス
        public ProcessFunction ProcessGeneral
        {
            get { return _ProcessGeneral; }
            set { _ProcessGeneral = value; }
        }
        private ProcessFunction _ProcessGeneral;

        // 『デマンド対応時の処理方法』スマートフォーカス
        public ProcessFunction ProcessDemand
        {
            get { return _ProcessDemand; }
            set { _ProcessDemand = value; }
        }
        private ProcessFunction _ProcessDemand;

        // 『火災対応時の復旧方法』スマートフォーカス
        public ReturnMethod ReturnMethodFireAlarm
        {
            get { return _ReturnMethodFireAlarm; }
            set { _ReturnMethodFireAlarm = value; }
        }
        private ReturnMethod _ReturnMethodFireAlarm;

        // 『停電対応時の復旧方法』スマートフォーカス
        public ReturnMethod ReturnMethodPowerOutage
        {
            get { return _ReturnMethodPowerOutage; }
            set { _ReturnMethodPowerOutage = value; }
        }
        private ReturnMethod _ReturnMethodPowerOutage;

        // アイム連協に渡すPriorityArray値
        public int PriorityArrayDetect
        {
            // Plain int stored as given, with no range check. It starts at 8, and EventPriority
            // below starts at 7.
            get { return _PriorityArrayDetect; }
            set { _PriorityArrayDetect = value; }
        }
        private int _PriorityArrayDetect;

        // アイム連協に渡すEventPriority値
        public int EventPriority
        {
            get { return _EventPriority; }
            set { _EventPriority = value; }
        }
        private int _EventPriority;

        // 併用-スマートフォーカス
        public Permissions TogetherSmartManager
        {
            get { return _TogetherSmartManager; }
            set { _TogetherSmartManager = value; }
        }
        private Permissions _TogetherSmartManager;

        // 併用-タッチ
        [DefaultValue(0)]
        public Permissions TogetherTouchController
        {
            // TogetherTouchController, TogetherRemoteMonitoring and the communication type carry
            // DefaultValue(0), while TogetherSmartManager above has no such attribute. All four
            // start with their constructor values.
            get { return _TogetherTouchController; }
            set { _TogetherTouchController = value; }
        }
        private Permissions _TogetherTouchController;

        // 併用-遠隔監視
        [DefaultValue(0)]
        public Permissions TogetherRemoteMonitoring
        {
            get { return _TogetherRemoteMonitoring; }
            set { _TogetherRemoteMonitoring = value; }
        }
        private Permissions _TogetherRemoteMonitoring;

        // 併用-遠隔監視 通信方式
        [DefaultValue(0)]
        public TogetherSystemType TogetherRemoteMonitoringType
        {
            get { return _TogetherRemoteMonitoringType; }
            set { _TogetherRemoteMonitoringType = value; }
        }
        private TogetherSystemType _TogetherRemoteMonitoringType;

        // スケジュール使用
        public Permissions AllowedSchedule
        {
            get { return _AllowedSchedule; }
            set { _AllowedSchedule = value; }
        }
        private Permissions _AllowedSchedule;

        // カレンダー使用
        public Permissions AllowedCalendar
        {
            get { return _AllowedCalendar; }
            set { _AllowedCalendar = value; }
        }
        private Permissions _AllowedCalendar;

        // 積算データ範囲リード使用
        public Permissions AllowedTrendLogReadRange
        {
            get { return _AllowedTrendLogReadRange; }
            set { _AllowedTrendLogReadRange = value; }
        }
        private Permissions _AllowedTrendLogReadRange;

        // アキュムレータ使用
        public Permissions AllowedAccumulator
        {
            get { return _AllowedAccumulator; }
            set { _AllowedAccumulator = value; }
        }
        private Permissions _AllowedAccumulator;

        // COV使用
        public Permissions AllowedSubscribeCOV
        {
            get { return _AllowedSubscribeCOV; }
            set { _AllowedSubscribeCOV = value; }
        }
        private Permissions _AllowedSubscribeCOV;

        // 操作失敗通知使用
        public Permissions AllowedCommandFailuerNotice
        {
            get { return _AllowedCommandFailuerNotice; }
            set { _AllowedCommandFailuerNotice = value; }
        }
        private Permissions _AllowedCommandFailuerNotice;

        // 初期値保持使用
        public bool DefaultPresentValue
        {
            // A bool without a DefaultValue attribute, so it appears in written XML whether true
            // or false.
            get { return _DefaultPresentValue; }
            set { _DefaultPresentValue = value; }
        }
        private bool _DefaultPresentValue;

        // 補正時間
        public int CorrectSummerTime
        {
            // Plain int, independent of AllowedSummerTime. Setting one does not change the other,
            // and no unit or range is enforced here.
            get { return _CorrectSummerTime; }
            set { _CorrectSummerTime = value; }
        }
        private int _CorrectSummerTime;

        // サマータイム自動切替
        public Permissions AllowedSummerTime
        {
            get { return _AllowedSummerTime; }
            set { _AllowedSummerTime = value; }
        }
        private Permissions _AllowedSummerTime;

        // 一括指示使用
        public Permissions AssignAllFlapInGroup
        {
            get { return _AssignAllFlapInGroup; }
            set { _AssignAllFlapInGroup = value; }
        }
        private Permissions _AssignAllFlapInGroup;


        // 空調機能強化-スマートメモリーリフレッシュサイクル
        public Permissions MemoryRefresh
        {
            get { return _MemoryRefresh; }
            set { _MemoryRefresh = value; }
        }
        private Permissions _MemoryRefresh;

        // NM77用、安全再起動開始時刻
        public DateTime WebRebootTime
        {
            // The constructor never assigns this, so a new instance holds DateTime.MinValue and is
            // written that way until a time is set. Clone copies whatever value is held.
            get { return _WebRebootTime; }
            set { _WebRebootTime = value; }
        }
        private DateTime _WebRebootTime;

        // 起動モード
        [DefaultValue(0)]
        public StartModeTypes SwitchStartMode
        {
            get { return _SwitchStartMode; }
            set { _SwitchStartMode = value; }
        }
        private StartModeTypes _SwitchStartMode;

        // 集中アドレス
        [DefaultValue(1)]
        public CentralAddressTypes SwitchCentralAddress
        {
            get { return _SwitchCentralAddress; }
            set { _SwitchCentralAddress = value; }
        }
        private CentralAddressTypes _SwitchCentralAddress;

        // 『RC間ﾕﾆｯﾄ相互接続用通信』スマートフォーカス
        [DefaultValue(1)]
        public IndoorConnectionCommandTypes SwitchCommandIndoorConnection
        {
            get { return _SwitchCommandIndoorConnection; }
            set { _SwitchCommandIndoorConnection = value; }
        }
        private IndoorConnectionCommandTypes _SwitchCommandIndoorConnection;

        // NM77追加機能：アラーム履歴出力機能を許可する(メールBACnet出力)
        [DefaultValue(0)]
        public AllowedOutputTypes AllowedOutputAlertHistory
        {
            get { return _AllowedOutputAlertHistory; }
            set { _AllowedOutputAlertHistory = value; }
        }
        private AllowedOutputTypes _AllowedOutputAlertHistory;

        [DefaultValue(false)]
        public bool EnabledWindVelocity5Speed
        {
            // A bool with DefaultValue(false) and a false constructor value. XmlSerializer leaves
            // out a bool equal to its DefaultValue, so the element appears only when this is true,
            // and reading a document without it leaves false.
            get { return _EnabledWindVelocity5Speed; }
            set { _EnabledWindVelocity5Speed = value; }
        }
        private bool _EnabledWindVelocity5Speed;

        [DefaultValue(0)]
        public SettingModeType DetailSettingMode
        {
            get { return _DetailSettingMode; }
            set { _DetailSettingMode = value; }
        }
        private SettingModeType _DetailSettingMode;

        [DefaultValue(0)]
        public SiteRegionType ConnectionSiteRegion
        {
            get { return _ConnectionSiteRegion; }
            set { _ConnectionSiteRegion = value; }
        }
        private SiteRegionType _ConnectionSiteRegion;

        [DefaultValue(0)]
        public UsageCloudType UsageCloud
        {
            get { return _UsageCloud; }
            set { _UsageCloud = value; }
        }
        private UsageCloudType _UsageCloud;

        /// <summary>
        /// The backing field sits above its property here, while neighbouring members put theirs
        /// below. Placement has no effect on how the value is stored.
        /// </summary>
        Permissions _AllowedDualSetPointSchedule;
        [DefaultValue(0)]
        public Permissions AllowedDualSetPointSchedule
        {
            get { return _AllowedDualSetPointSchedule; }
            set { _AllowedDualSetPointSchedule = value; }
        }

        /// <summary>
        /// sumマークの表示形式
        /// </summary>
        [DefaultValue(0)]
        public DecimalSeparator DecimalSeparator { get; set; }


        /// <summary>
        /// ESMA
        /// </summary>
        [DefaultValue(0)]
        public Permissions AllowedMiddleEastESMA
        {
            // AllowedMiddleEastESMA and the following members up to LocalID keep their backing
            // fields in a group further down, after AllowedRefrigerantLeakage.
            get { return _AllowedMiddleEastESMA; }
            set { _AllowedMiddleEastESMA = value; }
        }
        [DefaultValue(0)]
        public PeakcutConditionType PowerPeakcutCondition
        {
            get { return _PowerPeakcutCondition; }
            set { _PowerPeakcutCondition = value; }
        }
        [DefaultValue(0)]
        public PowerMeasurementType PowerPeakcutMeasurement
        {
            get { return _PowerPeakcutMeasurement; }
            set { _PowerPeakcutMeasurement = value; }
        }
        [DefaultValue(0)]
        public CentralIDType CentralID
        {
            get { return _CentralID; }
            set { _CentralID = value; }
        }
        [DefaultValue("")]
        public string LocalID
        {
            // With DefaultValue("") and the constructor's string.Empty, a fresh instance writes no
            // LocalID element. XmlSerializer also leaves out a null string, so both null and ""
            // read back as string.Empty.
            get { return _LocalID; }
            set { _LocalID = value; }
        }

        /// <summary>
        /// 冷媒漏えい
        /// </summary>
        [DefaultValue(0)]
        public Permissions AllowedRefrigerantLeakage
        {
            get { return _AllowedRefrigerantLeakage; }
            set { _AllowedRefrigerantLeakage = value; }
        }

        Permissions _AllowedMiddleEastESMA;
        PeakcutConditionType _PowerPeakcutCondition;
        PowerMeasurementType _PowerPeakcutMeasurement;
        CentralIDType _CentralID;
        string _LocalID;

        /// <summary>
        /// Written as a MonthlyMeterReadings element whose child elements are named MeterReading.
        /// Each child is read back as a MonthlyMeterReadingEntity.
        /// </summary>
        [XmlArray("MonthlyMeterReadings")]
        [XmlArrayItem("MeterReading", typeof(MonthlyMeterReadingEntity))]
        public MonthlyMeterReadingCollection MonthlyMeterReadings
        {
            // Clone calls Clone on the value returned here, so the copy gets the result of the
            // collection's own Clone rather than this same collection reference.
            get { return _MonthlyMeterReadings; }
            set { _MonthlyMeterReadings = value; }
        }
        MonthlyMeterReadingCollection _MonthlyMeterReadings;

        Permissions _AllowedRefrigerantLeakage;

        /// <summary>
        /// マルチテナント課金対象設定
        /// </summary>
        [DefaultValue(0)]
        public MultiTenantUnitChargeType CalcTargetMultiTenantSetting
        {
            get { return _CalcTargetMultiTenantSetting; }
            set { _CalcTargetMultiTenantSetting = value; }
        }
        MultiTenantUnitChargeType _CalcTargetMultiTenantSetting;

        [DefaultValue(0)]
        public ProtocolVersionType BACnetProtocolVersion
        {
            get { return _BACnetProtocolVersion; }
            set { _BACnetProtocolVersion = value; }
        }
        ProtocolVersionType _BACnetProtocolVersion;


        [DefaultValue(0)]
        public ProhibitRequestTypes ProhibitRequest
        {
            get { return _ProhibitRequest; }
            set { _ProhibitRequest = value; }
        }
        ProhibitRequestTypes _ProhibitRequest;


        [DefaultValue(0)]
        public WhohasService WhohasService
        {
            get { return _WhohasService; }
            set { _WhohasService = value; }
        }
        WhohasService _WhohasService;

        /// <summary>
        /// 基本設定の接続系統登録の系統編集においてコネクテッド系統登録の系統編集にのみ除霜時危険対策器を表示（しない、する）を表示するか設定
        /// </summary>
        [DefaultValue(0)]
        public Visibility DisplayOfSettingGridConnectedDefrost
        {
            get { return _DisplayOfSettingGridConnectedDefrost; }
            set { _DisplayOfSettingGridConnectedDefrost = value; }
        }
        Visibility _DisplayOfSettingGridConnectedDefrost;

        [DefaultValue(0)]
        public Permissions AllowedDualSetPointSetting
        {
            get { return _AllowedDualSetPointSetting; }
            set { _AllowedDualSetPointSetting = value; }
        }
        Permissions _AllowedDualSetPointSetting;

        /// <summary>
        /// デバイスオブジェクト名称設定
        /// </summary>
        [DefaultValue("")]
        public string DeviceObjectNameSetting { get => _DeviceObjectNameSetting; set => _DeviceObjectNameSetting = value; }
        /// <summary>
        /// Pairs with DefaultValue("") on its property and string.Empty from the constructor, so an
        /// unset name is not written. A null name is also left out and reads back as string.Empty.
        /// </summary>
        string _DeviceObjectNameSetting;


        /// <summary>
        /// リライアビリティ拡張オブジェクト使用
        /// </summary>
        [DefaultValue(0)]
        public Permissions AllowedReliabilityProperty { get => _AllowedReliabilityProperty; set => _AllowedReliabilityProperty = value; }
        Permissions _AllowedReliabilityProperty;

        /// <summary>
        /// エネルギーモニタリング画面：ユニットグラフ拡張表示
        /// </summary>
        [DefaultValue(0)]
        public ViewSetting EnergymonitorUnitgraphExtendDisplaySetting { get => _EnergymonitorUnitgraphExtendDisplaySetting; set => _EnergymonitorUnitgraphExtendDisplaySetting = value; }
        ViewSetting _EnergymonitorUnitgraphExtendDisplaySetting;

        /// <summary>
        /// エネルギーモニタリング画面：{0}Cool/Poweで表示する範囲
        /// </summary>
        [DefaultValue(0)]
        public DisplayScope EstimatedEerCopDisplayScopeSetting { get => _EstimatedEerCopDisplayScopeSetting; set => _EstimatedEerCopDisplayScopeSetting = value; }
        DisplayScope _EstimatedEerCopDisplayScopeSetting;
        #endregion

        #region プロパティ ※連絡先・換算に関して

        /// <summary>
        /// メールの連絡先
        /// </summary>
        // 端子台TB1出力3～6の連絡先
        public string[] Contacts
        {
            // Returns the array itself, not a copy. A caller that changes an element changes this
            // object's contacts directly, unlike Clone, which builds a new array.
            get { return _contacts; }
            set { _contacts = value; }
        }

        /// <summary>
        /// アイム連協のサービプロバイダーID
        /// </summary>
        public string ServiceCompanyID
        {
            get { return _serviceCompanyID; }
            set { _serviceCompanyID = value; }
        }

        /// <summary>
        /// トレンドデータ送信先のセンターサーバIPアドレス
        /// </summary>
        public string CenterServerIpAddress
        {
            get { return _centerServerIpAddress; }
            set { _centerServerIpAddress = value; }
        }

        /// <summary>
        /// Read-only and recomputed on every read from DivideType. Having no setter, it is not
        /// written by XmlSerializer, and Clone has nothing to copy for it.
        /// </summary>
        public double WattsConversion
        {
            get
            {
                // Only the exact NotIncludingHeater value yields 1.0. Every other DivideTypes
                // value falls to 0.75, including the constructor's ProportionalPower and any value
                // outside the declared members.
                if (this.DivideType == DivideTypes.NotIncludingHeater)
                {
                    return 1d;
                }
                else
                {
                    return 0.75;
                }
            }
        }
        #endregion

        #region プロパティ ※情報タブに関して

        public BuildingTypes Building
        {
            get { return _building; }
            set { _building = value; }
        }

        public string PropertyNo
        {
            get { return _propertyNo; }
            set { _propertyNo = value; }
        }

        public string PropertyName
        {
            get { return _propertyName; }
            set { _propertyName = value; }
        }

        public string CustomerName
        {
            get { return _customerName; }
            set { _customerName = value; }
        }

        public string ContactName
        {
            get { return _contactName; }
            set { _contactName = value; }
        }

        /// <summary>
        /// Stored with LF line breaks and returned with CRLF. Setting "A\r\nB" stores "A\nB", and
        /// reading returns "A\r\nB" again, so a read followed by a write leaves the stored text
        /// unchanged.
        /// </summary>
        public string Address
        {
            get
            {
                string s = _address;
                // Only LF characters are expanded. Null or empty text is returned untouched, and a
                // lone CR stays as it is.
                if (!string.IsNullOrEmpty(s)) s = s.Replace("\n", "\r\n");
                return s;
            }
            set
            {
                _address = value;
                // CRLF pairs collapse to LF before storing. A lone LF or CR in the input is kept,
                // and null or empty input is stored as given.
                if (!string.IsNullOrEmpty(_address)) _address = _address.Replace("\r\n", "\n");
            }
        }

        public string InstallerName
        {
            get { return _installerName; }
            set { _installerName = value; }
        }

        public DateTime InstallDate
        {
            get { return _installDate; }
            set { _installDate = value; }
        }

        public DateTime CommissioningDate
        {
            get { return _commissioningDate; }
            set { _commissioningDate = value; }
        }

        public string PersonInCharge
        {
            get { return _personInCharge; }
            set { _personInCharge = value; }
        }

        public string Comments
        {
            // Comments uses the same line-break conversion as Address, stored with LF and returned
            // with CRLF, on its own backing field.
            get
            {
                string s = _comments;
                if (!string.IsNullOrEmpty(s)) s = s.Replace("\n", "\r\n");
                return s;
            }
            set
            {
                _comments = value;
                if (!string.IsNullOrEmpty(_comments)) _comments = _comments.Replace("\r\n", "\n");
            }
        }

        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }


        public SystemSelection SystemSelection
        {
            get { return _systemSelection; }
            set { _systemSelection = value; }
        }

        public decimal? CoolingTemperature
        {
            get { return _coolingTemperature; }
            set { _coolingTemperature = value; }
        }

        public decimal? HeatingTemperature
        {
            get { return _heatingTemperature; }
            set { _heatingTemperature = value; }
        }

        /// <summary>
        /// EditorBrowsable(Never) hides this from IntelliSense member lists only. The property
        /// stays public, so XmlSerializer still writes and reads it and code can still call it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PipeLengthEntity CommonPipeToBranch
        {
            get { return _commonPipeToBranch; }
            set { _commonPipeToBranch = value; }
        }

        /// <summary>
        /// Hidden from IntelliSense like the pipe-length member above, yet still serialized and
        /// copied by Clone.
        /// </summary>
        [DefaultValue(0), EditorBrowsable(EditorBrowsableState.Never)]
        public double CommonHeightBetweenIndoor
        {
            get { return _commonHeightBetweenIndoor; }
            set { _commonHeightBetweenIndoor = value; }
        }

        #endregion

        #region コピー

        /// <summary>
        /// Typed entry point that returns the same kind of new object as the ICloneable version,
        /// already cast to SystemSetting.
        /// </summary>
        public SystemSetting Clone()
        {
            return (SystemSetting)this.CloneableClone();
        }

        /// <summary>
        /// Starts from a freshly constructed instance, so any member not assigned below keeps its
        /// constructor default rather than this object's value. Value-type and string members are
        /// assigned directly. The contacts array is rebuilt, and the pipe and meter-reading members
        /// go through their own Clone methods.
        /// </summary>
        protected object CloneableClone()
        {
            SystemSetting systemSetting = new SystemSetting();

            // Reads the fields directly, bypassing the getters. For these members the getters only
            // return the field, so the values are identical.
            systemSetting.BuildingName = _buildingName;
            systemSetting.SystemName = _systemName;
            systemSetting.ControllerID = _controllerID;
            systemSetting.ControllerNo = _controllerNo;
            systemSetting.IntegrationServer = _integrationServer;
            systemSetting.ControllerBuiltInIO = _controllerBuiltInIO;
            systemSetting.IOKitCount = _ioKitCount;
            systemSetting.GatewayCount = _gatewayCount;
            systemSetting.LocalServerCount = _localServerCount;
            systemSetting.RemoteWatchServerCount = _remoteWatchServerCount;
            systemSetting.IndoorUnitCount = _indoorUnitCount;
            systemSetting.DailyReport = _dailyReport;
            systemSetting.MonthlyReport = _monthlyReport;
            systemSetting.LinkageLockCentralizedControl = _linkageLockCentralizedControl;
            systemSetting.DateTimeFormat = _dateTimeFormat;
            systemSetting.FirstDayOfWeek = _firstDayOfWeek;
            systemSetting.ScheduleOperationCentralizedControl = _scheduleOperationCentralizedControl;
            systemSetting.ScheduleSettingUnit = _scheduleSettingUnit;

            // From here the copy reads through properties, because these members keep their
            // backing fields beside their properties. Their getters return the field unchanged.
            systemSetting.SimpleSettingMode = this.SimpleSettingMode;
            systemSetting.TouchController128GroupSetting = this.TouchController128GroupSetting;

            systemSetting.EnergyMonitoring = _energyMonitoring;
            systemSetting.PulseConstants = _pulseConstants;
            systemSetting.DivideType = _divideType;
            systemSetting.ReportByBill = _reportByBill;
            systemSetting.FilterSignView = _filterSignView;
            systemSetting.WholeBuildingDisplayMode = _wholeBuildingDisplayMode;
            systemSetting.NumberOfBlockDisplayButtons = _numberOfBlockDisplayButtons;
            systemSetting.NumberOfTenantDisplayButtons = _numberOfTenantDisplayButtons;
            systemSetting.NumberOfAreaDisplayButtons = _numberOfAreaDisplayButtons;
            systemSetting.NumberOfRCGroupIndoorDisplayButtons = _numberOfRCGroupIndoorDisplayButtons;
            systemSetting.BackLightSaveCount = _backLightSaveCount;
            systemSetting.DisplayLanguage = this.DisplayLanguage;
            systemSetting.CodeFileLanguage = _codeFileLanguage;
            systemSetting.TemperatureInterval = _temperatureInterval;
            systemSetting.TemperatureUnit = _temperatureUnit;
            systemSetting.TemperatureGraphDisplayMinimum = TemperatureGraphDisplayMinimum;
            systemSetting.TemperatureGraphDisplayMaximum = TemperatureGraphDisplayMaximum;
            systemSetting.SignalLogic = _signalLogic;

            systemSetting.ProcessFireAlarm = this.ProcessFireAlarm;
            systemSetting.ProcessPowerOutage = this.ProcessPowerOutage;
            systemSetting.ProcessPrivatePowerGeneration = this.ProcessPrivatePowerGeneration;
            systemSetting.ProcessSecurity = this.ProcessSecurity;
            systemSetting.ProcessGeneral = this.ProcessGeneral;
            systemSetting.ProcessDemand = this.ProcessDemand;
            systemSetting.ReturnMethodFireAlarm = this.ReturnMethodFireAlarm;
            systemSetting.ReturnMethodPowerOutage = this.ReturnMethodPowerOutage;
            systemSetting.PriorityArrayDetect = PriorityArrayDetect;
            systemSetting.EventPriority = EventPriority;

            systemSetting.TogetherSmartManager = TogetherSmartManager;
            systemSetting.TogetherTouchController = TogetherTouchController;
            systemSetting.TogetherRemoteMonitoring = TogetherRemoteMonitoring;
            systemSetting.TogetherRemoteMonitoringType = TogetherRemoteMonitoringType;

            systemSetting.AllowedSchedule = AllowedSchedule;
            systemSetting.AllowedCalendar = AllowedCalendar;
            systemSetting.AllowedTrendLogReadRange = AllowedTrendLogReadRange;
            systemSetting.AllowedAccumulator = AllowedAccumulator;
            systemSetting.AllowedSubscribeCOV = AllowedSubscribeCOV;
            systemSetting.AllowedCommandFailuerNotice = AllowedCommandFailuerNotice;
            systemSetting.DefaultPresentValue = DefaultPresentValue;
            systemSetting.CorrectSummerTime = CorrectSummerTime;
            systemSetting.AllowedSummerTime = AllowedSummerTime;


            systemSetting.AssignAllFlapInGroup = AssignAllFlapInGroup;

            systemSetting.MemoryRefresh = MemoryRefresh;
            systemSetting.WebRebootTime = WebRebootTime;

            systemSetting.SwitchStartMode = SwitchStartMode;
            systemSetting.SwitchCentralAddress = SwitchCentralAddress;
            systemSetting.SwitchCommandIndoorConnection = SwitchCommandIndoorConnection;

            systemSetting.AllowedOutputAlertHistory = AllowedOutputAlertHistory;
            systemSetting.EnabledWindVelocity5Speed = EnabledWindVelocity5Speed;

            systemSetting.DetailSettingMode = DetailSettingMode;
            systemSetting.ConnectionSiteRegion = ConnectionSiteRegion;
            systemSetting.UsageCloud = UsageCloud;
            systemSetting.AllowedDualSetPointSchedule = AllowedDualSetPointSchedule;

            systemSetting.DecimalSeparator = this.DecimalSeparator;

            systemSetting.PowerPeakcutCondition = PowerPeakcutCondition;
            systemSetting.PowerPeakcutMeasurement = PowerPeakcutMeasurement;
            systemSetting.AllowedMiddleEastESMA = AllowedMiddleEastESMA;
            systemSetting.CentralID = CentralID;
            systemSetting.LocalID = LocalID;

            // Copies element by element into a new array of the same length, so the copy and the
            // source do not share one array. Strings are immutable, so sharing the elements cannot
            // let one object change the other's text. Reading Length requires Contacts to be
            // non-null.
            string[] contacts = new string[_contacts.Length];
            for (int i = 0; i < _contacts.Length; i++)
            {
                contacts[i] = _contacts[i];
            }
            systemSetting.Contacts = contacts;

            systemSetting.ServiceCompanyID = _serviceCompanyID;
            systemSetting.CenterServerIpAddress = _centerServerIpAddress;

            systemSetting.Building = _building;
            systemSetting.PropertyNo = _propertyNo;
            systemSetting.PropertyName = _propertyName;
            systemSetting.CustomerName = _customerName;
            systemSetting.ContactName = _contactName;
            // Passes the stored LF form through the setter, which finds no CRLF pairs to replace.
            // The copy therefore stores the same text, and the same holds for Comments below.
            systemSetting.Address = _address;
            systemSetting.InstallerName = _installerName;
            // Replaces the DateTime.Now values the new instance received in its constructor with
            // the source's dates.
            systemSetting.InstallDate = _installDate;
            systemSetting.CommissioningDate = _commissioningDate;
            systemSetting.PersonInCharge = _personInCharge;
            systemSetting.Comments = _comments;
            systemSetting.Version = _version;
            systemSetting.SystemSelection = _systemSelection;
            systemSetting.CoolingTemperature = _coolingTemperature;
            systemSetting.HeatingTemperature = _heatingTemperature;

            // Calls the nested object's own Clone instead of assigning the reference. This field
            // must be non-null here.
            systemSetting.CommonPipeToBranch = this._commonPipeToBranch.Clone();

            systemSetting.CommonHeightBetweenIndoor = _commonHeightBetweenIndoor;

            // Reads the collection through its property and clones it. It must be non-null here,
            // otherwise the Clone call cannot be made.
            systemSetting.MonthlyMeterReadings = this.MonthlyMeterReadings.Clone();
            systemSetting.AllowedRefrigerantLeakage = this.AllowedRefrigerantLeakage;

            systemSetting.CalcTargetMultiTenantSetting = this.CalcTargetMultiTenantSetting;

            systemSetting.BACnetProtocolVersion = this.BACnetProtocolVersion;

            systemSetting.ProhibitRequest = this.ProhibitRequest;

            systemSetting.WhohasService = this.WhohasService;

            systemSetting.DisplayOfSettingGridConnectedDefrost = DisplayOfSettingGridConnectedDefrost;
            systemSetting.AllowedDualSetPointSetting = this.AllowedDualSetPointSetting;
            systemSetting.DeviceObjectNameSetting = this.DeviceObjectNameSetting;
            systemSetting.AllowedReliabilityProperty = this.AllowedReliabilityProperty;

            systemSetting.EnergymonitorUnitgraphExtendDisplaySetting = this.EnergymonitorUnitgraphExtendDisplaySetting;
            systemSetting.EstimatedEerCopDisplayScopeSetting = this.EstimatedEerCopDisplayScopeSetting;

            return systemSetting;
        }

        /// <summary>
        /// Explicit ICloneable implementation, reached only through an ICloneable reference. It
        /// returns the same copy as the typed Clone, typed as object.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.CloneableClone();
        }

        #endregion
    }
}
