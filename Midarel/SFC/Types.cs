/*
 * Declares the shared enumerations: byte order, event kinds and field information kinds. It also
 * declares the firmware-update step and result codes that FirmwareUpdateProgressData reads from
 * received frames, and the network-standard values that DiscoveryResult passes to DeviceInterface.
 */
namespace Midarel.SFC
{
    /// <summary>
    /// バイトオーダーを定義する列挙子
    /// </summary>
    public enum ByteOrders
    {
        /// <summary>
        /// Intel and Motorola are the usual names for little-endian and big-endian order.
        /// </summary>
        Intel,
        Motorola
    }

    /// <summary>
    /// イベントの種類を定義する列挙子
    /// 【機能仕様】 SIG01-018
    /// </summary>
    public enum EventType
    {
        /// <summary>
        /// Members take implicit values counted from 0 in declaration order, so inserting one in
        /// the middle renumbers every later member.
        /// </summary>
        ManualBackupStart,
        ManualBackupSuccess,
        ManualBackupFailure,
        AutomaticBackupStart,
        AutomaticBackupSuccess,
        AutomaticBackupFailure,
        AutomaticBackupCancel,
        RestoreStart,
        RestoreSuccess,
        RestoreFailure,
        SettingChange,
        SettingAppend,
        SettingDelete,
        SettingFailure,
        MissingDailyFile,
        MissingMonthlyFile,
        MissingManualFile,
        TimeOverNotification,
        UploadStart,
        UploadSuccess,
        UploadFailure,
        PulseDownloadStart,
        PulseDownloadComplete,
        PulseDownloadError,
        SettingDownloadStart,
        SettingDownloadComplete,
        SettingDownloadError,
        InitializeStart,
        InitializeSuccess,
        InitializeFailure,
        TruncateStart,
        TruncateSuccess,
        TruncateFailure,
        UpdateStart,
        UpdateSuccess,
        UpdateFailure,
        BackupStart,
        BackupSuccess,
        BackupFailure,
        CancelableOperationStart,
        CancelableOperationComplete,
        UpdateTotalSize,
        UpdateTraffic,
        DownloadStart,
        DownloadSuccess,
        DownloadFailure,
        GetVersionStart,
        GetVersionSuccess,
        GetVersionFailure,
        RebootStart,
        RebootSuccess,
        RebootFailure,
        /// <summary>
        /// コントローラーがファームウエアを書き込み始める（スクリプトの Echo が知らせ、進捗の受信を始める合図）。
        /// </summary>
        FirmwareUpdateStart
    }

    public enum FieldInformationType
    {
        FieldName,
        FieldType
    }

    public enum FirmwareUpdateProcessResult
    {
        /// <summary>
        /// FirmwareUpdateProgressData.Result yields None when byte 6 of the frame is missing.
        /// </summary>
        None = -1,
        /// <summary>
        /// Aboard is the result until a progress frame with a result arrives (the update was cut off).
        /// </summary>
        Aboard = -2,
        /// <summary>
        /// Values from 0 upward are compared against the byte read from index 6 of a progress
        /// frame.
        /// </summary>
        Success = 0,
        NoNeedUpgrade = 1,
        ErrorReadFile = 10,
        ErrorFileFormat = 11,
        ErrorDeleteFile = 12,
        ErrorPortUDP = 20,
        ErrorPortCOM = 21,
        ErrorBeforeReadVersion = 22,
        ErrorAfterReadVersion = 23,
        ErrorFailInitialize = 24,
        ErrorFailSetData = 25,
        ErrorFailWrite = 26,
        ErrorVersionNotChange = 30,
        ErrorUnknown = 0xFFFF
    }

    public enum FirmwareUpdateProcessStep
    {
        /// <summary>
        /// ProcessStep yields None for a missing byte 5, and StepPercentage reports 1 for it.
        /// </summary>
        None = 0x00,
        BeforeCheckVersion = 0x01,
        ReadUpdateFile = 0x02,
        WriteUpdate = 0x03,
        AfterCheckVersion = 0x04,
        /// <summary>
        /// Finished is the largest member, so it becomes LastStep, the divisor in StepPercentage;
        /// adding a larger member would lower every percentage. Receiving Finished also ends
        /// FirmwareUpdateProgressReceiver's listening.
        /// </summary>
        Finished = 0x05
    }

    // It must use the same enumerated type as the definition in discovery protocol.
    public enum NetworkStandard
    {
        /// <summary>
        /// DiscoveryResult passes Ethernet and WiFi to DeviceInterface, each together with the same
        /// reply buffer.
        /// </summary>
        None = 0,
        Ethernet = 1,
        WiFi = 2
    }
}
