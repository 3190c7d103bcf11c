/*
 * Holds one set of capability flags, control-mode flags, MAX/MIN temperature limits and option
 * switches for a controller, as a plain property bag that XmlSerializer can read and write. Each
 * property reads and writes its own private field with no checks, so any bool or int can be
 * stored. The constructor, the DefaultValue attributes, CloneableClone, Equals and GetHashCode all
 * cover the same 27 properties. Adding a property therefore means updating the field list,
 * constructor, clone, equality and hash together. Equality is by value across all 27 properties,
 * and the hash is an XOR of their hash codes.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Midarel.Entity
{
    /// <summary>
    /// ATW集合控制器，床暖控制器控制模式实体类
    /// </summary>
    public class AtwControlModeEntity : ICloneable, IEquatable<AtwControlModeEntity>
    {
        #region 字段
        /// <summary>
        /// Seven flags whose properties are written as XML attributes (Heat, Cool, Zone1, Zone2,
        /// HotWater, WaterTemp, RoomTemp). They are independent of each other, so nothing here
        /// stops ModeHeat and ModeCool from both being true, or ModeWaterTemp and ModeRoomTemp from
        /// both being false.
        /// </summary>
        private bool _ModeHeat;
        private bool _ModeCool;
        private bool _UseZone1;
        private bool _UseZone2;
        private bool _UseHotWater;
        private bool _ModeWaterTemp;
        private bool _ModeRoomTemp;
        /// <summary>
        /// Sixteen limit values stored as MAX/MIN pairs. No setter or method compares a pair, so a
        /// MIN larger than its MAX, or a negative value, is kept exactly as given.
        /// </summary>
        private int _Zone1HeatingTempSettingMAX;
        private int _Zone1HeatingTempSettingMIN;
        private int _Zone2HeatingTempSettingMAX;
        private int _Zone2HeatingTempSettingMIN;
        private int _Zone1CoolingTempSettingMAX;
        private int _Zone1CoolingTempSettingMIN;
        private int _Zone2CoolingTempSettingMAX;
        private int _Zone2CoolingTempSettingMIN;
        private int _HotWaterTempSettingMAX;
        private int _HotWaterTempSettingMIN;
        private int _Zone1ControlTempMAX;
        private int _Zone1ControlTempMIN;
        private int _Zone2ControlTempMAX;
        private int _Zone2ControlTempMIN;
        private int _HotWaterControlTempMAX;
        private int _HotWaterControlTempMIN;
        /// <summary>
        /// Four option switches; unlike the first seven flags, their properties carry no
        /// XmlAttribute, so XmlSerializer writes them as child elements named after the property.
        /// </summary>
        private bool _OptionAutoTemp;
        private bool _OptionNightSetback;
        private bool _OptionFrostProtection;
        private bool _OptionAntiBacteria;
        #endregion
        #region 构造函数
        /// <summary>
        /// 实例化 ATW集合控制器，床暖控制器控制模式实体类
        /// </summary>
        public AtwControlModeEntity()
        {
            // Sets every property to the same value its DefaultValue attribute declares (false or
            // 0). XmlSerializer leaves out any member whose value equals its DefaultValue. When
            // such a document is read back, the omitted members therefore keep these constructor
            // values, so the two must stay in step.
            ModeHeat = false;
            ModeCool = false;
            UseZone1 = false;
            UseZone2 = false;
            UseHotWater = false;
            ModeWaterTemp = false;
            ModeRoomTemp = false;
            Zone1HeatingTempSettingMAX = 0;
            Zone1HeatingTempSettingMIN = 0;
            Zone2HeatingTempSettingMAX = 0;
            Zone2HeatingTempSettingMIN = 0;
            Zone1CoolingTempSettingMAX = 0;
            Zone1CoolingTempSettingMIN = 0;
            Zone2CoolingTempSettingMAX = 0;
            Zone2CoolingTempSettingMIN = 0;
            HotWaterTempSettingMAX = 0;
            HotWaterTempSettingMIN = 0;
            Zone1ControlTempMAX = 0;
            Zone1ControlTempMIN = 0;
            Zone2ControlTempMAX = 0;
            Zone2ControlTempMIN = 0;
            HotWaterControlTempMAX = 0;
            HotWaterControlTempMIN = 0;
            OptionAutoTemp = false;
            OptionNightSetback = false;
            OptionFrostProtection = false;
            OptionAntiBacteria = false;
        }
        #endregion
        #region 属性
        /// <summary>
        /// 能力 - 制热功能
        /// </summary>
        /// <value>制热功能</value>
        /// <returns>制热功能</returns>
        [XmlAttribute("Heat")]
        [DefaultValue(false)]
        public Boolean ModeHeat
        {
            // Serialized as the XML attribute Heat rather than ModeHeat; with DefaultValue(false)
            // a false value is not written at all, so a missing Heat attribute reads back as
            // false.
            get { return _ModeHeat; }
            set { _ModeHeat = value; }
        }

        /// <summary>
        /// 能力 - 制冷功能
        /// </summary>
        /// <value>制冷功能</value>
        /// <returns>制冷功能</returns>
        [XmlAttribute("Cool")]
        [DefaultValue(false)]
        public Boolean ModeCool
        {
            get { return _ModeCool; }
            set { _ModeCool = value; }
        }

        /// <summary>
        /// 能力 - 采暖1有无
        /// </summary>
        /// <value>采暖1有无</value>
        /// <returns>采暖1有无</returns>
        [XmlAttribute("Zone1")]
        [DefaultValue(false)]
        public Boolean UseZone1
        {
            // Written as attribute Zone1; changing the XmlAttribute argument changes the file
            // format, and documents using the old name would leave this property at false when
            // read.
            get { return _UseZone1; }
            set { _UseZone1 = value; }
        }

        /// <summary>
        /// 能力 - 采暖2有无
        /// </summary>
        /// <value>采暖2有无</value>
        /// <returns>采暖2有无</returns>
        [XmlAttribute("Zone2")]
        [DefaultValue(false)]
        public Boolean UseZone2
        {
            get { return _UseZone2; }
            set { _UseZone2 = value; }
        }

        /// <summary>
        /// 能力 - 热水有无
        /// </summary>
        /// <value>热水有无</value>
        /// <returns>热水有无</returns>
        [XmlAttribute("HotWater")]
        [DefaultValue(false)]
        public Boolean UseHotWater
        {
            // Written as attribute HotWater; it is not tied to HotWaterTempSettingMAX/MIN, which
            // keep their values whether this flag is true or false.
            get { return _UseHotWater; }
            set { _UseHotWater = value; }
        }

        /// <summary>
        /// 控制模式 - 水温控制模式
        /// </summary>
        /// <value>水温控制模式</value>
        /// <returns>水温控制模式</returns>
        [XmlAttribute("WaterTemp")]
        [DefaultValue(false)]
        public Boolean ModeWaterTemp
        {
            // Written as attribute WaterTemp; it is stored apart from ModeRoomTemp, and no code
            // here keeps exactly one of the two set.
            get { return _ModeWaterTemp; }
            set { _ModeWaterTemp = value; }
        }

        /// <summary>
        /// 控制模式 - 房间温度控制模式
        /// </summary>
        /// <value>房间温度控制模式</value>
        /// <returns>房间温度控制模式</returns>
        [XmlAttribute("RoomTemp")]
        [DefaultValue(false)]
        public Boolean ModeRoomTemp
        {
            get { return _ModeRoomTemp; }
            set { _ModeRoomTemp = value; }
        }

        /// <summary>
        /// 室内ATW集合控制器\床暖控制器暖房设定温度范围最大值
        /// </summary>
        /// <value>室内ATW集合控制器\床暖控制器暖房设定温度范围最大值</value>
        /// <returns>室内ATW集合控制器\床暖控制器暖房设定温度范围最大值</returns>
        [DefaultValue(0)]
        public int Zone1HeatingTempSettingMAX
        {
            // Has no XmlAttribute, so XmlSerializer writes it as a child element named
            // Zone1HeatingTempSettingMAX. DefaultValue(0) makes the serializer omit it when the
            // value is 0, so a limit of 0 never appears in the XML and reads back as 0 from the
            // constructor.
            get { return _Zone1HeatingTempSettingMAX; }
            set { _Zone1HeatingTempSettingMAX = value; }
        }

        /// <summary>
        /// 室内ATW集合控制器\床暖控制器暖房设定温度范围最小值
        /// </summary>
        /// <value>室内ATW集合控制器\床暖控制器暖房设定温度范围最小值</value>
        /// <returns>室内ATW集合控制器\床暖控制器暖房设定温度范围最小值</returns>
        [DefaultValue(0)]
        public int Zone1HeatingTempSettingMIN
        {
            get { return _Zone1HeatingTempSettingMIN; }
            set { _Zone1HeatingTempSettingMIN = value; }
        }

        /// <summary>
        /// 室内ATW集合控制器\床暖控制器暖房设定温度范围最大值
        /// </summary>
        /// <value>室内ATW集合控制器\床暖控制器暖房设定温度范围最大值</value>
        /// <returns>室内ATW集合控制器\床暖控制器暖房设定温度范围最大值</returns>
        [DefaultValue(0)]
        public int Zone2HeatingTempSettingMAX
        {
            get { return _Zone2HeatingTempSettingMAX; }
            set { _Zone2HeatingTempSettingMAX = value; }
        }

        /// <summary>
        /// 室内ATW集合控制器\床暖控制器暖房设定温度范围最小值
        /// </summary>
        /// <value>室内ATW集合控制器\床暖控制器暖房设定温度范围最小值</value>
        /// <returns>室内ATW集合控制器\床暖控制器暖房设定温度范围最小值</returns>
        [DefaultValue(0)]
        public int Zone2HeatingTempSettingMIN
        {
            get { return _Zone2HeatingTempSettingMIN; }
            set { _Zone2HeatingTempSettingMIN = value; }
        }

        /// <summary>
        /// 室内ATW集合控制器\床暖控制器制冷设定温度范围最大值
        /// </summary>
        /// <value>室内ATW集合控制器\床暖控制器制冷设定温度范围最大值</value>
        /// <returns>室内ATW集合控制器\床暖控制器制冷设定温度范围最大值</returns>
        [DefaultValue(0)]
        public int Zone1CoolingTempSettingMAX
        {
            // Cooling limits use the same plain int storage as the heating limits; no code here
            // relates a zone's cooling range to its heating range.
            get { return _Zone1CoolingTempSettingMAX; }
            set { _Zone1CoolingTempSettingMAX = value; }
        }

        /// <summary>
        /// 室内ATW集合控制器\床暖控制器制冷设定温度范围最小值
        /// </summary>
        /// <value>室内ATW集合控制器\床暖控制器制冷设定温度范围最小值</value>
        /// <returns>室内ATW集合控制器\床暖控制器制冷设定温度范围最小值</returns>
        [DefaultValue(0)]
        public int Zone1CoolingTempSettingMIN
        {
            get { return _Zone1CoolingTempSettingMIN; }
            set { _Zone1CoolingTempSettingMIN = value; }
        }

        /// <summary>
        /// 室内ATW集合控制器\床暖控制器制冷设定温度范围最大值
        /// </summary>
        /// <value>室内ATW集合控制器\床暖控制器制冷设定温度范围最大值</value>
        /// <returns>室内ATW集合控制器\床暖控制器制冷设定温度范围最大值</returns>
        [DefaultValue(0)]
        public int Zone2CoolingTempSettingMAX
        {
            get { return _Zone2CoolingTempSettingMAX; }
            set { _Zone2CoolingTempSettingMAX = value; }
        }

        /// <summary>
        /// 室内ATW集合控制器\床暖控制器制冷设定温度范围最小值
        /// </summary>
        /// <value>室内ATW集合控制器\床暖控制器制冷设定温度范围最小值</value>
        /// <returns>室内ATW集合控制器\床暖控制器制冷设定温度范围最小值</returns>
        [DefaultValue(0)]
        public int Zone2CoolingTempSettingMIN
        {
            get { return _Zone2CoolingTempSettingMIN; }
            set { _Zone2CoolingTempSettingMIN = value; }
        }

        /// <summary>
        /// 热水设定温度范围最大值
        /// </summary>
        /// <value>热水设定温度范围最大值</value>
        /// <returns>热水设定温度范围最大值</returns>
        [DefaultValue(0)]
        public int HotWaterTempSettingMAX
        {
            // The hot water setting range follows the same element-per-property and omit-when-0
            // rules as the zone ranges.
            get { return _HotWaterTempSettingMAX; }
            set { _HotWaterTempSettingMAX = value; }
        }

        /// <summary>
        /// 热水设定温度范围最小值
        /// </summary>
        /// <value>热水设定温度范围最小值</value>
        /// <returns>热水设定温度范围最小值</returns>
        [DefaultValue(0)]
        public int HotWaterTempSettingMIN
        {
            get { return _HotWaterTempSettingMIN; }
            set { _HotWaterTempSettingMIN = value; }
        }

        /// <summary>
        /// 室内ATW集合控制器\床暖控制器暖房控制温度范围最大值
        /// </summary>
        /// <value>室内ATW集合控制器\床暖控制器暖房控制温度范围最大值</value>
        /// <returns>室内ATW集合控制器\床暖控制器暖房控制温度范围最大值</returns>
        [DefaultValue(0)]
        public int Zone1ControlTempMAX
        {
            // The Zone1/Zone2 control-range pairs follow the same element and default-0 rules as
            // the setting-range pairs above.
            get { return _Zone1ControlTempMAX; }
            set { _Zone1ControlTempMAX = value; }
        }

        /// <summary>
        /// 室内ATW集合控制器\床暖控制器暖房控制温度范围最小值
        /// </summary>
        /// <value>室内ATW集合控制器\床暖控制器暖房控制温度范围最小值</value>
        /// <returns>室内ATW集合控制器\床暖控制器暖房控制温度范围最小值</returns>
        [DefaultValue(0)]
        public int Zone1ControlTempMIN
        {
            get { return _Zone1ControlTempMIN; }
            set { _Zone1ControlTempMIN = value; }
        }

        /// <summary>
        /// 室内ATW集合控制器\床暖控制器暖房控制温度范围最大值
        /// </summary>
        /// <value>室内ATW集合控制器\床暖控制器暖房控制温度范围最大值</value>
        /// <returns>室内ATW集合控制器\床暖控制器暖房控制温度范围最大值</returns>
        [DefaultValue(0)]
        public int Zone2ControlTempMAX
        {
            get { return _Zone2ControlTempMAX; }
            set { _Zone2ControlTempMAX = value; }
        }

        /// <summary>
        /// 室内ATW集合控制器\床暖控制器暖房控制温度范围最小值
        /// </summary>
        /// <value>室内ATW集合控制器\床暖控制器暖房控制温度范围最小值</value>
        /// <returns>室内ATW集合控制器\床暖控制器暖房控制温度范围最小值</returns>
        [DefaultValue(0)]
        public int Zone2ControlTempMIN
        {
            get { return _Zone2ControlTempMIN; }
            set { _Zone2ControlTempMIN = value; }
        }

        /// <summary>
        /// 室内ATW集合控制器\床暖控制器制热及制冷模式热水温度下限值最大值
        /// </summary>
        /// <value>室内ATW集合控制器\床暖控制器制热及制冷模式热水温度下限值最大值</value>
        /// <returns>室内ATW集合控制器\床暖控制器制热及制冷模式热水温度下限值最大值</returns>
        [DefaultValue(0)]
        public int HotWaterControlTempMAX
        {
            // This pair ends the int limits; like all of them, it is plain storage that is cloned,
            // compared and hashed with the rest.
            get { return _HotWaterControlTempMAX; }
            set { _HotWaterControlTempMAX = value; }
        }

        /// <summary>
        /// 室内ATW集合控制器\床暖控制器制热及制冷模式热水温度下限值最小值
        /// </summary>
        /// <value>室内ATW集合控制器\床暖控制器制热及制冷模式热水温度下限值最小值</value>
        /// <returns>室内ATW集合控制器\床暖控制器制热及制冷模式热水温度下限值最小值</returns>
        [DefaultValue(0)]
        public int HotWaterControlTempMIN
        {
            get { return _HotWaterControlTempMIN; }
            set { _HotWaterControlTempMIN = value; }
        }

        /// <summary>
        /// 自动化温度功能设定的可/否
        /// </summary>
        /// <value>自动化温度功能设定的可/否</value>
        /// <returns>自动化温度功能设定的可/否</returns>
        [DefaultValue(false)]
        public Boolean OptionAutoTemp
        {
            // Serialized as the element OptionAutoTemp and omitted when false, like the other
            // three option switches.
            get { return _OptionAutoTemp; }
            set { _OptionAutoTemp = value; }
        }

        /// <summary>
        /// 夜间ESETBACK功能设定的可/否
        /// </summary>
        /// <value>夜间ESETBACK功能设定的可/否</value>
        /// <returns>夜间ESETBACK功能设定的可/否</returns>
        [DefaultValue(false)]
        public Boolean OptionNightSetback
        {
            get { return _OptionNightSetback; }
            set { _OptionNightSetback = value; }
        }

        /// <summary>
        /// 防冻功能设定的可/否
        /// </summary>
        /// <value>防冻功能设定的可/否</value>
        /// <returns>防冻功能设定的可/否</returns>
        [DefaultValue(false)]
        public Boolean OptionFrostProtection
        {
            get { return _OptionFrostProtection; }
            set { _OptionFrostProtection = value; }
        }

        /// <summary>
        /// 抗菌功能设定的可/否
        /// </summary>
        /// <value>抗菌功能设定的可/否</value>
        /// <returns>抗菌功能设定的可/否</returns>
        [DefaultValue(false)]
        public Boolean OptionAntiBacteria
        {
            get { return _OptionAntiBacteria; }
            set { _OptionAntiBacteria = value; }
        }
        #endregion
        #region 方法
        #region Clone
        /// <summary>
        /// 创建 ATW集合控制器，床暖控制器控制模式模型 副本。
        /// </summary>
        /// <returns>ATW集合控制器，床暖控制器控制模式模型 副本。</returns>
        public AtwControlModeEntity Clone()
        {
            // Calls CloneableClone and casts its object result back, so callers get a strongly
            // typed copy while ICloneable.Clone returns the same object untyped. Every property is
            // a bool or int, so the copy shares no state with the source, and changing one
            // afterwards does not affect the other.
            return (AtwControlModeEntity)CloneableClone();
        }

        /// <summary>
        /// 创建 ATW集合控制器，床暖控制器控制模式模型 副本。
        /// </summary>
        /// <remarks>
        /// 由 继承AtwControlModeEntity 的对象 实现，返回类型与本体类型一致。
        /// </remarks>
        /// <returns>ATW集合控制器，床暖控制器控制模式模型 副本。</returns>
        protected object CloneableClone()
        {
            // Builds the copy through the public constructor and then overwrites all 27
            // properties, so the result compares Equal to this instance.
            AtwControlModeEntity _returnValue = new AtwControlModeEntity();
            // The assignments go through the setters in the same order as the field list; a
            // property missed here would silently keep its constructor default in the copy.
            _returnValue.ModeHeat = ModeHeat;
            _returnValue.ModeCool = ModeCool;
            _returnValue.UseZone1 = UseZone1;
            _returnValue.UseZone2 = UseZone2;
            _returnValue.UseHotWater = UseHotWater;
            _returnValue.ModeWaterTemp = ModeWaterTemp;
            _returnValue.ModeRoomTemp = ModeRoomTemp;
            _returnValue.Zone1HeatingTempSettingMAX = Zone1HeatingTempSettingMAX;
            _returnValue.Zone1HeatingTempSettingMIN = Zone1HeatingTempSettingMIN;
            _returnValue.Zone2HeatingTempSettingMAX = Zone2HeatingTempSettingMAX;
            _returnValue.Zone2HeatingTempSettingMIN = Zone2HeatingTempSettingMIN;
            _returnValue.Zone1CoolingTempSettingMAX = Zone1CoolingTempSettingMAX;
            _returnValue.Zone1CoolingTempSettingMIN = Zone1CoolingTempSettingMIN;
            _returnValue.Zone2CoolingTempSettingMAX = Zone2CoolingTempSettingMAX;
            _returnValue.Zone2CoolingTempSettingMIN = Zone2CoolingTempSettingMIN;
            _returnValue.HotWaterTempSettingMAX = HotWaterTempSettingMAX;
            _returnValue.HotWaterTempSettingMIN = HotWaterTempSettingMIN;
            _returnValue.Zone1ControlTempMAX = Zone1ControlTempMAX;
            _returnValue.Zone1ControlTempMIN = Zone1ControlTempMIN;
            _returnValue.Zone2ControlTempMAX = Zone2ControlTempMAX;
            _returnValue.Zone2ControlTempMIN = Zone2ControlTempMIN;
            _returnValue.HotWaterControlTempMAX = HotWaterControlTempMAX;
            _returnValue.HotWaterControlTempMIN = HotWaterControlTempMIN;
            _returnValue.OptionAutoTemp = OptionAutoTemp;
            _returnValue.OptionNightSetback = OptionNightSetback;
            _returnValue.OptionFrostProtection = OptionFrostProtection;
            _returnValue.OptionAntiBacteria = OptionAntiBacteria;
            return _returnValue;
        }

        /// <summary>
        /// 创建ATW集合控制器，床暖控制器控制模式模型 副本。
        /// </summary>
        /// <remarks>
        /// 由 AtwControlModeEntity 实现。
        /// </remarks>
        /// <returns>ATW集合控制器，床暖控制器控制模式模型 副本。</returns>
        object ICloneable.Clone()
        {
            // Explicit ICloneable implementation: it is reachable only through an ICloneable
            // reference, where it returns the same copy as Clone() but typed as object.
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
            // The as cast yields null for a null argument or for an object that is not an
            // AtwControlModeEntity, and the typed Equals then returns false; for example,
            // Equals("x") is false.
            return Equals(obj as AtwControlModeEntity);
        }

        /// <summary>
        /// 判定 ATW集合控制器，床暖控制器控制模式实体类 是否与当前对象相等。
        /// </summary>
        /// <param name="other">要判定的 ATW集合控制器，床暖控制器控制模式实体类 。</param>
        /// <returns>如果 ATW集合控制器，床暖控制器控制模式实体类 等于当前对象，则为 true，否则为 false。</returns>
        public bool Equals(AtwControlModeEntity other)
        {
            // A null other gives false before any property is read. Otherwise all 27 properties
            // are compared with &&, so evaluation stops at the first difference; two instances
            // differing only in OptionAntiBacteria run every comparison and fail on the last. Each
            // comparison is bool or int value equality, so two separately built instances with the
            // same values are equal.
            return other != null && ModeHeat.Equals(other.ModeHeat)
            && ModeCool.Equals(other.ModeCool)
            && UseZone1.Equals(other.UseZone1)
            && UseZone2.Equals(other.UseZone2)
            && UseHotWater.Equals(other.UseHotWater)
            && ModeWaterTemp.Equals(other.ModeWaterTemp)
            && ModeRoomTemp.Equals(other.ModeRoomTemp)
            && Zone1HeatingTempSettingMAX.Equals(other.Zone1HeatingTempSettingMAX)
            && Zone1HeatingTempSettingMIN.Equals(other.Zone1HeatingTempSettingMIN)
            && Zone2HeatingTempSettingMAX.Equals(other.Zone2HeatingTempSettingMAX)
            && Zone2HeatingTempSettingMIN.Equals(other.Zone2HeatingTempSettingMIN)
            && Zone1CoolingTempSettingMAX.Equals(other.Zone1CoolingTempSettingMAX)
            && Zone1CoolingTempSettingMIN.Equals(other.Zone1CoolingTempSettingMIN)
            && Zone2CoolingTempSettingMAX.Equals(other.Zone2CoolingTempSettingMAX)
            && Zone2CoolingTempSettingMIN.Equals(other.Zone2CoolingTempSettingMIN)
            && HotWaterTempSettingMAX.Equals(other.HotWaterTempSettingMAX)
            && HotWaterTempSettingMIN.Equals(other.HotWaterTempSettingMIN)
            && Zone1ControlTempMAX.Equals(other.Zone1ControlTempMAX)
            && Zone1ControlTempMIN.Equals(other.Zone1ControlTempMIN)
            && Zone2ControlTempMAX.Equals(other.Zone2ControlTempMAX)
            && Zone2ControlTempMIN.Equals(other.Zone2ControlTempMIN)
            && HotWaterControlTempMAX.Equals(other.HotWaterControlTempMAX)
            && HotWaterControlTempMIN.Equals(other.HotWaterControlTempMIN)
            && OptionAutoTemp.Equals(other.OptionAutoTemp)
            && OptionNightSetback.Equals(other.OptionNightSetback)
            && OptionFrostProtection.Equals(other.OptionFrostProtection)
            && OptionAntiBacteria.Equals(other.OptionAntiBacteria);
        }
        #endregion
        #region GetHashCode
        /// <summary>
        /// 返回此实例的哈希代码。
        /// </summary>
        /// <returns>一个32位有符号整数，它是此 ATW集合控制器，床暖控制器控制模式实体类 的哈希代码。</returns>
        public override int GetHashCode()
        {
            // XORs the hash codes of the same 27 properties that Equals compares, so equal
            // instances always get equal hashes. A bool hashes to 1 when true and 0 when false,
            // and an int hashes to its own value, so equal values cancel. ModeHeat and ModeCool
            // both true give 1 ^ 1 = 0. Zone1HeatingTempSettingMAX = 45 with
            // Zone1HeatingTempSettingMIN = 45 give 45 ^ 45 = 0, the same as both being 0. The hash
            // follows mutable properties, so an instance changed while used as a dictionary key is
            // no longer found.
            return ModeHeat.GetHashCode()
            ^ ModeCool.GetHashCode()
            ^ UseZone1.GetHashCode()
            ^ UseZone2.GetHashCode()
            ^ UseHotWater.GetHashCode()
            ^ ModeWaterTemp.GetHashCode()
            ^ ModeRoomTemp.GetHashCode()
            ^ Zone1HeatingTempSettingMAX.GetHashCode()
            ^ Zone1HeatingTempSettingMIN.GetHashCode()
            ^ Zone2HeatingTempSettingMAX.GetHashCode()
            ^ Zone2HeatingTempSettingMIN.GetHashCode()
            ^ Zone1CoolingTempSettingMAX.GetHashCode()
            ^ Zone1CoolingTempSettingMIN.GetHashCode()
            ^ Zone2CoolingTempSettingMAX.GetHashCode()
            ^ Zone2CoolingTempSettingMIN.GetHashCode()
            ^ HotWaterTempSettingMAX.GetHashCode()
            ^ HotWaterTempSettingMIN.GetHashCode()
            ^ Zone1ControlTempMAX.GetHashCode()
            ^ Zone1ControlTempMIN.GetHashCode()
            ^ Zone2ControlTempMAX.GetHashCode()
            ^ Zone2ControlTempMIN.GetHashCode()
            ^ HotWaterControlTempMAX.GetHashCode()
            ^ HotWaterControlTempMIN.GetHashCode()
            ^ OptionAutoTemp.GetHashCode()
            ^ OptionNightSetback.GetHashCode()
            ^ OptionFrostProtection.GetHashCode()
            ^ OptionAntiBacteria.GetHashCode();
        }
        #endregion
        #endregion
    }
}
