/*
 * Holds one row for the "outdoorheater" report kind: a group number plus three In and three Out
 * counters, on top of the key, data type and report type kept by ReportEntity. ReportFactory
 * builds it through the second constructor and passes the report type along. The properties are
 * plain get/set pairs with no checks.
 */
namespace Midarel.Entity
{
    public class OutdoorHeaterEntity : ReportEntity
    {
        private int _groupNo;
        /// <summary>
        /// The six counters are longs, so values past the int range are kept; no property here
        /// checks sign or range.
        /// </summary>
        private long _inElectricityHours1;
        private long _inElectricityHours2;
        private long _inElectricityHours3;
        private long _outElectricityHours1;
        private long _outElectricityHours2;
        private long _outElectricityHours3;

        /// <summary>
        /// ReportType stays None, as set by the parameterless base constructor this one chains to.
        /// </summary>
        public OutdoorHeaterEntity()
        {
        }

        /// <summary>
        /// The base parameterless constructor runs first and sets None; this then overwrites it
        /// with the given report type.
        /// </summary>
        public OutdoorHeaterEntity(Midarel.ReportType reportType)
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

        public long InElectricityHours1
        {
            get
            {
                return this._inElectricityHours1;
            }
            set
            {
                this._inElectricityHours1 = value;
            }
        }

        public long InElectricityHours2
        {
            get
            {
                return this._inElectricityHours2;
            }
            set
            {
                this._inElectricityHours2 = value;
            }
        }

        public long InElectricityHours3
        {
            get
            {
                return this._inElectricityHours3;
            }
            set
            {
                this._inElectricityHours3 = value;
            }
        }

        public long OutElectricityHours1
        {
            get
            {
                return this._outElectricityHours1;
            }
            set
            {
                this._outElectricityHours1 = value;
            }
        }

        public long OutElectricityHours2
        {
            get
            {
                return this._outElectricityHours2;
            }
            set
            {
                this._outElectricityHours2 = value;
            }
        }

        public long OutElectricityHours3
        {
            get
            {
                return this._outElectricityHours3;
            }
            set
            {
                this._outElectricityHours3 = value;
            }
        }
    }
}
