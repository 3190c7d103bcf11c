/*
 * Enumerations for connection, event, demand-control, group, model and allowed-control settings;
 * they hold no behavior, only values that other code reads or casts.
 */
using System;

namespace Midarel.SFC {
    /// <summary>PI/Tab に対応するコネクション種別を表します。</summary>
    [Flags]
    public enum ConnectionMethodType {
        /// <summary>
        /// Under Flags, FTP and Telnet are separate bits, so 3 means both and 0 means neither.
        /// </summary>
        None = 0,

        FTP = 1,

        Telnet = 2
    }

    /// <summary>
    /// ControlObject.Event
    /// 制御対象機器にある各種番地の状態ごとに異なるイベント種別を定義
    /// </summary>
    public enum ControlObjectEventTypes {
        /// <summary>
        /// The attribute values differ from the implicit ordinals 0, 1 and 2, so a plain cast and a
        /// read of the attribute give different numbers, for example 0 versus 4 for NORMAL.
        /// </summary>
        [VALRIVIA.Framework.Attribute.ValueAttribute(4)]
        NORMAL,

        [VALRIVIA.Framework.Attribute.ValueAttribute(1)]
        OFFNORMAL,

        [VALRIVIA.Framework.Attribute.ValueAttribute(2)]
        FAULT
    }

    /// <summary>室内許可制御内容設定画面の内容設定をする制御内容を選択時のデータの扱いを定義</summary>
    public enum ControlInputSettingTypes {
        None,

        Setting
    }

    /// <summary>
    /// 室内機側制御内容の制御モードの扱いを定義
    /// LGWANではオンオフの判定に使用
    /// </summary>
    public enum DemandIndoorTypes {
        /// <summary>
        /// Starting at -1 makes DemandStop 0 through MinSave 3, and BelowMid, though declared last
        /// among these, is 4, next after MinSave; ThermoOff restarts at 10 so its variants run 11
        /// to 14, and SendAir's two followers are 21 and 22.
        /// </summary>
        None = -1,

        DemandStop,

        MaxSave,

        HalfSave,

        MinSave,

        ThermoOff = 10,

        ThermoOff10sec,

        ThermoOff20sec,

        ThermoOff30sec,
        ThermoOff60sec,

        SendAir = 20,

        /// <summary>室内機停止及びリモコン運転禁止</summary>
        StopAndDisableRemoteRun,

        /// <summary>室内機送風及びリモコン運転モード禁止</summary>
        FlowAndDisableRemoteMode,

        RunForbid = 30,

        /// <summary>中間以下の省エネ</summary>
        BelowMid = 4,

        /// <summary>GEA 温度</summary>
        GEATemperature = 40,

        /// <summary>能力</summary>
        Capacity = 41,

        /// <summary>エアコン電力使用率</summary>
        AirconRate = 42
    }

    /// <summary>
    /// 室外機側制御内容の制御モードの扱いを定義
    /// LGWANではオンオフの判定に使用
    /// </summary>
    public enum DemandOutdoorTypes {
        /// <summary>
        /// Each rate member's value equals its number, so casting DemandRate70 gives 70.
        /// </summary>
        None = -1,

        DemandRate0 = 0,

        DemandRate60 = 60,

        DemandRate70 = 70,

        DemandRate80 = 80,

        DemandRate90 = 90
    }

    /// <summary>ポーリングタイマーの発報を行うか否かの定義</summary>
    public enum ExistPolling {
        /// <summary>
        /// Yes is 0, so a default-initialized ExistPolling is Yes.
        /// </summary>
        Yes,

        No
    }

    /// <summary>群の種類を表します。</summary>
    public enum GroupTypes {
        /// <summary>個別</summary>
        Individual,

        /// <summary>親</summary>
        Parent,

        /// <summary>子</summary>
        Child
    }

    /// <summary>室内機の機種区分を表します。</summary>
    public enum IndoorModelTypes {
        /// <summary>マルチ</summary>
        Multi,

        /// <summary>カスタム</summary>
        Custom,

        /// <summary>パッケージ</summary>
        Package,

        /// <summary>その他</summary>
        Other
    }

    /// <summary>
    /// Each member is a distinct power of two, so OperationMode | Temperature is 3 and each bit can
    /// be tested on its own.
    /// </summary>
    [Flags]
    public enum AllowControlModels {
        None = 0,

        /// <summary>運転モード</summary>
        OperationMode = 1,

        /// <summary>温度</summary>
        Temperature = 2,

        /// <summary>風向</summary>
        AirDirection = 4,

        /// <summary>風量(シングル)</summary>
        AirCapacitySingle = 8,

        /// <summary>風量(マルチ)</summary>
        AirCapacityMulti = 16,

        /// <summary>換気状態</summary>
        VentilationStatus = 32,

        /// <summary>換気風量</summary>
        VentilationCapacity = 64,

        /// <summary>換気モード</summary>
        VentilationMode = 128
    }
}
