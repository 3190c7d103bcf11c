namespace Midarel.Json.Entity
{
    /// <summary>
    /// ゾーン名称設定
    /// </summary>
    public class ZoneNameSetting
    {

        #region プロパティ

        /// <summary>
        /// フロア名称 プロパティ
        /// </summary>
        public ZoneNameCollection FloorNames { get; set; } = new ZoneNameCollection();

        /// <summary>
        /// テナント名称 プロパティ
        /// </summary>
        public ZoneNameCollection TenantNames { get; set; } = new ZoneNameCollection();

        /// <summary>
        /// エリア名 プロパティ
        /// </summary>
        public ZoneNameCollection AreaNames { get; set; } = new ZoneNameCollection();

        /// <summary>
        /// 月報テナント情報 プロパティ
        /// </summary>
        public ZoneNameCollection MonthlyReportTenants { get; set; } = new ZoneNameCollection();

        #endregion

    }
}
