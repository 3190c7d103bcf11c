/*
 * Holds starting values for an indoor connection: fan speed, room temperatures and humidity, a
 * PipeLengthEntity, two height differences and a remote-control choice. An instance can be filled
 * from an IndoorSetting or from an IndoorConditionEntity. Each copies only some of the values and
 * leaves the rest at zero, with a fresh PipeLengthEntity. Clone and CopyFrom copy every value and
 * clone the pipe object instead of sharing it. Equality covers all nine values, and IsEmpty
 * compares an instance with a private static instance built by the parameterless constructor.
 */
using System;

namespace Midarel.Entity
{
    /// <summary>
    /// 室内末端连接管初期值
    /// </summary>
    public class IndoorConnectingDefaults : System.ICloneable, IEquatable<IndoorConnectingDefaults>
    {
        /// <summary>
        /// Kept non-null: the constructor creates one and the setter rejects null. Equals,
        /// GetHashCode, Clone and CopyFrom rely on this when they call into it.
        /// </summary>
        private PipeLengthEntity _pipeToBranch;

        /// <summary>
        /// 初始化 <see cref="IndoorConnectingDefaults" /> 类的新实例。
        /// </summary>
        public IndoorConnectingDefaults()
        {
            // Both other constructors chain here first, so the pipe object exists before any
            // copied value is set.
            PipeToBranch = new PipeLengthEntity();
        }

        /// <summary>
        /// 根据房间设计条件初始化 <see cref="Midarel.Entity.IndoorConnectingDefaults" /> 类的新实例。
        /// </summary>
        /// <param name="baseSetting">房间条件设定的复本,不允许为空。</param>
        /// <exception cref="ArgumentNullException">未指定室内机设计条件。</exception>
        public IndoorConnectingDefaults(Midarel.Entity.IndoorSetting baseSetting)
            : this()
        {
            // Checks for null before reading any field of the setting.
            if (baseSetting == null)
            {
                throw new ArgumentNullException("baseSetting");
            }
            // Copies seven values, with RemoteControl1No becoming RemoteController.
            // HeightBetweenIndoor is not set and stays 0, and the pipe keeps the fresh object
            // created by this().
            FanSpeed = baseSetting.FanSpeed;
            CoolingDry = baseSetting.CoolingDry;
            CoolingWet = baseSetting.CoolingWet;
            HeatingWet = baseSetting.HeatingWet;
            RoomHumidity = baseSetting.RoomHumidity;
            HeightDiff = baseSetting.HeightDiff;
            RemoteController = baseSetting.RemoteControl1No;
        }

        /// <summary>
        /// 根据室内机计算条件初始化 <see cref="Midarel.Entity.IndoorConnectingDefaults" /> 类的新实例。
        /// </summary>
        /// <param name="baseCondition">房间条件的复本,不允许为空。</param>
        /// <exception cref="ArgumentNullException">未指定室内机设计条件。</exception>
        public IndoorConnectingDefaults(Midarel.Entity.IndoorConditionEntity baseCondition)
            : this()
        {
            // Checks for null before reading any field of the condition.
            if (baseCondition == null)
            {
                throw new ArgumentNullException("baseCondition");
            }
            // GetValueOrDefault turns any unset nullable into 0, so afterwards a missing value
            // cannot be told apart from a real 0. HeightDiff and HeightBetweenIndoor are not read
            // from the condition and stay 0.
            FanSpeed = baseCondition.FanSpeed.GetValueOrDefault();
            CoolingDry = baseCondition.CoolingDry.GetValueOrDefault();
            CoolingWet = baseCondition.CoolingWet.GetValueOrDefault();
            HeatingWet = baseCondition.HeatingWet.GetValueOrDefault();
            RoomHumidity = baseCondition.RoomHumidity.GetValueOrDefault();
            RemoteController = baseCondition.RemoteController.GetValueOrDefault();
        }

        /// <summary>
        /// 风机转速。
        /// 高，中，低速：0，1，2
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        public int FanSpeed
        {
            get { return _FanSpeed; }
            set { _FanSpeed = value; }
        }
        private int _FanSpeed = 0;

        /// <summary>
        /// 冷却干球温度。
        /// </summary>
        [System.ComponentModel.DefaultValue(0D)]
        public double CoolingDry
        {
            get { return _CoolingDry; }
            set { _CoolingDry = value; }
        }
        private double _CoolingDry = 0;

        /// <summary>
        /// 冷却湿球温度。
        /// </summary>
        [System.ComponentModel.DefaultValue(0D)]
        public double CoolingWet
        {
            get { return _CoolingWet; }
            set { _CoolingWet = value; }
        }
        private double _CoolingWet = 0;

        /// <summary>
        /// 加热湿球温度。
        /// </summary>
        [System.ComponentModel.DefaultValue(0D)]
        public double HeatingWet
        {
            get { return _HeatingWet; }
            set { _HeatingWet = value; }
        }
        private double _HeatingWet = 0;

        /// <summary>
        /// 相对湿度。
        /// </summary>
        [System.ComponentModel.DefaultValue(0D)]
        public double RoomHumidity
        {
            get { return _RoomHumidity; }
            set { _RoomHumidity = value; }
        }
        private double _RoomHumidity = 0;

        /// <summary>
        /// 室内末端连接管长度（至分歧管）。
        /// </summary>
        public PipeLengthEntity PipeToBranch
        {
            get { return _pipeToBranch; }
            set
            {
                // Rejects null so that the members calling into PipeToBranch never receive one.
                // The parameterless constructor also passes through this check.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _pipeToBranch = value;
            }
        }

        /// <summary>
        /// 室内机间高低差。
        /// </summary>
        [System.ComponentModel.DefaultValue(0D)]
        public double HeightBetweenIndoor
        {
            get { return _HeightBetweenIndoor; }
            set { _HeightBetweenIndoor = value; }
        }
        private double _HeightBetweenIndoor = 0;

        /// <summary>
        /// 室内／室外机间高低差。
        /// 正数，实际高度差；负数，实际高度差的绝对值
        /// </summary>
        [System.ComponentModel.DefaultValue(0D)]
        public double HeightDiff
        {
            get { return _HeightDiff; }
            set { _HeightDiff = value; }
        }
        private double _HeightDiff = 0;

        /// <summary>
        /// 遥控器。
        ///  箱型，1：单向，2：双向
        ///  风管型，1：仅1台，2：依次控制
        ///  明装型，1：单向，2：双向
        /// </summary>
        [System.ComponentModel.DefaultValue(0D)]
        public int RemoteController
        {
            get { return _RemoteController; }
            set { _RemoteController = value; }
        }
        private int _RemoteController;

        /// <summary>
        /// 空的默认值。
        /// </summary>
        private static readonly IndoorConnectingDefaults Empty = new IndoorConnectingDefaults();

        /// <summary>
        /// 获取当前实例是否为空的默认值。
        /// </summary>
        /// <value>当前实例是否为空的默认值。</value>
        public bool IsEmpty
        {
            // Compares by value through ==, not by reference. The result is true only when all
            // nine values match a newly constructed instance, and for the pipe that match is
            // decided by PipeLengthEntity's own Equals. For example, setting only FanSpeed to 1
            // makes IsEmpty false.
            get { return (this == Empty); }
        }

        /// <summary>
        /// Copies from.
        /// </summary>
        /// <param name="source">The source.</param>
        public void CopyFrom(IndoorConnectingDefaults source)
        {
            // Overwrites this instance in place and stores a clone of the source's pipe object,
            // not its reference. A null source throws NullReferenceException on the first read.
            FanSpeed = source.FanSpeed;
            CoolingDry = source.CoolingDry;
            CoolingWet = source.CoolingWet;
            HeatingWet = source.HeatingWet;
            RoomHumidity = source.RoomHumidity;
            PipeToBranch = source.PipeToBranch.Clone();
            HeightBetweenIndoor = source.HeightBetweenIndoor;
            HeightDiff = source.HeightDiff;
            RemoteController = source.RemoteController;
        }

        /// <summary>
        /// 返回当前实例的复本。
        /// </summary>
        /// <returns>当前实例的复本。</returns>
        public IndoorConnectingDefaults Clone()
        {
            // The pipe object created by the constructor is replaced by a clone of this instance's
            // pipe, which passes through the setter's null check.
            IndoorConnectingDefaults e = new IndoorConnectingDefaults();
            e.FanSpeed = this.FanSpeed;
            e.CoolingDry = this.CoolingDry;
            e.CoolingWet = this.CoolingWet;
            e.HeatingWet = this.HeatingWet;
            e.RoomHumidity = this.RoomHumidity;
            e.PipeToBranch = this.PipeToBranch.Clone();
            e.HeightBetweenIndoor = this.HeightBetweenIndoor;
            e.HeightDiff = this.HeightDiff;
            e.RemoteController = this.RemoteController;
            return e;
        }

        /// <summary>
        /// 返回当前实例的复本。
        /// </summary>
        /// <returns>当前实例的复本。</returns>
        object System.ICloneable.Clone()
        {
            // Explicit interface member that returns the typed Clone, so both routes give the same
            // kind of copy.
            return Clone();
        }

        /// <summary>
        /// 返回一个值，该值指示此实例是否等于指定对象。
        /// </summary>
        /// <param name="obj">要与此实例进行比较的 Object。</param>
        /// <returns>如果 value 与该实例具有相同的值，则为 true；否则为 false。</returns>
        public override bool Equals(object obj)
        {
            // The as cast maps null and objects of other types to null, and the typed overload
            // returns false for that.
            return Equals(obj as IndoorConnectingDefaults);
        }

        /// <summary>
        /// 返回一个值，该值指示此实例是否等于另一个 <see cref="Midarel.Entity.IndoorConnectingDefaults"/>。
        /// </summary>
        /// <param name="other">与此实例进行比较的另一个 <see cref="Midarel.Entity.IndoorConnectingDefaults"/>。</param>
        /// <returns>如果另一个的比较值与此实例的比较值相等，则为 true；否则为 false。</returns>
        public bool Equals(IndoorConnectingDefaults other)
        {
            // Goes through the overloaded == operator, which handles a null other with reference
            // checks alone, so this test does not call back into Equals.
            if (other == null)
            {
                return false;
            }
            // The non-short-circuit & runs all nine comparisons. The pipe comparison uses
            // PipeLengthEntity's own Equals.
            return FanSpeed.Equals(other.FanSpeed)
                & CoolingDry.Equals(other.CoolingDry)
                & CoolingWet.Equals(other.CoolingWet)
                & HeatingWet.Equals(other.HeatingWet)
                & RoomHumidity.Equals(other.RoomHumidity)
                & PipeToBranch.Equals(other.PipeToBranch)
                & HeightBetweenIndoor.Equals(other.HeightBetweenIndoor)
                & HeightDiff.Equals(other.HeightDiff)
                & RemoteController.Equals(other.RemoteController)
                ;
        }

        /// <summary>
        /// 获取此实例的哈希代码。
        /// </summary>
        /// <returns>32 位元整数。</returns>
        public override int GetHashCode()
        {
            // Feeds in the same nine values that Equals compares, so equal instances hash alike.
            // The starting 31 is XORed into every hash in the same way.
            return 31
                ^ FanSpeed.GetHashCode()
                ^ CoolingDry.GetHashCode()
                ^ CoolingWet.GetHashCode()
                ^ HeatingWet.GetHashCode()
                ^ RoomHumidity.GetHashCode()
                ^ PipeToBranch.GetHashCode()
                ^ HeightBetweenIndoor.GetHashCode()
                ^ HeightDiff.GetHashCode()
                ^ RemoteController.GetHashCode()
                ;
        }

        /// <summary>
        /// 实现两个 <see cref="Midarel.Entity.IndoorConnectingDefaults"/> 的相等运算符。
        /// </summary>
        /// <param name="x">第一个对比值。</param>
        /// <param name="y">另一个对比值。</param>
        /// <returns>如果两个的对比值相等，则为 true；否则为 false。</returns>
        public static bool operator ==(IndoorConnectingDefaults x, IndoorConnectingDefaults y)
        {
            // Two nulls are equal, and a null on only one side is not. Otherwise value equality
            // decides, and IsEmpty depends on that same comparison.
            if (object.ReferenceEquals(x, null))
            {
                return object.ReferenceEquals(y, null);
            }
            return x.Equals(y);
        }

        /// <summary>
        /// 实现两个 <see cref="Midarel.Entity.IndoorConnectingDefaults"/> 的不等运算符。
        /// </summary>
        /// <param name="x">第一个对比值。</param>
        /// <param name="y">另一个对比值。</param>
        /// <returns>如果两个的对比值不相等，则为 true；否则为 false。</returns>
        public static bool operator !=(IndoorConnectingDefaults x, IndoorConnectingDefaults y)
        {
            return !(x == y);
        }
    }

}
