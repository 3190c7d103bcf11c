using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Midarel.Entity
{
    /// <summary>
    /// 需量控制（室外）设置
    /// </summary>
    /// <remarks>
    /// 该类描述 需量控制（室外）设置。
    /// </remarks>
    public class DemandControlOutdoorSetting : ICloneable, IEquatable<DemandControlOutdoorSetting>
    {
        #region 字段
        /// <summary>
        /// Only the two capacities make up this record's state. A new field must be added to the
        /// constructor, CloneableClone, Equals and GetHashCode.
        /// </summary>
        private double _CoolingCapacity;
        private double _HeatingCapacity;
        #endregion
        #region 构造函数
        /// <summary>
        /// 实例化 需量控制（室外）设置实体类。
        /// </summary>
        public DemandControlOutdoorSetting()
        {
            // These are the values a property keeps when it is absent from the XML being read.
            CoolingCapacity = 0;
            HeatingCapacity = 0;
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
        #endregion
        #region 方法
        #region Clone
        /// <summary>
        /// 创建 需量控制（室外）设置 的副本。
        /// </summary>
        /// <returns> 需量控制（室外）设置 的副本。</returns>
        public DemandControlOutdoorSetting Clone()
        {
            // The cast is always valid because CloneableClone always constructs this exact type.
            return (DemandControlOutdoorSetting)CloneableClone();
        }

        /// <summary>
        /// 创建 需量控制（室外）设置 的副本。
        /// </summary>
        /// <remarks>
        /// 由 继承DemandControlOutdoorSetting 的对象 实现，返回类型与本体类型一致。
        /// </remarks>
        /// <returns> 需量控制（室外）设置 的副本。</returns>
        protected object CloneableClone()
        {
            // The copy starts from constructor defaults, and both capacities are then overwritten
            // from the source.
            DemandControlOutdoorSetting _returnValue = new DemandControlOutdoorSetting();
            _returnValue.CoolingCapacity = CoolingCapacity;
            _returnValue.HeatingCapacity = HeatingCapacity;
            return _returnValue;
        }

        /// <summary>
        /// 创建 需量控制（室外）设置 的副本。
        /// </summary>
        /// <remarks>
        /// 由 需量控制（室外）设置 实现。
        /// </remarks>
        /// <returns> 需量控制（室外）设置  副本。</returns>
        object ICloneable.Clone()
        {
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
            // Null input or an object of another type leads to false, never to an exception.
            return Equals(obj as DemandControlOutdoorSetting);
        }

        /// <summary>
        /// 判定 需量控制（室外）设置 是否与当前对象相等。
        /// </summary>
        /// <param name="other">要判定的 需量控制（室外）设置。</param>
        /// <returns>如果  需量控制（室外）设置 等于当前对象，则为 true，否则为 false。</returns>
        public bool Equals(DemandControlOutdoorSetting other)
        {
            // The capacities must match exactly under double.Equals. Values that differ only by
            // rounding compare unequal.
            return other != null && CoolingCapacity.Equals(other.CoolingCapacity) && HeatingCapacity.Equals(other.HeatingCapacity);
        }
        #endregion
        #region GetHashCode
        /// <summary>
        /// 返回此实例的哈希代码。
        /// </summary>
        /// <returns>一个32位有符号整数，它是此  需量控制（室外）设置 的哈希代码。</returns>
        public override int GetHashCode()
        {
            // Equal capacities cancel under XOR. For example, cooling 5.0 with heating 5.0 hashes
            // the same as cooling 3.0 with heating 3.0. Swapping the two values also gives the
            // same hash.
            return CoolingCapacity.GetHashCode() ^ HeatingCapacity.GetHashCode();
        }
        #endregion
        #endregion
    }
}
