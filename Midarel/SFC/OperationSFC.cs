using VALRIVIA.Framework.Attribute;

namespace Midarel.SFC
{
    /// <summary>
    /// SFC 管理之操作類型
    /// </summary>
    public enum OperationSFC
    {
        /// <summary>上傳作業</summary>
        Upload,
        /// <summary>瞬間值下載作業</summary>
        PulseDownload,
        /// <summary>設定與排程檔下載作業</summary>
        SettingDownload,
        /// <summary>SFC 管理 - 上傳機密操作</summary>
        UploadSecret,
        /// <summary>SFC 管理 - 啟始化作業</summary>
        Initialize,
        /// <summary>SFC 管理 - 刪除作業</summary>
        Truncate,
        /// <summary>SFC 管理 - 更新作業</summary>
        Update,
        /// <summary>SFC 管理 - 備份作業</summary>
        Backup,
        /// <summary>SFC 管理 - 還原作業</summary>
        Restore,
        /// <summary>SFC 管理 - 下載作業</summary>
        Download,
        /// <summary>SFC 管理 - 瞬間值下載指定檔案作業</summary>
        DownloadSpecificFile,
        /// <summary>SFC 管理 - 更新型態2作業</summary>
        UpdatePattern2,
        /// <summary>SFC 管理 - OS更新結果檔下載</summary>
        DownloadOSUpdateResultFile,
        /// <summary>SFC 管理 - SP版本檢查</summary>
        GetVersion,
        /// <summary>SFC 管理 - SFC服務重新開機</summary>
        Reboot,
        /// <summary>SFC 管理 - OS更新</summary>
        OSUpdate,
        /// <summary>SFC 管理 - 資料管理備份作業</summary>
        DataManagementBackup,
        /// <summary>SFC 管理 - 資料管理還原作業</summary>
        DataManagementRestore,
        /// <summary>SFC 管理 - 物件搜尋記錄下載作業 (BACnet)</summary>
        Searchobjectlogdownload,
        /// <summary>初期化ツール - フルバックアップ（装置のデータ一式をバックアップ先へ受け取る）</summary>
        FullBackup,
        /// <summary>初期化ツール - OS アップグレード</summary>
        OSUpgrade,
        /// <summary>初期化ツール - OS アップグレード（もう一方のパターン）</summary>
        AdvantechOSUpgrade,
        /// <summary>初期化ツール - ソフトウェアのバージョン確認</summary>
        ShowSoftwareVersion,
    };
}
