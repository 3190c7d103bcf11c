/*
 * Identifies one demand alarm by ServerNo, InterfaceNo and ChannelNo and carries its DemandAlarm
 * value. Ordering, equality and hashing all use only those three numbers, so CompareTo returning 0
 * and Equals returning true always coincide.
 */
using System;
using System.ComponentModel;
using Midarel.Extensions;

namespace Midarel.Json.Entity
{
    public class DemandAlarmEntity : ICloneable, IComparable, IComparable<DemandAlarmEntity>, IEquatable<DemandAlarmEntity>
    {
        [System.ComponentModel.DefaultValue(0)]
        public int ServerNo { get; set; }

        [System.ComponentModel.DefaultValue(0)]
        public int InterfaceNo { get; set; }

        [System.ComponentModel.DefaultValue(0)]
        public int ChannelNo { get; set; }

        /// <summary>
        /// Not part of identity: two entries that differ only here compare as 0 and are Equal. With
        /// no initializer a new entry holds 0; the attribute's -1 does not assign it.
        /// </summary>
        [System.ComponentModel.DefaultValue(-1)]
        public int DemandAlarm { get; set; }

        public DemandAlarmEntity Clone()
        {
            return this.CloneableClone();
        }

        public int CompareTo(object obj)
        {
            // A null argument and an argument of another type both fail the is test and throw
            // ArgumentException.
            if (!(obj is DemandAlarmEntity))
            {
                throw new ArgumentException(nameof(obj));
            }

            return this.CompareTo((DemandAlarmEntity)obj);
        }

        public int CompareTo(DemandAlarmEntity other)
        {
            if (other == null)
            {
                throw new ArgumentNullException(nameof(other));
            }

            // Orders by ServerNo, then InterfaceNo, then ChannelNo; e.g. (1,2,3) against (1,2,5)
            // ties twice and returns the negative result of 3 vs 5.
            var result = this.ServerNo.CompareTo(other.ServerNo);

            if (result != 0)
            {
                return result;
            }

            result = this.InterfaceNo.CompareTo(other.InterfaceNo);

            if (result != 0)
            {
                return result;
            }

            return this.ChannelNo.CompareTo(other.ChannelNo);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is DemandAlarmEntity))
            {
                return false;
            }

            return this.Equals((DemandAlarmEntity)obj);
        }

        public bool Equals(DemandAlarmEntity other)
        {
            if (other == null)
            {
                return false;
            }

            return
                this.ServerNo.Equals(other.ServerNo) &&
                this.InterfaceNo.Equals(other.InterfaceNo) &&
                this.ChannelNo.Equals(other.ChannelNo);
        }

        public override int GetHashCode()
        {
            // XOR of the three keys; e.g. (1,2,3) hashes to 1^2^3 = 0, the same as (0,0,0), which
            // collides but stays consistent with Equals.
            return
                this.ServerNo.GetHashCode() ^
                this.InterfaceNo.GetHashCode() ^
                this.ChannelNo.GetHashCode();
        }

        object ICloneable.Clone()
        {
            return this.CloneableClone();
        }
    }
}
