/*
 * Bundles the inputs of one calculation: an indoor and an outdoor condition object, a diversity
 * flag with its rate, three further flags, and an AltitudeCondition of correction factors. The
 * constructor creates the three nested objects and sets the rate to 1. Clone copies the nested
 * objects through their own Clone methods instead of reusing the same references. Equals,
 * GetHashCode and the == operators cover all eight properties and call into the nested objects, so
 * they expect Indoor, Outdoor and Altitude to be non-null.
 */
using System;

namespace Midarel.Entity
{

    /// <summary>
    /// 多联机计算条件
    /// </summary>
    public class ConditionEntity : VALRIVIA.Framework.AbstractEntity, System.IEquatable<ConditionEntity>
    {
        /// <summary>
        /// The setter accepts any value, including null, but the members that compare, hash and
        /// copy this object call into it directly.
        /// </summary>
        private IndoorConditionEntity _indoor;
        /// <summary>
        /// 室内机（表求）
        /// </summary>
        public IndoorConditionEntity Indoor
        {
            get { return _indoor; }
            set { _indoor = value; }
        }

        private OutdoorConditionEntity _outdoor;
        /// <summary>
        /// 室外机（表求）
        /// </summary>
        public OutdoorConditionEntity Outdoor
        {
            get { return _outdoor; }
            set { _outdoor = value; }
        }

        private bool _useBuildingDiversity;
        /// <summary>
        /// 是否考虑群体使用系数
        /// </summary>
        public bool UseBuildingDiversity
        {
            get { return _useBuildingDiversity; }
            set { _useBuildingDiversity = value; }
        }

        private double _buildingDiversityRate;
        /// <summary>
        /// 群体使用系数
        /// </summary>
        [System.ComponentModel.DefaultValue(1)]
        public double BuildingDiversityRate
        {
            get { return _buildingDiversityRate; }
            set { _buildingDiversityRate = value; }
        }

        private bool _useLoadSharing;
        /// <summary>
        /// 是否考虑变频同负载参数
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool UseLoadSharing
        {
            get { return _useLoadSharing; }
            set { _useLoadSharing = value; }
        }

        private bool _PermitOverCapacitySelection;
        /// <summary>
        /// 是否允许变频机超配选型
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool PermitOverCapacitySelection
        {
            get { return _PermitOverCapacitySelection; }
            set { _PermitOverCapacitySelection = value; }
        }

        private bool _UseHighCapacityMode;
        /// <summary>
        /// 是否使用强劲模式下的制冷/热能力
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool UseHighCapacityMode
        {
            get { return _UseHighCapacityMode; }
            set { _UseHighCapacityMode = value; }
        }

        private AltitudeCondition _Altitude;
        /// <summary>
        /// 海拔条件
        /// </summary>
        /// <value>The altitude.</value>
        public AltitudeCondition Altitude
        {
            get { return _Altitude; }
            set { _Altitude = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConditionEntity"/> class.
        /// </summary>
        public ConditionEntity()
        {
            // Creates the nested objects here because Equals, GetHashCode and Clone dereference
            // all three, and the property setters do nothing to provide one.
            this._indoor = new IndoorConditionEntity();
            this._outdoor = new OutdoorConditionEntity();
            // Sets the rate to 1 directly because the DefaultValue metadata initializes nothing.
            // The boolean flags keep their zero value, false, which matches their DefaultValue.
            this._buildingDiversityRate = 1;
            this.Altitude = new AltitudeCondition();
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>ConditionEntity.</returns>
        public ConditionEntity Clone()
        {
            // The constructor first builds fresh nested objects, then the initializer replaces
            // them with clones of this instance's. Because Clone is called on Indoor, Outdoor and
            // Altitude, a null in any of them throws NullReferenceException here.
            return new ConditionEntity()
            {
                Indoor = _indoor.Clone(),
                Outdoor = _outdoor.Clone(),
                UseBuildingDiversity = _useBuildingDiversity,
                BuildingDiversityRate = _buildingDiversityRate,
                UseLoadSharing = _useLoadSharing,
                PermitOverCapacitySelection = this.PermitOverCapacitySelection,
                UseHighCapacityMode = this.UseHighCapacityMode,
                Altitude = this.Altitude.Clone()
            };
        }

        #region IEquatable<ConditionEntity> 成员
        /// <summary>
        /// 与指定的对象比较是否相等。
        /// </summary>
        /// <param name="obj">指定的对象</param>
        /// <returns>系Boolean.</returns>
        public override bool Equals(object obj)
        {
            // Null, or an object of any other type, returns false without reaching the typed
            // overload.
            if (!(obj is ConditionEntity))
            {
                return false;
            }
            return this.Equals((ConditionEntity)obj);
        }
        /// <summary>
        /// The eight terms are joined with non-short-circuit &amp;, so every comparison runs,
        /// including the nested Equals calls, even after one has already failed.
        /// </summary>
        public bool Equals(ConditionEntity other)
        {
            if (other == null)
            {
                return false;
            }
            return this.Indoor.Equals(other.Indoor)
                & this.Outdoor.Equals(other.Outdoor)
                & this.UseBuildingDiversity.Equals(other.UseBuildingDiversity)
                & this.BuildingDiversityRate.Equals(other.BuildingDiversityRate)
                & this.UseLoadSharing.Equals(other.UseLoadSharing)
                & this.PermitOverCapacitySelection.Equals(other.PermitOverCapacitySelection)
                & this.UseHighCapacityMode.Equals(other.UseHighCapacityMode)
                & this.Altitude.Equals(other.Altitude)
                ;
        }
        public override int GetHashCode()
        {
            // Combines the same eight values that Equals compares, so equal conditions give equal
            // hashes. The nested objects supply their own hash codes.
            return this.Indoor.GetHashCode()
                ^ this.Outdoor.GetHashCode()
                ^ this.UseBuildingDiversity.GetHashCode()
                ^ this.BuildingDiversityRate.GetHashCode()
                ^ this.UseLoadSharing.GetHashCode()
                ^ this.PermitOverCapacitySelection.GetHashCode()
                ^ this.UseHighCapacityMode.GetHashCode()
                ^ this.Altitude.GetHashCode()
                ;
        }
        public static bool operator ==(ConditionEntity x, ConditionEntity y)
        {
            // Settles a null on the left by reference checks. This is also what lets the other ==
            // null test in Equals finish without recursing.
            if (object.ReferenceEquals(x, null))
            {
                return object.ReferenceEquals(y, null);
            }
            return x.Equals(y);
        }
        public static bool operator !=(ConditionEntity x, ConditionEntity y)
        {
            return !(x == y);
        }
        #endregion
    }

}
