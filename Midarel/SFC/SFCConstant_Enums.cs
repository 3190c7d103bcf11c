namespace Midarel.SFC
{
    /// <summary>
    /// 保密模式可視範圍
    /// </summary>
    public enum SecretModeLevel
    {
        /// <summary>
        /// Zero is the default for an unset field, so unconfigured data reads as no secret level.
        /// </summary>
        None = 0,
        Level1 = 1,
        Level2 = 2,
        Level3 = 3
    }

    /// <summary>
    /// 分戶使用設定類型
    /// </summary>
    public enum SettingCategory
    {
        /// <summary>
        /// Zero marks a setting that is neither outdoor nor indoor.
        /// </summary>
        None = 0,
        /// <summary>室外</summary>
        Outdoor = 1,
        /// <summary>室內</summary>
        Indoor = 2
    }

    /// <summary>
    /// USB 輸出類型
    /// </summary>
    public enum UsbOutputTypes
    {
        /// <summary>平常輸出</summary>
        Usually = 0,

        /// <summary>保密輸出(包含所有耗能設備)</summary>
        AllFile = 1
    }

    /// <summary>
    /// 驗證類型
    /// </summary>
    public enum ValidType
    {
        /// <summary>
        /// Zero means no validation, so an unset ValidType skips checks.
        /// </summary>
        None = 0,

        /// <summary>驗證不受保密設定影響</summary>
        Always,

        /// <summary>保密設定下才驗證, 非保密模式不驗證</summary>
        SecretOnly
    }

    /// <summary>
    /// 區域名稱項目設定
    /// </summary>
    public enum ZoneNameItems
    {
        /// <summary>樓層</summary>
        Floor = 0,

        /// <summary>租戶(月報)</summary>
        MonthlyReportTenant = 1,

        /// <summary>租戶(一般項目)</summary>
        Tenant = 2,

        /// <summary>區域</summary>
        Area = 3
    }
}
