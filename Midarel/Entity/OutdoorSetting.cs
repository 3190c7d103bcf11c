/*
 * Holds the settings of one outdoor unit as a mutable entity that XmlSerializer can write and
 * read. Each value sits in a private field behind a plain get/set property, and XML attributes
 * decide whether it becomes an attribute, an element or nothing. DefaultValue attributes let
 * values equal to the default be left out of the output. The default constructor sets values that
 * agree with those DefaultValue attributes. The second constructor starts from the same base, then
 * takes addressing and capacity data from an indoor setting and its capacity records. CopyFrom
 * overwrites an existing instance in place, while Clone builds a new one. Instances sort by No,
 * can be ordered by WiringSystem, and report a link protocol from an explicit decision or from the
 * shape of ModelName.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.ComponentModel;
using System.Drawing.Design;

namespace Midarel.Entity
{
    /// <summary>
    /// 室外ユニットの設定情報を管理する為のクラスです
    /// </summary>
    public class OutdoorSetting : ICloneable, IComparable
    {
        #region プロパティ

        #region No

        /// <summary>
        /// 室外機Noを取得または設定します
        /// </summary>
        /// <returns>室外機No</returns>
        [XmlAttribute]
        public int No
        {
            // No is serialized as an XML attribute with no DefaultValue, so it is always written.
            // The constructors start it at 1, and CompareTo sorts instances by this value.
            get
            {
                return this._no;
            }
            set
            {
                this._no = value;
            }
        }

        private int _no;

        #endregion No

        #region Server

        /// <summary>
        /// サーバ区分を取得または設定します
        /// </summary>
        /// <returns>サーバ区分</returns>
        [XmlAttribute()]
        [DefaultValue(0)]
        public int Server
        {
            // Server, ModuleAddress, InterfaceNo and LineAddress are written as XML attributes.
            // Because of DefaultValue(0), each is left out whenever it is zero, and a missing
            // attribute reads back as the 0 the constructor set.
            get
            {
                return this._server;
            }
            set
            {
                this._server = value;
            }
        }

        private int _server;

        #endregion Server

        #region ModuleAddress
        /// <summary>
        /// モジュールアドレスを取得または設定します
        /// </summary>
        /// <value>モジュールアドレス</value>
        /// <returns>モジュールアドレス</returns>
        [XmlAttribute()]
        [DefaultValue(0)]
        public int ModuleAddress
        {
            // ModuleAddress is not assigned in the default constructor, so it starts at the int
            // default of 0, which matches its DefaultValue. The second constructor and both copy
            // paths set it through this property rather than the field.
            get { return _ModuleAddress; }
            set { _ModuleAddress = value; }
        }
        private int _ModuleAddress;
        #endregion

        #region InterfaceNo

        /// <summary>
        /// インターフェースNoを取得または設定します
        /// </summary>
        /// <returns>インターフェースNo</returns>
        [XmlAttribute()]
        [DefaultValue(0)]
        public int InterfaceNo
        {
            get
            {
                return this._interfaceNo;
            }
            set
            {
                this._interfaceNo = value;
            }
        }

        private int _interfaceNo;

        #endregion InterfaceNo

        #region LineAddress

        /// <summary>
        /// ライン番号を取得または設定します
        /// </summary>
        /// <returns>ライン番号</returns>
        [XmlAttribute()]
        [DefaultValue(0)]
        public int LineAddress
        {
            get
            {
                return this._lineAddress;
            }
            set
            {
                this._lineAddress = value;
            }
        }

        private int _lineAddress;

        #endregion LineAddress

        #region UnitType

        /// <summary>
        /// ユニットカテゴリーを取得または設定します
        /// </summary>
        public UnitTypes UnitType
        {
            // UnitType has no DefaultValue, so XmlSerializer always writes it. IsMulti, IsCustom
            // and IsGeneric derive their answers from this value alone.
            get
            {
                return _unitType;
            }
            set
            {
                _unitType = value;
            }
        }

        private UnitTypes _unitType;

        #endregion UnitType

        #region CapacityNo

        /// <summary>
        /// 能力指定用Noを取得または設定します
        /// </summary>
        public int CapacityNo
        {
            // The second constructor fills this from IndoorCapacity.OutdoorNo. The default
            // constructor leaves it at 0.
            get
            {
                return _capacityNo;
            }
            set
            {
                _capacityNo = value;
            }
        }

        private int _capacityNo;

        #endregion CapacityNo

        #region ModelName

        [DefaultValue("")]
        public string ModelName
        {
            // GetLantaliaLinkType matches this string against a pattern when no explicit decision
            // is set, so changing its format can change the chosen protocol. The second
            // constructor takes the first entry of OutdoorCapacity.CombinedModel, or keeps the
            // empty string when that list is empty.
            get
            {
                return _modelName;
            }
            set
            {
                _modelName = value;
            }
        }

        private string _modelName;

        #endregion ModelName

        #region CombinatedModel
        /// <summary>
        /// モデル名の文字列を取得または設定します
        /// </summary>
        /// <value>モデル名の文字列</value>
        /// <returns>モデル名の文字列</returns>
        [DefaultValue("")]
        public string CombinatedModel
        {
            // The second constructor fills this from OutdoorCapacity.Name, while ModelName comes
            // from the same record's CombinedModel list.
            get { return _combinedModel; }
            set { _combinedModel = value; }
        }

        private string _combinedModel;
        #endregion

        /// <summary>
        /// Only Legacy and Standard force a protocol in GetLantaliaLinkType. Any other value falls back
        /// to matching ModelName.
        /// </summary>
        [DefaultValue(LantaliaLinkDecisionType.None)]
        public LantaliaLinkDecisionType LantaliaLinkDecisionType
        {
            // Both constructors set None, so a new instance resolves its protocol from ModelName
            // until this is changed. CopyFrom and Clone carry the value across unchanged.
            get { return _LantaliaLinkDecisionType; }
            set { _LantaliaLinkDecisionType = value; }
        }

        LantaliaLinkDecisionType _LantaliaLinkDecisionType;

        #region ModelNo

        /// <summary>
        /// モデル情報用Noを取得または設定します
        /// </summary>
        public int ModelNo
        {
            // IsParent reads this value, and only 1 marks a parent. The default constructor leaves
            // 0 and the second constructor sets 1.
            get
            {
                return _modelNo;
            }
            set
            {
                _modelNo = value;
            }
        }

        private int _modelNo;

        #endregion ModelNo

        #region UnitName
        /// <summary>
        /// ユニットの名称を表す文字列を取得または設定します
        /// </summary>
        public string UnitName
        {
            get { return _unitName; }
            set { _unitName = value; }
        }

        private string _unitName;
        #endregion UnitName

        #region PowerMeterChannel

        /// <summary>
        /// 電力データ集計用チャンネル番号
        /// </summary>
        [DefaultValue(0)]
        public int PowerMeterChannel
        {
            get
            {
                // The second constructor copies this from the indoor setting. The other
                // constructor and a missing XML value give 0.
                return _powerMeterChannel;
            }
            set
            {
                _powerMeterChannel = value;
            }
        }

        private int _powerMeterChannel;

        #endregion PowerMeterChannel

        #region LocalSerialNo
        /// <summary>
        /// リモコンリンクな号機没番号を取得または設定します
        /// </summary>
        public int LocalSerialNo
        {
            get
            {
                return this._localSerialNo;
            }
            set
            {
                this._localSerialNo = value;
            }
        }

        private int _localSerialNo;
        #endregion

        #region ParentID

        /// <summary>
        /// 親子管理用IDを取得または設定します
        /// </summary>
        /// <returns>親子管理用ID</returns>
        [DefaultValue(0)]
        public int ParentID
        {
            get
            {
                // Both constructors reset this to 0, including the one built from an indoor
                // setting.
                return this._parentID;
            }
            set
            {
                this._parentID = value;
            }
        }

        private int _parentID;

        #endregion ParentID

        #region IndoorSerialNo

        /// <summary>
        /// 室内機シリアルNo（主にリモコンリンクで外管理する時に使用）
        /// </summary>
        [XmlIgnore()]
        public int IndoorSerialNo
        {
            // XmlIgnore keeps this out of saved files, so it is 0 after loading. CopyFrom and
            // Clone still carry it between live instances.
            get
            {
                return this._indoorSerialNo;
            }
            set
            {
                this._indoorSerialNo = value;
            }
        }

        private int _indoorSerialNo;

        #endregion IndoorSerialNo

        #region DemandAlarmSetting

        /// <summary>
        /// 需要アラーム管理用設定
        /// </summary>
        [XmlArray("DemandAlarmSetting")]
        [XmlArrayItem("DemandAlarm", typeof(DemandAlarmEntity))]
        public DemandAlarmCollection DemandAlarmSetting
        {
            // Written as a DemandAlarmSetting element holding one DemandAlarm element per
            // DemandAlarmEntity. Both copy paths replace the collection with a clone rather than
            // refilling it, so a reference taken from this instance before CopyFrom keeps pointing
            // at the old collection.
            get
            {
                return this._demandAlarmSetting;
            }
            set
            {
                this._demandAlarmSetting = value;
            }
        }

        DemandAlarmCollection _demandAlarmSetting;

        #endregion DemandAlarmSetting

        #region CapacityAuto

        /// <summary>
        /// 能力を自動で決定するかどうかを取得または設定します
        /// </summary>
        [DefaultValue(true)]
        public bool CapacityAuto
        {
            // The constructors set true, matching DefaultValue(true), so only a false value is
            // written to XML.
            get
            {
                return _capacityAuto;
            }
            set
            {
                _capacityAuto = value;
            }
        }

        private bool _capacityAuto;

        #endregion CapacityAuto

        #region PrioritySet

        [DefaultValue(false)]
        public bool PrioritySet
        {
            get
            {
                return _prioritySet;
            }
            set
            {
                _prioritySet = value;
            }
        }

        private bool _prioritySet;
        #endregion PrioritySet

        #region PriorityKeys

        [XmlArrayItem(typeof(string))]
        public List<string> PriorityKeys
        {
            // Get-only: the constructor creates the list once and nothing replaces it.
            // XmlSerializer fills a get-only list by adding items to the existing instance.
            // CopyFrom clears and refills it, and Clone appends to the copy's own list, instead of
            // assigning.
            get { return this._priorityKeys; }
        }

        private List<string> _priorityKeys;

        #endregion PriorityKeys

        #region DrawKey

        /// <summary>
        /// 図面用キーを取得または設定します
        /// </summary>
        /// <remarks>impdfで生成した図面からエクセルへ情報を取り出す時に使用します</remarks>
        [DefaultValue("")]
        public string DrawKey
        {
            get
            {
                return _drawKey;
            }
            set
            {
                _drawKey = value;
            }
        }

        private string _drawKey;

        #endregion DrawKey

        #region DrawParentKey

        /// <summary>
        /// 図面用親キーを取得または設定します
        /// </summary>
        /// <remarks>impdfで生成した図面からエクセルへ情報を取り出す時に使用します</remarks>
        [DefaultValue("")]
        public string DrawParentKey
        {
            get
            {
                return _drawParentKey;
            }
            set
            {
                _drawParentKey = value;
            }
        }

        private string _drawParentKey;

        #endregion DrawParentKey

        #region Column

        /// <summary>
        /// 図面用列番号を取得または設定します
        /// </summary>
        /// <remarks>impdfで生成した図面からエクセルへ情報を取り出す時に使用します</remarks>
        [DefaultValue(0)]
        public int Column
        {
            get
            {
                return _column;
            }
            set
            {
                _column = value;
            }
        }

        private int _column;

        #endregion Column

        #region Row

        /// <summary>
        /// 図面用行番号を取得または設定します
        /// </summary>
        /// <remarks>impdfで生成した図面からエクセルへ情報を取り出す時に使用します</remarks>
        [DefaultValue(0)]
        public int Row
        {
            get
            {
                return _row;
            }
            set
            {
                _row = value;
            }
        }

        private int _row;

        #endregion Row

        #region ChildIndex

        /// <summary>
        /// 図面用親内順番を取得または設定します
        /// </summary>
        /// <remarks>impdfで生成した図面からエクセルへ情報を取り出す時に使用します</remarks>
        [DefaultValue(0)]
        public int ChildIndex
        {
            get
            {
                return _childIndex;
            }
            set
            {
                _childIndex = value;
            }
        }

        private int _childIndex;

        #endregion ChildIndex

        #region DrawOutdoorUnitNo

        /// <summary>
        /// テンプレート検索用、室外機番号
        /// </summary>
        [DefaultValue(0)]
        public int DrawOutdoorUnitNo
        {
            get
            {
                return _drawOutdoorUnitNo;
            }
            set
            {
                _drawOutdoorUnitNo = value;
            }
        }

        private int _drawOutdoorUnitNo;

        #endregion DrawOutdoorUnitNo

        #region Branch

        /// <summary>
        /// 室外機台数を取得または設定します
        /// </summary>
        [DefaultValue(1)]
        public int Branch
        {
            // The default constructor starts at 1, but the second constructor sets 0. An instance
            // built from an indoor setting therefore writes Branch as 0 when serialized, since 0
            // differs from the DefaultValue of 1.
            get
            {
                return _branch;
            }
            set
            {
                _branch = value;
            }
        }

        private int _branch;

        #endregion Branch

        #region RefrigerantNo

        /// <summary>
        /// 冷媒回路を取得または設定します
        /// </summary>
        [DefaultValue("")]
        public string RefrigerantNo
        {
            // Held as a string, not a number. It is empty by default and left out of XML while
            // empty.
            get
            {
                return _refrigerantNo;
            }
            set
            {
                _refrigerantNo = value;
            }
        }

        private string _refrigerantNo;

        #endregion RefrigerantNo

        #region MaxSelectionRate

        /// <summary>
        /// 選択倍率を取得または設定します
        /// </summary>
        [DefaultValue(0)]
        public int MaxSelectionRate
        {
            get
            {
                return _maxSelectionRate;
            }
            set
            {
                _maxSelectionRate = value;
            }
        }

        private int _maxSelectionRate;

        #endregion MaxSelectionRate

        #region HotWaterSimultaneity

        /// <summary>
        /// 給湯暖房の同時に使用する場合はTrue、同時に使用しない場合はFalse
        /// </summary>
        [DefaultValue(true)]
        public bool HotWaterSimultaneity
        {
            // Set true by both constructors, matching DefaultValue(true), so only false is written
            // out.
            get
            {
                return _HotWaterSimultaneity;
            }
            set
            {
                _HotWaterSimultaneity = value;
            }
        }
        bool _HotWaterSimultaneity;

        #endregion

        #region WiringSystem
        /// <summary>
        /// 配線システムを取得または設定します
        /// </summary>
        [DefaultValue("")]
        public string WiringSystem
        {
            // ConpareWiringSystem orders instances by this string. Both constructors set it to the
            // empty string rather than null.
            get
            {
                return _wiringSystem;
            }
            set
            {
                _wiringSystem = value;
            }
        }

        private string _wiringSystem;
        #endregion WiringSystem

        #region PowerSupply

        /// <summary>
        /// 電源を取得または設定します
        /// </summary>
        [DefaultValue(0)]
        public int PowerSupply
        {
            get
            {
                return _powerSupply;
            }
            set
            {
                _powerSupply = value;
            }
        }

        private int _powerSupply;

        #endregion PowerSupply

        #region ActualPipeLength

        /// <summary>
        /// 実配管長を取得または設定します
        /// </summary>
        [DefaultValue(0)]
        public virtual double ActualMainPipeLength
        {
            // The property is virtual. CopyFrom reads it from the source through this getter but
            // writes the backing field directly. Clone reads the field directly and writes through
            // this setter.
            get
            {
                return _actualPipeLength;
            }
            set
            {
                _actualPipeLength = value;
            }
        }

        private double _actualPipeLength;

        #endregion ActualPipeLength

        #region EquivalentPipeLength

        /// <summary>
        /// 相当配管長を取得または設定します
        /// </summary>
        [DefaultValue(0)]
        public double EquivalentMainPipeLength
        {
            get
            {
                return _equivalentPipeLength;
            }
            set
            {
                _equivalentPipeLength = value;
            }
        }

        private double _equivalentPipeLength;

        #endregion EquivalentPipeLength

        #region TShapeLA

        [DefaultValue(typeof(PipeLengthEntity), "Nothing")]
        public PipeLengthEntity TShapeLA
        {
            get
            {
                // Reads and writes slot 0 of _tShapePipeLength, and TShapeLB uses slot 1. The
                // setter replaces the array entry, so Clone installs new copies here, whereas
                // CopyFrom keeps the existing entries and copies values into them.
                return _tShapePipeLength[0];
            }
            set
            {
                _tShapePipeLength[0] = value;
            }
        }

        #endregion TShapeLA

        #region TShapeLB

        [DefaultValue(typeof(PipeLengthEntity), "Nothing")]
        public PipeLengthEntity TShapeLB
        {
            get
            {
                return _tShapePipeLength[1];
            }
            set
            {
                _tShapePipeLength[1] = value;
            }
        }

        /// <summary>
        /// The constructors create this array with exactly two entries, each its own
        /// PipeLengthEntity.
        /// </summary>
        private PipeLengthEntity[] _tShapePipeLength;

        #endregion TShapeLB

        #region OutdoorLa

        [DefaultValue(typeof(PipeLengthEntity), "Nothing")]
        public PipeLengthEntity OutdoorLa
        {
            get
            {
                // OutdoorLa through OutdoorLd map to slots 0 to 3 of _outdoorPipeLength, which the
                // constructors size to four separate entries.
                return _outdoorPipeLength[0];
            }
            set
            {
                _outdoorPipeLength[0] = value;
            }
        }

        #endregion OutdoorLa

        #region OutdoorLb

        [DefaultValue(typeof(PipeLengthEntity), "Nothing")]
        public PipeLengthEntity OutdoorLb
        {
            get
            {
                return _outdoorPipeLength[1];
            }
            set
            {
                _outdoorPipeLength[1] = value;
            }
        }

        #endregion OutdoorLb

        #region OutdoorLc

        [DefaultValue(typeof(PipeLengthEntity), "Nothing")]
        public PipeLengthEntity OutdoorLc
        {
            get
            {
                return _outdoorPipeLength[2];
            }
            set
            {
                _outdoorPipeLength[2] = value;
            }
        }

        #endregion OutdoorLc

        #region OutdoorLd

        [DefaultValue(typeof(PipeLengthEntity), "Nothing")]
        public PipeLengthEntity OutdoorLd
        {
            get
            {
                return _outdoorPipeLength[3];
            }
            set
            {
                _outdoorPipeLength[3] = value;
            }
        }

        private PipeLengthEntity[] _outdoorPipeLength;

        #endregion OutdoorLd

        #region HightAB

        [DefaultValue(0)]
        public double HightAB
        {
            get
            {
                // HightAB, HightAC and HightAD map to slots 0, 1 and 2 of the three-element
                // _hightDifference array. new double[3] starts them at 0, matching
                // DefaultValue(0).
                return _hightDifference[0];
            }
            set
            {
                _hightDifference[0] = value;
            }
        }

        #endregion HightAB

        #region HightAC

        [DefaultValue(0)]
        public double HightAC
        {
            get
            {
                return _hightDifference[1];
            }
            set
            {
                _hightDifference[1] = value;
            }
        }

        #endregion HightAC

        #region HightAD

        [DefaultValue(0)]
        public double HightAD
        {
            get
            {
                return _hightDifference[2];
            }
            set
            {
                _hightDifference[2] = value;
            }
        }

        private double[] _hightDifference;

        #endregion HightAD

        #region ConnectedIndoor

        [XmlIgnore()]
        public List<int> ConnectedIndoor
        {
            // XmlIgnore and get-only, so the list exists only in memory. The constructors create
            // it and CopyFrom refills it in place, so callers can keep a reference to it across a
            // CopyFrom.
            get
            {
                return this._connectedIndoor;
            }
        }

        private List<int> _connectedIndoor;

        #endregion ConnectedIndoor

        #region GasPipe

        [XmlIgnore()]
        public DimensionCollection GasPipe
        {
            // GasPipe, LiquidPipe and DischargePipe are XmlIgnore collections and are not saved.
            // Copies receive clones of their entries rather than the same collection objects.
            get
            {
                return this._gasPipe;
            }
        }

        private DimensionCollection _gasPipe;

        #endregion GasPipe

        #region LiquidPipe

        [XmlIgnore()]
        public DimensionCollection LiquidPipe
        {
            get
            {
                return this._liquidPipe;
            }
        }

        private DimensionCollection _liquidPipe;

        #endregion LiquidPipe

        #region DischargePipe

        [XmlIgnore()]
        public DimensionCollection DischargePipe
        {
            get
            {
                return this._dischargePipe;
            }
        }

        private DimensionCollection _dischargePipe;

        #endregion DischargePipe

        #region ElectricCurrent

        [DefaultValue(typeof(ElectricCurrent), "Nothing")]
        public ElectricCurrent ElectricCurrent
        {
            get
            {
                // The constructors create an ElectricCurrent. CopyFrom copies into that existing
                // object, while Clone assigns a cloned one through this setter.
                return this._electricCurrent;
            }
            set
            {
                this._electricCurrent = value;
            }
        }

        private ElectricCurrent _electricCurrent;

        #endregion ElectricCurrent

        #region IsParent

        /// <summary>
        /// 親機か子機かを判断する為のプロパティです
        /// </summary>
        public bool IsParent
        {
            get
            {
                // Example: ModelNo 1 gives true. The default constructor's 0, or a value such as
                // 2, gives false.
                if(ModelNo == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        #endregion

        #region IsMulti

        /// <summary>
        /// マルチ機種かどうかを判定するプロパティです
        /// </summary>
        public bool IsMulti
        {
            get
            {
                bool ret = false;
                // Eleven UnitTypes count as multi. Every other value falls to default and returns
                // false, including None from the constructors, DI_SDI and Other.
                switch(this.UnitType)
                {
                    case UnitTypes.MiniSMMS:
                    case UnitTypes.SMMS:
                    case UnitTypes.SHRM:
                    case UnitTypes.SMMSI:
                    case UnitTypes.SHRMI:
                    case UnitTypes.SMMSE:
                    case UnitTypes.SHRME:
                    case UnitTypes.MiniSMMSE:
                    case UnitTypes.SMMS7:
                    case UnitTypes.SMMSU:
                    case UnitTypes.CapacityRank:
                        ret = true;
                        break;
                    default:
                        ret = false;
                        break;
                }
                return ret;
            }
        }

        #endregion IsMulti

        #region IsCustom

        /// <summary>
        /// カスタム機種かどうかを判定するプロパティです
        /// </summary>
        public bool IsCustom
        {
            get
            {
                // True only for DI_SDI, a type IsMulti does not list.
                return (this.UnitType == UnitTypes.DI_SDI);
            }
        }

        #endregion IsCustom

        #region IsGeneric

        /// <summary>
        /// 汎用機種かどうかを判定するプロパティです
        /// </summary>
        public bool IsGeneric
        {
            get
            {
                // True only for Other, which IsMulti also treats as not multi.
                return (this.UnitType == UnitTypes.Other);
            }
        }

        #endregion IsGeneric

        #region FileWrite
        /// <summary>
        /// モデル情報の編集の可否を取得または設定します
        /// </summary>
        [DefaultValue(Permissions.Allowed)]
        public Permissions FileWrite
        {
            get
            {
                // Starts as Allowed, matching its DefaultValue. The second constructor copies it
                // from the indoor setting.
                return this._fileWrite;
            }
            set
            {
                this._fileWrite = value;
            }
        }

        private Permissions _fileWrite;
        #endregion FileWrite

        #region IndoorConnectingDefaults

        /// <summary>
        /// [内外論理結線]外部信号の初期値を取得または設定します
        /// </summary>
        public IndoorConnectingDefaults IndoorConnectingDefaults
        {
            // Both constructors create one. CopyFrom calls CopyFrom on this object instead of
            // replacing it, so this instance's object must be present when CopyFrom runs. Clone
            // assigns a cloned object instead.
            get { return _IndoorConnectingDefaults; }
            set { _IndoorConnectingDefaults = value; }
        }

        private IndoorConnectingDefaults _IndoorConnectingDefaults;

        #endregion

        #region UseHighHeatingMode

        [DefaultValue(false)]
        public bool UseHighHeatingMode
        {
            get { return this._UseHighHeatingMode; }
            set { this._UseHighHeatingMode = value; }
        }

        private bool _UseHighHeatingMode;

        #endregion UseHighHeatingMode

        #region IndoorSelectionMode

        /// <summary>
        /// Starts as Normal, its DefaultValue, so Normal is left out of XML. Both copy paths pass
        /// the value across.
        /// </summary>
        [DefaultValue(IndoorSelectionMode.Normal)]
        public IndoorSelectionMode IndoorSelectionMode
        {
            get { return this._IndoorSelectionMode; }
            set { this._IndoorSelectionMode = value; }
        }

        private IndoorSelectionMode _IndoorSelectionMode;

        #endregion IndoorSelectionMode

        #region CoolingWetForFAIntake

        /// <summary>
        /// Nullable with no DefaultValue. Neither constructor sets it, so it starts as null, and
        /// both copy paths pass the value across as it is.
        /// </summary>
        public double? CoolingWetForFAIntake
        {
            get { return this._CoolingWetForFAIntake; }
            set { this._CoolingWetForFAIntake = value; }
        }

        private double? _CoolingWetForFAIntake;

        #endregion CoolingWetForFAIntake

        #region HeatingDryForFAIntake

        public double? HeatingDryForFAIntake
        {
            get { return this._HeatingDryForFAIntake; }
            set { this._HeatingDryForFAIntake = value; }
        }

        private double? _HeatingDryForFAIntake;

        #endregion HeatingDryForFAIntake

        #region ObjectSerialNoList

        [XmlArrayItem("ObjectSerialNo", typeof(int))]
        public List<int> ObjectSerialNoList
        {
            // Get-only list saved as repeated ObjectSerialNo elements. Like PriorityKeys, it is
            // filled in place and never reassigned.
            get { return _objectSerialNoList; }
        }

        private List<int> _objectSerialNoList;

        #endregion

        #region DemandControlOutdoor

        public DemandControlOutdoorSetting DemandControlOutdoor
        {
            // Unlike IndoorConnectingDefaults, CopyFrom and Clone replace this object with the
            // result of the source's Clone.
            get { return this._DemandControlOutdoor; }
            set { this._DemandControlOutdoor = value; }
        }

        private DemandControlOutdoorSetting _DemandControlOutdoor;

        #endregion

        #region PeakCutDemand

        public PeakCutOutdoor PeakCutDemand
        {
            // Handled the same way as DemandControlOutdoor: both constructors create it, and
            // copying replaces it with a clone.
            get { return this._PeakCutDemand; }
            set { this._PeakCutDemand = value; }
        }

        private PeakCutOutdoor _PeakCutDemand;

        #endregion
        #endregion プロパティ

        #region メソッド

        #region コンストラクタ

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public OutdoorSetting()
        {
            // Sets each field that needs an explicit start, including empty strings and new
            // collections. After it runs, no property of a class type starts as null; only the two
            // nullable doubles do.
            this._no = 1;
            this._server = 0;
            this._interfaceNo = 0;
            this._lineAddress = 0;
            this._unitType = UnitTypes.None;
            this._capacityNo = 0;
            this._modelName = string.Empty;
            this._combinedModel = string.Empty;
            this._modelNo = 0;
            this._unitName = string.Empty;
            this._powerMeterChannel = 0;
            this._fileWrite = Permissions.Allowed;
            this._localSerialNo = 0;
            this._parentID = 0;
            this._indoorSerialNo = 0;
            this._capacityAuto = true;
            this._prioritySet = false;
            this._priorityKeys = new List<string>();
            this._drawKey = string.Empty;
            this._drawParentKey = string.Empty;
            this._column = 0;
            this._row = 0;
            this._childIndex = 0;
            this._drawOutdoorUnitNo = 0;
            // Branch starts at 1 to agree with its DefaultValue attribute. XmlSerializer
            // leaves out a property equal to its DefaultValue, so an omitted 1 loads back as 1.
            this._branch = 1;
            this._refrigerantNo = string.Empty;
            this._maxSelectionRate = 0;
            this._wiringSystem = string.Empty;
            this._powerSupply = 0;
            this._actualPipeLength = 0;
            this._equivalentPipeLength = 0;
            // Each slot gets its own PipeLengthEntity, so the pipe-length properties never share
            // one object and CopyFrom can copy into each of them.
            this._tShapePipeLength = new PipeLengthEntity[] { new PipeLengthEntity(), new PipeLengthEntity() };
            this._outdoorPipeLength = new PipeLengthEntity[] { new PipeLengthEntity(), new PipeLengthEntity(), new PipeLengthEntity(), new PipeLengthEntity() };
            this._hightDifference = new double[3];
            this._connectedIndoor = new List<int>();
            this._gasPipe = new DimensionCollection();
            this._liquidPipe = new DimensionCollection();
            this._dischargePipe = new DimensionCollection();
            this._electricCurrent = new ElectricCurrent();
            // 寄せ集めする際に本インスタンスのTccLinkDecisionTypeはNONE
            this.LantaliaLinkDecisionType= LantaliaLinkDecisionType.None;        
            this._objectSerialNoList = new List<int>();
            this.UseHighHeatingMode = false;
            this.IndoorSelectionMode = Midarel.IndoorSelectionMode.Normal;
            //需要対応 start
            #region 需要対応
            this._demandAlarmSetting = new DemandAlarmCollection();

            #endregion
            //需要対応 end
            
            this.HotWaterSimultaneity = true;

            // インスタンスを生成
            this.IndoorConnectingDefaults = new IndoorConnectingDefaults();
            //需要対応 start
            DemandControlOutdoor = new DemandControlOutdoorSetting();
            PeakCutDemand = new PeakCutOutdoor();
            //需要対応 end
        }

        /// <summary>
        /// Repeats the default constructor's starting values except Branch, which it sets to 0. It
        /// then overwrites Server, ModuleAddress, InterfaceNo, LineAddress, PowerMeterChannel,
        /// UnitType and FileWrite from the indoor setting. All three arguments are dereferenced
        /// without a null check, so passing null throws NullReferenceException.
        /// </summary>
        public OutdoorSetting(IndoorSetting indoor, IndoorCapacity indoorCapacity, OutdoorCapacity outdoorCapacity)
        {
            this._no = 1;
            this._server = 0;
            this._interfaceNo = 0;
            this._lineAddress = 0;
            this._unitType = UnitTypes.None;
            this._capacityNo = 0;
            this._modelName = string.Empty;
            this._combinedModel = string.Empty;
            this._modelNo = 0;
            this._unitName = string.Empty;
            this._powerMeterChannel = 0;
            this._fileWrite = Permissions.Allowed;
            this._localSerialNo = 0;
            this._parentID = 0;
            this._indoorSerialNo = 0;
            this._capacityAuto = true;
            this._prioritySet = false;
            this._priorityKeys = new List<string>();
            this._drawKey = string.Empty;
            this._drawParentKey = string.Empty;
            this._column = 0;
            this._row = 0;
            this._childIndex = 0;
            this._drawOutdoorUnitNo = 0;
            this._branch = 0;
            this._refrigerantNo = string.Empty;
            this._maxSelectionRate = 0;
            this._wiringSystem = string.Empty;
            this._powerSupply = 0;
            this._actualPipeLength = 0;
            this._equivalentPipeLength = 0;
            this._tShapePipeLength = new PipeLengthEntity[] { new PipeLengthEntity(), new PipeLengthEntity() };
            this._outdoorPipeLength = new PipeLengthEntity[] { new PipeLengthEntity(), new PipeLengthEntity(), new PipeLengthEntity(), new PipeLengthEntity() };
            this._hightDifference = new double[3];
            this._connectedIndoor = new List<int>();
            this._gasPipe = new DimensionCollection();
            this._liquidPipe = new DimensionCollection();
            this._dischargePipe = new DimensionCollection();
            this._electricCurrent = new ElectricCurrent();
            // 寄せ集めする際に本インスタンスのTccLinkDecisionTypeはNONE
               this.LantaliaLinkDecisionType=LantaliaLinkDecisionType.None;
        this._objectSerialNoList = new List<int>();
        this.UseHighHeatingMode = false;
        this.IndoorSelectionMode = Midarel.IndoorSelectionMode.Normal;
            this.HotWaterSimultaneity = true;
            this._server = indoor.Server;
            this.ModuleAddress = indoor.ModuleAddress;
            this._interfaceNo = indoor.InterfaceNo;
            this._lineAddress = indoor.LineAddress;
            // ParentID is set to 0 again and ModelNo to 1, so IsParent is true for every instance
            // built here.
            this._parentID = 0;
            this._powerMeterChannel = indoor.PowerMeterChannel;   //電力データ集計用チャンネル番号
            this._modelNo = 1;
            this._unitType = indoor.UnitType;
            this._capacityNo = indoorCapacity.OutdoorNo;
            this._fileWrite = indoor.FileWrite;

            // Example: a CombinedModel list holding two names gives ModelName the first one. An
            // empty list leaves ModelName empty, which GetLantaliaLinkType then maps to Legacy.
            if (outdoorCapacity.CombinedModel.Count > 0)
            {
                this._modelName = outdoorCapacity.CombinedModel[0];
            }

            this._combinedModel = outdoorCapacity.Name;

            #region 需要対応
            // This constructor creates its own empty alarm collection rather than taking one from
            // the indoor setting.
            this._demandAlarmSetting = new DemandAlarmCollection();
            #endregion
            // 室外機情報インスタンスを生成
            this.IndoorConnectingDefaults = new IndoorConnectingDefaults();
            //需要対応 start
            DemandControlOutdoor = new DemandControlOutdoorSetting();
            PeakCutDemand = new PeakCutOutdoor();
            //需要対応 end
        }

        /// <summary>
        /// Overwrites this instance with the source's values without creating a new OutdoorSetting,
        /// so anything already holding this instance sees the change. Scalars are assigned, and the
        /// six pipe-length entities, ElectricCurrent and IndoorConnectingDefaults are copied into
        /// their existing objects. Lists are cleared and refilled, and the demand objects are
        /// replaced by clones. A null source throws NullReferenceException on the first read.
        /// </summary>
        public void CopyFrom(OutdoorSetting source)
        {
            this._no = source.No;
            this._server = source.Server;
            this.ModuleAddress = source.ModuleAddress;
            this._interfaceNo = source.InterfaceNo;
            this._lineAddress = source.LineAddress;
            this._combinedModel = source.CombinatedModel;
            this.LantaliaLinkDecisionType = source.LantaliaLinkDecisionType;
            this._modelName = source.ModelName;
            this._modelNo = source.ModelNo;
            this._unitName = source.UnitName;
            this._parentID = source.ParentID;
            this._powerMeterChannel = source.PowerMeterChannel;
            this._fileWrite = source.FileWrite;
            this._unitType = source.UnitType;
            this._capacityNo = source.CapacityNo;
            this._localSerialNo = source.LocalSerialNo;
            this._indoorSerialNo = source.IndoorSerialNo;
            #region 需要対応
            this._demandAlarmSetting = source.DemandAlarmSetting.Clone();
            #endregion
            this._capacityAuto = source.CapacityAuto;
            this._prioritySet = source.PrioritySet;
            this._drawKey = source.DrawKey;
            this._drawParentKey = source.DrawParentKey;
            this._column = source.Column;
            this._row = source.Row;
            this._childIndex = source.ChildIndex;
            this._drawOutdoorUnitNo = source.DrawOutdoorUnitNo;
            this._branch = source.Branch;
            this._refrigerantNo = source.RefrigerantNo;
            this._maxSelectionRate = source.MaxSelectionRate;
            this.HotWaterSimultaneity = source.HotWaterSimultaneity;
            this._wiringSystem = source.WiringSystem;
            this._powerSupply = source.PowerSupply;
            this._actualPipeLength = source.ActualMainPipeLength;
            this._equivalentPipeLength = source.EquivalentMainPipeLength;
            // These call CopyFrom on the entities already in the arrays, so each slot keeps its
            // object identity.
            this.TShapeLA.CopyFrom(source.TShapeLA);
            this.TShapeLB.CopyFrom(source.TShapeLB);
            this.OutdoorLa.CopyFrom(source.OutdoorLa);
            this.OutdoorLb.CopyFrom(source.OutdoorLb);
            this.OutdoorLc.CopyFrom(source.OutdoorLc);
            this.OutdoorLd.CopyFrom(source.OutdoorLd);
            this.HightAB = source.HightAB;
            this.HightAC = source.HightAC;
            this.HightAD = source.HightAD;
            // Each list is cleared before AddRange so that no old entries remain. The source's
            // items are appended in their original order.
            this._priorityKeys.Clear();
            this._priorityKeys.AddRange(source.PriorityKeys);
            this._connectedIndoor.Clear();
            this._connectedIndoor.AddRange(source.ConnectedIndoor);
            // The pipe dimension collections are refilled with clones of the source entries.
            this._dischargePipe.Clear();
            this._dischargePipe.AddRange(source.DischargePipe.Clone());
            this._gasPipe.Clear();
            this._gasPipe.AddRange(source.GasPipe.Clone());
            this._liquidPipe.Clear();
            this._liquidPipe.AddRange(source.LiquidPipe.Clone());
            this.ElectricCurrent.CopyFrom(source.ElectricCurrent);
            // IndoorConnectingDefaultsをソースからコピーする
            this.IndoorConnectingDefaults.CopyFrom(source.IndoorConnectingDefaults);
            this.UseHighHeatingMode = source.UseHighHeatingMode;
            this.IndoorSelectionMode = source.IndoorSelectionMode;
            this.CoolingWetForFAIntake = source.CoolingWetForFAIntake;
            this.HeatingDryForFAIntake = source.HeatingDryForFAIntake;
            this._objectSerialNoList.Clear();
            this._objectSerialNoList.AddRange(source.ObjectSerialNoList);
            //需要対応 start
            DemandControlOutdoor = source.DemandControlOutdoor.Clone();
            PeakCutDemand = source.PeakCutDemand.Clone();
            //需要対応 end
        }

        /// <summary>
        /// Only forwards to CopyFrom. The Obsolete attribute makes the compiler warn at each call
        /// site.
        /// </summary>
        [Obsolete("CopyFrom を使用してください")]
        public void SetValues(OutdoorSetting source)
        {
            this.CopyFrom(source);
        }

        #endregion コンストラクタ

        /// <summary>
        /// Returns the typed result of CloneableClone, which builds a new instance and fills it
        /// property by property.
        /// </summary>
        public OutdoorSetting Clone()
        {
            return (OutdoorSetting)this.CloneableClone();
        }

        /// <summary>
        /// Starts from new OutdoorSetting(), so every collection and nested object already exists
        /// and the lists can simply be appended to. Nested entities are assigned clones through
        /// their setters, unlike CopyFrom, which copies into existing objects.
        /// </summary>
        protected object CloneableClone()
        {
            OutdoorSetting outdoor = new OutdoorSetting();
            outdoor.No = this._no;
            outdoor.Server = this._server;
            outdoor.ModuleAddress = this.ModuleAddress;
            outdoor.InterfaceNo = this._interfaceNo;
            outdoor.LineAddress = this._lineAddress;
            outdoor.CombinatedModel = this._combinedModel;
            outdoor.LantaliaLinkDecisionType = this.LantaliaLinkDecisionType;
            outdoor.ModelName = this._modelName;
            outdoor.ModelNo = this._modelNo;
            outdoor.UnitName = this._unitName;
            outdoor.ParentID = this._parentID;
            outdoor.PowerMeterChannel = this._powerMeterChannel;
            outdoor.FileWrite = this._fileWrite;
            outdoor.UnitType = this._unitType;
            outdoor.CapacityNo = this._capacityNo;
            outdoor.LocalSerialNo = this._localSerialNo;
            outdoor.IndoorSerialNo = this._indoorSerialNo;
            #region 需要対応
            outdoor.DemandAlarmSetting = this._demandAlarmSetting.Clone();
            #endregion
            outdoor.CapacityAuto = this._capacityAuto;
            outdoor.PrioritySet = this._prioritySet;
            outdoor.PriorityKeys.AddRange(this._priorityKeys);
            outdoor.DrawKey = this._drawKey;
            outdoor.DrawParentKey = this._drawParentKey;
            outdoor.Column = this._column;
            outdoor.Row = this._row;
            outdoor.ChildIndex = this._childIndex;
            outdoor.DrawOutdoorUnitNo = this._drawOutdoorUnitNo;
            outdoor.Branch = this._branch;
            outdoor.RefrigerantNo = this._refrigerantNo;
            outdoor.MaxSelectionRate = this._maxSelectionRate;
            outdoor.HotWaterSimultaneity = this.HotWaterSimultaneity;
            outdoor.WiringSystem = this._wiringSystem;
            outdoor.PowerSupply = this._powerSupply;
            // Reads the _actualPipeLength field directly but writes through the virtual setter,
            // the reverse of what CopyFrom does.
            outdoor.ActualMainPipeLength = this._actualPipeLength;
            outdoor.EquivalentMainPipeLength = this._equivalentPipeLength;
            outdoor.TShapeLA = this.TShapeLA.Clone();
            outdoor.TShapeLB = this.TShapeLB.Clone();
            outdoor.OutdoorLa = this.OutdoorLa.Clone();
            outdoor.OutdoorLb = this.OutdoorLb.Clone();
            outdoor.OutdoorLc = this.OutdoorLc.Clone();
            outdoor.OutdoorLd = this.OutdoorLd.Clone();
            outdoor.HightAB = this.HightAB;
            outdoor.HightAC = this.HightAC;
            outdoor.HightAD = this.HightAD;
            // The new instance's lists are empty at this point, so AddRange yields the same items
            // in the same order as this instance.
            outdoor.ConnectedIndoor.AddRange(this._connectedIndoor);
            outdoor.GasPipe.AddRange(this._gasPipe.Clone());
            outdoor.LiquidPipe.AddRange(this._liquidPipe.Clone());
            outdoor.DischargePipe.AddRange(this._dischargePipe.Clone());
            outdoor.ElectricCurrent = this.ElectricCurrent.Clone();
            // IndoorConnectingDefaultsをクローンする
            outdoor.IndoorConnectingDefaults = this.IndoorConnectingDefaults.Clone();
            outdoor.UseHighHeatingMode = this.UseHighHeatingMode;
            outdoor.IndoorSelectionMode = this.IndoorSelectionMode;
            outdoor.CoolingWetForFAIntake = this.CoolingWetForFAIntake;
            outdoor.HeatingDryForFAIntake = this.HeatingDryForFAIntake;
            outdoor.ObjectSerialNoList.AddRange(this._objectSerialNoList);
            // 需要応答 Mod Start
            outdoor.DemandControlOutdoor = DemandControlOutdoor.Clone();
            outdoor.PeakCutDemand = PeakCutDemand.Clone();
            // 需要応答 Mod End
            return outdoor;
        }
        /// <summary>
        /// Explicit ICloneable implementation. Callers holding an OutdoorSetting get the typed
        /// Clone, while callers using ICloneable receive the same kind of copy typed as object.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.CloneableClone();
        }

        /// <summary>
        /// Orders by No ascending. No 3 against No 5 returns -2, and equal numbers return 0.
        /// Anything that is not an OutdoorSetting, including null, also returns 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (!(obj is OutdoorSetting))
            {
                return 0;
            }

            OutdoorSetting outdoor = (OutdoorSetting)obj;
            // The checked context makes a subtraction that leaves the int range throw
            // OverflowException instead of wrapping. For example, No int.MinValue compared with No
            // 1 throws.
            return checked(this.No - outdoor.No);
        }

        #region ComParer

        /// <summary>
        /// Static comparison with the shape of Comparison&lt;OutdoorSetting&gt;, usable with
        /// List.Sort. Null arguments throw ArgumentNullException naming the parameter. The strings
        /// are compared with string.CompareTo, which is culture-sensitive.
        /// </summary>
        public static int ConpareWiringSystem(OutdoorSetting x, OutdoorSetting y)
        {
            if (x == null)
            {
                throw new ArgumentNullException("x");
            }
            if (y == null)
            {
                throw new ArgumentNullException("y");
            }

            return x.WiringSystem.CompareTo(y.WiringSystem);
        }

        #endregion ComParer

        /// <summary>
        /// 渡されたCountryTypesに於ける通信方式を取得します
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public LantaliaLinkType GetLantaliaLinkType(CountryTypes type)
        {
            // LantaliaLinkDecisionType and LantaliaLinkType are separate enums, and the two
            // explicit cases map one to one by name.
            switch (this.LantaliaLinkDecisionType)
            {
                case LantaliaLinkDecisionType.Legacy:
                    return LantaliaLinkType.Legacy;
                case LantaliaLinkDecisionType.Standard:
                    return LantaliaLinkType.Standard;
                default:
                    // Only reached when LantaliaLinkDecisionType is neither Legacy nor Standard, such
                    // as None, which both constructors set. The protocol is then inferred from
                    // ModelName alone; the CountryTypes argument is never read.
                    System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex
                        ("^\\w{3}-\\w{1}UP\\w{4}.*", System.Text.RegularExpressions.RegexOptions.IgnoreCase
                        | System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
                    // The pattern needs three word characters, a hyphen, one word character, the
                    // letters UP in either case, then four more word characters; anything may
                    // follow. Example: ABC-DUP1234 or abc-dup1234-X gives Standard, while
                    // ABC-D1234 or an empty ModelName gives Legacy. A null ModelName makes IsMatch
                    // throw ArgumentNullException.
                    return regex.IsMatch(this.ModelName) ? LantaliaLinkType.Standard : LantaliaLinkType.Legacy;
            }
        }

        /// <summary>
        /// Both helpers pass type through to GetLantaliaLinkType, which does not use it.
        /// </summary>
        public bool IsLegacyLantaliaLink(CountryTypes type)
        {
            // True exactly when GetLantaliaLinkType returns Legacy. That method returns only
            // Legacy or Standard, so for the same instance this is always the opposite of
            // IsStandardLantaliaLink.
            return this.GetLantaliaLinkType(type) == LantaliaLinkType.Legacy;
        }

        public bool IsStandardLantaliaLink(CountryTypes type)
        {
            // Mirrors IsLegacyLantaliaLink for the Standard result.
            return this.GetLantaliaLinkType(type) == LantaliaLinkType.Standard;
        } 
        #endregion メソッド

    }
}
