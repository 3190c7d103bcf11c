/*
 * Holds one row for the "powermeter" report kind, built by ReportFactory: a number and a pulse
 * count.
 */
namespace Midarel.Entity
{
    public class PowerMeterEntity : ReportEntity
    {
        private int _no;
        /// <summary>
        /// A long, so pulse values past the int range fit; the setter takes any value, negatives
        /// included.
        /// </summary>
        private long _pulse;

        public PowerMeterEntity()
        {
        }

        public PowerMeterEntity(Midarel.ReportType reportType)
        {
            base.ReportType = reportType;
        }

        public int No
        {
            get
            {
                return this._no;
            }
            set
            {
                this._no = value;
            }
        }

        public long Pulse
        {
            get
            {
                return this._pulse;
            }
            set
            {
                this._pulse = value;
            }
        }
    }
}
