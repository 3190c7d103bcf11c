/*
 * Holds the values of one indoor demand-control setting: two double capacities, two Permissions
 * values, four int temperature limits, a comfort type and a cut-off level. Each property reads and
 * writes its own field without checks. The constructor, CloneableClone, Equals and GetHashCode
 * each cover the same ten properties, so a new property must be added to all four. Equality is by
 * value across those ten properties, and the hash is an XOR of their hash codes, which keeps equal
 * instances hashing equally.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Midarel.Entity
{
    /// <summary>
    /// 需量控制（室内）设置实体类。
    /// </summary>
    /// <remarks>
    /// 该类描述 需量控制（室内）设置。
    /// </remarks>
    public class DemandControlIndoorSetting : ICloneable, IEquatable<DemandControlIndoorSetting>
    {
        #region 字段
        /// <summary>
        /// The two capacities are the only double values here; both are written as XML attributes
        /// named after their properties.
        /// </summary>
        private double _CoolingCapacity;
        private double _HeatingCapacity;
        /// <summary>
        /// TargetFunction and TargetControl share the Permissions type but are separate values;
        /// only TargetFunction is written as an XML attribute, under the name Function.
        /// </summary>
        private Permissions _TargetFunction;
        private Permissions _TargetControl;
        /// <summary>
        /// Four int limits stored as given, with no range check and no check between the cooling
        /// and heating limits.
        /// </summary>
        private int _MinLimitTemperatureForCoolingAndDry;
        private int _MaxLimitTemperatureForHeating;
        private DemandControlComfortType _ComfortType;
        private int _MaxLimitIntakeTemperatureForCooling;
        private int _MinLimitIntakeTemperatureForHeating;
        private DemandControlCutOffLevel _CutOffLevel;
        #endregion
        #region 构造函数
        /// <summary>
        /// 实例化 需量控制（室内）设置实体类。
        /// </summary>
        public DemandControlIndoorSetting()
        {
            // Starts both capacities and all four limits at 0, and the three typed members at
            // NotAllowed, Normal and None.
            CoolingCapacity = 0;
            HeatingCapacity = 0;
            TargetFunction = Permissions.NotAllowed;
            TargetControl = Permissions.NotAllowed;
            MinLimitTemperatureForCoolingAndDry = 0;
            MaxLimitTemperatureForHeating = 0;
            ComfortType = DemandControlComfortType.Normal;
            MaxLimitIntakeTemperatureForCooling = 0;
            MinLimitIntakeTemperatureForHeating = 0;
            CutOffLevel = DemandControlCutOffLevel.None;
        }
        #endregion
        #region 属性
        /// <summary>
        /// 制冷负荷
        /// </summary>
        /// <value>制冷负荷</value>
        /// <returns>制冷负荷</returns>
        [XmlAttribute()]
        [DefaultValue(0)]
        public double CoolingCapacity
        {
            // XmlAttribute() without a name uses the property name, so this value is written as a
            // CoolingCapacity attribute.
            get { return _CoolingCapacity; }
            set { _CoolingCapacity = value; }
        }

        /// <summary>
        /// 制热负荷
        /// </summary>
        /// <value>制热负荷</value>
        /// <returns>制热负荷</returns>
        [XmlAttribute()]
        [DefaultValue(0)]
        public double HeatingCapacity
        {
            get { return _HeatingCapacity; }
            set { _HeatingCapacity = value; }
        }

        /// <summary>
        /// 目标功能
        /// </summary>
        /// <value>目标功能</value>
        /// <returns>目标功能</returns>
        [XmlAttribute("Function")]
        [DefaultValue(0)]
        public Permissions TargetFunction
        {
            // Serialized under the attribute name Function, not TargetFunction; documents that use
            // another name would not fill this property when read.
            get { return _TargetFunction; }
            set { _TargetFunction = value; }
        }

        /// <summary>
        /// 目标控制
        /// </summary>
        /// <value>目标控制</value>
        /// <returns>目标控制</returns>
        [DefaultValue(0)]
        public Permissions TargetControl
        {
            // Has no XmlAttribute, so XmlSerializer writes it as a child element named
            // TargetControl.
            get { return _TargetControl; }
            set { _TargetControl = value; }
        }

        /// <summary>
        /// 制冷极限温度下限（制冷/除湿）
        /// </summary>
        /// <value>制冷极限温度下限（制冷/除湿）</value>
        /// <returns>制冷极限温度下限（制冷/除湿）</returns>
        [DefaultValue(0)]
        public int MinLimitTemperatureForCoolingAndDry
        {
            get { return _MinLimitTemperatureForCoolingAndDry; }
            set { _MinLimitTemperatureForCoolingAndDry = value; }
        }

        /// <summary>
        /// 制热极限温度上限
        /// </summary>
        /// <value>制热极限温度上限</value>
        /// <returns>制热极限温度上限</returns>
        [DefaultValue(0)]
        public int MaxLimitTemperatureForHeating
        {
            get { return _MaxLimitTemperatureForHeating; }
            set { _MaxLimitTemperatureForHeating = value; }
        }

        /// <summary>
        /// 舒适类型
        /// </summary>
        /// <value>舒适类型</value>
        /// <returns>舒适类型</returns>
        [DefaultValue(0)]
        public DemandControlComfortType ComfortType
        {
            get { return _ComfortType; }
            set { _ComfortType = value; }
        }

        /// <summary>
        /// 最大限制进风温度（制冷）
        /// </summary>
        /// <value>最大限制进风温度（制冷）</value>
        /// <returns>最大限制进风温度（制冷）</returns>
        [DefaultValue(0)]
        public int MaxLimitIntakeTemperatureForCooling
        {
            get { return _MaxLimitIntakeTemperatureForCooling; }
            set { _MaxLimitIntakeTemperatureForCooling = value; }
        }

        /// <summary>
        /// 最小限制进风温度（制热）
        /// </summary>
        /// <value>最小限制进风温度（制热）</value>
        /// <returns>最小限制进风温度（制热）</returns>
        [DefaultValue(0)]
        public int MinLimitIntakeTemperatureForHeating
        {
            get { return _MinLimitIntakeTemperatureForHeating; }
            set { _MinLimitIntakeTemperatureForHeating = value; }
        }

        /// <summary>
        /// 切断级别
        /// </summary>
        /// <value>切断级别</value>
        /// <returns>切断级别</returns>
        [DefaultValue(0)]
        public DemandControlCutOffLevel CutOffLevel
        {
            get { return _CutOffLevel; }
            set { _CutOffLevel = value; }
        }
        #endregion
        #region 方法
        #region Clone
        /// <summary>
        /// 创建 需量控制（室内）设置实体类 副本。
        /// </summary>
        /// <returns> 需量控制（室内）设置实体类 副本。</returns>
        public DemandControlIndoorSetting Clone()
        {
            // Typed wrapper over CloneableClone; the double and int values of the copy are
            // independent of the source once it is returned.
            return (DemandControlIndoorSetting)CloneableClone();
        }

        /// <summary>
        /// 创建 需量控制（室内）设置实体类 副本。
        /// </summary>
        /// <remarks>
        /// 由 继承DemandControlIndoorSetting 的对象 实现，返回类型与本体类型一致。
        /// </remarks>
        /// <returns>需量控制（室内）设置实体类 副本。</returns>
        protected object CloneableClone()
        {
            // Creates a fresh instance through the constructor and then overwrites each of the ten
            // properties, so the result compares Equal to this instance.
            DemandControlIndoorSetting _returnValue = new DemandControlIndoorSetting();
            _returnValue.CoolingCapacity = CoolingCapacity;
            _returnValue.HeatingCapacity = HeatingCapacity;
            _returnValue.TargetFunction = TargetFunction;
            _returnValue.TargetControl = TargetControl;
            _returnValue.MinLimitTemperatureForCoolingAndDry = MinLimitTemperatureForCoolingAndDry;
            _returnValue.MaxLimitTemperatureForHeating = MaxLimitTemperatureForHeating;
            _returnValue.ComfortType = ComfortType;
            _returnValue.MaxLimitIntakeTemperatureForCooling = MaxLimitIntakeTemperatureForCooling;
            _returnValue.MinLimitIntakeTemperatureForHeating = MinLimitIntakeTemperatureForHeating;
            _returnValue.CutOffLevel = CutOffLevel;
            return _returnValue;
        }

        /// <summary>
        /// 创建需量控制（室内）设置实体类。
        /// </summary>
        /// <remarks>
        /// 由 DemandControlIndoorSetting 实现。
        /// </remarks>
        /// <returns>需量控制（室内）设置实体类 副本。</returns>
        object ICloneable.Clone()
        {
            // Reachable only through an ICloneable reference; it returns the same copy as Clone(),
            // typed as object.
            return this.CloneableClone();
        }
        #endregion
        #region Equals
        /// <summary>
        /// 判定指定对象是否与当前对象相等。
        /// </summary>
        /// <param name="obj">要判定的对象。</param>
        /// <returns>如果指定的 <see cref="System.Object" /> 等于当前对象，则为 true，否则为 false。</returns>
        public override bool Equals(object obj)
        {
            // A null argument, or an object that is not a DemandControlIndoorSetting, becomes null
            // through as and so compares false.
            return Equals(obj as DemandControlIndoorSetting);
        }

        /// <summary>
        /// 判定 需量控制（室内）设置实体类是否与当前对象相等。
        /// </summary>
        /// <param name="other">要判定的 需量控制（室内）设置实体类。</param>
        /// <returns>如果 需量控制（室内）设置实体类等于当前对象，则为 true，否则为 false。</returns>
        public bool Equals(DemandControlIndoorSetting other)
        {
            // Stops at the first mismatching property. The capacities are compared with
            // double.Equals rather than ==, so two instances whose CoolingCapacity is NaN still
            // compare equal. No tolerance is applied, so 1.0 and 1.0000001 are different.
            return other != null && CoolingCapacity.Equals(other.CoolingCapacity) 
                && HeatingCapacity.Equals(other.HeatingCapacity) 
                && TargetFunction.Equals(other.TargetFunction) 
                && TargetControl.Equals(other.TargetControl) 
                && MinLimitTemperatureForCoolingAndDry.Equals(other.MinLimitTemperatureForCoolingAndDry) 
                && MaxLimitTemperatureForHeating.Equals(other.MaxLimitTemperatureForHeating) 
                && ComfortType.Equals(other.ComfortType) 
                && MaxLimitIntakeTemperatureForCooling.Equals(other.MaxLimitIntakeTemperatureForCooling) 
                && MinLimitIntakeTemperatureForHeating.Equals(other.MinLimitIntakeTemperatureForHeating) 
                && CutOffLevel.Equals(other.CutOffLevel);
        }
        #endregion

        #region GetHashCode

        /// <summary>
        /// 返回此实例的哈希代码。
        /// </summary>
        /// <returns>一个32位有符号整数，它是此 需量控制（室内）设置实体类的哈希代码。</returns>
        public override int GetHashCode()
        {
            // XORs the ten property hashes, the same set Equals uses, so equal instances hash
            // equally. Identical contributions cancel: if MinLimitTemperatureForCoolingAndDry and
            // MaxLimitTemperatureForHeating are both 20, their 20 ^ 20 = 0 leaves the hash the
            // same as when both are 0.
            return CoolingCapacity.GetHashCode() 
                ^ HeatingCapacity.GetHashCode() 
                ^ TargetFunction.GetHashCode() 
                ^ TargetControl.GetHashCode() 
                ^ MinLimitTemperatureForCoolingAndDry.GetHashCode() 
                ^ MaxLimitTemperatureForHeating.GetHashCode() 
                ^ ComfortType.GetHashCode() 
                ^ MaxLimitIntakeTemperatureForCooling.GetHashCode() 
                ^ MinLimitIntakeTemperatureForHeating.GetHashCode() 
                ^ CutOffLevel.GetHashCode();
        }
        #endregion
        #endregion
    }
}
