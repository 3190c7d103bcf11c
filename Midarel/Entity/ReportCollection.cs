/*
 * Groups report rows with the period they cover, given as separate start and final year, month and
 * day ints plus start and final meter-reading numbers. Items is typed as the base ReportEntity, so
 * one collection can hold any mix of the row types that ReportFactory makes. Nothing here checks
 * that the parts form real dates or that start comes before final.
 */
namespace Midarel.Entity
{
    using System.Collections.Generic;

    public class ReportCollection
    {
        private int _startYear;
        private int _startMonth;
        private int _startDay;
        private int _finalYear;
        private int _finalMonth;
        private int _finalDay;
        private List<ReportEntity> _items;
        /// <summary>
        /// These are not set in the constructor, so they start at the int default of 0, like the
        /// date parts.
        /// </summary>
        private int _StartMeterReadingNo;
        private int _FinalMeterReadingNo;

        /// <summary>
        /// All six date parts start at 0, so an unset period reads as 0 for every part.
        /// </summary>
        public ReportCollection()
        {
            this._startYear = 0;
            this._startMonth = 0;
            this._startDay = 0;
            this._finalYear = 0;
            this._finalMonth = 0;
            this._finalDay = 0;
            this._items = new List<ReportEntity>();
        }

        public int FinalDay
        {
            get
            {
                return this._finalDay;
            }
            set
            {
                this._finalDay = value;
            }
        }

        public int FinalMeterReadingNo
        {
            get
            {
                return this._FinalMeterReadingNo;
            }
            set
            {
                this._FinalMeterReadingNo = value;
            }
        }

        public int FinalMonth
        {
            get
            {
                return this._finalMonth;
            }
            set
            {
                this._finalMonth = value;
            }
        }

        public int FinalYear
        {
            get
            {
                return this._finalYear;
            }
            set
            {
                this._finalYear = value;
            }
        }

        /// <summary>
        /// Get-only: callers can't swap the list, but they add and remove rows on the one instance
        /// created in the constructor.
        /// </summary>
        public List<ReportEntity> Items
        {
            get
            {
                return this._items;
            }
        }

        public int StartDay
        {
            get
            {
                return this._startDay;
            }
            set
            {
                this._startDay = value;
            }
        }

        public int StartMeterReadingNo
        {
            get
            {
                return this._StartMeterReadingNo;
            }
            set
            {
                this._StartMeterReadingNo = value;
            }
        }

        public int StartMonth
        {
            get
            {
                return this._startMonth;
            }
            set
            {
                this._startMonth = value;
            }
        }

        public int StartYear
        {
            get
            {
                return this._startYear;
            }
            set
            {
                this._startYear = value;
            }
        }
    }
}
