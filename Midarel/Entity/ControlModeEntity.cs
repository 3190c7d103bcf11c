/*
 * Records which settings an indoor air-conditioning unit accepts. Operation modes, air flow
 * levels, ventilation status, ventilation modes and ventilation flow levels are boolean flags, and
 * the upper and lower set-temperature limits are integers. The flags are written as XML attributes
 * and the two limits as child elements. Two computed properties summarise the ventilation flags
 * and are not serialized. Equals and GetHashCode give value equality over all twenty-two settings,
 * and CloneableClone, reached from both Clone methods, builds an independent copy, so instances
 * with the same settings compare equal and can serve as keys in hashed collections.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Midarel.Entity
{
    /// <summary>
    /// 室内機器の空調制御モード（運転モード、風量、換気、設定温度範囲）のエンティティクラス
    /// </summary>
    public class ControlModeEntity : ICloneable, IEquatable<ControlModeEntity>
    {
        #region フィールド
        /// <summary>
        /// Every field is a value type, so copying the properties in CloneableClone gives a fully
        /// independent copy. A new field must be added to the constructor, CloneableClone, Equals
        /// and GetHashCode.
        /// </summary>
        private bool _ModeHeat;
        /// <summary>
        /// The five operation mode flags are independent of each other, so ModeAuto neither implies
        /// nor excludes the other modes.
        /// </summary>
        private bool _ModeCool;
        private bool _ModeDry;
        private bool _ModeFan;
        private bool _ModeAuto;
        /// <summary>
        /// The six air flow flags are independent, so any mix, including none or all of them, is a
        /// valid state, and nothing ties AirCapacityAuto to the fixed levels.
        /// </summary>
        private bool _AirCapacityAuto;
        private bool _AirCapacityHH;
        private bool _AirCapacityH;
        private bool _AirCapacityL;
        private bool _AirCapacityHP;
        private bool _AirCapacityLP;
        /// <summary>
        /// VentilationStatus is kept apart from the mode and capacity flags, and neither
        /// HasVentilationMode nor HasVentilationCapacity reads it.
        /// </summary>
        private bool _VentilationStatus;
        /// <summary>
        /// These five flags are the inputs of HasVentilationMode, so adding another ventilation
        /// mode means extending that property as well.
        /// </summary>
        private bool _VentilationModeNormal;
        private bool _VentilationModeHeat;
        private bool _VentilationModeAuto;
        private bool _VentilationMode24H;
        private bool _VentilationModeNight;
        /// <summary>
        /// These three flags are the inputs of HasVentilationCapacity.
        /// </summary>
        private bool _VentilationCapacityH;
        private bool _VentilationCapacityL;
        private bool _VentilationCapacityU;
        /// <summary>
        /// The two limits are never checked against each other, so TemperatureMIN may be set above
        /// TemperatureMAX.
        /// </summary>
        private int _TemperatureMAX;
        private int _TemperatureMIN;
        #endregion
        #region コンストラクタ
        /// <summary>
        /// 空調制御モードを初期化します。すべての設定が不可、温度範囲は0です。
        /// </summary>
        public ControlModeEntity()
        {
            // These start values match each property's DefaultValue attribute, so a value left
            // out of the XML reads back the same.
            ModeHeat = false;
            // These assignments go through the properties, which only store the value, so the
            // effect is the same as writing the fields directly.
            ModeCool = false;
            ModeDry = false;
            ModeFan = false;
            ModeAuto = false;
            AirCapacityAuto = false;
            AirCapacityHH = false;
            AirCapacityH = false;
            AirCapacityL = false;
            AirCapacityHP = false;
            AirCapacityLP = false;
            VentilationStatus = false;
            VentilationModeNormal = false;
            VentilationModeHeat = false;
            VentilationModeAuto = false;
            VentilationMode24H = false;
            VentilationModeNight = false;
            VentilationCapacityH = false;
            VentilationCapacityL = false;
            VentilationCapacityU = false;
            TemperatureMAX = 0;
            // With both limits at 0, a new instance describes a range of exactly 0 to 0 until real
            // limits are set.
            TemperatureMIN = 0;
        }
        #endregion
        #region プロパティ
        /// <summary>
        /// 運転モード - 暖房設定可否
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool ModeHeat
        {
            // Because of XmlAttribute with DefaultValue(false), each flag appears in the XML as an
            // attribute only when it is true.
            get { return _ModeHeat; }
            set { _ModeHeat = value; }
        }

        /// <summary>
        /// 運転モード - 冷房設定可否
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool ModeCool
        {
            get { return _ModeCool; }
            set { _ModeCool = value; }
        }

        /// <summary>
        /// 運転モード - 除湿設定可否
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool ModeDry
        {
            get { return _ModeDry; }
            set { _ModeDry = value; }
        }

        /// <summary>
        /// 運転モード - 送風設定可否
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool ModeFan
        {
            get { return _ModeFan; }
            set { _ModeFan = value; }
        }

        /// <summary>
        /// 運転モード - 自動設定可否
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool ModeAuto
        {
            get { return _ModeAuto; }
            set { _ModeAuto = value; }
        }

        /// <summary>
        /// 風量 - 自動設定可否
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AirCapacityAuto
        {
            get { return _AirCapacityAuto; }
            set { _AirCapacityAuto = value; }
        }

        /// <summary>
        /// 風量 - HH設定可否
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AirCapacityHH
        {
            get { return _AirCapacityHH; }
            set { _AirCapacityHH = value; }
        }

        /// <summary>
        /// 風量 - H設定可否
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AirCapacityH
        {
            get { return _AirCapacityH; }
            set { _AirCapacityH = value; }
        }

        /// <summary>
        /// 風量 - L設定可否
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AirCapacityL
        {
            get { return _AirCapacityL; }
            set { _AirCapacityL = value; }
        }

        /// <summary>
        /// 風量 - HP設定可否
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AirCapacityHP
        {
            get { return _AirCapacityHP; }
            set { _AirCapacityHP = value; }
        }

        /// <summary>
        /// 風量 - LP設定可否
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AirCapacityLP
        {
            get { return _AirCapacityLP; }
            set { _AirCapacityLP = value; }
        }

        /// <summary>
        /// 換気状態の有無
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool VentilationStatus
        {
            get { return _VentilationStatus; }
            set { _VentilationStatus = value; }
        }

        /// <summary>
        /// 換気モード - 常時換気選択可否
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool VentilationModeNormal
        {
            get { return _VentilationModeNormal; }
            set { _VentilationModeNormal = value; }
        }

        /// <summary>
        /// 換気モード - 暖房時換気選択可否
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool VentilationModeHeat
        {
            get { return _VentilationModeHeat; }
            set { _VentilationModeHeat = value; }
        }

        /// <summary>
        /// 換気モード - 自動換気選択可否
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool VentilationModeAuto
        {
            get { return _VentilationModeAuto; }
            set { _VentilationModeAuto = value; }
        }

        /// <summary>
        /// 換気モード - 24時間換気選択可否
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool VentilationMode24H
        {
            get { return _VentilationMode24H; }
            set { _VentilationMode24H = value; }
        }

        /// <summary>
        /// 換気モード - 夜間換気選択可否
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool VentilationModeNight
        {
            get { return _VentilationModeNight; }
            set { _VentilationModeNight = value; }
        }

        /// <summary>
        /// 換気風量 - H設定可否
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool VentilationCapacityH
        {
            get { return _VentilationCapacityH; }
            set { _VentilationCapacityH = value; }
        }

        /// <summary>
        /// 換気風量 - L設定可否
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool VentilationCapacityL
        {
            get { return _VentilationCapacityL; }
            set { _VentilationCapacityL = value; }
        }

        /// <summary>
        /// 換気風量 - U設定可否
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool VentilationCapacityU
        {
            get { return _VentilationCapacityU; }
            set { _VentilationCapacityU = value; }
        }

        /// <summary>
        /// 設定温度調整上限値
        /// </summary>
        [DefaultValue(0)]
        public int TemperatureMAX
        {
            // Unlike the flags, the limits have no XmlAttribute, so a non-zero limit is written as
            // a child element and 0 is left out.
            get { return _TemperatureMAX; }
            set { _TemperatureMAX = value; }
        }

        /// <summary>
        /// 設定温度調整下限値
        /// </summary>
        [DefaultValue(0)]
        public int TemperatureMIN
        {
            get { return _TemperatureMIN; }
            set { _TemperatureMIN = value; }
        }

        /// <summary>
        /// 設定可能な換気風量があるかどうか
        /// </summary>
        [XmlIgnore]
        public bool HasVentilationCapacity
        {
            // This value is computed on every read from the three capacity flags: only
            // VentilationCapacityU true gives true, and all three false gives false. XmlIgnore
            // keeps it out of the XML.
            get { return VentilationCapacityH || VentilationCapacityL || VentilationCapacityU; }
        }

        /// <summary>
        /// 選択可能な換気モードがあるかどうか
        /// </summary>
        [XmlIgnore]
        public bool HasVentilationMode
        {
            get
            {
                // The result is true when any of the five ventilation modes is allowed;
                // VentilationStatus true with every mode false still gives false.
                return VentilationModeNormal || VentilationModeHeat || VentilationModeAuto
                    || VentilationMode24H || VentilationModeNight;
            }
        }
        #endregion
        #region メソッド
        #region Clone
        /// <summary>
        /// 空調制御モードの複製を作成します。
        /// </summary>
        /// <returns>空調制御モードの複製</returns>
        public ControlModeEntity Clone()
        {
            // The cast cannot fail because CloneableClone always returns a ControlModeEntity.
            return (ControlModeEntity)CloneableClone();
        }

        /// <summary>
        /// 空調制御モードの複製を作成します。
        /// </summary>
        /// <returns>空調制御モードの複製</returns>
        protected object CloneableClone()
        {
            // The copy starts from the constructor's all-false, zero state, so a property not
            // copied below would stay at its default and the copy would no longer be Equal to the
            // original.
            ControlModeEntity _returnValue = new ControlModeEntity();
            _returnValue.ModeHeat = ModeHeat;
            _returnValue.ModeCool = ModeCool;
            _returnValue.ModeDry = ModeDry;
            _returnValue.ModeFan = ModeFan;
            _returnValue.ModeAuto = ModeAuto;
            _returnValue.AirCapacityAuto = AirCapacityAuto;
            _returnValue.AirCapacityHH = AirCapacityHH;
            _returnValue.AirCapacityH = AirCapacityH;
            _returnValue.AirCapacityL = AirCapacityL;
            _returnValue.AirCapacityHP = AirCapacityHP;
            _returnValue.AirCapacityLP = AirCapacityLP;
            _returnValue.VentilationStatus = VentilationStatus;
            _returnValue.VentilationModeNormal = VentilationModeNormal;
            _returnValue.VentilationModeHeat = VentilationModeHeat;
            _returnValue.VentilationModeAuto = VentilationModeAuto;
            _returnValue.VentilationMode24H = VentilationMode24H;
            _returnValue.VentilationModeNight = VentilationModeNight;
            _returnValue.VentilationCapacityH = VentilationCapacityH;
            _returnValue.VentilationCapacityL = VentilationCapacityL;
            _returnValue.VentilationCapacityU = VentilationCapacityU;
            // The limits are copied as they are, even when TemperatureMIN exceeds TemperatureMAX.
            _returnValue.TemperatureMAX = TemperatureMAX;
            _returnValue.TemperatureMIN = TemperatureMIN;
            return _returnValue;
        }

        /// <summary>
        /// 空調制御モードの複製を作成します。
        /// </summary>
        /// <returns>空調制御モードの複製</returns>
        object ICloneable.Clone()
        {
            // This member is explicit, so code holding a ControlModeEntity sees the typed Clone,
            // while ICloneable callers receive the same copy as object.
            return this.CloneableClone();
        }
        #endregion
        #region Equals
        /// <summary>
        /// 指定したオブジェクトが現在のオブジェクトと等しいかどうかを判定します。
        /// </summary>
        /// <param name="obj">比較するオブジェクト</param>
        /// <returns>等しい場合は true</returns>
        public override bool Equals(object obj)
        {
            // obj as ControlModeEntity turns null and objects of any other type into null, and the
            // typed Equals answers null with false.
            return Equals(obj as ControlModeEntity);
        }

        /// <summary>
        /// 指定した空調制御モードが現在のオブジェクトと等しいかどうかを判定します。
        /// </summary>
        /// <param name="other">比較する空調制御モード</param>
        /// <returns>すべての設定が等しい場合は true</returns>
        public bool Equals(ControlModeEntity other)
        {
            // The null test comes first and && stops at the first differing setting, so a null
            // other never reaches other.ModeHeat. Two freshly constructed instances compare equal.
            // The class defines no == operator, so == still compares references even when Equals
            // returns true.
            return other != null && ModeHeat.Equals(other.ModeHeat)
            && ModeCool.Equals(other.ModeCool)
            && ModeDry.Equals(other.ModeDry)
            && ModeFan.Equals(other.ModeFan)
            && ModeAuto.Equals(other.ModeAuto)
            && AirCapacityAuto.Equals(other.AirCapacityAuto)
            && AirCapacityHH.Equals(other.AirCapacityHH)
            && AirCapacityH.Equals(other.AirCapacityH)
            && AirCapacityL.Equals(other.AirCapacityL)
            && AirCapacityHP.Equals(other.AirCapacityHP)
            && AirCapacityLP.Equals(other.AirCapacityLP)
            && VentilationStatus.Equals(other.VentilationStatus)
            && VentilationModeNormal.Equals(other.VentilationModeNormal)
            && VentilationModeHeat.Equals(other.VentilationModeHeat)
            && VentilationModeAuto.Equals(other.VentilationModeAuto)
            && VentilationMode24H.Equals(other.VentilationMode24H)
            && VentilationModeNight.Equals(other.VentilationModeNight)
            && VentilationCapacityH.Equals(other.VentilationCapacityH)
            && VentilationCapacityL.Equals(other.VentilationCapacityL)
            && VentilationCapacityU.Equals(other.VentilationCapacityU)
            && TemperatureMAX.Equals(other.TemperatureMAX)
            && TemperatureMIN.Equals(other.TemperatureMIN);
        }
        #endregion
        #region GetHashCode
        /// <summary>
        /// このインスタンスのハッシュコードを返します。
        /// </summary>
        /// <returns>ハッシュコード</returns>
        public override int GetHashCode()
        {
            // The flags are folded in as bits, so two instances with different flag sets rarely
            // collide; the temperature range is mixed in last.
            int hash = 0;
            // Each flag sets one bit in declaration order, from ModeHeat in bit 0 to
            // VentilationCapacityU in bit 19. For example, only ModeHeat and ModeFan true gives 1
            // | 8 = 9.
            hash |= ModeHeat ? 1 << 0 : 0;
            hash |= ModeCool ? 1 << 1 : 0;
            hash |= ModeDry ? 1 << 2 : 0;
            hash |= ModeFan ? 1 << 3 : 0;
            hash |= ModeAuto ? 1 << 4 : 0;
            hash |= AirCapacityAuto ? 1 << 5 : 0;
            hash |= AirCapacityHH ? 1 << 6 : 0;
            hash |= AirCapacityH ? 1 << 7 : 0;
            hash |= AirCapacityL ? 1 << 8 : 0;
            hash |= AirCapacityHP ? 1 << 9 : 0;
            hash |= AirCapacityLP ? 1 << 10 : 0;
            hash |= VentilationStatus ? 1 << 11 : 0;
            hash |= VentilationModeNormal ? 1 << 12 : 0;
            hash |= VentilationModeHeat ? 1 << 13 : 0;
            hash |= VentilationModeAuto ? 1 << 14 : 0;
            hash |= VentilationMode24H ? 1 << 15 : 0;
            hash |= VentilationModeNight ? 1 << 16 : 0;
            hash |= VentilationCapacityH ? 1 << 17 : 0;
            hash |= VentilationCapacityL ? 1 << 18 : 0;
            hash |= VentilationCapacityU ? 1 << 19 : 0;
            // The limits are shifted above the flag bits and XORed in. Example with all flags
            // false, TemperatureMAX 30 and TemperatureMIN 16: 30 << 20 = 31457280, 16 << 24 =
            // 268435456, and their XOR is 299892736. Every setting that Equals compares goes in
            // here, so equal instances always get equal hashes.
            return hash ^ (TemperatureMAX.GetHashCode() << 20) ^ (TemperatureMIN.GetHashCode() << 24);
        }
        #endregion
        #endregion
    }
}
