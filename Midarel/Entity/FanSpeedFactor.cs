/*
 * Holds optional correction factors for rated and sensible values at high, medium and low fan
 * speed; a null means no factor was given. The type does not derive from the base entity, so it
 * copies itself field by field. It also supplies its own value equality, hashing and == and !=
 * operators over all six values.
 */
namespace Midarel.Entity
{
    /// <summary>
    /// 风机转速位置修正系数
    /// </summary>
    public class FanSpeedFactor : System.IEquatable<FanSpeedFactor>
    {
        /// <summary>
        /// Nullable, so a missing factor can be told apart from a factor of 0. No constructor sets
        /// these fields, so every factor starts null.
        /// </summary>
        private double? _HighRated;
        private double? _HighSensible;
        private double? _MediumRated;
        private double? _MediumSensible;
        private double? _LowRated;
        private double? _LowSensible;

        /// <summary>
        /// Initializes a new instance of the <see cref="FanSpeedFactor"/> class.
        /// </summary>
        public FanSpeedFactor()
        {
        }

        /// <summary>
        /// 风机高速额定值修正
        /// </summary>
        /// <value>The high rated.</value>
        public double? HighRated
        {
            get { return _HighRated; }
            set { _HighRated = value; }
        }

        /// <summary>
        /// 风机高速显热值修正
        /// </summary>
        public double? HighSensible
        {
            get { return _HighSensible; }
            set { _HighSensible = value; }
        }

        /// <summary>
        /// 风机中速额定值修正
        /// </summary>
        public double? MediumRated
        {
            get { return _MediumRated; }
            set { _MediumRated = value; }
        }

        /// <summary>
        /// 风机中速显热值修正
        /// </summary>
        public double? MediumSensible
        {
            get { return _MediumSensible; }
            set { _MediumSensible = value; }
        }

        /// <summary>
        /// 风机低速额定值修正
        /// </summary>
        public double? LowRated
        {
            get { return _LowRated; }
            set { _LowRated = value; }
        }

        /// <summary>
        /// 风机低速显热值修正
        /// </summary>
        public double? LowSensible
        {
            get { return _LowSensible; }
            set { _LowSensible = value; }
        }
        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>FanSpeedFactor.</returns>
        public FanSpeedFactor Clone()
        {
            // Nullable doubles are value types, so these assignments copy the values and the clone
            // shares no state with this instance.
            FanSpeedFactor e = new FanSpeedFactor();
            e.HighRated = this.HighRated;
            e.HighSensible = this.HighSensible;
            e.MediumRated = this.MediumRated;
            e.MediumSensible = this.MediumSensible;
            e.LowRated = this.LowRated;
            e.LowSensible = this.LowSensible;
            return e;
        }

        #region IEquatable<FanSpeedFactor> 成员
        /// <summary>
        /// 与指定的对象比较是否相等。
        /// </summary>
        /// <param name="obj">指定的对象</param>
        /// <returns>系Boolean.</returns>
        public override bool Equals(object obj)
        {
            // The as cast turns null, or an object of any other type, into null. The typed
            // overload then returns false for it.
            return this.Equals(obj as FanSpeedFactor);
        }
        public bool Equals(FanSpeedFactor other)
        {
            if (other == null)
            {
                return false;
            }
            // Nullable Equals treats two nulls as equal and a null against a value as unequal, so
            // a factor set on only one side makes the objects differ. The & operator runs all six
            // comparisons.
            return this.HighRated.Equals(other.HighRated)
                & this.HighSensible.Equals(other.HighSensible)
                & this.MediumRated.Equals(other.MediumRated)
                & this.MediumSensible.Equals(other.MediumSensible)
                & this.LowRated.Equals(other.LowRated)
                & this.LowSensible.Equals(other.LowSensible)
                ;
        }
        public override int GetHashCode()
        {
            // A null Nullable hashes to 0, so a new instance with all six factors null hashes to
            // 0. The six hashes are combined with XOR.
            return this.HighRated.GetHashCode()
                ^ this.HighSensible.GetHashCode()
                ^ this.MediumRated.GetHashCode()
                ^ this.MediumSensible.GetHashCode()
                ^ this.LowRated.GetHashCode()
                ^ this.LowSensible.GetHashCode()
                ;
        }
        public static bool operator ==(FanSpeedFactor x, FanSpeedFactor y)
        {
            // Two nulls are equal, and a null against an instance is not. The other == null test
            // in Equals relies on this to finish without recursing.
            if (object.ReferenceEquals(x, null))
            {
                return object.ReferenceEquals(y, null);
            }
            return x.Equals(y);
        }
        public static bool operator !=(FanSpeedFactor x, FanSpeedFactor y)
        {
            return !(x == y);
        }
        #endregion
    }
}
