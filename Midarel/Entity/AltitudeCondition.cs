/*
 * Holds four correction factors for altitude: cooling and heating, each for the outdoor unit and
 * the indoor unit. The type also gives value equality over all four and a copy method. The
 * constructor sets every factor to 1, which matches the DefaultValue metadata, so two new
 * instances that nobody has changed compare equal.
 */
namespace Midarel.Entity
{

    /// <summary>
    /// 海拔相关修正系数条件
    /// </summary>
    public class AltitudeCondition : VALRIVIA.Framework.AbstractEntity, System.IEquatable<AltitudeCondition>
    {
        /// <summary>
        /// 初始化一个<see cref="AltitudeCondition"/>类型的新实例。
        /// </summary>
        public AltitudeCondition()
        {
            // DefaultValue only describes a default and never sets the field. Without these
            // assignments a new instance would start every factor at 0 instead of 1.
            this.OutdoorCooling = 1;
            this.OutdoorHeating = 1;
            this.IndoorCooling = 1;
            this.IndoorHeating = 1;
        }
        /// <summary>
        /// Plain backing fields. The constructor sets each one to 1 through its property, and
        /// nothing else writes them.
        /// </summary>
        private double _OutdoorCooling;
        private double _OutdoorHeating;
        private double _IndoorCooling;
        private double _IndoorHeating;

        /// <summary>
        /// 室外机修正系数（制冷）
        /// </summary>
        [System.ComponentModel.DefaultValue(1D)]
        public double OutdoorCooling
        {
            get { return _OutdoorCooling; }
            set { _OutdoorCooling = value; }
        }

        /// <summary>
        /// 室外机修正系数（制热）
        /// </summary>
        [System.ComponentModel.DefaultValue(1D)]
        public double OutdoorHeating
        {
            get { return _OutdoorHeating; }
            set { _OutdoorHeating = value; }
        }

        /// <summary>
        /// 室内机修正系数（制冷）
        /// </summary>
        [System.ComponentModel.DefaultValue(1D)]
        public double IndoorCooling
        {
            get { return _IndoorCooling; }
            set { _IndoorCooling = value; }
        }

        /// <summary>
        /// 室内机修正系数（制热）
        /// </summary>
        [System.ComponentModel.DefaultValue(1D)]
        public double IndoorHeating
        {
            get { return _IndoorHeating; }
            set { _IndoorHeating = value; }
        }


        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>AltitudeCondition.</returns>
        public AltitudeCondition Clone()
        {
            // Every field here is a double, so a member-by-member copy is independent of this
            // instance: setting a factor on one leaves the other unchanged.
            return (AltitudeCondition)this.ShallowClone();
        }

        #region IEquatable<AltitudeCondition> 成员

        /// <summary>
        /// 与指定的对象比较是否相等。
        /// </summary>
        /// <param name="obj">指定的对象</param>
        /// <returns>系Boolean.</returns>
        public override bool Equals(object obj)
        {
            // The as cast turns null, or an object of any other type, into null. The typed
            // overload then returns false for it.
            return this.Equals(obj as AltitudeCondition);
        }

        /// <summary>
        /// 与指定的对象比较是否相等。
        /// </summary>
        /// <param name="other">指定的对象</param>
        /// <returns>系Boolean.</returns>
        public bool Equals(AltitudeCondition other)
        {
            if (other == null)
            {
                return false;
            }
            // The non-short-circuit & runs all four comparisons. double.Equals treats NaN as equal
            // to NaN, so two NaN factors still match.
            return this.OutdoorCooling.Equals(other.OutdoorCooling)
                & this.OutdoorHeating.Equals(other.OutdoorHeating)
                & this.IndoorCooling.Equals(other.IndoorCooling)
                & this.IndoorHeating.Equals(other.IndoorHeating)
                ;
        }

        /// <summary>
        /// 返回此实例的哈希代码。
        /// </summary>
        /// <returns>32 位整数。</returns>
        public override int GetHashCode()
        {
            // The hash mixes every field that Equals compares, so equal instances hash alike. For
            // example, with all four factors at 1 the four identical hashes cancel in pairs, which
            // leaves 31.
            return 31
                ^ this.OutdoorCooling.GetHashCode()
                ^ this.OutdoorHeating.GetHashCode()
                ^ this.IndoorCooling.GetHashCode()
                ^ this.IndoorHeating.GetHashCode()
                ;
        }

        #endregion        
    }
}
