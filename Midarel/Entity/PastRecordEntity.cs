/*
 * Holds one row for the "pastrecord" report kind, built by ReportFactory: a group number, a
 * temperature and an operation mode beside the inherited key, data type and report type.
 */
namespace Midarel.Entity
{
    public class PastRecordEntity : ReportEntity
    {
        private int _groupNo;
        /// <summary>
        /// Stored as a plain int; no unit, scale or range is applied in this class.
        /// </summary>
        private int _temperature;
        private int _operationMode;

        public PastRecordEntity()
        {
        }

        public PastRecordEntity(Midarel.ReportType reportType)
        {
            base.ReportType = reportType;
        }

        public int GroupNo
        {
            get
            {
                return this._groupNo;
            }
            set
            {
                this._groupNo = value;
            }
        }

        public int Temperature
        {
            get
            {
                return this._temperature;
            }
            set
            {
                this._temperature = value;
            }
        }

        public int OperationMode
        {
            get
            {
                return this._operationMode;
            }
            set
            {
                this._operationMode = value;
            }
        }
    }
}
