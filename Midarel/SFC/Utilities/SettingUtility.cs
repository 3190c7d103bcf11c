/*
 * Fills a Settings object with defaults that depend on its SystemType and adjusts them later when
 * models or servers change. InitializeSystemSetting sets system-level values and
 * InitializeServerSetting builds the server list and its addresses. CheckCorrectionSetting pads or
 * clears interface collections on settings that already exist. The other static helpers build
 * control-mode entities from the server type and temperature unit, move legacy indoor and outdoor
 * models to current catalogue entries, number object serials and filter combo-box choices. Several
 * switches throw InvalidOperationException for system types they do not list.
 * GetFreeObjectSerialNo reads and also advances settings.OptionSetting.LastObjectSerialNo, so each
 * serial handed out changes the settings it reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALRIVIA.Framework;
using VALRIVIA.Framework.Attribute;
using VALRIVIA.Framework.Collections;
using VALRIVIA.Framework.Globalization.Localizer;
using VALRIVIA.Framework.UI.Forms.Control;
using VALRIVIA.Framework.Util;
using Midarel.Entity;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Manager;
using Midarel.SFC.Properties;

namespace Midarel.SFC.Utilities
{
    /// <summary>
    /// 設定に関するユーティリティです。
    /// </summary>
    public class SettingUtility
    {
        #region 定数フィールド

        /// <summary>
        /// WEB再起動時刻の規定値
        /// </summary>
        public static readonly DateTime WebRebootDefaultTime = DateTime.Parse("01:00", System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>
        /// Mac設定ツールバージョン取得用キー
        /// </summary>
        private const string MakeVersionKey = "MakeVersion";

        #endregion 定数フィールド

        #region メソッド

        #region 初期化系

        /// <summary>
        /// 指定されたシステム設定の項目の初期値を初期化します。
        /// </summary>
        /// <param name="settings">システム設定情報</param>
        public static void InitializeSystemSetting(Settings settings)
        {
            // Each system type gets its own block of defaults. Nothing is cleared first, so a
            // second call on the same settings adds another version option and, for BACnet, more
            // control objects and priorities. An unlisted type throws before any field is changed.
            switch (settings.SystemType)
            {
                // The 128-group touch screen and BC share the fullest set of defaults: date and
                // time, temperature unit and graph range, display language, web reboot time, peak
                // cut, the tool version and the link communication values.
                case SystemTypes.TouchScreen128:        //一発くん
                case SystemTypes.BC:                    //PCR/バイオ
                    {
                        // Every branch except FCU fixes the room air conditioner count at 1.
                        settings.SystemSetting.IndoorUnitCount = 1;                                       //ルームエアコン台数
                        settings.SystemSetting.EnergyMonitoring = EnergyMonitorings.Void;               //瞬時電力値/消費電力量集計機能
                        settings.SystemSetting.DivideType = DivideTypes.One;                              //ユニット分割設定
                        settings.InitializeCodeFileLanguage();                                            //コードファイル言語
                        settings.InitializeDateTimeAndWeek();                                             //日付・時刻設定
                        settings.InitializeTemperatureUnit();                                             //温度単位
                        // The graph minimum and maximum are looked up from the temperature unit.
                        // InitializeTemperatureUnit must therefore run first; otherwise the range
                        // would follow whatever unit was set before.
                        settings.SystemSetting.TemperatureGraphDisplayMinimum = TemperatureUtility.GetGraphDisplayMinimum(settings.SystemSetting.TemperatureUnit, settings.SystemDefault());
                        settings.SystemSetting.TemperatureGraphDisplayMaximum = TemperatureUtility.GetGraphDisplayMaximum(settings.SystemSetting.TemperatureUnit, settings.SystemDefault());
                        // Japan gets ja-JP. Every other country type gets en-US.
                        settings.SystemSetting.DisplayLanguage = settings.CountryType.IsJapan() ? "ja-JP"
                            : "en-US";            //RMCS専用表示言語
                        // This copies the static 01:00 default. Only its time part matters.
                        settings.SystemSetting.WebRebootTime = WebRebootDefaultTime;                      //WEB再起動時刻
                        settings.InitializePeakcutSetting();                                              //ピークカット設定
                        // The entry assembly is preferred. When AppUtils.GetEntryAssembly gives
                        // null, the executing assembly's version is used instead.
                        Version machineVersion = (AppUtils.GetEntryAssembly() ?? AppUtils.GetExecutingAssembly()).GetName().Version;             // Mac設定ツールバージョンの取得
                        // Version.ToString joins the version's defined components with dots. The
                        // result is stored as a key/value option under MakeVersionKey.
                        settings.Options.Add(new KeyValueEntity(MakeVersionKey, machineVersion.ToString()));    // Mac設定ツールバージョンの追加
                        // This must run after the lines above. It reads
                        // SystemSetting.TouchController128GroupSetting as it stands at this point
                        // to choose the link defaults.
                        InitializeLantaliaLinkSettingEntity(settings);                                         //LANTALIA-LINK通信設定情報（SFCM-4544デフォルト値変更対応）
                        break;
                    }
                // The small adapter sets no date, time, graph range or display language. Only the
                // unit count, energy monitoring, divide type, code-file language and temperature
                // unit are set.
                case SystemTypes.CCTLRMCSMALL:          //一発くん小型アダプタ
                    {
                        settings.SystemSetting.IndoorUnitCount = 1;                                       //ルームエアコン台数
                        settings.SystemSetting.EnergyMonitoring = EnergyMonitorings.Void;               //瞬時電力値/消費電力量集計機能
                        settings.SystemSetting.DivideType = DivideTypes.One;                              //ユニット分割設定
                        settings.InitializeCodeFileLanguage();                                            //コードファイル言語
                        settings.InitializeTemperatureUnit();                                             //温度単位
                        break;
                    }
                // This is the same as the small-adapter block above plus date and time. The order
                // of these calls differs, but none of them reads a value set by another.
                case SystemTypes.BCRMCS:                //PCR/バイオ小型アダプタ
                    {
                        settings.SystemSetting.IndoorUnitCount = 1;                                       //ルームエアコン台数
                        settings.SystemSetting.EnergyMonitoring = EnergyMonitorings.Void;               //瞬時電力値/消費電力量集計機能
                        settings.InitializeDateTimeAndWeek();                                             //日付・時刻設定
                        settings.SystemSetting.DivideType = DivideTypes.One;                              //ユニット分割設定
                        settings.InitializeCodeFileLanguage();                                            //コードファイル言語
                        settings.InitializeTemperatureUnit();                                             //温度単位
                        break;
                    }
                // BNIF, Compliant and their small adapter also get demand-control defaults.
                // InitializeDemandControlSettings leaves everything untouched unless the settings
                // are SeemasII.
                case SystemTypes.BNIF:                  //BNIF
                case SystemTypes.Compliant:             //Compliant
                case SystemTypes.BNIFRMCS:              //BNIF小型アダプタ
                    {
                        settings.SystemSetting.IndoorUnitCount = 1;                                       //ルームエアコン台数
                        settings.SystemSetting.EnergyMonitoring = EnergyMonitorings.Void;               //瞬時電力値/消費電力量集計機能
                        settings.SystemSetting.DivideType = DivideTypes.One;                              //ユニット分割設定
                        settings.InitializeCodeFileLanguage();                                            //コードファイル言語
                        settings.InitializeTemperatureUnit();                                             //温度単位
                        settings.InitializeDateTimeAndWeek();                                             //日付・時刻設定
                        InitializeDemandControlSettings(settings);                                        //デマンド制御設定情報
                        break;
                    }
                // BACnet builds one ControlObjectEntity per ControlObjects enum value and one
                // ControlPriorityEntity per ControlPriorityObjects value. It then sets central ID,
                // request-limit and service permissions.
                case SystemTypes.BACnet:                   //BACnetゲートウェイ
                    {
                        settings.SystemSetting.IndoorUnitCount = 1;                                  //ルームエアコン台数
                        settings.InitializeDeviceObjectNameSetting();                                     //Device Object Name
                        settings.InitializeTemperatureUnit();                                             //温度単位
                        settings.InitializeBACnetSetting(false);                                          //BACnetゲートウェイ設定情報
                        // Enum.GetValues returns members sorted by underlying value. The objects
                        // are therefore appended in that order, one per member.
                        foreach (ControlObjects controlObject in Enum.GetValues(typeof(ControlObjects)))
                        {
                            // ObjectType is taken from the ValueAttribute declared on the enum
                            // member. Adding a ControlObjects member therefore also needs that
                            // attribute.
                            var controlObjectSetting = new ControlObjectEntity()
                            {
                                Objects = controlObject,
                                ObjectType = (ControlObjectTypes)ValueAttribute.GetValueAttribute(controlObject),
                            };
                            // These are the baseline values for every object: status flags INALARM
                            // and FAULT, all three event-state and event flags, event priority 7
                            // and judge time 0. The switch below then overrides some of them per
                            // object.
                            controlObjectSetting.StatusFlags = new ControlObjectStatusEntity() { INALARM = true, FAULT = true };
                            controlObjectSetting.EventState = new ControlObjectEventEntity() { NORMAL = true, OFFNORMAL = true, FAULT = true };
                            controlObjectSetting.Events = new ControlObjectEventEntity() { NORMAL = true, OFFNORMAL = true, FAULT = true };
                            controlObjectSetting.EventPriority = 7;
                            controlObjectSetting.EventJudgeTime = 0;
                            // Objects not named in any case keep the baseline from the lines
                            // above.
                            switch (controlObject)
                            {
                                case ControlObjects.AnalogInput1:
                                case ControlObjects.AnalogInput2:
                                case ControlObjects.AnalogInput3:
                                case ControlObjects.AnalogInput4:
                                case ControlObjects.AnalogInput5:
                                case ControlObjects.AnalogInput12:
                                case ControlObjects.AnalogInput13:
                                case ControlObjects.AnalogInput14:
                                case ControlObjects.AnalogInput15:
                                case ControlObjects.AnalogInput16:
                                case ControlObjects.AnalogInput17:
                                case ControlObjects.AnalogInput22:
                                case ControlObjects.AnalogInput23:
                                case ControlObjects.AnalogInput24:
                                case ControlObjects.AnalogInput25:
                                case ControlObjects.AnalogInput26:
                                case ControlObjects.AnalogInput27:
                                case ControlObjects.AnalogInput28:
                                case ControlObjects.AnalogInput29:
                                    // These analog inputs report only NORMAL and OFFNORMAL events.
                                    // Their event judge time is 120 instead of 0.
                                    controlObjectSetting.Events = new ControlObjectEventEntity() { NORMAL = true, OFFNORMAL = true };
                                    controlObjectSetting.EventJudgeTime = 120;
                                    break;
                                // The binary outputs only drop FAULT from Events. Their judge time
                                // stays 0.
                                case ControlObjects.BinaryOutput1:
                                case ControlObjects.BinaryOutput2:
                                case ControlObjects.BinaryOutput3:
                                    controlObjectSetting.Events = new ControlObjectEventEntity() { NORMAL = true, OFFNORMAL = true };
                                    break;
                                case ControlObjects.AnalogInput2O:
                                case ControlObjects.AnalogOutputSetTemp:
                                case ControlObjects.AnalogOutputSetFanCapacity:
                                case ControlObjects.AnalogOutputSetVentilationTemp:
                                case ControlObjects.AnalogOutputSetVentilationCapacity:
                                case ControlObjects.AnalogInput1Order:
                                case ControlObjects.AnalogInput2Order:
                                case ControlObjects.AnalogInput3Order:
                                case ControlObjects.AnalogInput4Order:
                                    // These objects keep all three events. They also enable both
                                    // the low and high limits and allow COV.
                                    controlObjectSetting.LimitEnable = new ControlObjectLimitEntity() { lowLimitEnable = true, highLimitEnable = true };
                                    controlObjectSetting.CovOnOff = Permissions.Allowed;
                                    break;
                                case ControlObjects.AnalogOutputIO:
                                case ControlObjects.AnalogInput2OStatus:
                                case ControlObjects.AnalogOutputSetTempStatus:
                                case ControlObjects.AnalogOutputSetFanCapacityStatus:
                                case ControlObjects.AnalogOutputSetVentilationTempStatus:
                                case ControlObjects.AnalogOutputSetVentilationCapacityStatus:
                                    // The status objects drop FAULT events and enable both limits.
                                    // Unlike the group above, they leave CovOnOff as it was.
                                    controlObjectSetting.Events = new ControlObjectEventEntity() { NORMAL = true, OFFNORMAL = true };
                                    controlObjectSetting.LimitEnable = new ControlObjectLimitEntity() { lowLimitEnable = true, highLimitEnable = true };
                                    break;
                                // The sensor output keeps all events and gains only limit
                                // checking.
                                case ControlObjects.AnalogOutputSensor:
                                    controlObjectSetting.LimitEnable = new ControlObjectLimitEntity() { lowLimitEnable = true, highLimitEnable = true };
                                    break;
                                case ControlObjects.AnalogInputCentralizedNumber:
                                    // The empty initializer leaves every event flag at
                                    // ControlObjectEventEntity's own default. The baseline NORMAL,
                                    // OFFNORMAL and FAULT settings are discarded.
                                    controlObjectSetting.Events = new ControlObjectEventEntity() { };
                                    break;
                            }
                            settings.ControlCommunicationSetting.Objects.Add(controlObjectSetting);
                        }
                        foreach (ControlPriorityObjects controlPriorityObjectEnum in Enum.GetValues(typeof(ControlPriorityObjects)))
                        {
                            // Members not listed in the switch keep priority 0, the same value
                            // BinaryOutputIO gets explicitly.
                            int controlPriorityObject = 0;
                            switch (controlPriorityObjectEnum)
                            {
                                case ControlPriorityObjects.BinaryOutputIO:
                                    controlPriorityObject = 0;
                                    break;
                                case ControlPriorityObjects.MultistateOutputMode:
                                    controlPriorityObject = 8;
                                    break;
                                case ControlPriorityObjects.MultistateOutputFanCapacity:
                                    controlPriorityObject = 2;
                                    break;
                                case ControlPriorityObjects.MultistateOutputScheduleMode:
                                    controlPriorityObject = 5;
                                    break;
                                case ControlPriorityObjects.MultistateOutputScheduleSetTemp:
                                    controlPriorityObject = 5;
                                    break;
                                case ControlPriorityObjects.MultistateOutputAirflowDirection:
                                    controlPriorityObject = 8;
                                    break;
                                case ControlPriorityObjects.MultistateOutputODControl:
                                    controlPriorityObject = 8;
                                    break;
                                case ControlPriorityObjects.MultistateOutputNightSetback:
                                    controlPriorityObject = 7;
                                    break;
                            }
                            // Priorities are appended in enum order, one per member, into the list
                            // named Priorites.
                            settings.ControlCommunicationSetting.Priorites.Add(new ControlPriorityEntity()
                            {
                                Objects = controlPriorityObjectEnum,
                                Priority = controlPriorityObject,
                            });
                        }
                        settings.SystemSetting.DefaultPresentValue = false; // Presentディフォルト値OFF
                        // Two flags combine here. With AllowProhibitRequest on, CentralID is
                        // EnableCentralID (or None without AllowCentralID) and the central address
                        // switch is disabled. With it off, CentralID is OPEN or None, and the
                        // address switch is left as it was.
                        if (settings.SystemDefault().AllowProhibitRequest)       // リクエスト制限フラグがONの場合はCentralID=0,フラグがOFFは設定しない
                        {
                            settings.SystemSetting.CentralID = settings.SystemDefault().AllowCentralID ? CentralIDType.EnableCentralID : CentralIDType.None;
                            settings.SystemSetting.SwitchCentralAddress = CentralAddressTypes.Disable;
                        }
                        else
                        {
                            settings.SystemSetting.CentralID = settings.SystemDefault().AllowCentralID ? CentralIDType.OPEN : CentralIDType.None;
                        }
                        // A BAC local server always gets COV subscription NotAllowed. Other
                        // servers keep their current value.
                        settings.SystemSetting.AllowedSubscribeCOV = settings.IsBACLocalServer() ? Permissions.NotAllowed : settings.SystemSetting.AllowedSubscribeCOV;
                        // The request-limit setting simply mirrors AllowProhibitRequest: Enable
                        // when it is on, Disable when it is off.
                        settings.SystemSetting.ProhibitRequest = settings.SystemDefault().AllowProhibitRequest ? ProhibitRequestTypes.Enable : ProhibitRequestTypes.Disable;   // リクエスト制限 リクエスト制限フラグがONは文字, OFFは禁止

                        // This check runs after the COV line above, so for BNIF it overrides that
                        // value as well. It also forces leader start mode and five-speed wind.
                        if (settings.IsBNIF())
                        {
                            // BNIFは禁止
                            settings.SystemSetting.AllowedSchedule = Permissions.NotAllowed;
                            settings.SystemSetting.AllowedCalendar = Permissions.NotAllowed;
                            settings.SystemSetting.AllowedTrendLogReadRange = Permissions.NotAllowed;
                            settings.SystemSetting.AllowedAccumulator = Permissions.NotAllowed;
                            settings.SystemSetting.AllowedSubscribeCOV = Permissions.NotAllowed;

                            // BNIFに必須
                            settings.SystemSetting.SwitchStartMode = StartModeTypes.Leader;
                            settings.SystemSetting.EnabledWindVelocity5Speed = true;
                        }
                        break;
                    }
                case SystemTypes.FCU:                   //ファンコイルユニット(FXFCU-P)
                    {
                        // FCU only takes its local network number from the system defaults. No
                        // other system value is set.
                        settings.SystemSetting.LocalID = settings.SystemDefault().DefaultLocalID;                   //ローカルAPネットワークNo.
                        break;
                    }
                case SystemTypes.DiO:                   //DiO128
                    {
                        // DiO sets just the unit count and the default local network number.
                        settings.SystemSetting.IndoorUnitCount = 1;                                                 //ルームエアコン台数
                        settings.SystemSetting.LocalID = settings.SystemDefault().DefaultLocalID;                   //ローカルAPネットワークNo.
                        break;
                    }
                case SystemTypes.CCR:                   //冷凍機コントローラ
                    {
                        // The refrigeration controller gets only the unit count and the code-file
                        // language.
                        settings.SystemSetting.IndoorUnitCount = 1;                                                 //ルームエアコン台数
                        settings.InitializeCodeFileLanguage();                                                      //コードファイル言語
                        break;
                    }
                default:
                    throw new InvalidOperationException("対応しないシステム種別が指定されました。");
            }
        }

        /// <summary>
        /// 指定されたサーバー設定の項目の初期値を初期化します。
        /// </summary>
        /// <param name="settings">システム設定情報</param>
        /// <param name="isInitializeAddress">催促アドレス初期値格納フラグ</param>
        public static void InitializeServerSetting(Settings settings, bool isInitializeAddress = true)
        {
            // Servers are appended to ServerSettings. The indexed accesses below, such as
            // ServerSettings[serverIndex] and ServerSettings[1], only point at the new entries
            // when the list started empty.
            switch (settings.SystemType)
            {
                case SystemTypes.TouchScreen128:        //一発くん
                case SystemTypes.BC:                    //PCR/バイオ
                    {
                        // serverCount is reused as the loop counter for both the IO kits and the
                        // gateway addresses below.
                        int serverCount = 0, ioKitCount = 0;
                        // This creates five servers, indexes 0 to 4 inclusive. Each has one
                        // TCS-NET interface numbered 1.
                        for (int serverIndex = 0; serverIndex <= 4; serverIndex++)
                        {
                            settings.ServerSettings.Add(new ServerSetting(serverIndex, settings.SystemType));
                            settings.ServerSettings[serverIndex].TcsNetCount = 1;                        //TCS-NETの接続台数
                            settings.ServerSettings[serverIndex].TcsNetInterface[0].InterfaceNo = 1;    //TCS-NETのインターフェースNo.
                        }
                        // The 128-group touch screen gets no IO kits. BC gets eight, each built as
                        // IOKitInterface(16, SignalLogics.Negative).
                        ioKitCount = settings.Is128TouchScreen() ? 0 : 8;
                        for (serverCount = 0; serverCount < ioKitCount; serverCount++)
                        {
                            settings.IOKitSettings.Add(new IOKitInterface(16, SignalLogics.Negative));          //IO-KITの入力種別
                        }
                        // IPアドレスの初期値格納対応
                        if (settings.SystemDefault().DefaultAddress.Any())
                        {
                            // Only the first default address is used. An empty address list leaves
                            // the controller IP as it was.
                            settings.ControllerSetting.IPAddress = settings.SystemDefault().DefaultAddress[0];
                        }
                        // The subnet mask and gateway are copied even when there is no default
                        // address.
                        settings.ControllerSetting.SubnetMask = settings.SystemDefault().DefaultNetMask;        // サブネットマスクの初期値格納対応
                        settings.ControllerSetting.DefaultGateway = settings.SystemDefault().DefaultGateway;    //デフォルトゲートウェイ
                        // IPアドレスの初期値格納対応
                        if (settings.Is512TouchScreen())
                        {
                            // The last octet is 100 + gateway index + (ControllerNo − 1) × 10.
                            // With ControllerNo 2 and three gateways, the octets are 110, 111 and
                            // 112. IntelligentServerSettings needs at least GatewayCount entries.
                            for (serverCount = 0; serverCount < settings.SystemSetting.GatewayCount; serverCount++)
                            {
                                string ipAddressX = string.Format("192.168.2.{0}", 100 + serverCount + (Convert.ToInt32(settings.SystemSetting.ControllerNo) - 1) * 10);
                                settings.IntelligentServerSettings[serverCount].IPAddress = ipAddressX;
                                settings.IntelligentServerSettings[serverCount].SubnetMask = "255.255.255.0";
                            }
                        }
                        if (settings.Is128TouchScreen())
                        {
                            // On the 128-group touch screen, the server returned by TargetServer
                            // gets two interfaces numbered 1 and 2. This overrides the single
                            // interface set in the loop above.
                            settings.TargetServer().TcsNetCount = 2;//TCS-NETの接続台数
                            settings.TargetServer().TcsNetInterface[0].InterfaceNo = 1;//TCS-NETのインターフェースNo.
                            settings.TargetServer().TcsNetInterface[1].InterfaceNo = 2;//TCS-NETのインターフェースNo.
                        }

                    }
                    break;
                case SystemTypes.CCTLRMCSMALL:          //一発くん小型アダプタ
                case SystemTypes.BCRMCS:                //PCR/バイオ小型アダプタ
                case SystemTypes.BNIF:                  //BNIF
                case SystemTypes.Compliant:             //Compliant
                case SystemTypes.BNIFRMCS:              //BNIF小型アダプタ
                    {
                        // Adapters, BNIF and Compliant get a single server at index 0 with two
                        // TCS-NET interfaces numbered 1 and 2.
                        settings.ServerSettings.Add(new ServerSetting(0, settings.SystemType));
                        settings.TargetServer().TcsNetCount = 2;//TCS-NETの接続台数
                        settings.TargetServer().TcsNetInterface[0].InterfaceNo = 1;//TCS-NETのインターフェースNo.
                        settings.TargetServer().TcsNetInterface[1].InterfaceNo = 2;//TCS-NETのインターフェースNo.
                    }
                    break;
                case SystemTypes.BACnet:
                    {
                        int gatewayCount = 0;
                        // BACnet gets two servers, indexes 0 and 1. Each has one TCS-NET interface
                        // numbered 1.
                        for (gatewayCount = 0; gatewayCount <= 1; gatewayCount++)
                        {
                            var serverSetting = new ServerSetting(gatewayCount, settings.SystemType) { TcsNetCount = 1 };//TCS-NETの接続台数
                            serverSetting.TcsNetInterface[0].InterfaceNo = 1;//TCS-NETのインターフェースNo.
                            // Every channel of every digital IO interface is set to negative
                            // signal logic and negative general signal.
                            for (int tcsNetNo = 0; tcsNetNo <= serverSetting.DigitalIOInterface.Length - 1; tcsNetNo++)
                            {
                                for (int channelCount = 0; channelCount <= serverSetting.DigitalIOInterface[tcsNetNo].Channels.Length - 1; channelCount++)
                                {
                                    serverSetting.DigitalIOInterface[tcsNetNo].Channels[channelCount].SignalLogic = SignalLogics.Negative;
                                    serverSetting.DigitalIOInterface[tcsNetNo].Channels[channelCount].GeneralSignal = SignalLogics.Negative;
                                }
                            }
                            // For a BAC local server, the interface array is padded with new
                            // RelayInterface objects up to 12 entries. Existing entries stay at
                            // the front, and arrays already at 12 or more are unchanged.
                            // CheckCorrectionSetting applies the same padding to loaded settings.
                            if (settings.IsBACLocalServer())
                            {
                                List<RelayInterface> relayInterfaceList = new List<RelayInterface>(serverSetting.TcsNetInterface);
                                while (relayInterfaceList.Count < 12)
                                {
                                    relayInterfaceList.Add(new RelayInterface());
                                }
                                serverSetting.TcsNetInterface = relayInterfaceList.ToArray();
                            }
                            settings.ServerSettings.Add(serverSetting);
                        }
                        // DefaultAddress needs at least two entries here, or the indexer throws.
                        // Server 0 gets only an IP address. Server 1 also gets the mask and
                        // gateway.
                        settings.ServerSettings[0].IPAddress = settings.SystemDefault().DefaultAddress[0];            //IPアドレス(ゲートウェイ)
                        settings.ServerSettings[1].IPAddress = settings.SystemDefault().DefaultAddress[1];            //IPアドレス
                        settings.ServerSettings[1].SubnetMask = settings.SystemDefault().DefaultNetMask;
                        settings.ServerSettings[1].DefaultGateway = settings.SystemDefault().DefaultGateway;          //デフォルトゲートウェイ

                    }
                    break;
                case SystemTypes.FCU:
                    {
                        int gatewayCount = 0;
                        for (gatewayCount = 0; gatewayCount <= 1; gatewayCount++)
                        {
                            // FCU adds two servers without setting TCS-NET counts or interface
                            // numbers. Addresses are then assigned exactly as for BACnet.
                            settings.ServerSettings.Add(new ServerSetting(0, settings.SystemType));
                        }
                        settings.ServerSettings[0].IPAddress = settings.SystemDefault().DefaultAddress[0];            //IPアドレス(ゲートウェイ)
                        settings.ServerSettings[1].IPAddress = settings.SystemDefault().DefaultAddress[1];            //IPアドレス
                        settings.ServerSettings[1].SubnetMask = settings.SystemDefault().DefaultNetMask;
                        settings.ServerSettings[1].DefaultGateway = settings.SystemDefault().DefaultGateway;          //デフォルトゲートウェイ
                    }
                    break;
                case SystemTypes.DiO:
                    {
                        int gatewayCount = 0;
                        for (gatewayCount = 0; gatewayCount <= 1; gatewayCount++)
                        {
                            // DiO builds two servers like BACnet, but with no channel signal logic
                            // and no interface padding.
                            var serverSetting = new ServerSetting(gatewayCount, settings.SystemType) { TcsNetCount = 1 };//TCS-NETの接続台数
                            serverSetting.TcsNetInterface[0].InterfaceNo = 1;//TCS-NETのインターフェースNo.
                            settings.ServerSettings.Add(serverSetting);
                        }
                        settings.ServerSettings[0].IPAddress = settings.SystemDefault().DefaultAddress[0];            //IPアドレス(ゲートウェイ)
                        settings.ServerSettings[1].IPAddress = settings.SystemDefault().DefaultAddress[1];            //IPアドレス
                        settings.ServerSettings[1].SubnetMask = settings.SystemDefault().DefaultNetMask;
                        settings.ServerSettings[1].DefaultGateway = settings.SystemDefault().DefaultGateway;          //デフォルトゲートウェイ
                    }
                    break;
                case SystemTypes.CCR:
                    {
                        // The refrigeration controller uses the single DefaultIpAddress value
                        // instead of the DefaultAddress list.
                        var serverSetting = new ServerSetting(0, settings.SystemType) { TcsNetCount = 1 };//TCS-NETの接続台数
                        serverSetting.TcsNetInterface[0].InterfaceNo = 1;//TCS-NETのインターフェースNo.
                        serverSetting.IPAddress = settings.SystemDefault().DefaultIpAddress;            //IPアドレス
                        serverSetting.SubnetMask = settings.SystemDefault().DefaultNetMask;
                        serverSetting.DefaultGateway = settings.SystemDefault().DefaultGateway;          //デフォルトゲートウェイ
                        settings.ServerSettings.Add(serverSetting);
                    }
                    break;
                default:
                    throw new InvalidOperationException("対応しないシステム種別が指定されました。");
            }
            // Passing false skips NumberingInterfaceAddress, so the interface addresses already in
            // the settings are not renumbered.
            if (isInitializeAddress)
            {
                settings.NumberingInterfaceAddress();                    //IPアドレス
            }
        }

        /// <summary>
        /// 補正処理 NGなら0クリアする項目を通常化します
        /// </summary>
        /// <param name="settings">システム設定情報</param>
        public static void CheckCorrectionSetting(Settings settings)
        {
            // For the 128-group touch screen, IOKitSettings is emptied whatever it holds. The
            // padding branch below is checked only when that is not the case.
            if (settings.Is128TouchScreen())
            {
                // 128GroupTouchScreenはIOKitなしならクリアする
                settings.IOKitSettings.Clear();
            }
            else if (settings.IsBACLocalServer())
            {
                // BCの場合汎用DI要素番号を12要素に補う
                foreach (var server in settings.ServerSettings)
                {
                    // Each server's TcsNetInterface is padded to at least 12 entries. Settings
                    // saved with fewer interfaces thus line up with the 12 that
                    // InitializeServerSetting creates for a BAC local server.
                    List<RelayInterface> relayInterfaceList = new List<RelayInterface>(server.TcsNetInterface);
                    while (relayInterfaceList.Count < 12)
                    {
                        relayInterfaceList.Add(new RelayInterface());
                    }
                    server.TcsNetInterface = relayInterfaceList.ToArray();
                }
            }
            // The device object name is initialised for every system type, after either branch.
            settings.InitializeDeviceObjectNameSetting();
        }

        /// <summary>
        /// DIO情報を作成します。
        /// </summary>
        /// <param name="settings">システム設定情報</param>
        /// <returns>DIO情報</returns>
        public static Dictionary<int, IndoorCapacity> MakeDioInformation(Settings settings)
        {
            // The result maps each DIO channel's interface unique number to its entry. Only
            // TouchScreen128 and BC fill it.
            Dictionary<int, IndoorCapacity> dioInformation = new Dictionary<int, IndoorCapacity>();
            switch (settings.SystemType)
            {
                case SystemTypes.TouchScreen128:
                case SystemTypes.BC:
                    {
                        var outdoorCapacityNos = new List<int>();
                        // These are the capacity numbers of all PCR/Bio indoor units. A DIO whose
                        // unique number matches one of them is flagged below.
                        foreach (var equpments in settings.ZoneSetting.GetIndoorList())
                        {
                            if (equpments.ModelType == ModelTypes.IndoorPCRBio)
                            {
                                outdoorCapacityNos.Add(equpments.CapacityNo);
                            }
                        }
                        // Only the first DigitalIOCount controller interfaces are scanned. Any
                        // others in the array are ignored.
                        for (int i = 0; i <= settings.ControllerSetting.DigitalIOCount - 1; i++)
                        {
                            var digitalIOInterface = settings.ControllerSetting.DigitalIOInterface[i];
                            for (int channelIndex = 0; channelIndex <= digitalIOInterface.Channels.Length - 1; channelIndex++)
                            {
                                var channel = digitalIOInterface.Channels[channelIndex];
                                // Only channels whose function is DiO_DiO produce an entry. Other
                                // channels are skipped.
                                if (channel.IOFunction == IOFunctions.DiO_DiO)
                                {
                                    var dioInfo = new IndoorCapacity
                                    {
                                        No = settings.GetInterfaceUniqueNo(0, i, channelIndex, IFFunctions.DigitalIO),
                                        Name = channel.Name,
                                    };
                                    // Convert.ToInt32(bool) turns the match into 1 or 0. A DIO
                                    // numbered 5 with a PCR/Bio unit of capacity number 5 gets
                                    // OutdoorNo 1; with no such unit it gets 0.
                                    dioInfo.OutdoorNo = Convert.ToInt32(outdoorCapacityNos.Contains(dioInfo.No));
                                    // Dictionary.Add throws ArgumentException if two channels
                                    // produce the same unique number.
                                    dioInformation.Add(dioInfo.No, dioInfo);
                                }
                            }
                        }
                        break;
                    }
                default:
                    // The dictionary is still new and empty here, so other system types get an
                    // empty result.
                    dioInformation.Clear();
                    break;
            }
            return dioInformation;
        }

        #endregion 初期化系

        /// <summary>
        /// システム種別とサーバー種別を合成します。
        /// </summary>
        /// <param name="systemType">システム種別</param>
        /// <param name="serverType">サーバー種別</param>
        /// <returns>システムサーバー種別</returns>
        public static int GetSystemServerType(SystemTypes systemType, ServerTypes serverType)
        {
            // This packs both values into one integer. System type 3 and server type 5 give 305.
            // It only decodes cleanly when the server type is below 100.
            return ((int)systemType) * 100 + (int)serverType;
        }

        /// <summary>
        /// 指定された値を分解して、システム種別とサーバー種別にセットします。
        /// </summary>
        /// <param name="value">システムサーバー種別</param>
        /// <param name="systemType">システム種別</param>
        /// <param name="serverType">サーバー種別</param>
        public static void SetSystemServerType(object value, ref SystemTypes systemType, ref ServerTypes serverType)
        {
            // Only a boxed int is decoded. Null or any other type, even a long, leaves both ref
            // arguments unchanged.
            if (value is int)
            {
                SetSystemServerType(Convert.ToInt32(value), ref systemType, ref serverType);
            }
        }

        /// <summary>
        /// 指定された値を分解して、システム種別とサーバー種別にセットします。
        /// </summary>
        /// <param name="value">システムサーバー種別</param>
        /// <param name="systemType">システム種別</param>
        /// <param name="serverType">サーバー種別</param>
        public static void SetSystemServerType(int value, ref SystemTypes systemType, ref ServerTypes serverType)
        {
            // Integer division and remainder reverse GetSystemServerType: 305 gives system type 3
            // and server type 5.
            systemType = (SystemTypes)(value / 100);
            serverType = (ServerTypes)(value % 100);
        }

        /// <summary>
        /// コントロールモード指定項目の初期値を含めた情報を生成します。
        /// </summary>
        /// <param name="indoorSetting">室内機制御設定情報</param>
        /// <param name="temperature">温度単位</param>
        /// <param name="serverType">サーバー種別選択項目</param>
        /// <returns>コントロールモード指定項目情報</returns>
        public static ControlModeEntity InitializeControlModeEntity(IndoorSetting indoorSetting, TemperatureUnits temperature, ServerTypes serverType)
        {
            // A server type that is neither BNIF nor local server gets this entity with every flag
            // and range at its defaults.
            ControlModeEntity controlModeEntity = new ControlModeEntity();
            // For BNIF the checks run in order: hot-water module, multi or custom, heat exchanger,
            // residential RAC. Only the first match applies.
            if (serverType.IsBNIF())
            {
                if (indoorSetting.IsCommonMultiHotWaterModule())
                {
                    controlModeEntity.ModeHeat = true;
                    switch (temperature)
                    {
                        case TemperatureUnits.Celsius:
                            // A high hot-water module gets 50–82 °C or 122–180 °F; other modules
                            // get 25–50 °C or 77–122 °F. Heat is the only mode enabled. An
                            // unlisted temperature unit leaves the range at default.
                            controlModeEntity.TemperatureMIN = indoorSetting.IsHighMultiHotWaterModule() ? 50 : 25;      //設定温度調整下限値(℃)
                            controlModeEntity.TemperatureMAX = indoorSetting.IsHighMultiHotWaterModule() ? 82 : 50;      //設定温度調整上限値(℃)
                            break;
                        case TemperatureUnits.Fahrenheit:
                            controlModeEntity.TemperatureMIN = indoorSetting.IsHighMultiHotWaterModule() ? 122 : 77;    //設定温度調整下限値(F)
                            controlModeEntity.TemperatureMAX = indoorSetting.IsHighMultiHotWaterModule() ? 180 : 122;    //設定温度調整上限値(F)
                            break;
                    }
                }
                else if (indoorSetting.IsMulti || indoorSetting.IsCustom)
                {
                    // Multi and custom units get all five modes and four air-capacity choices,
                    // with an 18–29 °C (64–84 °F) range. Only multi units also get ventilation
                    // status.
                    controlModeEntity.ModeHeat = true;                       //暖房設定可能
                    controlModeEntity.ModeCool = true;                       //冷房設定可能
                    controlModeEntity.ModeDry = true;                        //除湿設定可能
                    controlModeEntity.ModeFan = true;                        //送風設定可能
                    controlModeEntity.ModeAuto = true;                       //AUTO設定可能
                    controlModeEntity.AirCapacityAuto = true;                //AUTO設定可能
                    controlModeEntity.AirCapacityHH = true;                  //HH可能
                    controlModeEntity.AirCapacityH = true;                   //H設定可能
                    controlModeEntity.AirCapacityL = true;                   //L設定可能
                    if (indoorSetting.IsMulti)
                    {
                        controlModeEntity.VentilationStatus = true;          //換気状態
                    }
                    switch (temperature)
                    {
                        case TemperatureUnits.Celsius:
                            controlModeEntity.TemperatureMIN = 18;           //設定温度調整下限値(℃)
                            controlModeEntity.TemperatureMAX = 29;           //設定温度調整上限値
                            break;
                        case TemperatureUnits.Fahrenheit:
                            controlModeEntity.TemperatureMIN = 64;           //設定温度調整下限値(F)
                            controlModeEntity.TemperatureMAX = 84;           //設定温度調整上限値
                            break;
                    }
                }
                else if (indoorSetting.IsHeatExchanger())
                {
                    // A heat exchanger has no operating modes or temperature range here. It only
                    // gets ventilation capacities and three ventilation modes.
                    controlModeEntity.VentilationCapacityH = true;           //換気風量H
                    controlModeEntity.VentilationCapacityL = true;           //換気風量L
                    controlModeEntity.VentilationModeNormal = true;          //換気モード 「常時換気」選択可能
                    controlModeEntity.VentilationModeHeat = true;            //換気モード 「暖房同期換気」選択可能
                    controlModeEntity.VentilationModeAuto = true;            //換気モード 「自動換気」選択可能
                }
                else if (indoorSetting.IsResidentialRAC())
                {
                    // A residential RAC gets the same modes and air capacities as multi units, but
                    // a wider 17–30 °C (63–86 °F) range and no ventilation status.
                    controlModeEntity.ModeHeat = true;                       //暖房設定可能
                    controlModeEntity.ModeCool = true;                       //冷房設定可能
                    controlModeEntity.ModeDry = true;                        //除湿設定可能
                    controlModeEntity.ModeFan = true;                        //送風設定可能
                    controlModeEntity.ModeAuto = true;                       //AUTO設定可能
                    controlModeEntity.AirCapacityAuto = true;                //AUTO設定可能
                    controlModeEntity.AirCapacityHH = true;                  //HH可能
                    controlModeEntity.AirCapacityH = true;                   //H設定可能
                    controlModeEntity.AirCapacityL = true;                   //L設定可能
                    switch (temperature)
                    {
                        case TemperatureUnits.Celsius:
                            controlModeEntity.TemperatureMIN = 17;           //設定温度調整下限値(℃)
                            controlModeEntity.TemperatureMAX = 30;           //設定温度調整上限値
                            break;
                        case TemperatureUnits.Fahrenheit:
                            controlModeEntity.TemperatureMIN = 63;           //設定温度調整下限値(F)
                            controlModeEntity.TemperatureMAX = 86;           //設定温度調整上限値
                            break;
                    }
                }
            }
            else if (serverType.IsLocalServer())
            {
                // The local-server branch enables the same five modes as BNIF multi units, but no
                // air-capacity choices.
                if (indoorSetting.IsMulti || indoorSetting.IsCustom)
                {
                    controlModeEntity.ModeHeat = true;                       //暖房設定可能
                    controlModeEntity.ModeCool = true;                       //冷房設定可能
                    controlModeEntity.ModeDry = true;                        //除湿設定可能
                    controlModeEntity.ModeFan = true;                        //送風設定可能
                    controlModeEntity.ModeAuto = true;                       //AUTO設定可能
                    switch (temperature)
                    {
                        case TemperatureUnits.Celsius:
                            controlModeEntity.TemperatureMIN = 18;           //設定温度調整下限値(℃)
                            controlModeEntity.TemperatureMAX = 29;           //設定温度調整上限値
                            break;
                        case TemperatureUnits.Fahrenheit:
                            controlModeEntity.TemperatureMIN = 64;           //設定温度調整下限値(F)
                            controlModeEntity.TemperatureMAX = 84;           //設定温度調整上限値
                            break;
                    }
                    if (indoorSetting.IsMulti)
                    {
                        // Only multi units that are also direct expansion get ventilation status,
                        // modes and capacities.
                        if (indoorSetting.IsDirectExpansion()) //2018/02/26 Seemas対応により修正
                        {
                            controlModeEntity.VentilationStatus = true;           //換気状態
                            controlModeEntity.VentilationModeHeat = true;         //換気モード 「暖房時換気モード」選択可能
                            controlModeEntity.VentilationModeAuto = true;         //換気モード 「自動換気モード」選択可能
                            controlModeEntity.VentilationCapacityH = true;        //換気風量H
                            controlModeEntity.VentilationCapacityL = true;        //換気風量L
                        }
                    }
                    // This must stay after the generic block. For packages it turns off the AUTO
                    // and Dry modes that were just enabled.
                    if (indoorSetting.IsPackage())
                    {
                        controlModeEntity.ModeAuto = false; // AUTO設定不可能
                        controlModeEntity.ModeHeat = true;  //暖房設定可能
                        controlModeEntity.ModeCool = true;  //冷房設定可能
                        controlModeEntity.ModeDry = false;  //除湿設定不可能
                        controlModeEntity.ModeFan = true;   //送風設定可能
                    }
                }
                else if (indoorSetting.IsHeatExchanger())
                {
                    // The local-server heat exchanger also allows the 24-hour ventilation mode,
                    // which the BNIF branch does not enable.
                    controlModeEntity.VentilationModeNormal = true;          //換気モード 「常時換気モード」選択可能
                    controlModeEntity.VentilationModeHeat = true;            //換気モード 「暖房時換気モード」選択可能
                    controlModeEntity.VentilationModeAuto = true;            //換気モード 「自動換気モード」選択可能
                    controlModeEntity.VentilationMode24H = true;             //換気モード 「24時間換気モード」選択可能
                    controlModeEntity.VentilationCapacityH = true;           //換気風量H
                    controlModeEntity.VentilationCapacityL = true;           //換気風量L
                }
            }
            return controlModeEntity;
        }

        /// <summary>
        /// AtwControlModeEntityの設定値を初期化します。
        /// </summary>
        /// <param name="indoorSetting">室内機制御設定情報</param>
        /// <param name="temperature">温度単位</param>
        /// <param name="isWaterTempControl">水温制御か</param>
        /// <returns>ATWコントロールモード指定項目情報</returns>
        public static AtwControlModeEntity InitializeAtwControlModeEntity(IndoorSetting indoorSetting, TemperatureUnits temperature, bool isWaterTempControl = true)
        {
            var entity = new AtwControlModeEntity();
            // Units that are not air-to-water heat pumps get an entity with every field at
            // default.
            if (!indoorSetting.IsAirToWaterHeatPump())
            {
                return entity;
            }
            entity.ModeHeat = true;                                              // 暖房設定可能
            entity.ModeCool = true;                                              // 冷房設定可能
            entity.UseZone1 = true;                                              // ゾーン1使用
            entity.UseHotWater = true;                                           // 貯湯槽使用
            // Any unit other than Celsius takes the Fahrenheit values. InitializeControlModeEntity
            // instead leaves ranges at default for units it does not list.
            var isCelsius = temperature == TemperatureUnits.Celsius;
            // Each pair is the same limit in both units: 40 °C = 104 °F, 75 °C = 167 °F, 0 °C = 32
            // °F and 85 °C = 185 °F.
            entity.HotWaterTempSettingMIN = isCelsius ? 40 : 104;                // 貯湯槽設定温度調整下限値
            entity.HotWaterTempSettingMAX = isCelsius ? 75 : 167;                // 貯湯槽設定温度調整上限値
            entity.Zone1ControlTempMIN = isCelsius ? 0 : 32;                         // ゾーン1制御温度調整下限値
            entity.Zone1ControlTempMAX = isCelsius ? 85 : 185;                       // ゾーン1制御温度調整上限値
            entity.Zone2ControlTempMIN = isCelsius ? 0 : 32;                         // ゾーン2制御温度調整下限値
            entity.Zone2ControlTempMAX = isCelsius ? 85 : 185;                       // ゾーン2制御温度調整上限値
            entity.HotWaterControlTempMIN = isCelsius ? 0 : 32;                      // 貯湯槽制御温度調整下限値
            entity.HotWaterControlTempMAX = isCelsius ? 85 : 185;                    // 貯湯槽制御温度調整上限値
            entity.OptionAutoTemp = true;                                        // 自動温度制御
            entity.OptionNightSetback = true;                                    // ナイトセットバック
            entity.OptionAntiBacteria = true;                                    // 抗菌温度設定
            // Exactly one of water-temperature and room-temperature control is selected, chosen by
            // isWaterTempControl.
            entity.ModeWaterTemp = isWaterTempControl;                                 // 水温制御を選択
            entity.ModeRoomTemp = !isWaterTempControl;                              // 室温制御を選択
            if (isCelsius)
            {
                // Water control has wider ranges: heating 20–55 and cooling 7–25. Room control
                // uses 18–29 for both heating and cooling.
                entity.Zone1HeatingTempSettingMIN = isWaterTempControl ? 20 : 18;        // ゾーン1設定温度(暖房)調整下限値
                entity.Zone1HeatingTempSettingMAX = isWaterTempControl ? 55 : 29;        // ゾーン1設定温度(暖房)調整上限値
                entity.Zone2HeatingTempSettingMIN = isWaterTempControl ? 20 : 18;        // ゾーン2設定温度(暖房)調整下限値
                entity.Zone2HeatingTempSettingMAX = isWaterTempControl ? 55 : 29;        // ゾーン2設定温度(暖房)調整上限値
                entity.Zone1CoolingTempSettingMIN = isWaterTempControl ? 7 : 18;         // ゾーン1設定温度(冷房)調整下限値
                entity.Zone1CoolingTempSettingMAX = isWaterTempControl ? 25 : 29;        // ゾーン1設定温度(冷房)調整上限値
                entity.Zone2CoolingTempSettingMIN = isWaterTempControl ? 7 : 18;         // ゾーン2設定温度(冷房)調整下限値
                entity.Zone2CoolingTempSettingMAX = isWaterTempControl ? 25 : 29;        // ゾーン2設定温度(冷房)調整上限値
            }
            else
            {
                // These are the Fahrenheit versions: 20–55 °C becomes 68–131 and 7–25 °C becomes
                // 45–77, while room control's 18–29 °C becomes 64–84.
                entity.Zone1HeatingTempSettingMIN = isWaterTempControl ? 68 : 64;
                entity.Zone1HeatingTempSettingMAX = isWaterTempControl ? 131 : 84;
                entity.Zone2HeatingTempSettingMIN = isWaterTempControl ? 68 : 64;
                entity.Zone2HeatingTempSettingMAX = isWaterTempControl ? 131 : 84;
                entity.Zone1CoolingTempSettingMIN = isWaterTempControl ? 45 : 64;
                entity.Zone1CoolingTempSettingMAX = isWaterTempControl ? 77 : 84;
                entity.Zone2CoolingTempSettingMIN = isWaterTempControl ? 45 : 64;
                entity.Zone2CoolingTempSettingMAX = isWaterTempControl ? 77 : 84;
            }
            return entity;
        }

        /// <summary>
        /// LANTALIA-LINK通信設定情報を初期化します。
        /// </summary>
        /// <param name="settings">設定情報</param>
        public static void InitializeLantaliaLinkSettingEntity(Settings settings)
        {
            // SFCM-4544 LANTALIA-LINK設定のデフォルト値を選択したマシンに合わせる
            var systemModelDefaultManager = new SystemModelDefaultManager();
            // The LANTALIA-LINK defaults depend on both the selected machine and the 128-group touch
            // controller setting. When no defaults exist for that combination, the current
            // LANTALIA-LINK values are left alone.
            var defaultSystemModelDefault = systemModelDefaultManager.GetSystemModelDefault(settings, true);
            var touchController128GroupSetting = settings.SystemSetting.TouchController128GroupSetting;
            var lantaliaLinkSettingEntity = defaultSystemModelDefault.GetLantaliaLinkSetting(touchController128GroupSetting);
            if (lantaliaLinkSettingEntity == null)
            {
                return;
            }
            // Values are assigned field by field into the existing LantaliaLinkSetting instance
            // rather than replacing it. Any reference to that object held elsewhere sees the new
            // values.
            settings.LantaliaLinkSetting.CommunicationErrorCount                 = lantaliaLinkSettingEntity.CommunicationErrorCount;                 // 通信異常判定回数
            settings.LantaliaLinkSetting.ResendCount                             = lantaliaLinkSettingEntity.ResendCount;                             // 再送回数
            settings.LantaliaLinkSetting.TransmissionProhibitedTime              = lantaliaLinkSettingEntity.TransmissionProhibitedTime;              // 送信禁止時間
            settings.LantaliaLinkSetting.IndoorCommand1Interval                  = lantaliaLinkSettingEntity.IndoorCommand1Interval;                  // 通常命令時間情報(InterCOMmand1Interval)
            settings.LantaliaLinkSetting.IndoorCommand1ContinuousInterval        = lantaliaLinkSettingEntity.IndoorCommand1ContinuousInterval;        // 通常命令連続時間情報(InterCOMmand1ContinuousInterval)
            settings.LantaliaLinkSetting.IndoorCommand2ContinuousInterval        = lantaliaLinkSettingEntity.IndoorCommand2ContinuousInterval;        // 状態問合せ命令連続時間情報(InterCOMmand2ContinuousInterval)
            settings.LantaliaLinkSetting.OutdoorSendableJudgeTime                = lantaliaLinkSettingEntity.OutdoorSendableJudgeTime;                // 規定時間内送信命令継続回数判定
            settings.LantaliaLinkSetting.OutdoorCommand1ContinuousInterval       = lantaliaLinkSettingEntity.OutdoorCommand1ContinuousInterval;       // 規定時間内送信命令継続時のインターバル時間情報
            settings.LantaliaLinkSetting.TransmissionProhibitSetting             = lantaliaLinkSettingEntity.TransmissionProhibitSetting;             // 送信禁止設定
        }

        /// <summary>
        /// 節電ガバナ情報の室内機情報を初期化します。
        /// </summary>
        /// <param name="indoor">室内機制御設定情報</param>
        /// <param name="equipment">機種保有情報</param>
        public static void InitializeDemandControlIndoorEntity(IndoorSetting indoor, EquipmentEntity equipment)
        {
            // The fixed defaults below are written only when DemandControlIndoor.Equals reports it
            // equal to a newly constructed DemandControlIndoorSetting, so a customised block keeps
            // its values.
            if (new DemandControlIndoorSetting().Equals(indoor.DemandControlIndoor))
            {
                indoor.DemandControlIndoor.MinLimitTemperatureForCoolingAndDry = 114;
                indoor.DemandControlIndoor.MaxLimitTemperatureForHeating = 122;
                indoor.DemandControlIndoor.ComfortType = DemandControlComfortType.Normal;
                indoor.DemandControlIndoor.MaxLimitIntakeTemperatureForCooling = 126;
                indoor.DemandControlIndoor.MinLimitIntakeTemperatureForHeating = 114;
                indoor.DemandControlIndoor.CutOffLevel = DemandControlCutOffLevel.Level1;
            }
            // Cooling and heating capacity are refreshed on every call, even when the defaults
            // above were skipped. A model and capacity number not found in equipment leaves them
            // unchanged.
            var indoorCapacity = equipment.GetIndoorCapacity(indoor.ModelType, indoor.CapacityNo);
            if (indoorCapacity != null)
            {
                indoor.DemandControlIndoor.CoolingCapacity = indoorCapacity.CoolingCapacity;
                indoor.DemandControlIndoor.HeatingCapacity = indoorCapacity.HeatingCapacity;
            }
        }

        /// <summary>
        /// 節電ガバナ情報の室外機情報を初期化します。
        /// </summary>
        /// <param name="outdoor">室外機制御設定情報</param>
        /// <param name="equipment">機種保有情報</param>
        /// <returns>節電ガバナ室外機情報</returns>
        public static DemandControlOutdoorSetting InitializeDemandControlOutdoorEntity(OutdoorSetting outdoor, EquipmentEntity equipment)
        {
            // A new entity is returned on every call. Its capacities stay at default when the
            // outdoor unit type and capacity number are not found.
            var entity = new DemandControlOutdoorSetting();
            var outdoorCapacity = equipment.GetOutdoorCapacity(outdoor.UnitType, outdoor.CapacityNo);
            if (outdoorCapacity != null)
            {
                entity.CoolingCapacity = outdoorCapacity.CoolingCapacity;
                entity.HeatingCapacity = outdoorCapacity.HeatingCapacity;
            }
            return entity;
        }

        /// <summary>
        /// コントロールモードを現在のテンプレートと任意のサーバー種別から再編集を行います。
        /// </summary>
        /// <param name="indoorSetting">室内機制御設定情報</param>
        /// <param name="outdoorSetting">室外機制御設定情報</param>
        /// <param name="serverType">サーバー種別選択項目</param>
        public static void ChangeControlMode(IndoorSetting indoorSetting, OutdoorSetting outdoorSetting, ServerTypes serverType)
        {
            // Only local-server types are adjusted. Every other server type leaves the indoor
            // control mode unchanged.
            if (serverType.IsLocalServer())
            {
                if (indoorSetting.IsMulti || indoorSetting.IsCustom)
                {
                    // This runs before the null check below, so RXYK multi or custom units lose
                    // Dry even when no outdoor unit is connected.
                    if (indoorSetting.ModelType == ModelTypes.RXYK)
                    {
                        //例外があるので再
                        indoorSetting.ControlLink.Mode.ModeDry = false;  //除湿設定不可能
                    }
                }
                // Without a connected outdoor unit, AUTO is not adjusted.
                if (outdoorSetting == null)
                {
                    return;
                }
                if (indoorSetting.IsMulti)
                {
                    // Single-unit VRF and building multi units turn AUTO off, while ZMV and YMM
                    // systems turn it on. Any other unit type keeps its current AUTO setting.
                    switch (outdoorSetting.UnitType)
                    {
                        case UnitTypes.VRF単連:
                        case UnitTypes.ビル用マルチ単連:
                            {
                                indoorSetting.ControlLink.Mode.ModeAuto = false;        // AUTO設定不可能
                                break;
                            }
                        case UnitTypes.ZMV系統:
                        case UnitTypes.YMM系統:
                            {
                                indoorSetting.ControlLink.Mode.ModeAuto = true;         // AUTO設定可能
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// コントロールモードを現在のテンプレートから接続室内機に再編集を行います。
        /// </summary>
        /// <param name="settings">システム設定情報</param>
        /// <param name="indoorSetting">室内機制御設定情報</param>
        public static void ChangeControlMode(Settings settings, IndoorSetting indoorSetting)
        {
            // The connected outdoor unit may be null. The overload called next handles that by
            // applying only the RXYK rule.
            var connectedOutdoorSetting = settings.OutdoorSettings.GetConnectedOutdoorSetting(indoorSetting);

            // コントロールモードを再編集
            ChangeControlMode(indoorSetting, connectedOutdoorSetting, settings.ServerType);
        }

        /// <summary>
        /// コントロールモードを現在のテンプレートから接続室内機に再編集を行います。
        /// </summary>
        /// <param name="settings">システム設定情報</param>
        /// <param name="outdoorSetting">室外機制御設定情報</param>
        public static void ChangeControlMode(Settings settings, OutdoorSetting outdoorSetting)
        {
            // Every indoor unit on this outdoor unit is adjusted with the same outdoor setting and
            // the settings' server type.
            foreach (var connectedIndoorSetting in settings.ZoneSetting.GetConnectedIndoorList(outdoorSetting, true))
            {
                // コントロールモードを再編集
                ChangeControlMode(connectedIndoorSetting, outdoorSetting, settings.ServerType);
            }
        }

        /// <summary>
        /// いずれかの機能IOにチャンネル機能None以外かを判定を行います。
        /// </summary>
        /// <param name="settings">システム設定情報</param>
        /// <returns>機能Noneがあるか</returns>
        public static bool HasNoFunctionChannel(Settings settings)
        {
            // Digital IO groups are checked before pulse groups, and the first hit returns true.
            // Because both sources are iterators, an unsupported system type throws only when
            // enumeration starts, and later groups are never built once a hit is found.
            foreach (var digitalIOInterface in GetUsingDigitalIOInterfaces(settings))
            {
                if (HasNoFunctionChannel(digitalIOInterface))
                {
                    return true;
                }
            }
            foreach (var pulseInterface in GetUsingPulseInterfaces(settings))
            {
                if (HasNoFunctionChannel(pulseInterface))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 指定されたDIOインターフェース或いはパルスインターフェースの設定に、チャンネル機能None以外かを判定を行います。
        /// </summary>
        /// <param name="relayInterfaces">リレーインターフェース</param>
        /// <returns>機能Noneがあるか</returns>
        private static bool HasNoFunctionChannel(RelayInterface[] relayInterfaces)
        {
            foreach (var relayInterface in relayInterfaces)
            {
                // Enumerable.All is true for an empty Channels array, so an interface with no
                // channels also counts as all-None.
                if (relayInterface.Channels.All(channel => channel.IOFunction == IOFunctions.None))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// システム形名No.を取得を行います。
        /// </summary>
        /// <param name="systemType">システム種別</param>
        /// <param name="serverType">サーバー種別選択項目</param>
        /// <param name="throwException">例外を返すか</param>
        /// <returns>システム形名No</returns>
        public static int GetSystemModelNo(SystemTypes systemType, ServerTypes serverType, bool throwException = true)
        {
            // A new CountryBmsManager is created on every call.
            var countryBmsManager = new CountryBmsManager();

            // システム設定マネージャー
            var bmsEntity = countryBmsManager.GetBmsEntity(systemType, serverType);
            // throwException chooses between two outcomes. A missing entry or a missing or
            // non-numeric DefaultModelNo option either throws ArgumentException or returns 0.
            if (bmsEntity == null && throwException)
            {
                // 対応しない設定
                throw new ArgumentException("対応するシステム設定が存在しません。");
            }
            if (bmsEntity == null)
            {
                return 0;
            }
            var defaultModelNoEntity = bmsEntity.Options.GetKeyValueEntity("DefaultModelNo");
            int defaultModelNo;
            // int.TryParse decides the result: an option value of "12" returns 12, while "12a" or
            // an empty value counts as missing.
            if (defaultModelNoEntity == null || !int.TryParse(defaultModelNoEntity.Value, out defaultModelNo))
            {
                if (!throwException)
                {
                    return 0;
                }
                throw new ArgumentException("対応するシステム設定にデフォルトのシステム形名Noが存在しません。");
            }
            return defaultModelNo;
        }

        /// <summary>
        /// デマンド室内機種別のコンボの選択肢をシステムに合わせて絞り込みます。
        /// </summary>
        /// <param name="settings">システム設定情報</param>
        /// <param name="targetComboBox">対象のコンボ</param>
        public static void ChangeDemandIndoorComboBox(Settings settings, BasicComboBox targetComboBox)
        {
            var bindings = new List<ResourceItem>();
            var filteredComboboxItem = new List<ResourceItem>();
            // When DataSource is not a List<ResourceItem>, bindings stays empty, so the combo is
            // left with an empty list.
            if (targetComboBox.DataSource is List<ResourceItem>)
            {
                bindings = (List<ResourceItem>)targetComboBox.DataSource;
            }
            foreach (ResourceItem item in bindings)
            {
                // The series checks run in order: Seemas, then 512 touch screen, then 128 touch
                // screen, then everything else. Only the first matching rule filters each item.
                if (settings.IsSeemasSeries())
                {
                    // Each item's Value must be convertible by Convert.ToInt32, or the loop
                    // throws.
                    var curruntDemandType = (DemandIndoorTypes)Convert.ToInt32(item.Value);
                    if (curruntDemandType == DemandIndoorTypes.MinSave || curruntDemandType == DemandIndoorTypes.BelowMid || curruntDemandType == DemandIndoorTypes.HalfSave)
                    {
                        continue;
                    }
                }
                else if (settings.Is512TouchScreen())
                {
                    var curruntDemandType = (DemandIndoorTypes)Convert.ToInt32(item.Value);
                    if (curruntDemandType == DemandIndoorTypes.MinSave || curruntDemandType == DemandIndoorTypes.BelowMid || curruntDemandType == DemandIndoorTypes.HalfSave)
                    {
                        continue;
                    }
                }
                else if (settings.Is128TouchScreen())
                {
                    var curruntDemandType = (DemandIndoorTypes)Convert.ToInt32(item.Value);
                    // The 128-group touch screen removes only MinSave.
                    if (curruntDemandType == DemandIndoorTypes.MinSave)
                    {
                        continue;
                    }
                }
                else
                {
                    var curruntDemandType = (DemandIndoorTypes)Convert.ToInt32(item.Value);
                    // All other systems remove GEATemperature, Capacity, AirconRate, BelowMid and
                    // HalfSave.
                    if (curruntDemandType == DemandIndoorTypes.GEATemperature || curruntDemandType == DemandIndoorTypes.Capacity ||
                        curruntDemandType == DemandIndoorTypes.AirconRate || curruntDemandType == DemandIndoorTypes.BelowMid || curruntDemandType == DemandIndoorTypes.HalfSave)
                    {
                        continue;
                    }
                }

                //対象外でない項目だけ追加
                filteredComboboxItem.Add(item);
            }
            // The filtered list replaces the DataSource. Calling this again filters the already
            // reduced list, so removed items do not come back.
            targetComboBox.DataSource = filteredComboboxItem;
        }

        /// <summary>
        /// 機器シリアル番号を採番を行います。
        /// </summary>
        /// <param name="settings">システム設定情報</param>
        /// <param name="equipment">機種保有情報</param>
        public static void NumberingObjectSerialNo(Settings settings, EquipmentEntity equipment)
        {
            // Each outdoor unit needs one serial per combined model, or one serial when it has
            // none. Its list is then filled, grown or trimmed to that count.
            foreach (var outdoor in settings.OutdoorSettings)
            {
                // The capacity must exist in equipment, because the next line reads CombinedModel
                // from it without a null check.
                var outdoorCapacity = equipment.GetOutdoorCapacity(outdoor.UnitType, outdoor.CapacityNo);
                // A capacity with three combined models needs three serials. One with an empty
                // CombinedModel needs one.
                var requiredCount = outdoorCapacity.CombinedModel.IsEmpty() ? 1 : outdoorCapacity.CombinedModel.Count;
                if (outdoor.ObjectSerialNoList.IsEmpty())
                {
                    // An empty list is filled from scratch. Each new number comes from
                    // GetFreeObjectSerialNo, which sees the numbers already added.
                    for (var i = 1; i <= requiredCount; i++)
                    {
                        outdoor.ObjectSerialNoList.Add(GetFreeObjectSerialNo(settings));
                    }
                    continue;
                }
                if (requiredCount > outdoor.ObjectSerialNoList.Count)
                {
                    // The list grows from its current count. With one serial and three required,
                    // two new numbers are appended.
                    for (var i = outdoor.ObjectSerialNoList.Count + 1; i <= requiredCount; i++)
                    {
                        outdoor.ObjectSerialNoList.Add(GetFreeObjectSerialNo(settings));
                    }
                    continue;
                }
                if (requiredCount < outdoor.ObjectSerialNoList.Count)
                {
                    // The list shrinks from the end. With four serials and two required, indexes 3
                    // and 2 are removed and the first two are kept.
                    for (var i = outdoor.ObjectSerialNoList.Count - 1; i >= requiredCount; i--)
                    {
                        outdoor.ObjectSerialNoList.RemoveAt(i);
                    }
                }
            }
            foreach (var indoor in settings.ZoneSetting.GetIndoorList())
            {
                // An indoor serial of 0 means none is assigned yet. Any nonzero serial is kept.
                if (indoor.ObjectSerialNo == 0)
                {
                    indoor.ObjectSerialNo = GetFreeObjectSerialNo(settings);
                }
            }
        }

        /// <summary>
        /// 過去の機種Noから新機種Noへバージョンアップするのを行います。
        /// </summary>
        /// <param name="parameter">保有設備情報</param>
        /// <param name="item">室外機設定アイテム</param>
        /// <param name="isSimpleMode">簡易設定モードか</param>
        public static void UpgradeOutdoorModel(Parameter parameter, OutdoorSetting item, bool isSimpleMode = false)
        {
            // 室外機情報
            var oldCapacity = parameter.LegacyEquipments.GetOutdoorCapacity(item.UnitType, item.CapacityNo);
            // The new family is ZRF when the old unit type has the ZRF flag. Otherwise it is UR
            // when it has the UR flag, and ATW for everything else.
            var newUnitType = oldCapacity.UnitType.HasFlag(UnitTypes.ZRF系統) ? UnitTypes.ZRF系統 : oldCapacity.UnitType.HasFlag(UnitTypes.UR系統) ? UnitTypes.UR系統 : UnitTypes.ATW系統;
            // A capacity with no combined models counts as one connection, so it only matches
            // candidates that also have none or exactly one.
            var oldConnections = oldCapacity.CombinedModel.Count == 0 ? 1 : oldCapacity.CombinedModel.Count;
            // Candidates are sorted by ascending horsepower, so FirstOrDefault below picks the
            // smallest that fits.
            var outdoorCapacities = parameter.CapacityEquipments.GetOutdoorModel(newUnitType).Capacity.OrderBy(x => x.HorsePower);
            // Simple mode takes the smallest general model regardless of size. Otherwise the old
            // 10 HP unit with two connections, among candidates 8 HP/2, 12 HP/2 and 14 HP/3,
            // becomes the 12 HP/2 model.
            var newCapacity = isSimpleMode
                ? outdoorCapacities.FirstOrDefault(x => x.IsGeneralModel)
                : outdoorCapacities.FirstOrDefault(x => (x.CombinedModel.Count == 0 ? 1 : x.CombinedModel.Count) == oldConnections && x.HorsePower >= oldCapacity.HorsePower);
            if (newCapacity == null)
            {
                // With no candidate found, ApplicationException is thrown without a message and
                // the item is left unchanged.
                throw new ApplicationException();
            }
            item.ModelName = newCapacity.Name;
            // CombinatedModel takes the first combined model's name, or the capacity's own name
            // when it has none.
            item.CombinatedModel = newCapacity.CombinedModel.FirstOrDefault() ?? newCapacity.Name;
            item.CapacityNo = newCapacity.No;
            item.UnitType = newCapacity.UnitType;
            item.LantaliaLinkDecisionType = newCapacity.LantaliaLinkDecisionType;
        }

        /// <summary>
        /// 過去の機種Noから新機種Noへバージョンアップするのを行います。(ルーム室内機)
        /// </summary>
        /// <param name="parameter">保有設備情報</param>
        /// <param name="item">室内機制御設定情報</param>
        /// <param name="isSimpleMode">簡易設定モードか</param>
        /// <param name="outdoorUnitNo">置き換えた能力の接続室外機番号</param>
        public static void UpgradeIndoorModel(Parameter parameter, IndoorSetting item, bool isSimpleMode, out int outdoorUnitNo)
        {
            // Multi indoor units use the "FSXN1Q" filter name unless their model type is
            // wall-mounted. Other indoor units take the filter name from their model type.
            var filterName = item.IsMulti ? "FSXN1Q" : item.ModelType.GetFilterName();
            if (filterName == "FSXN1Q" && item.ModelType.GetFilterName() == "FXSN1Q") // 室内機が壁据え付け(FXSN1Q)のとき、筐体機種が"FSXN1Q"のままだとメンテナンス対応のマシンに差し替わらないので無理やり変換
            {
                filterName = "FXSN1Q";
            }
            // Multi units search the ZRF, ZMV and YMM families. Other units search only
            // residential RAC.
            var units = item.IsMulti
                ? new UnitTypes[] { UnitTypes.ZRF系統, UnitTypes.ZMV系統, UnitTypes.YMM系統 }
                : new[] { UnitTypes.Residential_RAC };
            if (item.IsHeatExchanger())
            {
                // Heat exchangers also search the residential room-index family.
                units = units.Append(UnitTypes.Residential_RoomIndex).ToArray();
            }
            // filterComparer holds the legacy catalogue and targetComparer the current one. Both
            // are narrowed to the same model type, families and mode.
            var filterComparer = parameter.LegacyEquipments.GetIndoorModel(item.ModelType, units, isSimpleMode);
            var targetComparer = parameter.CapacityEquipments.GetIndoorModel(item.ModelType, units, isSimpleMode);
            // The old capacity is looked up in the legacy catalogue first. If it is missing or has
            // a different model type, the current catalogue is searched with the model type
            // required.
            var oldCapacity = filterComparer.FirstOrDefault(x => x.No == item.CapacityNo && x.Name.HasKeyIndexOf(filterName));
            if (oldCapacity == null || oldCapacity.ModelType != item.ModelType)
            {
                oldCapacity = targetComparer.FirstOrDefault(x => x.No == item.CapacityNo && x.Name.HasKeyIndexOf(filterName) && x.ModelType == item.ModelType);
            }
            if (oldCapacity == null)
            {
                throw new ApplicationException(Resources.汎用機非対応);
            }
            // There are three fallbacks. First comes the smallest current standard model in the
            // old capacity's family with at least its horsepower and the same custom combination.
            // Next is the same search in the legacy catalogue. Last, among current standard models
            // with enough horsepower in any listed family, the first general model is taken, with
            // no custom-combination check.
            var newCapacity = targetComparer.Where(x => x.IsCapacityModel && units.Any(t => oldCapacity.UnitType.HasFlag(t)) && x.Name.HasKeyIndexOf(filterName)).OrderBy(x => x.HorsePower)
                .FirstOrDefault(x => x.IsStandardModel && x.HorsePower >= oldCapacity.HorsePower && x.CustomCombination == oldCapacity.CustomCombination) ?? filterComparer.Where(x => x.IsCapacityModel && units.Any(t => oldCapacity.UnitType.HasFlag(t)) && x.Name.HasKeyIndexOf(filterName)).OrderBy(x => x.HorsePower)
                    .FirstOrDefault(x => x.IsStandardModel && x.HorsePower >= oldCapacity.HorsePower && x.CustomCombination == oldCapacity.CustomCombination) ?? targetComparer.Where(x => x.IsStandardModel && units.Any(t => x.UnitType.HasFlag(t)) && x.HorsePower >= oldCapacity.HorsePower && x.Name.HasKeyIndexOf(filterName)).OrderBy(x => x.HorsePower).FirstOrDefault(x => x.IsGeneralModel && units.Any(t => x.UnitType.HasFlag(t)));
            if (newCapacity == null)
            {
                throw new ApplicationException(Resources.汎用機非対応);
            }
            // outdoorUnitNo is assigned only on success. Both failure paths throw before reaching
            // it.
            item.UpdateIndoorModel(newCapacity);
            outdoorUnitNo = newCapacity.OutdoorNo;
        }

        /// <summary>
        /// 汎用DI/DO ，パルス入出力 の 全機能設定取得
        /// </summary>
        /// <param name="settings">システム設定情報</param>
        /// <returns>汎用DI/DOの設定</returns>
        private static IEnumerable<RelayInterface[]> GetUsingDigitalIOInterfaces(Settings settings)
        {
            // As an iterator this body runs lazily. The switch and its exception run on the first
            // MoveNext, not when the method is called.
            switch (settings.SystemType)
            {
                //汎用DI/DO-汎用DI/DO-1
                case SystemTypes.TouchScreen128:        //128グループタッチスクリーン
                case SystemTypes.BC:                    //PCR/バイオ
                    {
                        // The built-in IO interfaces are merged into one interface. That interface
                        // is yielded only when the controller's built-in IO is allowed.
                        if (settings.SystemSetting.ControllerBuiltInIO == Permissions.Allowed)
                        {
                            yield return new RelayInterface[] { MergeBuildInDigitalIO(settings) };
                        }
                        // The first IOKitCount kits are taken. GetRange throws if IOKitCount
                        // exceeds the kits in the list.
                        yield return settings.IOKitSettings
                            .GetRange(0, settings.SystemSetting.IOKitCount)
                            .ConvertAll(ioKid => (RelayInterface)ioKid)
                            .ToArray();
                        // The controller's interfaces are trimmed to DigitalIOCount through
                        // ArrayTake.
                        yield return ArrayTake(settings.ControllerSetting.DigitalIOInterface, settings.ControllerSetting.DigitalIOCount);
                        break;
                    }
                case SystemTypes.BNIF:                   //BNIF
                case SystemTypes.Compliant:              //Compliant
                case SystemTypes.BNIFRMCS:               //BNIF小型アダプタ
                case SystemTypes.BCRMCS:                 //PCR/バイオ小型アダプタ
                case SystemTypes.CCTLRMCSMALL:           //一発くん小型アダプタ
                    {
                        // Adapters, BNIF and Compliant have one group: the compliant interfaces
                        // trimmed to their DigitalIOCount.
                        yield return ArrayTake(settings.CompliantSetting.DigitalIOInterface, settings.CompliantSetting.DigitalIOCount);
                        break;
                    }
                case SystemTypes.BACnet:                    //BACnetゲートウェイ
                    {
                        // Server 0 is skipped. Servers 1 to GatewayCount are used, so
                        // ServerSettings needs at least GatewayCount + 1 entries.
                        foreach (var serverSetting in settings.ServerSettings
                            .GetRange(1, settings.SystemSetting.GatewayCount))
                        {
                            yield return ArrayTake(serverSetting.DigitalIOInterface, serverSetting.DigitalIOCount);
                        }
                        break;
                    }
                default:
                    throw new InvalidOperationException("対応しないシステム種別が指定されました。");
            }
        }

        /// <summary>
        /// パルス入出力 全機能設定取得
        /// </summary>
        /// <param name="settings">システム設定情報</param>
        /// <returns>パルス入出力の設定</returns>
        private static IEnumerable<RelayInterface[]> GetUsingPulseInterfaces(Settings settings)
        {
            switch (settings.SystemType)
            {
                // Each server yields one group. In Japan every group comes from the controller's
                // built-in pulse array, trimmed to that server's PulseCount.
                case SystemTypes.TouchScreen128:
                    //パルス  -1
                    foreach (var serverSetting in settings.ServerSettings)
                    {
                        if (settings.CountryType.IsJapan())
                        {
                            // 日本は開発要望よりインターフェース設定は固定
                            yield return ArrayTake(settings.ControllerBuildInSetting.PulseInterface, serverSetting.PulseCount);
                        }
                        else
                        {
                            yield return ArrayTake(serverSetting.PulseInterface, serverSetting.PulseCount);
                        }
                    }
                    break;
                case SystemTypes.BC:
                    //パルス  -1
                    foreach (var serverSetting in settings.ServerSettings)
                    {
                        // BC always uses each server's own pulse interfaces, whatever the country
                        // type.
                        yield return ArrayTake(serverSetting.PulseInterface, serverSetting.PulseCount);
                    }
                    break;
                case SystemTypes.CCTLRMCSMALL:      //一発くん小型アダプタ
                case SystemTypes.BCRMCS:            //PCR/バイオ小型アダプタ
                case SystemTypes.BNIF:              //BNIF
                case SystemTypes.Compliant:         //Compliant
                case SystemTypes.BNIFRMCS:              //BNIF小型アダプタ
                    {
                        // The compliant pulse interfaces are trimmed to their PulseCount.
                        yield return ArrayTake(settings.CompliantSetting.PulseInterface, settings.CompliantSetting.PulseCount);
                        break;
                    }
                case SystemTypes.BACnet:           //BACnetゲートウェイ
                    {
                        foreach (var serverSetting in settings.ServerSettings
                            .GetRange(1, settings.SystemSetting.GatewayCount))
                        {
                            // This uses the same server range as the digital IO groups: index 1
                            // through GatewayCount.
                            yield return ArrayTake(serverSetting.PulseInterface, serverSetting.PulseCount);
                        }
                        break;
                    }
                default:
                    throw new InvalidOperationException("対応しないシステム種別が指定されました。");
            }
        }

        /// <summary>
        /// 内蔵IOを結合したリレーインターフェースを生成します
        /// </summary>
        /// <param name="settings">設定</param>
        /// <returns>汎用DI情報</returns>
        private static RelayInterface MergeBuildInDigitalIO(Settings settings)
        {
            // All built-in interfaces' channels are concatenated in order. Two interfaces with
            // four channels each give one interface with eight.
            List<Channel> channels = new List<Channel>();
            foreach (var relayInterface in settings.ControllerBuildInSetting.IOInterface)
            {
                channels.AddRange(relayInterface.Channels);
            }
            return new RelayInterface() { Channels = channels.ToArray() };
        }

        /// <summary>
        /// 汎用DI配列から指定した分だけ抜き取る
        /// </summary>
        /// <typeparam name="T">要素の型</typeparam>
        /// <param name="source">元の配列</param>
        /// <param name="length">抜き取る要素数</param>
        /// <returns>抜き取った配列</returns>
        private static T[] ArrayTake<T>(T[] source, int length)
        {
            // This copies the first length elements into a new array. A length larger than the
            // source makes Array.Copy throw ArgumentException, and a negative one fails at the
            // allocation.
            T[] destinationArray = new T[length];
            Array.Copy(source, destinationArray, length);
            return destinationArray;
        }

        /// <summary>
        /// いまnoメモリ機能から空きのあるNoを見つける
        /// </summary>
        /// <param name="settings">設定情報</param>
        /// <returns>空きNo</returns>
        static int GetFreeObjectSerialNo(Settings settings)
        {
            // While LastObjectSerialNo is below the maximum, it is advanced and returned: with
            // last 41 and maximum 100 the result is 42. From the maximum on, the lowest unused
            // number is searched instead.
            int maxObjectSerialNo = ConstUtility.GetMaxObjectSerialNo();
            if (settings.OptionSetting.LastObjectSerialNo < maxObjectSerialNo)
            {
                settings.OptionSetting.LastObjectSerialNo += 1;
                return settings.OptionSetting.LastObjectSerialNo;
            }
            // Every outdoor serial and every positive indoor serial counts as used. Callers store
            // each returned number at once, so the next search sees it.
            var alreadyUsingIds = new List<int>();
            foreach (var outdoor in settings.OutdoorSettings)
            {
                if (outdoor.ObjectSerialNoList.Any())
                {
                    alreadyUsingIds.AddRange(outdoor.ObjectSerialNoList);
                }
            }
            foreach (var indoor in settings.ZoneSetting.GetIndoorList())
            {
                if (indoor.ObjectSerialNo > 0)
                {
                    alreadyUsingIds.Add(indoor.ObjectSerialNo);
                }
            }
            // The search runs from 1 up to the maximum and does not change LastObjectSerialNo, so
            // later calls search again.
            for (int i = 1; i <= maxObjectSerialNo; i++)
            {
                if (!alreadyUsingIds.Contains(i))
                {
                    return i;
                }
            }
            // 0 is returned when every number up to the maximum is taken. An indoor unit then
            // stays at 0, which NumberingObjectSerialNo treats as unassigned.
            return 0;
        }

        /// <summary>
        /// 節電ガバナのシステム種別初期化を行います。(SEEMASシリーズ)
        /// </summary>
        /// <param name="settings">システム設定情報</param>
        private static void InitializeDemandControlSettings(Settings settings)
        {
            // Only SeemasII settings get these defaults. Every other system leaves
            // DemandControlSetting unchanged.
            if (!settings.IsSeemasII())
            {
                return;
            }
            // These are fixed values written straight into DemandControlSetting. None of them
            // depends on another setting.
            settings.DemandControlSetting.AirConditionerElectricityRate = 95; // エアコン電力使用率
            settings.DemandControlSetting.StartControlElectricityRate = 95; // 制御開始電力使用率
            settings.DemandControlSetting.TimeSynchronization = TimeSynchronizationMethod.Automatic; // 時刻同期方法
            settings.DemandControlSetting.PulseWeight = 1; // パルス重み
            settings.DemandControlSetting.PowerTarget = 500; // 目標パワー
            settings.DemandControlSetting.PowerCutOff = 250; // CUTOFFパワー
            settings.DemandControlSetting.PowerNightCutOff = 250; // CUTOFFパワー(ナイト)
            settings.DemandControlSetting.PowerOther = 250; // その他パワー
            settings.DemandControlSetting.PowerNightOther = 250; // その他パワー(ナイト)
            settings.DemandControlSetting.PowerControlStartTime = 1; // 開始時間
            settings.DemandControlSetting.PowerControlNightStartTime = 36; // 開始時間(ナイト)
            settings.DemandControlSetting.PowerControlType = DemandControlPowerControlType.ValidTime; // 時間制御方法
            settings.DemandControlSetting.PowerControlEndTime = 48; // 終了時間
            settings.DemandControlSetting.AllowedCutOffLevel = Permissions.NotAllowed; // CutOff度
        }

        #endregion メソッド
    }
}
