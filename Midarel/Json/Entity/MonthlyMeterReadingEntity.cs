/*
 * Holds the FirstDay and SecondDay values for one month, keyed by YearMonth. Order depends only on
 * YearMonth, while Equals and GetHashCode use all three fields, so two readings for the same month
 * can compare as 0 yet be unequal.
 */
using System;
using System.ComponentModel;
using Midarel.Extensions;

namespace Midarel.Json.Entity
{
    public class MonthlyMeterReadingEntity : ICloneable, IComparable, IComparable<MonthlyMeterReadingEntity>, IEquatable<MonthlyMeterReadingEntity>
    {
        /// <summary>
        /// No DefaultValue attribute, so JSON default handling treats DateTime.MinValue, which is
        /// the value of a new instance, as its default.
        /// </summary>
        public DateTime YearMonth { get; set; }

        [System.ComponentModel.DefaultValue(0)]
        public int FirstDay { get; set; }

        [System.ComponentModel.DefaultValue(0)]
        public int SecondDay { get; set; }

        public MonthlyMeterReadingEntity Clone()
        {
            return this.CloneableClone();
        }

        public int CompareTo(object obj)
        {
            if (!(obj is MonthlyMeterReadingEntity))
            {
                throw new ArgumentException(nameof(obj));
            }

            return this.CompareTo((MonthlyMeterReadingEntity)obj);
        }

        public int CompareTo(MonthlyMeterReadingEntity other)
        {
            if (other == null)
            {
                throw new ArgumentNullException(nameof(other));
            }

            // DateTime.CompareTo uses the full ticks, so the day of the month and the time of day
            // also affect order, not just year and month.
            return this.YearMonth.CompareTo(other.YearMonth);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is MonthlyMeterReadingEntity))
            {
                return false;
            }

            return this.Equals((MonthlyMeterReadingEntity)obj);
        }

        public bool Equals(MonthlyMeterReadingEntity other)
        {
            if (other == null)
            {
                return false;
            }

            return
                this.YearMonth.Equals(other.YearMonth) &&
                this.FirstDay.Equals(other.FirstDay) &&
                this.SecondDay.Equals(other.SecondDay);
        }

        public override int GetHashCode()
        {
            // XOR of the three fields; e.g. FirstDay 5 and SecondDay 5 cancel, so the hash equals
            // that of the same month with both at 0.
            return
                this.YearMonth.GetHashCode() ^
                this.FirstDay.GetHashCode() ^
                this.SecondDay.GetHashCode();
        }

        object ICloneable.Clone()
        {
            return this.CloneableClone();
        }
    }
}
