/*
 * Holds one flat set of BACnet communication and application settings as plain read-write
 * properties, each backed by its own private field, with no validation or cross-property checks in
 * any setter. The constructor puts a subset of the properties into a known starting state, and the
 * rest keep the runtime defaults of their field types. The DefaultValue attributes only describe
 * defaults to tools that read component metadata, such as designers and some serializers, and
 * never assign anything themselves. Copies are made through Clone, which builds a fresh instance
 * and copies every property value across, sharing the one array property with the source.
 */
using System;
using System.ComponentModel;

namespace Midarel.Entity
{
  /// <summary>
  /// Implements ICloneable through both a strongly typed public Clone and an explicit interface
  /// member, and both end in CloneableClone, so only one place decides what a copy contains.
  /// </summary>
  public class BACnetSetting : ICloneable
  {
    /// <summary>
    /// Sets enums to None, numbers to zero, flags to false and strings to empty, so those strings
    /// never start as null. Properties not named here, such as InstanceNumberSetting, LogLevel,
    /// MaxLine, the switch settings and the whole common group, keep their field defaults: zero for
    /// numbers and null for ComModuleParameters.
    /// </summary>
    public BACnetSetting()
    {
      // Each value assigned here matches the DefaultValue attribute on the same property, so a
      // tool comparing against the attribute sees a freshly constructed object as holding only
      // default values for these properties.
      ListeningPort=0;
      BroadcastPort = 0;
      CovAddress = CovSendAddressTypes.None;
      CovUnicastDNET = 0;
      // Empty rather than null, so code reading CovUnicastAddress or DefaultRouter on a new
      // instance can call string members without a null check, though any setter can still store
      // null because none checks its value.
      CovUnicastAddress = string.Empty;
      DefaultRouter = string.Empty;
      DeviceInstanceNumber = DeviceInstanceNumberTypes.None;
      CovTransmissionMethod = CovTransmissionMethodTypes.None;
      ConfirmedCovNotification = false;
      ErrType = string.Empty;
      DebugPrint = false;
      CalenderRefresh = false;
      ReadRangeTimeShift = false;
      EnableEntry = false;
      EnableLeave = false;
      FirstFeedbackValueCopy = false;
      InputPresentValueCopy = false;
      AddReliability = false;
      IndoorCountType = IndoorCountTypes.None;
      CommunicationErrorObject = false;
      LogSetting = false;
    }

    /// <summary>
    /// The attribute is metadata only: changing the number here does not change what a new instance
    /// holds, which comes from the constructor or the field default, so the two have to be kept in
    /// agreement by hand.
    /// </summary>
    [DefaultValue(0)]
    public int ListeningPort
    {
      get{return _ListeningPort;}
      set{_ListeningPort = value;}
    }

    [DefaultValue(0)]
    public int BroadcastPort
    {
      get{return _BroadcastPort;}
      set{_BroadcastPort = value;}
    }
    
    // SS.CovAddress
    [DefaultValue(CovSendAddressTypes.None)]
    public CovSendAddressTypes CovAddress
    {
      get { return _CovAddress; }
      set { _CovAddress = value; }
    }

    [DefaultValue(0)]
    public int CovUnicastDNET
    {
      get { return _CovUnicastDNET; }
      set { _CovUnicastDNET = value; }
    }

    [DefaultValue("")]
    public string CovUnicastAddress
    {
      get { return _CovUnicastAddress; }
      set { _CovUnicastAddress = value; }
    }

    [DefaultValue("")]
    public string DefaultRouter
    {
      get { return _DefaultRouter; }
      set { _DefaultRouter = value; }
    }

    // SS.DeviceInstanceNumber
    [DefaultValue(DeviceInstanceNumberTypes.None)]
    public DeviceInstanceNumberTypes DeviceInstanceNumber
    {
      get { return _DeviceInstanceNumber; }
      set { _DeviceInstanceNumber = value; }
    }

    /// <summary>
    /// Not assigned in the constructor, so it starts at the int default of zero, which equals its
    /// DefaultValue.
    /// </summary>
    [DefaultValue(0)]
    public int InstanceNumberSetting
    {
      get { return _InstanceNumberSetting; }
      set { _InstanceNumberSetting = value; }
    }

    // SS.CovTransmissionMethod
    [DefaultValue(CovTransmissionMethodTypes.None)]
    public CovTransmissionMethodTypes CovTransmissionMethod
    {
      get { return _CovTransmissionMethod; }
      set { _CovTransmissionMethod = value; }
    }

    [DefaultValue(false)]
    public bool ConfirmedCovNotification
    {
      get { return _ConfirmedCovNotification; }
      set { _ConfirmedCovNotification = value; }
    }

    /// <summary>
    /// Declared as long, unlike the int counters around it, so values beyond the int range can be
    /// stored, and Clone copies them intact.
    /// </summary>
    [DefaultValue(0)]
    public long SubscriberProcessID
    {
        get { return _SubscriberProcessID; }
        set { _SubscriberProcessID = value; }
    }

    #region 表示ログ
    //SS.ErrType
    [DefaultValue("")]
    public string ErrType
    {
      // Starts as an empty string from the constructor, and the setter enforces no format or set
      // of allowed values.
      get { return _ErrType; }
      set { _ErrType = value; }
    }

    /// <summary>
    /// LogLevel and DelLogMonth are not set by the constructor, and both start at zero from their
    /// field defaults.
    /// </summary>
    [DefaultValue(0)]
    public int LogLevel
    {
      get { return _LogLevel; }
      set { _LogLevel = value; }
    }

    [DefaultValue(0)]
    public int DelLogMonth
    {
      get { return _DelLogMonth; }
      set { _DelLogMonth = value; }
    }

    //SS.DebugPrint
    [DefaultValue(false)]
    public bool DebugPrint
    {
      get { return _DebugPrint; }
      set { _DebugPrint = value; }
    }
    #endregion
    #region その他機能
    // SS.CalenderRefresh
    [DefaultValue(false)]
    public bool CalenderRefresh
    {
      get { return _CalenderRefresh; }
      set { _CalenderRefresh = value; }
    }

    // SS.ReadRangeTimeShift
    [DefaultValue(false)]
    public bool ReadRangeTimeShift
    {
      get { return _ReadRangeTimeShift; }
      set { _ReadRangeTimeShift = value; }
    }

    // SS.EnableEntry
    [DefaultValue(false)]
    public bool EnableEntry
    {
      get { return _EnableEntry; }
      set { _EnableEntry = value; }
    }

    [DefaultValue(false)]
    public bool EnableLeave
    {
      get { return _EnableLeave; }
      set { _EnableLeave = value; }
    }

    // SS.FirstFeedbackValueCopy
    [DefaultValue(false)]
    public bool FirstFeedbackValueCopy
    {
      get { return _FirstFeedbackValueCopy; }
      set { _FirstFeedbackValueCopy = value; }
    }

    // SS.InputPresentValueCopy
    [DefaultValue(false)]
    public bool InputPresentValueCopy
    {
      get { return _InputPresentValueCopy; }
      set { _InputPresentValueCopy = value; }
    }

    // SS.AddReliability
    [DefaultValue(false)]
    public bool AddReliability
    {
      get { return _AddReliability; }
      set { _AddReliability = value; }
    }

    // SS.NotUpdateLimit
    [DefaultValue(0)]
    public int NotUpdateLimit
    {
      get { return _NotUpdateLimit; }
      set { _NotUpdateLimit = value; }
    }

    /// <summary>
    /// No rule ties NotUpdateLimitIO to NotUpdateLimit: each is stored and cloned on its own, and
    /// either may be zero or negative.
    /// </summary>
    [DefaultValue(0)]
    public int NotUpdateLimitIO
    {
      get { return _NotUpdateLimitIO; }
      set { _NotUpdateLimitIO = value; }
    }

    [DefaultValue(0)]
    public int MaxLine
    {
      get { return _MaxLine; }
      set { _MaxLine=value; }
    }

    [DefaultValue(0)]
    public int AlarmMaxCount
    {
        get { return _AlarmMaxCount; }
        set { _AlarmMaxCount=value; }
    }

    // SS.IndoorCount
    [DefaultValue(IndoorCountTypes.None)]
    public IndoorCountTypes IndoorCountType
    {
      get { return _IndoorCountType; }
      set { _IndoorCountType = value; }
    }

    // SS.CommunicationErrorObject
    [DefaultValue(false)]
    public bool CommunicationErrorObject
    {
      get { return _CommunicationErrorObject; }
      set { _CommunicationErrorObject = value; }
    }

    // SS.LogSetting
    [DefaultValue(false)]
    public bool LogSetting
    {
      get { return _LogSetting; }
      set { _LogSetting = value; }
    }

    /// <summary>
    /// The fifteen switch settings form five groups of three, SW1 to SW3, for Standard single,
    /// Standard other, Legacy single, Legacy touch screen and Legacy BMS. The constructor assigns
    /// none of them, so all start at zero.
    /// </summary>
    [DefaultValue(0)]
    public int StandardSingleControlerSettingSW1
    {
      get { return _StandardSingleControlerSettingSW1; }
      set { _StandardSingleControlerSettingSW1 = value; }
    }

    [DefaultValue(0)]
    public int StandardSingleControlerSettingSW2
    {
      get { return _StandardSingleControlerSettingSW2; }
      set { _StandardSingleControlerSettingSW2 = value; }
    }

    [DefaultValue(0)]
    public int StandardSingleControlerSettingSW3
    {
      get { return _StandardSingleControlerSettingSW3; }
      set { _StandardSingleControlerSettingSW3 = value; }
    }

    [DefaultValue(0)]
    public int StandardOtherControlerSettingSW1
    {
      get { return _StandardOtherControlerSettingSW1; }
      set { _StandardOtherControlerSettingSW1 = value; }
    }

    [DefaultValue(0)]
    public int StandardOtherControlerSettingSW2
    {
      get { return _StandardOtherControlerSettingSW2; }
      set { _StandardOtherControlerSettingSW2 = value; }
    }

    [DefaultValue(0)]
    public int StandardOtherControlerSettingSW3
    {
      get { return _StandardOtherControlerSettingSW3; }
      set { _StandardOtherControlerSettingSW3 = value; }
    }


    [DefaultValue(0)]
    public int LegacySingleControlerSettingSW1
    {
      get { return _LegacySingleControlerSettingSW1; }
      set { _LegacySingleControlerSettingSW1 = value; }
    }

    [DefaultValue(0)]
    public int LegacySingleControlerSettingSW2
    {
      get { return _LegacySingleControlerSettingSW2; }
      set { _LegacySingleControlerSettingSW2 = value; }
    }

    [DefaultValue(0)]
    public int LegacySingleControlerSettingSW3
    {
      get { return _LegacySingleControlerSettingSW3; }
      set { _LegacySingleControlerSettingSW3 = value; }
    }

    [DefaultValue(0)]
    public int LegacyOtherTouchScreenSettingSW1
    {
      get { return _LegacyOtherTouchScreenSettingSW1; }
      set { _LegacyOtherTouchScreenSettingSW1 = value; }
    }

    [DefaultValue(0)]
    public int LegacyOtherTouchScreenSettingSW2
    {
      get { return _LegacyOtherTouchScreenSettingSW2; }
      set { _LegacyOtherTouchScreenSettingSW2 = value; }
    }

    [DefaultValue(0)]
    public int LegacyOtherTouchScreenSettingSW3
    {
      get { return _LegacyOtherTouchScreenSettingSW3; }
      set { _LegacyOtherTouchScreenSettingSW3 = value; }
    }
    
    [DefaultValue(0)]
    public int LegacyOtherBMSControlerSettingSW1
    {
      get { return _LegacyOtherBMSControlerSettingSW1; }
      set { _LegacyOtherBMSControlerSettingSW1 = value; }
    }

    [DefaultValue(0)]
    public int LegacyOtherBMSControlerSettingSW2
    {
      get { return _LegacyOtherBMSControlerSettingSW2; }
      set { _LegacyOtherBMSControlerSettingSW2 = value; }
    }

    [DefaultValue(0)]
    public int LegacyOtherBMSControlerSettingSW3
    {
      get { return _LegacyOtherBMSControlerSettingSW3; }
      set { _LegacyOtherBMSControlerSettingSW3 = value; }
    }

    #endregion

    #region 共通
    // 共通

    // SS.SV_FaultCount
    [DefaultValue(0)]
    public int FaultCount
    {
      // The constructor leaves every property in the common group from here down unset, so all of
      // them start at zero except ComModuleParameters, which starts as null.
      get { return _FaultCount; }
      set { _FaultCount = value; }
    }

    // SS.TimeOut
    [DefaultValue(0)]
    public int TimeOut
    {
      get { return _TimeOut; }
      set { _TimeOut = value; }
    }

    // SS.RetryCount
    [DefaultValue(0)]
    public int RetryCount
    {
      get { return _RetryCount; }
      set { _RetryCount = value; }
    }

    // SS.RetryDelayTime
    [DefaultValue(0)]
    public int RetryDelayTime
    {
      get { return _RetryDelayTime; }
      set { _RetryDelayTime = value; }
    }

    // SS.SendInterval
    [DefaultValue(0)]
    public int SendInterval
    {
      get { return _SendInterval; }
      set { _SendInterval = value; }
    }

    // SS.ObjectInitializeTimeOut
    [DefaultValue(0)]
    public int ObjectInitializeTimeOut
    {
        get { return _ObjectInitializeTimeOut; }
        set { _ObjectInitializeTimeOut = value; }
    }

    // SS.SearchTimeOut
    [DefaultValue(0)]
    public int SearchTimeOut
    {
      get { return _SearchTimeOut; }
      set { _SearchTimeOut = value; }
    }

    // SS.ReadDataInterval
    [DefaultValue(0)]
    public int ReadDataInterval
    {
      get { return _ReadDataInterval; }
      set { _ReadDataInterval = value; }
    }

    // SS.UiControlStatusCount
    [DefaultValue(0)]
    public int UiControlStatusCount
    {
      get { return _UiControlStatusCount; }
      set { _UiControlStatusCount = value; }
    }

    // SS.CommandSendCount
    [DefaultValue(0)]
    public int CommandSendCount
    {
      get { return _CommandSendCount; }
      set { _CommandSendCount = value; }
    }

    // SS.ReadDataCycleShortTime
    [DefaultValue(0)]
    public int ReadDataCycleShortTime
    {
      get { return _ReadDataCycleShortTime; }
      set { _ReadDataCycleShortTime = value; }
    }

    // SS.ReadDataCycleLongTime
    [DefaultValue(0)]
    public int ReadDataCycleLongTime
    {
      get { return _ReadDataCycleLongTime; }
      set { _ReadDataCycleLongTime = value; }
    }

    // SS.ProgressCheckIntervalTime
    [DefaultValue(0)]
    public int ProgressCheckIntervalTime
    {
      get { return _ProgressCheckIntervalTime; }
      set { _ProgressCheckIntervalTime = value; }
    }

    // SS.UnitSearchFinishDelay
    [DefaultValue(0)]
    public int UnitSearchFinishDelay
    {
      get { return _UnitSearchFinishDelay; }
      set { _UnitSearchFinishDelay = value; }
    }

    // SS.SequenceRetryCount
    [DefaultValue(0)]
    public int SequenceRetryCount
    {
      get { return _SequenceRetryCount; }
      set { _SequenceRetryCount = value; }
    }

    /// <summary>
    /// An array reference, not a value: the getter returns the stored array itself, so a caller
    /// that changes an element also changes this object's settings. The array stays null until
    /// something assigns it, and callers have to check for null before indexing.
    /// </summary>
    [DefaultValue(0)]
    public int[] ComModuleParameters
    {
      get { return _ComModuleParameters; }
      set { _ComModuleParameters = value; }
    }

    // SS.NackRetryCount
    [DefaultValue(0)]
    public int NackRetryCount
    {
      get { return _NackRetryCount; }
      set { _NackRetryCount = value; }
    }

    // SS.SystemRebootRetryCount
    [DefaultValue(0)]
    public int SystemRebootRetryCount
    {
      get { return _SystemRebootRetryCount; }
      set { _SystemRebootRetryCount = value; }
    }

    // SS.SystemRebootRetryDelay
    [DefaultValue(0)]
    public int SystemRebootRetryDelay
    {
      get { return _SystemRebootRetryDelay; }
      set { _SystemRebootRetryDelay = value; }
    }

    #endregion

    // Fields
    private int _ListeningPort;
    /// <summary>
    /// Only the matching property and nothing else in the class reads or writes each field, and the
    /// constructor and clone also go through the properties, so a property always returns exactly
    /// what was last assigned to it.
    /// </summary>
    private int _BroadcastPort;
    private CovSendAddressTypes _CovAddress;
    private int _CovUnicastDNET;
    private string _CovUnicastAddress;
    private string _DefaultRouter;
    private DeviceInstanceNumberTypes _DeviceInstanceNumber;
    private int _InstanceNumberSetting;
    private CovTransmissionMethodTypes _CovTransmissionMethod;
    private bool _ConfirmedCovNotification;
    private long _SubscriberProcessID;

    private string _ErrType;
    private int _LogLevel; 
    private int _DelLogMonth;
    private bool _DebugPrint;

    private bool _CalenderRefresh;
    private bool _ReadRangeTimeShift;
    private bool _EnableEntry;
    private bool _EnableLeave;
    private bool _FirstFeedbackValueCopy;
    private bool _InputPresentValueCopy;
    private bool _AddReliability;
    private int _NotUpdateLimit;
    private int _NotUpdateLimitIO;
    private int _MaxLine;
    private int _AlarmMaxCount;
    private IndoorCountTypes _IndoorCountType;
    private bool _CommunicationErrorObject;
    private bool _LogSetting;
    private int _StandardSingleControlerSettingSW1 ;
    private int _StandardSingleControlerSettingSW2 ;
    private int _StandardSingleControlerSettingSW3 ;
    private int _StandardOtherControlerSettingSW1 ;
    private int _StandardOtherControlerSettingSW2 ;
    private int _StandardOtherControlerSettingSW3 ;
    private int _LegacySingleControlerSettingSW1 ;
    private int _LegacySingleControlerSettingSW2 ;
    private int _LegacySingleControlerSettingSW3 ;
    private int _LegacyOtherTouchScreenSettingSW1 ;
    private int _LegacyOtherTouchScreenSettingSW2 ;
    private int _LegacyOtherTouchScreenSettingSW3 ;
    private int _LegacyOtherBMSControlerSettingSW1 ;
    private int _LegacyOtherBMSControlerSettingSW2 ;
    private int _LegacyOtherBMSControlerSettingSW3 ;

    // 共通
    private int _FaultCount;
    private int _TimeOut;
    private int _RetryCount;
    private int _RetryDelayTime;
    private int _SendInterval;
    private int _ObjectInitializeTimeOut;
    private int _SearchTimeOut;
    private int _ReadDataInterval;
    private int _UiControlStatusCount;
    private int _CommandSendCount;
    private int _ReadDataCycleShortTime;
    private int _ReadDataCycleLongTime;
    private int _ProgressCheckIntervalTime;
    private int _UnitSearchFinishDelay;
    private int _SequenceRetryCount;
    /// <summary>
    /// Apart from the strings, this is the only reference-type field. Clone copies the reference,
    /// so a source and its clone point at the same array.
    /// </summary>
    private int[] _ComModuleParameters;
    private int _NackRetryCount;
    private int _SystemRebootRetryCount;
    private int _SystemRebootRetryDelay;

    #region ICloneable メンバ

    // 浅いコピーを行います
    public BACnetSetting Clone()
    {
      // The as cast cannot yield null here, because CloneableClone is not virtual and always
      // returns a new BACnetSetting. For example, after var b = a.Clone(); setting b.ListeningPort
      // = 5 leaves a.ListeningPort unchanged, but b.ComModuleParameters[0] = 5 is also seen
      // through a.ComModuleParameters[0] when the array is non-null.
      return CloneableClone() as BACnetSetting;
    }

    /// <summary>
    /// Uses an object initializer, so the constructor runs first and the assignments in the list
    /// then overwrite its defaults. A property added to the class but not to this list would come
    /// out of a clone with the constructor's value or its field default instead of the source's
    /// value.
    /// </summary>
    protected object CloneableClone()
    {
      // The assignments run top to bottom, but no setter reads another property, so their order
      // has no effect on the result.
      return new BACnetSetting()
      {
        ListeningPort = ListeningPort,
        BroadcastPort = BroadcastPort,
        CovAddress = CovAddress,
        CovUnicastDNET = CovUnicastDNET,
        CovUnicastAddress = CovUnicastAddress,
        DefaultRouter = DefaultRouter,
        DeviceInstanceNumber = DeviceInstanceNumber,
        InstanceNumberSetting = InstanceNumberSetting,
        CovTransmissionMethod = CovTransmissionMethod,
        ConfirmedCovNotification = ConfirmedCovNotification,
        SubscriberProcessID = SubscriberProcessID,
        ErrType = ErrType,
        LogLevel = LogLevel, 
        DelLogMonth = DelLogMonth,
        DebugPrint = DebugPrint,
        CalenderRefresh = CalenderRefresh,
        ReadRangeTimeShift = ReadRangeTimeShift,
        EnableEntry = EnableEntry,
        EnableLeave = EnableLeave,
        FirstFeedbackValueCopy = FirstFeedbackValueCopy,
        InputPresentValueCopy = InputPresentValueCopy,
        AddReliability = AddReliability,
        NotUpdateLimit = NotUpdateLimit,
        NotUpdateLimitIO = NotUpdateLimitIO,
        MaxLine = MaxLine,        
        AlarmMaxCount = AlarmMaxCount,
        IndoorCountType = IndoorCountType,
        CommunicationErrorObject = CommunicationErrorObject,
        LogSetting = LogSetting,
       StandardSingleControlerSettingSW1 =StandardSingleControlerSettingSW1, 
        StandardSingleControlerSettingSW2 =StandardSingleControlerSettingSW2,
       StandardSingleControlerSettingSW3 =StandardSingleControlerSettingSW3,
       StandardOtherControlerSettingSW1 =StandardOtherControlerSettingSW1, 
        StandardOtherControlerSettingSW2 =StandardOtherControlerSettingSW2,
       StandardOtherControlerSettingSW3 =StandardOtherControlerSettingSW3,
       LegacySingleControlerSettingSW1 =LegacySingleControlerSettingSW1, 
        LegacySingleControlerSettingSW2 =LegacySingleControlerSettingSW2,
       LegacySingleControlerSettingSW3 =LegacySingleControlerSettingSW3,
       LegacyOtherTouchScreenSettingSW1 =LegacyOtherTouchScreenSettingSW1, 
        LegacyOtherTouchScreenSettingSW2 =LegacyOtherTouchScreenSettingSW2,
       LegacyOtherTouchScreenSettingSW3 =LegacyOtherTouchScreenSettingSW3,
       LegacyOtherBMSControlerSettingSW1 =LegacyOtherBMSControlerSettingSW1, 
        LegacyOtherBMSControlerSettingSW2 =LegacyOtherBMSControlerSettingSW2,
       LegacyOtherBMSControlerSettingSW3 =LegacyOtherBMSControlerSettingSW3,

        FaultCount = FaultCount,
        TimeOut = TimeOut,
        RetryCount = RetryCount,
        RetryDelayTime = RetryDelayTime,
        SendInterval = SendInterval,
        ObjectInitializeTimeOut = ObjectInitializeTimeOut,
        SearchTimeOut = SearchTimeOut,
        ReadDataInterval = ReadDataInterval,
        UiControlStatusCount = UiControlStatusCount,
        CommandSendCount = CommandSendCount,
        ReadDataCycleShortTime = ReadDataCycleShortTime,
        ReadDataCycleLongTime = ReadDataCycleLongTime,
        ProgressCheckIntervalTime = ProgressCheckIntervalTime,
        UnitSearchFinishDelay = UnitSearchFinishDelay,
        SequenceRetryCount = SequenceRetryCount,
        ComModuleParameters = ComModuleParameters,
        NackRetryCount = NackRetryCount,
        SystemRebootRetryCount = SystemRebootRetryCount,
        SystemRebootRetryDelay = SystemRebootRetryDelay
      };
    }

    /// <summary>
    /// Explicit interface implementation: callers holding the object as ICloneable get this method
    /// and an object result, while callers holding a BACnetSetting get the typed Clone above
    /// without a cast.
    /// </summary>
    object ICloneable.Clone()
    {
      // Returns the same kind of copy as the typed Clone, including the shared ComModuleParameters
      // array.
      return CloneableClone();
    }

    #endregion

  }
}
