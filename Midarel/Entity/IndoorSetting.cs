/*
 * Holds the settings of one indoor air-conditioning unit as a ZoneComponent: its bus addresses,
 * model identity, parent link, I/O signal channels, drawing-grid position, design loads, piping
 * lengths, airflow, remote controls and accessories. The XmlSerializer attributes control how the
 * unit is stored, and the constructor sets start values that mostly match the declared
 * serialization defaults. CopyFrom overwrites an existing unit and CloneableClone builds a new
 * one; both give the nested collections and settings objects fresh clones and reset UniqueID to 0.
 * CompareTo orders units by a fixed chain of address and model keys. GetLantaliaLinkType picks the
 * link generation from the remote-control setting, the explicit decision type, the country and a
 * regular expression over ModelName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Midarel.Entity
{
    /// <summary>
    /// 室内機情報を表します。
    /// </summary>
    public class IndoorSetting : ZoneComponent, IComparable
    {
        #region フィールド

        /// <summary>
        /// Not assigned in the constructor, so a new unit starts with UniqueID 0. CopyFrom and
        /// CloneableClone also set 0 on the object they fill, so a copy never carries the source's
        /// ID.
        /// </summary>
        private int _UniqueID;
        private int _server;
        /// <summary>
        /// Not assigned in the constructor either, so it starts at 0. It is the first key CompareTo
        /// sorts on.
        /// </summary>
        private int _ModuleAddress;
        private int _interfaceNo;
        private int _centralAddress;
        private int _lineAddress;
        private int _modelNo;
        private int _modelID;
        private int _parentID;
        private UnitTypes _unitType;
        private int _capacityNo;
        private ModelTypes _modelType;
        private string _combinedModel;
        private string _modelName;
        private LantaliaLinkDecisionType _LantaliaLinkDecisionType;
        private string _unitName;
        private RemoteControlType _ConnectRemoteControl;
        private CalculateTarget _AllowCalculateTarget;
        private int _floorNo;
        private int _tenantNo;
        private int _areaNo;
        private int _doorLockChannel;
        private int _fireAlarmChannel;
        private int _powerMeterChannel;
        private int _InputStopChannel;
        private int _InputOperationChannel;
        private int _OutputAlarmChannel;
        private int _OutputOperationChannel;
        private int _OutputRefrigerantLeakChannel;
        private int _otherPowerMeterChannel;
        private int _outdoorUnitNo;
        private int _localSerialNo;
        private int _outdoorLocalSerialNo;
        private int _rCGroupIndoorNo;
        /// <summary>
        /// Typed as double, not int, so a stored value may have a fractional part. Both start at 0.
        /// </summary>
        private double _generalPurposeInterfaceIndoor;
        private double _generalPurposeInterfaceOutdoor;
        private DemandAlarmCollection _demandAlarmSetting;
        private ControlIndoorSetting _ControlLink;
        private DemandControlIndoorSetting _DemandControlIndoor;
        private double _horsepower;
        private int _groupType;
        private int _returnSetting;
        private string _note;
        private bool _capacityAuto;
        private string _drawKey;
        private string _drawParentKey;
        private int _column;
        private int _row;
        private int _childIndex;
        private int _drawOutdoorUnitNo;
        private int _branch;
        private string _room;
        private string _floor;
        private double _coolingDry;
        private double _coolingWet;
        private double _heatingWet;
        private double _roomHumidity;
        private double _coolingCapacity;
        private double _sensibleCapacity;
        private double _heatingCapacity;
        private double _equivalentToOutdoorLength;
        private double _equivalentToBranchLength;
        private double _actualToOutdoorLength;
        private double _actualToBranchLength;
        private double _heightDiff;
        private double _airFlowSpeed;
        private double _airFlowVolume;
        /// <summary>
        /// Nullable, unlike the other airflow fields. The constructor sets null, which stays
        /// distinct from an entered 0.
        /// </summary>
        private double? _ErvAirFlowVolume;
        private double _airFlowVariation;
        private int _remoteControl1No;
        private int _remoteControl2No;
        private bool _isPmv;
        private int _pmvPosition;
        private double _pmvLength;
        private double _pmvHeight;
        private bool _hasHeater;
        private double _HeaterVolume;
        private bool _isHumidifier;
        private int _humidifierNo;
        private int _fanSpeed;
        /// <summary>
        /// Created in the constructor and exposed only through a getter. In this class only
        /// CopyFrom replaces the instance; CloneableClone fills the clone's own instance instead.
        /// </summary>
        private KeyValueCollection _accessories;
        private Permissions _fileWrite;
        private int _ObjectSerialNo;

        #endregion

        #region 公開プロパティ

        /// <summary>
        /// ユニークな ID (番号) を取得または設定します。
        /// </summary>
        [XmlAttribute]
        [DefaultValue(0)]
        public int UniqueID
        {
            // Written as an XML attribute. Because of DefaultValue(0), XmlSerializer leaves the
            // attribute out when the value is 0.
            get { return _UniqueID; }
            set { _UniqueID = value; }
        }

        /// <summary>
        /// 機器番号を取得または設定します。
        /// </summary>
        public int No
        {
            // Has no field of its own; it reads and writes ModelID. It has no XmlIgnore, so both
            // No and ModelID are serialized, and on load both assign the same field.
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        /// <summary>
        /// ノード (サーバー) を取得または設定します。
        /// </summary>
        [XmlAttribute]
        public int Server
        {
            // Not one of the CompareTo keys, so two units that differ only by Server compare as
            // equal.
            get { return _server; }
            set { _server = value; }
        }

        /// <summary>
        /// ユニットアドレス X-10 の 「X」の値を取得または設定します。
        /// </summary>
        [XmlAttribute]
        [DefaultValue(0)]
        public int ModuleAddress
        {
            // The first key in CompareTo; a difference here decides the order before any other
            // field is looked at.
            get { return _ModuleAddress; }
            set { _ModuleAddress = value; }
        }

        /// <summary>
        /// インターフェース番号を取得または設定します。
        /// </summary>
        [XmlAttribute]
        public int InterfaceNo
        {
            // The second CompareTo key, checked only when ModuleAddress is equal.
            get { return _interfaceNo; }
            set { _interfaceNo = value; }
        }

        /// <summary>
        /// 機器アドレスの 十の位と一の位 の部分を取得または設定します。
        /// </summary>
        [XmlAttribute]
        public int CentralAddress
        {
            // Not used by CompareTo, unlike LineAddress below.
            get { return _centralAddress; }
            set { _centralAddress = value; }
        }

        /// <summary>
        /// 機器アドレスの 百の位と十の位 の部分を取得または設定します。
        /// </summary>
        [XmlAttribute]
        public int LineAddress
        {
            // The third CompareTo key, after ModuleAddress and InterfaceNo.
            get { return _lineAddress; }
            set { _lineAddress = value; }
        }

        /// <summary>
        /// 機種 No を取得または設定します。
        /// </summary>
        public int ModelNo
        {
            // The constructor starts this at 1, not 0. It is the fifth CompareTo key, after
            // OutdoorUnitNo.
            get { return _modelNo; }
            set { _modelNo = value; }
        }

        /// <summary>
        /// 機種ID を取得または設定します。
        /// </summary>
        public int ModelID
        {
            // The last CompareTo key. AcNo also returns it when ParentID is 0. The No property
            // aliases this same field.
            get { return _modelID; }
            set { _modelID = value; }
        }

        /// <summary>
        /// 親機種 ID を取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int ParentID
        {
            // 0 makes IsParent true. Any other value marks the unit as a child, and AcNo then
            // returns this value.
            get { return _parentID; }
            set { _parentID = value; }
        }

        /// <summary>
        /// 室内機の種類を取得または設定します。
        /// </summary>
        public UnitTypes UnitType
        {
            // Decides IsMulti, IsCustom and IsGeneric. IsMulti in turn feeds the regex choice in
            // GetLantaliaLinkType.
            get { return _unitType; }
            set { _unitType = value; }
        }

        /// <summary>
        /// 容量ランク No を取得または設定します。
        /// </summary>
        public int CapacityNo
        {
            get { return _capacityNo; }
            set { _capacityNo = value; }
        }

        /// <summary>
        /// 立ち上げ画面の室内機の種類を取得または設定します。
        /// </summary>
        public ModelTypes ModelType
        {
            // GetLantaliaLinkType uses this to choose the model-name pattern. For three types it
            // skips the pattern and accepts any non-empty ModelName.
            get { return _modelType; }
            set { _modelType = value; }
        }

        /// <summary>
        /// 結合型タイプ文字列を取得または設定します。
        /// </summary>
        public string CombinedModel
        {
            get { return _combinedModel; }
            set { _combinedModel = value; }
        }

        /// <summary>
        /// 機種名称を取得または設定します。
        /// </summary>
        public string ModelName
        {
            // The text that GetLantaliaLinkType matches against. It starts as an empty string, but
            // if it is set to null, Regex.IsMatch throws ArgumentNullException there.
            get { return _modelName; }
            set { _modelName = value; }
        }

        /// <summary>
        /// Lantalia-Link 接続機器の判定方法を取得または設定します。
        /// </summary>
        [DefaultValue(LantaliaLinkDecisionType.None)]
        public LantaliaLinkDecisionType LantaliaLinkDecisionType
        {
            // Legacy or Standard here fixes the GetLantaliaLinkType result directly. Only None
            // lets the country, the model type and the ModelName pattern decide.
            get { return _LantaliaLinkDecisionType; }
            set { _LantaliaLinkDecisionType = value; }
        }

        /// <summary>
        /// ユニット名称を取得または設定します。
        /// </summary>
        public string UnitName
        {
            get { return _unitName; }
            set { _unitName = value; }
        }

        /// <summary>
        /// ダミー室内機を取得または設定します。
        /// </summary>
        [DefaultValue(RemoteControlType.LegacyLink)]
        public RemoteControlType ConnectRemoteControl
        {
            // When this is LegacyLink, GetLantaliaLinkType returns Legacy before any other check
            // runs.
            get { return _ConnectRemoteControl; }
            set { _ConnectRemoteControl = value; }
        }

        /// <summary>
        /// 熱計算をしない納品先設定を取得または設定します。
        /// </summary>
        [DefaultValue(CalculateTarget.Charge)]
        public CalculateTarget AllowCalculateTarget
        {
            // Starts as Charge, which matches its DefaultValue, so Charge is omitted when
            // serializing.
            get { return _AllowCalculateTarget; }
            set { _AllowCalculateTarget = value; }
        }

        /// <summary>
        /// 階NO を取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int FloorNo
        {
            get { return _floorNo; }
            set { _floorNo = value; }
        }

        /// <summary>
        /// テナントNO を取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int TenantNo
        {
            get { return _tenantNo; }
            set { _tenantNo = value; }
        }

        /// <summary>
        /// 部屋NO を取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int AreaNo
        {
            get { return _areaNo; }
            set { _areaNo = value; }
        }

        /// <summary>
        /// 共連れ防止チャンネルを取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int DoorLockChannel
        {
            // The door-lock, fire-alarm and power-meter channels below are also read through
            // GetChannelValue, via their matching IOFunctions values.
            get { return _doorLockChannel; }
            set { _doorLockChannel = value; }
        }

        /// <summary>
        /// 火災信号受信チャンネルを取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int FireAlarmChannel
        {
            get { return _fireAlarmChannel; }
            set { _fireAlarmChannel = value; }
        }

        /// <summary>
        /// 消費電力チャンネルを取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int PowerMeterChannel
        {
            get { return _powerMeterChannel; }
            set { _powerMeterChannel = value; }
        }

        /// <summary>
        /// 停止信号入力(Ctrl2) のチャンネルを取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int InputStopChannel
        {
            // The four signal channels from here to OutputRefrigerantLeakChannel are set through
            // their properties in the constructor. Each maps to one IOFunctions case in
            // GetChannelValue.
            get { return _InputStopChannel; }
            set { _InputStopChannel = value; }
        }

        /// <summary>
        /// 運転信号入力(Ctrl1) のチャンネルを取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int InputOperationChannel
        {
            get { return _InputOperationChannel; }
            set { _InputOperationChannel = value; }
        }

        /// <summary>
        /// 警報信号出力(Mon2) のチャンネルを取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int OutputAlarmChannel
        {
            get { return _OutputAlarmChannel; }
            set { _OutputAlarmChannel = value; }
        }

        /// <summary>
        /// 運転信号出力(Mon3) のチャンネルを取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int OutputOperationChannel
        {
            get { return _OutputOperationChannel; }
            set { _OutputOperationChannel = value; }
        }

        /// <summary>
        /// 冷媒漏洩検知信号出力(Mon1) のチャンネルを取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int OutputRefrigerantLeakChannel
        {
            get { return _OutputRefrigerantLeakChannel; }
            set { _OutputRefrigerantLeakChannel = value; }
        }

        /// <summary>
        /// その他チャンネルを取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int OtherPowerMeterChannel
        {
            // GetChannelValue has no IOFunctions case for this channel, so it can only be read
            // through this property.
            get { return _otherPowerMeterChannel; }
            set { _otherPowerMeterChannel = value; }
        }

        /// <summary>
        /// 室外機台数を取得または設定します。
        /// </summary>
        public int OutdoorUnitNo
        {
            // The fourth CompareTo key, checked after LineAddress and before ModelNo.
            get { return _outdoorUnitNo; }
            set { _outdoorUnitNo = value; }
        }

        /// <summary>
        /// シリアルNo 入力を取得または設定します。
        /// </summary>
        public int LocalSerialNo
        {
            get { return _localSerialNo; }
            set { _localSerialNo = value; }
        }

        /// <summary>
        /// シリアルNoを取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int OutdoorLocalSerialNo
        {
            get { return _outdoorLocalSerialNo; }
            set { _outdoorLocalSerialNo = value; }
        }

        /// <summary>
        /// 群管理時の管理元の室内機Noを取得または設定します。
        /// </summary>
        public int RCGroupIndoorNo
        {
            get { return _rCGroupIndoorNo; }
            set { _rCGroupIndoorNo = value; }
        }

        /// <summary>
        /// 汎用I/F数を取得または設定します（室内側）。
        /// </summary>
        [DefaultValue(0)]
        public double GeneralPurposeInterfaceIndoor
        {
            get { return _generalPurposeInterfaceIndoor; }
            set { _generalPurposeInterfaceIndoor = value; }
        }

        /// <summary>
        /// 汎用I/F数を取得または設定します（室外側）。
        /// </summary>
        [DefaultValue(0)]
        public double GeneralPurposeInterfaceOutdoor
        {
            get { return _generalPurposeInterfaceOutdoor; }
            set { _generalPurposeInterfaceOutdoor = value; }
        }

        /// <summary>
        /// System Controller設定を取得または設定します
        /// </summary>
        [XmlArray("DemandAlarmSetting")]
        [XmlArrayItem("DemandAlarm", typeof(DemandAlarmEntity))]
        public DemandAlarmCollection DemandAlarmSetting
        {
            // CopyFrom and CloneableClone call Clone on this, so it must not be null on the unit
            // being copied. The constructor creates an empty collection.
            get { return _demandAlarmSetting; }
            set { _demandAlarmSetting = value; }
        }

        /// <summary>
        /// 制御設置 BMS連携設定を取得または設定します。
        /// </summary>
        public ControlIndoorSetting ControlLink
        {
            // Also cloned by CopyFrom and CloneableClone, so the same non-null requirement applies
            // to the source.
            get { return _ControlLink; }
            set { _ControlLink = value; }
        }

        /// <summary>
        /// デマンド・使用電力制御設定（室内）を取得または設定します。
        /// </summary>
        public DemandControlIndoorSetting DemandControlIndoor
        {
            get { return _DemandControlIndoor; }
            set { _DemandControlIndoor = value; }
        }

        /// <summary>
        /// 馬力を取得または設定します。
        /// </summary>
        [XmlIgnore]
        public double Horsepower
        {
            // XmlIgnore keeps this out of saved files, so a deserialized unit has the constructor
            // value 0 until code sets it again.
            get { return _horsepower; }
            set { _horsepower = value; }
        }

        /// <summary>
        /// 群グループの型番パターンを取得または設定します。
        /// </summary>
        public int GroupType
        {
            get { return _groupType; }
            set { _groupType = value; }
        }

        /// <summary>
        /// リターン口数を取得または設定します。
        /// </summary>
        [DefaultValue(1)]
        public int ReturnSetting
        {
            get { return _returnSetting; }
            set { _returnSetting = value; }
        }

        /// <summary>
        /// 備考を取得または設定します。
        /// </summary>
        [DefaultValue("")]
        public string Note
        {
            get { return _note; }
            set { _note = value; }
        }

        /// <summary>
        /// 自動計算フラグを取得または設定します。
        /// </summary>
        [DefaultValue(false)]
        public bool CapacityAuto
        {
            get { return _capacityAuto; }
            set { _capacityAuto = value; }
        }

        /// <summary>
        /// 図面管理キーを取得または設定します。
        /// </summary>
        [DefaultValue("")]
        public string DrawKey
        {
            get { return _drawKey; }
            set { _drawKey = value; }
        }

        /// <summary>
        /// 図面管理の親キーを取得または設定します。
        /// </summary>
        [DefaultValue("")]
        public string DrawParentKey
        {
            get { return _drawParentKey; }
            set { _drawParentKey = value; }
        }

        /// <summary>
        /// 図面管理カラムを取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int Column
        {
            get { return _column; }
            set { _column = value; }
        }

        /// <summary>
        /// 図面管理ロウを取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int Row
        {
            get { return _row; }
            set { _row = value; }
        }

        /// <summary>
        /// 図面管理子番号を取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int ChildIndex
        {
            get { return _childIndex; }
            set { _childIndex = value; }
        }

        /// <summary>
        /// 図面管理室外機配管集計 室外機番号を取得または設定します。マルチ室内機が接続されている室外機No を指定できます。
        /// </summary>
        [DefaultValue(0)]
        public int DrawOutdoorUnitNo
        {
            get { return _drawOutdoorUnitNo; }
            set { _drawOutdoorUnitNo = value; }
        }

        /// <summary>
        /// 室内機が接続されているブランチNo (室外機No) を取得または設定します。
        /// </summary>
        [DefaultValue(1)]
        public int Branch
        {
            get { return _branch; }
            set { _branch = value; }
        }

        /// <summary>
        /// 室名を取得または設定します。
        /// </summary>
        [DefaultValue("")]
        public string Room
        {
            get { return _room; }
            set { _room = value; }
        }

        /// <summary>
        /// 階名を取得または設定します。
        /// </summary>
        [DefaultValue("")]
        public string Floor
        {
            get { return _floor; }
            set { _floor = value; }
        }

        /// <summary>
        /// 冷房設計値 乾球温度を取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public double CoolingDry
        {
            get { return _coolingDry; }
            set { _coolingDry = value; }
        }

        /// <summary>
        /// 冷房設計値 湿球温度を取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public double CoolingWet
        {
            get { return _coolingWet; }
            set { _coolingWet = value; }
        }

        /// <summary>
        /// 暖房設計値 湿球温度を取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public double HeatingWet
        {
            get { return _heatingWet; }
            set { _heatingWet = value; }
        }

        /// <summary>
        /// 室温設計値 相対湿度を取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public double RoomHumidity
        {
            get { return _roomHumidity; }
            set { _roomHumidity = value; }
        }

        /// <summary>
        /// 冷房負荷計算値を取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public double CoolingCapacity
        {
            get { return _coolingCapacity; }
            set { _coolingCapacity = value; }
        }

        /// <summary>
        /// 冷房負荷計算値 顕熱を取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public double SensibleCapacity
        {
            get { return _sensibleCapacity; }
            set { _sensibleCapacity = value; }
        }

        /// <summary>
        /// 暖房負荷計算値を取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public double HeatingCapacity
        {
            get { return _heatingCapacity; }
            set { _heatingCapacity = value; }
        }

        /// <summary>
        /// 室・外接続配管相当長を取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public double EquivalentToOutdoorLength
        {
            get { return _equivalentToOutdoorLength; }
            set { _equivalentToOutdoorLength = value; }
        }

        /// <summary>
        /// 室・ブランチ接続配管相当長を取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public double EquivalentToBranchLength
        {
            get { return _equivalentToBranchLength; }
            set { _equivalentToBranchLength = value; }
        }

        /// <summary>
        /// 室・外接続配管実長を取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public double ActualToOutdoorLength
        {
            get { return _actualToOutdoorLength; }
            set { _actualToOutdoorLength = value; }
        }

        /// <summary>
        /// 室・ブランチ接続配管実長を取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public double ActualToBranchLength
        {
            get { return _actualToBranchLength; }
            set { _actualToBranchLength = value; }
        }

        /// <summary>
        /// 室外機高低差を取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public double HeightDiff
        {
            get { return _heightDiff; }
            set { _heightDiff = value; }
        }

        /// <summary>
        /// 室内送風機 風速を取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public double AirFlowSpeed
        {
            get { return _airFlowSpeed; }
            set { _airFlowSpeed = value; }
        }

        /// <summary>
        /// 室内送風機 風量を取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public double AirFlowVolume
        {
            get { return _airFlowVolume; }
            set { _airFlowVolume = value; }
        }

        /// <summary>
        /// 換気送風機 風量を取得または設定します。
        /// </summary>
        public double? ErvAirFlowVolume
        {
            // Has no DefaultValue attribute. XmlSerializer therefore has no default to compare
            // against when it decides whether to write the value.
            get { return _ErvAirFlowVolume; }
            set { _ErvAirFlowVolume = value; }
        }

        /// <summary>
        /// 空調範囲を取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public double AirFlowVariation
        {
            get { return _airFlowVariation; }
            set { _airFlowVariation = value; }
        }

        /// <summary>
        /// リモコン①を取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int RemoteControl1No
        {
            get { return _remoteControl1No; }
            set { _remoteControl1No = value; }
        }

        /// <summary>
        /// リモコン②を取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int RemoteControl2No
        {
            get { return _remoteControl2No; }
            set { _remoteControl2No = value; }
        }

        /// <summary>
        /// ＰＭＶを取得または設定します。
        /// </summary>
        [DefaultValue(false)]
        public bool IsPmv
        {
            get { return _isPmv; }
            set { _isPmv = value; }
        }

        /// <summary>
        /// 位置ＰＭＶを取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int PmvPosition
        {
            get { return _pmvPosition; }
            set { _pmvPosition = value; }
        }

        /// <summary>
        /// ＬＦを取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public double PmvLength
        {
            get { return _pmvLength; }
            set { _pmvLength = value; }
        }

        /// <summary>
        /// ＨＦを取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public double PmvHeight
        {
            get { return _pmvHeight; }
            set { _pmvHeight = value; }
        }

        /// <summary>
        /// ヒータの有無を取得または設定します。
        /// </summary>
        [DefaultValue(false)]
        [XmlElement("IsHeater")]
        public bool HasHeater
        {
            // Stored under the XML element name IsHeater rather than HasHeater. Renaming that
            // element would stop existing files from loading this flag.
            get { return _hasHeater; }
            set { _hasHeater = value; }
        }

        /// <summary>
        /// ヒータ容量を取得または設定します。
        /// </summary>
        [DefaultValue(0.0)]
        public double HeaterVolume
        {
            get { return this._HeaterVolume; }
            set { this._HeaterVolume = value; }
        }

        /// <summary>
        /// 加湿器の有無を取得または設定します。
        /// </summary>
        [DefaultValue(false)]
        public bool IsHumidifier
        {
            get { return _isHumidifier; }
            set { _isHumidifier = value; }
        }

        /// <summary>
        /// 加湿器Noを取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int HumidifierNo
        {
            get { return _humidifierNo; }
            set { _humidifierNo = value; }
        }

        /// <summary>
        /// OperationTimer風速を取得または設定します。
        /// </summary>
        [DefaultValue(4)]
        public int FanSpeed
        {
            // Starts at 4, which matches DefaultValue(4), so a fan speed of 4 is not written out.
            get { return _fanSpeed; }
            set { _fanSpeed = value; }
        }

        /// <summary>
        /// 付属機器定義を取得します。
        /// </summary>
        [XmlArrayItem("Accessory", typeof(KeyValueEntity))]
        [DefaultValue(typeof(KeyValueCollection), "Nothing")]
        public KeyValueCollection Accessories
        {
            // Has no setter. XmlSerializer fills a get-only collection by adding items to the
            // existing instance, which is the one the constructor created.
            get { return _accessories; }
        }

        /// <summary>
        /// AC No を取得します。
        /// </summary>
        public int AcNo
        {
            get
            {
                // A child unit reports its parent's ID and a parent reports its own. Example:
                // ParentID 0 and ModelID 12 give 12; ParentID 5 and ModelID 12 give 5.
                var acNo = (this.IsParent == false) ? this.ParentID : this.ModelID;
                return acNo;
            }
        }

        /// <summary>
        /// 親機か否かの値を取得します。
        /// 親機の場合: true, 親機でない場合: false
        /// </summary>
        public bool IsParent
        {
            // Derived only from ParentID, so setting ParentID to 0 is how a unit becomes a parent.
            get { return this.ParentID == 0; }
        }

        /// <summary>
        ///マルチか否かの値を取得します。
        ///マルチの場合: true, マルチでない場合: false
        /// </summary>
        public bool IsMulti
        {
            get
            {
                var result = false;
                // True for the eleven UnitTypes listed below, CapacityRank among them. Every other
                // type, including None, falls through and returns false.
                switch (this.UnitType)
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
                        result = true;
                        break;
                }

                return result;
            }
        }

        /// <summary>
        /// カスタム室内ユニットかの値を取得します。
        /// カスタム室内ユニットの場合: true, カスタム室内ユニットでない場合: false
        /// </summary>
        public bool IsCustom
        {
            // True only for DI_SDI. This check is separate from IsMulti and does not change the
            // link decision.
            get { return this.UnitType == UnitTypes.DI_SDI; }
        }
        /// <summary>
        /// Genericかの値を取得します。
        /// Genericの場合: true, Genericでない場合: false
        /// </summary>
        public bool IsGeneric
        {
            // True only for UnitTypes.Other.
            get { return this.UnitType == UnitTypes.Other; }
        }

        /// <summary>
        /// 更新時のファイル書込みの許可状態を取得または設定します。
        /// </summary>
        [DefaultValue(Permissions.Allowed)]
        public Permissions FileWrite
        {
            // Starts as Allowed, the declared default, so Allowed is omitted when serializing.
            get { return _fileWrite; }
            set { _fileWrite = value; }
        }

        /// <summary>
        /// 外部オブジェクト接続用のシリアル番号を取得・設定します。
        /// </summary>
        [DefaultValue(0)]
        public int ObjectSerialNo
        {
            // Starts at 0. CopyFrom and CloneableClone copy it, unlike UniqueID.
            get { return _ObjectSerialNo; }
            set { _ObjectSerialNo = value; }
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// <see cref="IndoorSetting"/> クラスの新しいインスタンスを既定のプロパティ値で初期化します。
        /// </summary>
        public IndoorSetting()
            : this(string.Empty)
        { }

        /// <summary>
        /// 名前を指定して <see cref="IndoorSetting"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="name">名前。</param>
        public IndoorSetting(string name)
            : base(name)
        {
            // The order of these assignments does not matter: each one writes its own field, and
            // no line reads another field. Fields left out here, such as FloorNo, TenantNo,
            // AreaNo, ModuleAddress and UniqueID, keep the CLR default of 0.
            _server = 0;
            _interfaceNo = 0;
            _centralAddress = 0;
            _lineAddress = 0;
            // ModelNo is the one numeric field in this group that starts at 1. That start value
            // affects CompareTo ordering for units that never had it set.
            _modelNo = 1;
            _modelID = 0;
            _parentID = 0;
            _combinedModel = string.Empty;
            _modelName = string.Empty;
            _unitName = string.Empty;
            _doorLockChannel = 0;
            _fireAlarmChannel = 0;
            _powerMeterChannel = 0;
            _otherPowerMeterChannel = 0;
            _outdoorUnitNo = 0;
            _fileWrite = Permissions.Allowed;
            _unitType = UnitTypes.None;
            _modelType = ModelTypes.None;
            _capacityNo = 0;
            _localSerialNo = 0;
            _outdoorLocalSerialNo = 0;
            _rCGroupIndoorNo = 0;
            _generalPurposeInterfaceIndoor = 0;
            _generalPurposeInterfaceOutdoor = 0;
            _horsepower = 0;
            _groupType = 0;
            // ReturnSetting and Branch start at 1, matching their declared serialization default;
            // XmlSerializer leaves a field at its constructor value when the element is omitted.
            _returnSetting = 1;
            _note = string.Empty;
            _capacityAuto = false;
            _drawKey = string.Empty;
            _drawParentKey = string.Empty;
            _column = 0;
            _row = 0;
            _childIndex = 0;
            _drawOutdoorUnitNo = 0;
            _branch = 1;
            _room = string.Empty;
            _floor = string.Empty;
            _coolingDry = 0;
            _coolingWet = 0;
            _heatingWet = 0;
            _roomHumidity = 0;
            _coolingCapacity = 0;
            _sensibleCapacity = 0;
            _heatingCapacity = 0;
            _equivalentToOutdoorLength = 0;
            _equivalentToBranchLength = 0;
            _actualToOutdoorLength = 0;
            _actualToBranchLength = 0;
            _heightDiff = 0;
            _airFlowSpeed = 0;
            _airFlowVolume = 0;
            _airFlowVariation = 0;
            _remoteControl1No = 0;
            _remoteControl2No = 0;
            _isPmv = false;
            _pmvPosition = 0;
            _pmvLength = 0;
            _pmvHeight = 0;
            _hasHeater = false;
            _isHumidifier = false;
            _humidifierNo = 0;
            // Must stay equal to the DefaultValue(4) on FanSpeed so that omitting 4 on save and
            // restoring 4 on load agree.
            _fanSpeed = 4;
            // Created before any copy or clone runs, because CloneableClone adds items to this
            // instance and XmlSerializer adds to it on load.
            _accessories = new KeyValueCollection();


            // The rest of the constructor uses the property setters. These setters only assign
            // their fields, so the effect is the same as the direct field writes above.
            this.LantaliaLinkDecisionType = LantaliaLinkDecisionType.None;
            // A new unit starts as LegacyLink, so GetLantaliaLinkType returns Legacy until this
            // setting is changed, whatever the model name.
            ConnectRemoteControl = RemoteControlType.LegacyLink;
            AllowCalculateTarget = CalculateTarget.Charge;
            InputStopChannel = 0;
            InputOperationChannel = 0;
            OutputAlarmChannel = 0;
            OutputOperationChannel = 0;
            OutputRefrigerantLeakChannel = 0;

            // Creating the nested settings objects here makes sure Clone can be called on them in
            // CopyFrom and CloneableClone.
            ControlLink = new ControlIndoorSetting();
            ErvAirFlowVolume = null;
            HeaterVolume = 0;
            ObjectSerialNo = 0;

            // A fresh empty collection, so a new unit has no shared alarm entries.
            _demandAlarmSetting = new DemandAlarmCollection();
            DemandControlIndoor = new DemandControlIndoorSetting();

        }

        #endregion

        #region Methods

        /// <summary>
        /// 指定した <see cref="ZoneComponent"/> を末尾に追加します。
        /// </summary>
        /// <param name="component"><see cref="ZoneComponent"/>。</param>
        public override void Add(ZoneComponent component)
        { }

        /// <summary>
        /// 指定した <see cref="ZoneComponent"/> を削除します。
        /// </summary>
        /// <param name="component"><see cref="ZoneComponent"/> への参照。</param>
        public override void Remove(ZoneComponent component)
        { }

        /// <summary>
        /// 指定した <see cref="ZoneComponent"/> を全て削除します。
        /// </summary>
        public override void RemoveAll()
        { }

        /// <summary>
        /// Like Add, Remove and RemoveAll above, Enumerate has an empty body. This class keeps no
        /// child components, so calls to these overrides change nothing and add nothing to the tree
        /// node.
        /// </summary>
        public override void Enumerate(TreeNode node)
        {
        }

        /// <summary>
        /// 指定した <see cref="IndoorSetting"/> の値をこのインスタンスにコピーします。
        /// </summary>
        /// <param name="source">値のコピー元となる <see cref="IndoorSetting"/>。</param>
        public void CopyFrom(IndoorSetting source)
        {
            // Overwrites this unit's values with those of source, which must not be null; its
            // DemandAlarmSetting, ControlLink, DemandControlIndoor and Accessories must also be
            // non-null because Clone is called on each. The ZoneComponent-level values DemandNo,
            // SubTotalZoneLevel and TallyClassification are not touched here, though
            // CloneableClone copies them.
            _server = source.Server;
            // Some values go through property setters and others through fields. The setters only
            // assign, so both forms copy the same way.
            ModuleAddress = source.ModuleAddress;
            _interfaceNo = source.InterfaceNo;
            _centralAddress = source.CentralAddress;
            _lineAddress = source.LineAddress;
            _modelNo = source.ModelNo;
            _modelID = source.ModelID;
            _parentID = source.ParentID;
            _combinedModel = source.CombinedModel;
            _modelName = source.ModelName;
            LantaliaLinkDecisionType = source.LantaliaLinkDecisionType;
            _unitName = source.UnitName;
            ConnectRemoteControl = source.ConnectRemoteControl;
            _floorNo = source.FloorNo;
            _tenantNo = source.TenantNo;
            _areaNo = source.AreaNo;
            _doorLockChannel = source.DoorLockChannel;
            _fireAlarmChannel = source.FireAlarmChannel;
            _powerMeterChannel = source.PowerMeterChannel;
            InputStopChannel = source.InputStopChannel;
            InputOperationChannel = source.InputOperationChannel;
            OutputAlarmChannel = source.OutputAlarmChannel;
            OutputOperationChannel = source.OutputOperationChannel;
            OutputRefrigerantLeakChannel = source.OutputRefrigerantLeakChannel;
            _otherPowerMeterChannel = source.OtherPowerMeterChannel;
            _outdoorUnitNo = source.OutdoorUnitNo;
            _fileWrite = source.FileWrite;
            _unitType = source.UnitType;
            _modelType = source.ModelType;
            _capacityNo = source.CapacityNo;
            _localSerialNo = source.LocalSerialNo;
            _outdoorLocalSerialNo = source.OutdoorLocalSerialNo;
            _rCGroupIndoorNo = source.RCGroupIndoorNo;
            _generalPurposeInterfaceIndoor = source.GeneralPurposeInterfaceIndoor;
            _generalPurposeInterfaceOutdoor = source.GeneralPurposeInterfaceOutdoor;
            // The nested collection and the two settings objects are cloned, not shared. After
            // copying, edits to this unit's nested data leave the source unchanged.
            _demandAlarmSetting = source.DemandAlarmSetting.Clone();
            ControlLink = source.ControlLink.Clone();
            DemandControlIndoor = source.DemandControlIndoor.Clone();
            _horsepower = source.Horsepower;
            _groupType = source.GroupType;
            _returnSetting = source.ReturnSetting;
            _note = source.Note;
            _capacityAuto = source.CapacityAuto;
            _drawKey = source.DrawKey;
            _drawParentKey = source.DrawParentKey;
            _column = source.Column;
            _row = source.Row;
            _childIndex = source.ChildIndex;
            _drawOutdoorUnitNo = source.DrawOutdoorUnitNo;
            _branch = source.Branch;
            _room = source.Room;
            _floor = source.Floor;
            _coolingDry = source.CoolingDry;
            _coolingWet = source.CoolingWet;
            _heatingWet = source.HeatingWet;
            _roomHumidity = source.RoomHumidity;
            _coolingCapacity = source.CoolingCapacity;
            _sensibleCapacity = source.SensibleCapacity;
            _heatingCapacity = source.HeatingCapacity;
            _equivalentToOutdoorLength = source.EquivalentToOutdoorLength;
            _equivalentToBranchLength = source.EquivalentToBranchLength;
            _actualToOutdoorLength = source.ActualToOutdoorLength;
            _actualToBranchLength = source.ActualToBranchLength;
            _heightDiff = source.HeightDiff;
            _airFlowSpeed = source.AirFlowSpeed;
            _airFlowVolume = source.AirFlowVolume;
            ErvAirFlowVolume = source.ErvAirFlowVolume;
            _airFlowVariation = source.AirFlowVariation;
            _remoteControl1No = source.RemoteControl1No;
            _remoteControl2No = source.RemoteControl2No;
            _isPmv = source.IsPmv;
            _pmvPosition = source.PmvPosition;
            _pmvLength = source.PmvLength;
            _pmvHeight = source.PmvHeight;
            _hasHeater = source.HasHeater;
            HeaterVolume = source.HeaterVolume;
            _isHumidifier = source.IsHumidifier;
            _humidifierNo = source.HumidifierNo;
            _fanSpeed = source.FanSpeed;
            // Swaps in a cloned collection rather than refilling the existing one. Any outside
            // reference to the old Accessories instance stops reflecting this unit.
            _accessories = source.Accessories.Clone();
            ObjectSerialNo = source.ObjectSerialNo;
            // Resets identity instead of copying it, so a copied unit must get its UniqueID
            // assigned again before two units can be told apart by ID.
            UniqueID = 0;

        }

        /// <summary>
        /// 指定した <see cref="IndoorSetting"/> の値をこのインスタンスにコピーします。
        /// </summary>
        /// <param name="source">値のコピー元となる <see cref="IndoorSetting"/>。</param>
        /// <remarks>このメソッドは過去バージョン向けの実装です。<see cref="CopyFrom"/> を使用することを推奨します。</remarks>
        [Obsolete("CopyFrom を使用してください")]
        public void SetValues(IndoorSetting source)
        {
            // Kept for callers still using the old name; it only delegates, so its behavior
            // follows CopyFrom exactly.
            CopyFrom(source);
        }

        /// <summary>
        /// このインスタンスのコピーとして新しいオブジェクトを作成します。
        /// </summary>
        /// <returns>このインスタンスのコピー。</returns>
        protected override object CloneableClone()
        {
            // The parameterless constructor runs first, then the object initializer overwrites its
            // defaults. Its freshly created nested objects are replaced by clones of this unit's
            // objects.
            var clone = new IndoorSetting
            {
                DemandNo = DemandNo,
                SubTotalZoneLevel = SubTotalZoneLevel,
                TallyClassification = TallyClassification,
                Server = _server,
                ModuleAddress = ModuleAddress,
                InterfaceNo = _interfaceNo,
                CentralAddress = _centralAddress,
                LineAddress = _lineAddress,
                ModelNo = _modelNo,
                ModelID = _modelID,
                ParentID = _parentID,
                CombinedModel = _combinedModel,
                ModelName = _modelName,
                LantaliaLinkDecisionType = LantaliaLinkDecisionType,
                UnitName = _unitName,
                ConnectRemoteControl = ConnectRemoteControl,
                AllowCalculateTarget = AllowCalculateTarget,
                FloorNo = _floorNo,
                TenantNo = _tenantNo,
                AreaNo = _areaNo,
                DoorLockChannel = _doorLockChannel,
                FireAlarmChannel = _fireAlarmChannel,
                PowerMeterChannel = _powerMeterChannel,
                InputStopChannel = InputStopChannel,
                InputOperationChannel = InputOperationChannel,
                OutputAlarmChannel = OutputAlarmChannel,
                OutputOperationChannel = OutputOperationChannel,
                OutputRefrigerantLeakChannel = OutputRefrigerantLeakChannel,
                OtherPowerMeterChannel = _otherPowerMeterChannel,
                OutdoorUnitNo = _outdoorUnitNo,
                LocalSerialNo = _localSerialNo,
                OutdoorLocalSerialNo = _outdoorLocalSerialNo,
                FileWrite = _fileWrite,
                UnitType = _unitType,
                ModelType = _modelType,
                CapacityNo = _capacityNo,
                CapacityAuto = _capacityAuto,
                RCGroupIndoorNo = _rCGroupIndoorNo,
                GeneralPurposeInterfaceIndoor = _generalPurposeInterfaceIndoor,
                GeneralPurposeInterfaceOutdoor = _generalPurposeInterfaceOutdoor,
                DemandAlarmSetting = _demandAlarmSetting.Clone(),
                ControlLink = ControlLink.Clone(),
                DemandControlIndoor = DemandControlIndoor.Clone(),
                Horsepower = _horsepower,
                GroupType = _groupType,
                ReturnSetting = _returnSetting,
                Note = _note,
                DrawKey = _drawKey,
                DrawParentKey = _drawParentKey,
                Column = _column,
                Row = _row,
                ChildIndex = _childIndex,
                DrawOutdoorUnitNo = _drawOutdoorUnitNo,
                Branch = _branch,
                Room = _room,
                Floor = _floor,
                CoolingDry = _coolingDry,
                CoolingWet = _coolingWet,
                HeatingWet = _heatingWet,
                RoomHumidity = _roomHumidity,
                CoolingCapacity = _coolingCapacity,
                SensibleCapacity = _sensibleCapacity,
                HeatingCapacity = _heatingCapacity,
                EquivalentToOutdoorLength = _equivalentToOutdoorLength,
                EquivalentToBranchLength = _equivalentToBranchLength,
                ActualToOutdoorLength = _actualToOutdoorLength,
                ActualToBranchLength = _actualToBranchLength,
                HeightDiff = _heightDiff,
                AirFlowSpeed = _airFlowSpeed,
                AirFlowVolume = _airFlowVolume,
                ErvAirFlowVolume = ErvAirFlowVolume,
                AirFlowVariation = _airFlowVariation,
                RemoteControl1No = _remoteControl1No,
                RemoteControl2No = _remoteControl2No,
                IsPmv = _isPmv,
                PmvPosition = _pmvPosition,
                PmvLength = _pmvLength,
                PmvHeight = _pmvHeight,
                HasHeater = _hasHeater,
                HeaterVolume = HeaterVolume,
                IsHumidifier = _isHumidifier,
                HumidifierNo = _humidifierNo,
                FanSpeed = _fanSpeed,
            };
            // Accessories has no setter, so the clone's empty collection from the constructor is
            // filled with a cloned copy of this unit's entries.
            clone.Accessories.AddRange(this._accessories.Clone());
            clone.ObjectSerialNo = this.ObjectSerialNo;

            // The new unit gets UniqueID 0, matching CopyFrom; ObjectSerialNo, set just above, is
            // carried over.
            clone.UniqueID = 0;

            return clone;
        }

        /// <summary>
        /// 指定したオブジェクトがこのインスタンスと同じ順序を持つかどうかを判断します。
        /// </summary>
        /// <param name="obj">オブジェクト。</param>
        /// <returns>比較値。</returns>
        public int CompareTo(object obj)
        {
            // A null obj also fails the type test, so null here raises ArgumentException, not the
            // ArgumentNullException of the typed overload.
            if (obj is IndoorSetting == false)
            {
                throw new ArgumentException("obj");
            }
            return CompareTo((IndoorSetting)obj);
        }

        /// <summary>
        /// 指定した <see cref="IndoorSetting"/> がこのインスタンスと同じ順序を持つかどうかを判断します。
        /// </summary>
        /// <param name="other"><see cref="IndoorSetting"/>。</param>
        /// <returns>比較値。</returns>
        public int CompareTo(IndoorSetting other)
        {
            // Compares key by key and returns the difference of the first key that differs.
            // Example: ModuleAddress 1 vs 1, InterfaceNo 2 vs 5 gives 2 - 5 = -3, so this unit
            // sorts first.
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            if (ModuleAddress != other.ModuleAddress)
            {
                // checked makes an overflowing difference throw OverflowException instead of
                // wrapping. For example, int.MinValue minus 1 throws rather than returning a wrong
                // sign.
                return checked(ModuleAddress - other.ModuleAddress);
            }
            if (InterfaceNo != other.InterfaceNo)
            {
                return checked(InterfaceNo - other.InterfaceNo);
            }
            if (LineAddress != other.LineAddress)
            {
                return checked(LineAddress - other.LineAddress);
            }
            if (OutdoorUnitNo != other.OutdoorUnitNo)
            {
                return checked(OutdoorUnitNo - other.OutdoorUnitNo);
            }
            if (ModelNo != other.ModelNo)
            {
                return checked(ModelNo - other.ModelNo);
            }
            // If all the earlier keys are equal, ModelID decides. Units matching on every key
            // return 0 even if other fields, such as Server or UnitName, differ.
            return checked(ModelID - other.ModelID);
        }

        /// <summary>
        /// この <see cref="IndoorSetting"/> を表す文字列を返します。
        /// </summary>
        /// <returns>この <see cref="IndoorSetting"/> を表す文字列。</returns>
        public override string ToString()
        {
            // Returns UnitName alone, so the display text is empty when no name was set.
            return UnitName;
        }

        /// <summary>
        ///　入出力信号が割当てられているチャンネルを表す整数値を返します。
        /// </summary>
        /// <param name="ioFunction"><see cref="IOFunctions"/>列挙型。</param>
        /// <returns>入出力信号が割当てられているチャンネルを表す整数値。</returns>
        public int GetChannelValue(IOFunctions ioFunction)
        {
            // Maps an I/O function to the channel property that holds it. Any function not listed
            // below leaves result at 0.
            var result = 0;

            switch (ioFunction)
            {
                case IOFunctions.FireAlarm:
                    result = FireAlarmChannel;
                    break;

                case IOFunctions.DoorLock:
                    result = DoorLockChannel;
                    break;

                case IOFunctions.PowerMeter:
                    result = PowerMeterChannel;
                    break;

                case IOFunctions.Stoppage:
                    result = InputStopChannel;
                    break;

                case IOFunctions.Operation:
                    result = InputOperationChannel;
                    break;

                case IOFunctions.UnitAlarmOutput:
                    result = OutputAlarmChannel;
                    break;

                case IOFunctions.OperationOutput:
                    result = OutputOperationChannel;
                    break;

                case IOFunctions.RefrigerantLeakageOutput:
                    result = OutputRefrigerantLeakChannel;
                    break;
            }

            // A return of 0 can mean either a function with no case here or a channel set to 0;
            // the caller cannot tell these apart from the value.
            return result;
        }
        #endregion




        /// <summary>
        /// The checks run in a fixed order: the remote-control setting first, then an explicit
        /// decision type, then a country- and model-dependent regex over ModelName. The first rule
        /// that applies decides the result.
        /// </summary>
        public LantaliaLinkType GetLantaliaLinkType(CountryTypes type)
        {
            //ダミー室内機は旧Tcc-Link
            if (this.ConnectRemoteControl == RemoteControlType.LegacyLink)
            {
                // This early return means a unit whose ConnectRemoteControl is LegacyLink never
                // reaches the model-name test.
                return LantaliaLinkType.Legacy;
            }

            //Lantalia-Link接続機器が指定されていたら判定方法は無視し、指定通りに
            if (this.LantaliaLinkDecisionType == LantaliaLinkDecisionType.Legacy)
            {
                return LantaliaLinkType.Legacy;
            }
            if (this.LantaliaLinkDecisionType == LantaliaLinkDecisionType.Standard)
            {
                return LantaliaLinkType.Standard;
            }

            //  よって、以下TccLinkDecisionType == LantaliaLinkDecisionType.None
            string regexStr = string.Empty;

            //  マルチの場合は世代判定　（UP が eco-i+ 以降を示す）
            if (type == CountryTypes.Japan)
            {
                // In Japan, only multi units get a pattern. DirectExpansion looks for -UVNK after
                // three word characters, and others look for -UP, each followed by four word
                // characters; for example, "ABC-UP1234X" matches the second pattern. Non-multi
                // units get an empty pattern.
                regexStr = (this.IsMulti == false) ? string.Empty :
                    (this.ModelType == ModelTypes.DirectExpansion) ? @"^\w{3}-UVNK\w{4}.*" : @"^\w{3}-UP\w{4}.*";
            }
            //　日本以外で設計上　LantaliaLinkDecisionType が指定できないケース
            else
            {
                // Outside Japan, the model type is tested first, then IsMulti. The DxIF variants
                // and DxInterface accept UP anywhere in the name; HeatExchange needs VN-U followed
                // by five word characters. Any other non-multi type gets an empty pattern.
                regexStr =
                    (this.ModelType == ModelTypes.HeatExchange) ?      @"^VN-U\w{5}.*" :
                    (this.ModelType == ModelTypes.DxIF0to10) ?         @"^.*UP.*" :  //eco-i+ で、かつ intelli+ではないことを示す
                    (this.ModelType == ModelTypes.DxIFRA) ?            @"^.*UP.*" :  //eco-i+ で、かつ intelli+ではないことも示す
                    (this.ModelType == ModelTypes.DxIfTF) ?            @"^.*UP.*" :  //eco-i+ で、かつ intelli+ではないことも示す
                    (this.ModelType == ModelTypes.DxInterface) ?       @"^.*UP.*" :  //eco-i+ で、かつ intelli+ではないことも示す
                    (this.IsMulti == true) ?                           @"^\w{3}-UP\w{4}.*" :
                    string.Empty;
            }

            //   機種の中には、LantaliaLink対応をjudgeしなくても良い機種がある
            regexStr = (this.ModelType == ModelTypes.AirToWaterHeatPump) ? ".+" :
                       (this.ModelType == ModelTypes.RAC_Rac) ? ".+" :
                       (this.ModelType == ModelTypes.VRF_Device) ? ".+" :
                                                        regexStr;

            //正規表現の判定に使える文字列が無いときは旧Tcc-Link
            if (string.IsNullOrEmpty(regexStr))
            {
                // Reached with an empty pattern only when no rule above gave one.
                // AirToWaterHeatPump, RAC_Rac and VRF_Device are replaced with ".+" just before
                // this check, so for them any non-empty ModelName counts as Standard.
                return LantaliaLinkType.Legacy;
            }

            //判定
            var regex = new Regex(regexStr, RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
            // IgnoreCase makes "abc-up1234" match the same as "ABC-UP1234". A name that fails the
            // pattern, or is empty, gives Legacy.
            return (regex.IsMatch(this.ModelName)) ? LantaliaLinkType.Standard : LantaliaLinkType.Legacy;
        }


        /// <summary>
        /// Both helpers re-run the full decision each call, including building a new Regex, so
        /// callers checking both should call GetLantaliaLinkType once.
        /// </summary>
        public bool IsLegacyLantaliaLink(CountryTypes type)
        {
            // Legacy comes from any of the early returns or from a failed or missing pattern.
            return (this.GetLantaliaLinkType(type) == LantaliaLinkType.Legacy);
        }

        public bool IsStandardLantaliaLink(CountryTypes type)
        {
            // True only when ConnectRemoteControl is not LegacyLink and either the decision type
            // says Standard or the decision type is None and ModelName matches the chosen pattern.
            return (this.GetLantaliaLinkType(type) == LantaliaLinkType.Standard);
        }
    }


}
