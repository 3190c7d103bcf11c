/*
 * Report entry carrying a last pulse count and a setting value, with a constructor that sets the
 * inherited ReportType.
 */
namespace Midarel.Entity
{
    public class LastPulseEntity : ReportEntity
    {
        #region フィールド、プロパティ

        /// <summary>
        /// 電力量最終パルス数
        /// </summary>
        public long PulseCount { get; set; }

        /// <summary>
        /// 電力量計設定値
        /// </summary>
        public long SettingType { get; set; }

        #endregion

        public LastPulseEntity() : base() { }

        public LastPulseEntity(ReportType reportType)
        {
            this.ReportType = reportType;
        }
    }
}
