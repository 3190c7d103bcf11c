/*
 * Declares the integer-backed value sets under Midarel.Json. Every enum here keeps the default int
 * underlying type and has no methods, so each member is just a named number that is stored,
 * compared or converted elsewhere. Most enums number their members from 0 upward, but some skip
 * values, some start at 1 with no zero member, and some use -1 for None. In those cases
 * default(T), a raw int cast or arithmetic on a value can produce a number with no name. Four
 * enums carry [Flags] and use single-bit values that are meant to be OR-ed together. Several enums
 * share member names but assign them different numbers.
 */
namespace Midarel.Json
{
    /// <summary>
    /// The values skip 2 and 4 (0, 1, 3, 5). A stored 2 or 4 casts without error but matches no
    /// member, and Enum.IsDefined returns false for it.
    /// </summary>
    public enum BuildingTypes
    {
        NewConstruction = 0,
        Established = 1,
        Replacement = 3,
        Expansion = 5,
    }

    public enum ByteOrders
    {
        Intel = 0,
        Motorola = 1,
    }

    public enum CalculateTarget
    {
        Charge = 0,
        None = 1,
    }

    public enum CaloricUnits
    {
        Kwh = 0,
        Btuh = 1,
    }

    public enum CapacityUnits
    {
        Kw = 0,
        Btu = 1,
    }

    public enum CentralAddressTypes
    {
        Unit = 0,
        Central = 1,
    }

    /// <summary>
    /// Each CentralNN member's value equals its number, so Central07 is 7. Legacy follows directly
    /// at 21, so 1 to 20 is the CentralNN range and 0 is None.
    /// </summary>
    public enum CentralIDType
    {
        None = 0,
        Central01 = 1,
        Central02 = 2,
        Central03 = 3,
        Central04 = 4,
        Central05 = 5,
        Central06 = 6,
        Central07 = 7,
        Central08 = 8,
        Central09 = 9,
        Central10 = 10,
        Central11 = 11,
        Central12 = 12,
        Central13 = 13,
        Central14 = 14,
        Central15 = 15,
        Central16 = 16,
        Central17 = 17,
        Central18 = 18,
        Central19 = 19,
        Central20 = 20,
        Legacy = 21,
    }

    public enum CentralizedControlTypes
    {
        NotAllowed = 0,
        Allowed = 1,
        Pattern2 = 2,
        Pattern3 = 3,
    }

    public enum ConnectUnitType
    {
        None = 0,
        Outdoor = 1,
        ErvControlIF = 2,
    }

    public enum ControlInputTypes
    {
        Interface = 0,
        ControlLink = 1,
    }

    /// <summary>
    /// None is -1, so default(ControlObjectTypes) is AI (0), not None. A newly created field of
    /// this type therefore reads as AI until it is set.
    /// </summary>
    public enum ControlObjectTypes
    {
        None = -1,
        AI = 0,
        AO = 1,
        AV = 2,
        BI = 3,
        BO = 4,
        BV = 5,
        MI = 6,
        MO = 7,
        MV = 8,
        DI = 9,
    }

    /// <summary>
    /// The values run without gaps from 0 to 29. Read/Refer pairs sit next to each other, but their
    /// order varies: Mode is 3 and ModeRefer is 4, while VentilationModeRefer is 19 and
    /// VentilationMode is 20. So the partner of a member cannot be found by always adding or
    /// subtracting one.
    /// </summary>
    public enum ControlObjects
    {
        Maneuvering = 0,
        ManeuveringState = 1,
        Alarm = 2,
        Mode = 3,
        ModeRefer = 4,
        AirCapacity = 5,
        AirCapacityRefer = 6,
        AirDirection = 7,
        AirDirectionRefer = 8,
        ProhibitedOperation = 9,
        ProhibitedOperationRefer = 10,
        FilterSignReset = 11,
        FilterSign = 12,
        TemperatureSetting = 13,
        TemperatureSettingRefer = 14,
        AirTemperature = 15,
        CommunicationErrorDIO = 16,
        NightLowNoiseRefer = 17,
        CommunicationErrorObject = 18,
        VentilationModeRefer = 19,
        VentilationMode = 20,
        VentilationCapacityRefer = 21,
        VentilationCapacity = 22,
        VentilationOperationRefer = 23,
        VentilationOperation = 24,
        FacilityRequest = 25,
        IndoorThermoStatus = 26,
        SaveOperationRate = 27,
        SaveOperationRateStatus = 28,
        CheckCode = 29,
    }

    public enum ControlPriorityObjects
    {
        Control = 0,
        Scheduler = 1,
        FireAlarm = 2,
        PowerOutage = 3,
        PrivatePowerGeneration = 4,
        Security = 5,
        General = 6,
        Demand = 7,
    }

    /// <summary>
    /// There is no zero member, so default(ControllerNoTypes) is an unnamed 0. Each member's value
    /// equals the number in its name, from No1 = 1 to No5 = 5.
    /// </summary>
    public enum ControllerNoTypes
    {
        No1 = 1,
        No2 = 2,
        No3 = 3,
        No4 = 4,
        No5 = 5,
    }

    public enum CountryTypes
    {
        Other = 0,
        Japan = 1,
        NorthAmerica = 2,
        Carrier = 3,
    }

    /// <summary>
    /// None is -1, so default(CovSendAddressTypes) is SameSegmentBroadcast. The same applies to
    /// CovTransmissionMethodTypes below, whose default is NotUse.
    /// </summary>
    public enum CovSendAddressTypes
    {
        None = -1,
        SameSegmentBroadcast = 0,
        GlobalBroadcast = 1,
        SameSegmentUnicast = 2,
        OtherSegmentUnicast = 3,
    }

    public enum CovTransmissionMethodTypes
    {
        None = -1,
        NotUse = 0,
        Use = 1,
    }

    /// <summary>
    /// The values are powers of two, but the enum has no [Flags] attribute. ToString on a combined
    /// value such as Single | Twin = 3 therefore prints "3" instead of member names.
    /// </summary>
    public enum CustomCombinations
    {
        None = 0,
        Single = 1,
        Twin = 2,
        Triple = 4,
        DoubleTwin = 8,
    }

    public enum CustomTypes
    {
        None = 0,
        DI = 1,
        SDI = 2,
    }

    public enum DateTimeFormats
    {
        None = 0,
        Pattern1 = 1,
        Pattern2 = 2,
        Pattern3 = 3,
        Pattern4 = 4,
        Pattern5 = 5,
        Pattern6 = 6,
        Pattern7 = 7,
        Pattern8 = 8,
        Pattern9 = 9,
    }

    public enum DecimalSeparator
    {
        Period = 0,
        Comma = 1,
    }

    public enum DemandControlComfortType
    {
        Normal = 0,
        Comfort = 1,
    }

    public enum DemandControlCutOffLevel
    {
        None = 0,
        Level1 = 1,
        Level2 = 2,
    }

    public enum DemandControlPowerControlType
    {
        None = 0,
        ValidTime = 1,
        ValidPower = 2,
        ValidAlways = 3,
    }

    /// <summary>
    /// With None at -1, the default value of this type is Low1byte (0).
    /// </summary>
    public enum DeviceInstanceNumberTypes
    {
        None = -1,
        Low1byte = 0,
        Low2byte = 1,
        UserSetting = 2,
    }

    public enum DiameterUnits
    {
        Millimeter = 0,
        Inch = 1,
    }

    public enum DisplayScope
    {
        ODU = 0,
        ODUandIDU = 1,
    }

    public enum DivideTypes
    {
        IncludingHeater = 0,
        ProportionalPower = 1,
        Equality = 2,
        NotIncludingHeater = 3,
    }

    /// <summary>
    /// Neither member is 0, so default(DxfFormats) has no name. Version14 is exactly twice
    /// DefaultLimit.
    /// </summary>
    public enum DxfFormats
    {
        DefaultLimit = 512,
        Version14 = 1024,
    }

    public enum EnergyMonitorings
    {
        Void = 0,
        VoidWithCapacityDemand = 1,
        VoidWithOperationHours = 2,
    }

    /// <summary>
    /// Groups A to D each take five consecutive values starting at 1. A value v in 1 to 20 falls in
    /// group (v - 1) / 5 at position (v - 1) % 5 + 1. For example, C3 = 13 gives 12 / 5 = 2 (the
    /// third group, C) and 12 % 5 + 1 = 3. E, X, Y and Z then follow singly from 21 to 24.
    /// </summary>
    public enum EquationTypes
    {
        None = 0,
        A1 = 1,
        A2 = 2,
        A3 = 3,
        A4 = 4,
        A5 = 5,
        B1 = 6,
        B2 = 7,
        B3 = 8,
        B4 = 9,
        B5 = 10,
        C1 = 11,
        C2 = 12,
        C3 = 13,
        C4 = 14,
        C5 = 15,
        D1 = 16,
        D2 = 17,
        D3 = 18,
        D4 = 19,
        D5 = 20,
        E = 21,
        X = 22,
        Y = 23,
        Z = 24,
    }

    /// <summary>
    /// Each operation is its own bit, so several can be requested together. Zip | Delete is 9, and
    /// HasFlag(Delete) is true for it while HasFlag(Move) is false.
    /// </summary>
    [System.Flags]
    public enum FileOperation
    {
        None = 0,
        Zip = 1,
        UnZip = 2,
        Convert = 4,
        Delete = 8,
        Check = 16,
        Move = 32,
        Rename = 64,
    }

    /// <summary>
    /// Sunday is 1 here but 0 in StartOfDays, and Monday is 2 here but 1 there. Converting through
    /// the int shifts the day: FirstDayOfWeeks.Sunday cast to StartOfDays becomes Monday.
    /// </summary>
    public enum FirstDayOfWeeks
    {
        None = 0,
        Sunday = 1,
        Monday = 2,
    }

    public enum FormatAreas
    {
        None = 0,
        Header = 1,
        Type = 2,
        Body = 3,
        Field = 4,
        Source = 5,
        Footer = 6,
    }

    public enum GravityUnits
    {
        Kg = 0,
        Lbs = 1,
    }

    public enum GroupSettingType
    {
        Header = 0,
        Follower = 1,
    }

    public enum IFFunctions
    {
        None = 0,
        Pulse = 1,
        ControllerIO = 2,
        DigitalIO = 3,
        IOKit = 4,
    }

    public enum IOFunctions
    {
        None = 0,
        FireAlarm = 1,
        DoorLock = 2,
        FaultSignal = 3,
        PowerMeter = 4,
        Demand = 5,
        ExternalDevice = 6,
        PowerOutage = 7,
        Security = 8,
        PrivatePowerGeneration = 9,
        General = 10,
        DemandControlWarning = 11,
        DemandControlCaution = 12,
        DemandControlCutOff = 13,
        DemandControlLimit = 14,
        PowerMeterForTrade = 15,
        SynchronizingPulse = 16,
        Stoppage = 17,
        Operation = 18,
        DeviceOperationMonitoring = 19,
        DeviceAlarmMonitoring = 20,
        UnitAlarmOutput = 21,
        OperationOutput = 22,
        SystemAlarmOutput = 23,
        RefrigerantLeakageOutput = 24,
        DeviceOperationOutput = 25,
        DeviceProhibitedHandOutput = 26,
    }

    public enum IOKitChannelCountTypes
    {
        IOKit1 = 1,
        IOKit2 = 2,
    }

    /// <summary>
    /// The digits in the member names are not their values. Command81 is 0 and Command82 is 1.
    /// </summary>
    public enum IndoorConnectionCommandTypes
    {
        Command81 = 0,
        Command82 = 1,
    }

    public enum IndoorCountTypes
    {
        None = -1,
        Both = 0,
        ParentOnly = 1,
    }

    /// <summary>
    /// FAIntake and DxIF0to10 also exist in ModelTypes, with the values 14 and 30 instead of 1 and
    /// 2. Mapping between the two enums has to go by name, not by number.
    /// </summary>
    public enum IndoorSelectionMode
    {
        Normal = 0,
        FAIntake = 1,
        DxIF0to10 = 2,
    }

    public enum LengthUnits
    {
        Meter = 0,
        Feet = 1,
    }

    public enum ListDisplays
    {
        NotDisplay = 0,
        Display = 1,
    }

    public enum MailServerConnectionSecurity
    {
        None = 0,
        SslOrTls = 1,
        StartTls = 2,
    }

    public enum ModelCapacityType
    {
        Standard = 0,
        User = 1,
        General = 2,
    }

    /// <summary>
    /// Options combine as bits. For example, Duct | Heater is 5.
    /// </summary>
    [System.Flags]
    public enum ModelOptions
    {
        None = 0,
        Duct = 1,
        Pmv = 2,
        Heater = 4,
    }

    /// <summary>
    /// The values run without gaps from 0 to 42. Any int between None and VRF_Device is a defined
    /// member, and anything outside that range is not.
    /// </summary>
    public enum ModelTypes
    {
        None = 0,
        FourWay = 1,
        FourWayCompact = 2,
        TwoWay = 3,
        OneWay = 4,
        ConcealedDuct = 5,
        ConcealedDuctHSP = 6,
        SlimDuct = 7,
        UnderCeiling = 8,
        HighWall1 = 9,
        HighWall2 = 10,
        FSCabinet = 11,
        FSConcealed = 12,
        FloorStanding = 13,
        FAIntake = 14,
        OneWayCompact = 15,
        FSDirect = 16,
        FSDuct = 17,
        UCKitchen = 18,
        EquipmentPackage = 19,
        GeneralPurpose = 20,
        HeatExchange = 21,
        HotelCustom = 22,
        HighWall3 = 23,
        DirectExpansion = 24,
        ConsoleType = 25,
        DigitalIO = 26,
        HotWaterModule = 27,
        VerticalDuct = 28,
        DxIFRA = 29,
        DxIF0to10 = 30,
        VerticalAHU = 31,
        ErvControlIF = 32,
        SuperSlimDuct = 33,
        Rooftop = 34,
        AirToWaterHeatPump = 35,
        RAC = 36,
        DxIfTF = 37,
        DxInterface = 38,
        CapacityRank = 39,
        OutdoorCapacity = 40,
        RAC_Rac = 41,
        VRF_Device = 42,
    }

    public enum MultiTenantUnitChargeType
    {
        Charge = 0,
        None = 1,
    }

    public enum ObjectTypes
    {
        File = 0,
        Table = 1,
    }

    public enum OperatorType
    {
        And = 0,
        Or = 1,
    }

    [System.Flags]
    public enum OutputLineTypes
    {
        None = 0,
        Piping = 1,
        Wiring = 2,
        /// <summary>
        /// All equals Piping | Wiring. HasFlag(All) is therefore true only when both bits are set,
        /// while a value of All passes HasFlag for each single bit.
        /// </summary>
        All = 3,
    }

    public enum PeakcutConditionType
    {
        None = 0,
        ThresholdPower = 1,
        DemandInterlock = 2,
    }

    public enum Permissions
    {
        NotAllowed = 0,
        Allowed = 1,
    }

    /// <summary>
    /// Single and Three carry values that match their names. Nothing is defined at 2, so a stored 2
    /// casts to an unnamed value.
    /// </summary>
    public enum PhaseSystem
    {
        None = 0,
        Single = 1,
        Three = 3,
    }

    public enum PopAuthenticationMethod
    {
        None = 0,
        Apop = 1,
    }

    public enum PowerMeasurementType
    {
        None = 0,
        PowerMeter = 1,
        EstimationPower = 2,
    }

    public enum PowerUnits
    {
        Horsepower = 0,
        Ton = 1,
    }

    public enum ProcessFunction
    {
        NormalStop = 0,
        ProhibitedOperation = 1,
        DisasterStop = 2,
    }

    public enum Prohibited
    {
        Fixed = 0,
        DailyReport = 1,
        BackupDB = 2,
        CFRam = 3,
        CopyLogFile = 4,
    }

    public enum RemoteControlType
    {
        NoEquipment = 0,
        LegacyLink = 1,
        StandardLink = 2,
    }

    public enum ReportType
    {
        None = 0,
        Daily = 1,
        Monthly = 2,
    }

    public enum ReturnMethod
    {
        ReturnDirection = 0,
        InstantReturn = 1,
    }

    public enum ScheduleSettingUnits
    {
        Area = 0,
        NumberOfRCGroupIndoor = 1,
    }

    /// <summary>
    /// None is -1, so a default Scheduling value reads as Daily. ReportType also has Daily and
    /// Monthly, but at 1 and 2 with None at 0, so the two enums do not convert into each other by
    /// number.
    /// </summary>
    public enum Scheduling
    {
        None = -1,
        Daily = 0,
        Weekly = 1,
        Monthly = 2,
    }

    public enum SecurityLayer
    {
        None = 0,
        Ssl = 1,
        Tls = 2,
    }

    public enum SendAuthenticationMethod
    {
        None = 0,
        PopBeforeSmtp = 1,
        SmtpAuthentication = 2,
    }

    public enum ServerTypes
    {
        None = 0,
        WebServer = 1,
        MasterServer = 2,
        Gateway = 3,
        Lsv4e = 4,
        Lsv6e = 5,
        Stbn10 = 6,
        Stbn08e = 7,
        Stbn09ul = 8,
        Stbn10e = 9,
        TouchScreenTypeCT = 10,
        Stbn10ul = 11,
        Ifbn640tl = 12,
        ProductGap = 13,
        Lsv10bn11 = 14,
        Lsv10rm12 = 15,
        TouchScreenTypeCT128 = 16,
        Ifbn1280U = 17,
        Ifbn1281U = 18,
    }

    public enum SettingMethodType
    {
        Manual = 0,
        Auto = 1,
    }

    public enum SettingModeType
    {
        Simple = 0,
        Detail = 1,
    }

    public enum SignalLogics
    {
        Negative = 0,
        Positive = 1,
    }

    public enum SiteRegionType
    {
        Europe = 0,
        Asia = 1,
    }

    public enum SmtpAuthenticationMethod
    {
        None = 0,
        Auto = 1,
        CramMD5 = 2,
        GssApi = 3,
        Login = 4,
        Ntlm = 5,
        Plain = 6,
    }

    public enum SortDirection
    {
        Ascending = 0,
        Descending = 1,
    }

    public enum StartModeTypes
    {
        Cold = 0,
        Warm = 1,
    }

    public enum StartOfDays
    {
        Sunday = 0,
        Monday = 1,
    }

    public enum SystemSelection
    {
        None = 0,
        Wizaed = 1,
        Piping = 2,
        Quick = 3,
        Design = 4,
    }

    /// <summary>
    /// Values are grouped by tens (0–3, 10–14, 20, 30–35, 40, 50, 60, 70) and then 170.
    /// Incrementing a value can land on a gap, such as 4 or 15. None is -1, so the default is
    /// TouchScreen.
    /// </summary>
    public enum SystemTypes
    {
        None = -1,
        TouchScreen = 0,
        TouchScreen0Series = 1,
        TouchScreen1Series = 2,
        TouchScreen128 = 3,
        Compliant = 10,
        Compliant0Series = 11,
        Compliant1Series = 12,
        Seemas = 13,
        SeemasII = 14,
        WebBased = 20,
        BACnet = 30,
        BACnetGW = 31,
        BACnetIcont = 32,
        BACnetAAC = 33,
        ChillerRemote = 34,
        MultiRemote = 35,
        LonWorks = 40,
        Modbus = 50,
        IVuInterface = 60,
        WifiControl = 70,

        /// <summary>VRF コンソール</summary>
        VRFConsole = 170
    }

    public enum TallyClassifications
    {
        NotApplicable = 0,
        Union = 1,
        Tenant = 2,
    }

    /// <summary>
    /// Each member's value is the matching LantaliaLinkType value plus one, with 0 left for None.
    /// For example, LantaliaLinkType.Standard (1) corresponds to Standard here (2).
    /// </summary>
    public enum LantaliaLinkDecisionType
    {
        None = 0,
        Legacy = 1,
        Standard = 2,
    }

    public enum LantaliaLinkType
    {
        Legacy = 0,
        Standard = 1,
    }

    /// <summary>
    /// The values are codes, not step sizes: One is 1 and ZeroPointFive is 2. There is no zero
    /// member, so default(TemperatureIntervals) has no name.
    /// </summary>
    public enum TemperatureIntervals
    {
        One = 1,
        ZeroPointFive = 2,
    }

    /// <summary>
    /// The enum has no [Flags] attribute, so Both is a plain value of its own. Numerically, though,
    /// it equals Celsius | Fahrenheit (1 | 2 = 3), so OR-ing those two produces Both.
    /// </summary>
    public enum TemperatureUnits
    {
        ExcludingWbcCelsius = 0,
        Celsius = 1,
        Fahrenheit = 2,

        /// <summary>摂氏・華氏の両方（読み込み時に華氏として扱う）</summary>
        Both = 3
    }

    public enum TimeSynchronizationMethod
    {
        InternalClock = 0,
        ExternalPulse = 1,
    }

    public enum TogetherSystemType
    {
        None = 0,
        AllowedOnlySeriesI = 1,
        Allowed = 2,
    }

    public enum TransmissionProhibitTypes
    {
        None = 0,
        Demand = 1,
        Indoor = 2,
        OutdoorDemand = 3,
        IndoorOutdoor = 4,
    }

    public enum TrimmingTypes
    {
        None = 0,
        Left = 1,
        Right = 2,
        Both = 3,
    }

    /// <summary>
    /// Each member from MiniSMMS to CapacityRank is a distinct single bit, from 1 up to 32768, so
    /// SMMS | SHRM is 6. Any combination that includes Fresh has the sign bit set and is negative
    /// as an int. For example, Fresh | SMMS is int.MinValue + 2, so tests like value &gt; 0 fail
    /// for it, and membership must be checked with a bitwise AND or HasFlag.
    /// </summary>
    [System.Flags]
    public enum UnitTypes
    {
        None = 0,
        MiniSMMS = 1,
        SMMS = 2,
        SHRM = 4,
        DI_SDI = 8,
        SMMSI = 16,
        SingleAce = 32,
        Ice = 64,
        Update = 128,
        Other = 256,
        SHRMI = 512,
        SMMSE = 1024,
        SHRME = 2048,
        MiniSMMSE = 4096,
        SMMS7 = 8192,
        SMMSU = 16384,
        CapacityRank = 32768,

        /// <summary>外気処理（Midarel.UnitTypes が使っていないビット 31）</summary>
        Fresh = int.MinValue
    }

    public enum UsageCloudType
    {
        ExistCloud = 0,
        OnlyLocal = 1,
    }

    public enum ViewSetting
    {
        NotDisplay = 0,
        Display = 1,
    }

    public enum Visibility
    {
        Hidden = 0,
        Visible = 1,
    }

    /// <summary>
    /// Area and NumberOfRCGroupIndoor are 2 and 3 here but 0 and 1 in ScheduleSettingUnits.
    /// Converting between the two through the int would pair Area with Block.
    /// </summary>
    public enum WholeBuildingDisplayModes
    {
        Block = 0,
        Tenant = 1,
        Area = 2,
        NumberOfRCGroupIndoor = 3,
    }
}
