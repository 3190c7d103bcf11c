using VALRIVIA.Framework.Attribute;

namespace Midarel.SFC
{
    /// <summary>
    /// 刪除群組列舉資料型態
    /// 1.設定
    /// 2.排程
    /// 3.警報設定
    /// 4.報表設定
    /// 5.更新記錄
    /// 6.趨勢記錄
    /// 7.操作記錄
    /// 8.圖示設定
    /// </summary>
    [System.Flags]
    public enum TruncateGroup
    {
        /// <summary>[沒有]</summary>
        [Value(null)]
        None = 0,
        /// <summary>[設定資料]</summary>
        [Value("truncate_setting")]
        Setting = 1,
        /// <summary>[排程資料]</summary>
        [Value("truncate_schedule")]
        Schedule = 2,
        /// <summary>[警報設定資料]</summary>
        [Value("truncate_alarm")]
        Alarm = 4,
        /// <summary>[報表設定資料]</summary>
        [Value("truncate_report")]
        Report = 8,
        /// <summary>[更新記錄資料]</summary>
        [Value("truncate_update")]
        Update = 16,
        /// <summary>[趨勢記錄資料]</summary>
        [Value("truncate_trend")]
        Trend = 32,
        /// <summary>[操作記錄資料]</summary>
        [Value("truncate_history")]
        History = 64,
        /// <summary>[圖示設定資料]</summary>
        [Value("truncate_icon")]
        Icon = 128,
        /// <summary>[還原記錄資料]</summary>
        [Value("truncate_restore")]
        Restore = 256,
        /// <summary>[其他資料]</summary>
        [Value("truncate_other")]
        Other = 1024,
        /// <summary>[佈局資料]</summary>
        [Value("truncate_layout")]
        Layout = 2048,
        /// <summary>[位置資料]</summary>
        [Value("truncate_position")]
        Position = 4096,
        /// <summary>[控制器備份資料]</summary>
        [Value("truncate_controller_backup")]
        ControllerBackup = 8192,
        /// <summary>[上傳設定資料]</summary>
        [Value("truncate_upload_setting")]
        UploadSetting = 16384,
        /// <summary>[上傳其他資料]</summary>
        [Value("truncate_upload_other")]
        UploadOther = 32768,
        /// <summary>[更新型態2]</summary>
        [Value("truncate_update_pattern2")]
        UpdatePattern2 = 65536,
        /// <summary>[控制器記錄資料]</summary>
        [Value("truncate_controller_log")]
        ControllerLog = 131072,
        /// <summary>[資料管理還原記錄]</summary>
        [Value("truncate_data_restore")]
        DataManagementRestore = 262144,
        /// <summary>[初期化で消す設定ファイル一式] 設定、アップロードした設定とその他のファイル</summary>
        InitializeSet = Setting | UploadSetting | UploadOther,
        /// <summary>[リストアで戻すデータ一式] トレンドを除く利用者のデータ</summary>
        RestoreSet = Setting | Schedule | Alarm | Report | Update | History | Icon | Other | Layout | Position,
        /// <summary>[OS アップグレードで消すデータ] 更新記録</summary>
        OSUpgrade = Update,
        /// <summary>[OS アップグレード（もう一方のパターン）で消すデータ] 更新パターン2の記録</summary>
        OSUpgradeAsAdvantech = UpdatePattern2,
        /// <summary>[データ管理でリストアするデータ一式] スケジュール、警報、報表、操作記録</summary>
        DataManagementSet = Schedule | Alarm | Report | History,
    }
}
