namespace Midarel.Entity
{
    /// <summary>
    /// Run counters for one unit in a group and tenant: starts, run time, and time counters for two
    /// compressors.
    /// </summary>
    public class OperationEntity : ReportEntity
    {
        #region フィールド、プロパティ

        /// <summary>
        /// グループNo
        /// </summary>
        public int GroupNo { get; set; }

        /// <summary>
        /// テナントNo
        /// </summary>
        public int TenantNo { get; set; }

        /// <summary>
        /// 起動回数
        /// </summary>
        public long OnOffCount { get; set; }

        /// <summary>
        /// 稼動時間
        /// </summary>
        public long OperationTime { get; set; }

        /// <summary>
        /// インバーター圧縮機運転時間
        /// </summary>
        public long InOperationHours { get; set; }

        /// <summary>
        /// インバーター圧縮機相当時間
        /// </summary>
        public long InCompressorEquivalent { get; set; }

        /// <summary>
        /// インバーターファン運転時間
        /// </summary>
        public long InFanEquivalent { get; set; }

        /// <summary>
        /// モータアンローダー時間
        /// </summary>
        public long InIndoorHeaterHours { get; set; }

        /// <summary>
        /// 外部入力ロード時間
        /// </summary>
        public long InOutdoorHeaterHours { get; set; }

        /// <summary>
        /// インバーター圧縮機運転時間(2台目)
        /// </summary>
        public long OutOperationHours { get; set; }

        /// <summary>
        /// インバーター圧縮機相当時間(2台目)
        /// </summary>
        public long OutCompressorEquivalent { get; set; }

        /// <summary>
        /// インバーターファン運転時間(2台目)
        /// </summary>
        public long OutFanEquivalent { get; set; }

        /// <summary>
        /// モータアンローダー時間(2台目)
        /// </summary>
        public long OutIndoorHeaterHours { get; set; }

        /// <summary>
        /// 外部入力ロード時間(2台目)
        /// </summary>
        public long OutOutdoorHeaterHours { get; set; }

        #endregion

        #region Constructor

        public OperationEntity() : base() { }

        public OperationEntity(ReportType reportType)
        {
            this.ReportType = reportType;
        }

        #endregion
    }
}
