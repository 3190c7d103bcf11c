/*
 * Describes one digital I/O device entry. It holds an internal number No and a channel number for
 * each monitoring, input and output function. It also holds floor, tenant and area numbers, a
 * name, a power factor, an equipment number, an answer-back permission and a module address.
 * Besides the copy and equality members shared with the other settings types, it sorts by No alone
 * through IComparable. GetChannelValue turns an IOFunctions value into the channel stored for that
 * function, so callers can look up a channel by function instead of by property. CloneableClone,
 * Equals and GetHashCode each cover all twenty properties, so a new property needs adding to all
 * three plus the constructor.
 */
using System;
namespace Midarel.Entity
{
	/// <summary>デジタルIO機器設定のクラス。</summary>
	public class DigitalIOEquipmentSetting : ICloneable, IComparable, IComparable<DigitalIOEquipmentSetting>, IEquatable<DigitalIOEquipmentSetting>
	{
		/// <summary>
		/// Backing fields. The class's own members, GetChannelValue included, read and write them
		/// only through the properties.
		/// </summary>
		private int _No;

		private int _DeviceOperationMonitoringChannel;

		private int _DeviceAlarmMonitoringChannel;

		private int _DeviceOperationOutputChannel;

		private int _DeviceProhibitedHandOutputChannel;

		/// <summary>
		/// The only reference-typed field. The constructor starts it at string.Empty, and Equals
		/// and GetHashCode call methods on it directly.
		/// </summary>
		private string _EquipmentName;

		private int _FloorNo;

		private int _TenantNo;

		private int _AreaNo;

		private int _DoorLockChannel;

		private int _FireAlarmChannel;

		private int _InputStopChannel;

		private int _InputOperationChannel;

		private int _OutputAlarmChannel;

		private int _OutputOperationChannel;

		private int _PowerMeterChannel;

		/// <summary>
		/// The only floating-point field. Equals compares it exactly with double.Equals, so values
		/// that differ only in the last bit count as different, while two NaN values count as
		/// equal.
		/// </summary>
		private double _PowerFactor;

		private int _EquipmentNumber;

		private Permissions _AllowOperationAnswerBack;

		private int _ModuleAddress;

		/// <summary>コンストラクタ。</summary>
		public DigitalIOEquipmentSetting()
		{
			// Every property starts at 0, NotAllowed or the empty string. A new instance therefore
			// has all eleven channels at 0, which is also what GetChannelValue returns for a
			// function it has no case for.
			this.No = 0;
			this.DeviceOperationMonitoringChannel = 0;
			this.DeviceAlarmMonitoringChannel = 0;
			this.DeviceOperationOutputChannel = 0;
			this.DeviceProhibitedHandOutputChannel = 0;
			// Starting at string.Empty matches DefaultValue(""). An empty name that XmlSerializer
			// leaves out is therefore read back as empty, not null.
			this.EquipmentName = string.Empty;
			this.FloorNo = 0;
			this.TenantNo = 0;
			this.AreaNo = 0;
			this.DoorLockChannel = 0;
			this.FireAlarmChannel = 0;
			this.InputStopChannel = 0;
			this.InputOperationChannel = 0;
			this.OutputAlarmChannel = 0;
			this.OutputOperationChannel = 0;
			this.PowerMeterChannel = 0;
			this.PowerFactor = 0.0;
			this.EquipmentNumber = 0;
			this.AllowOperationAnswerBack = Permissions.NotAllowed;
			this.ModuleAddress = 0;
		}

		/// <summary>デジタルIO機器設定内部番号(0～399)。</summary>
		[System.ComponentModel.DefaultValue(0)]
		public int No { 
			get
			{
				return this._No;
			}
			set
			{
				// No is the only key CompareTo uses. Changing it on an instance already held in a
				// sorted list leaves that list out of order until it is sorted again. The 0～399
				// range in the summary is not checked.
				this._No = value;
			}
		}

		/// <summary>設備側動作監視チャンネル番号(0～99)。</summary>
		[System.ComponentModel.DefaultValue(0)]
		public int DeviceOperationMonitoringChannel { 
			get
			{
				return this._DeviceOperationMonitoringChannel;
			}
			set
			{
				// Like every channel setter, this stores any int. The 0～99 range in the summary is
				// not enforced.
				this._DeviceOperationMonitoringChannel = value;
			}
		}

		/// <summary>設備側異常監視チャンネル番号(0～99)。</summary>
		[System.ComponentModel.DefaultValue(0)]
		public int DeviceAlarmMonitoringChannel { 
			get
			{
				return this._DeviceAlarmMonitoringChannel;
			}
			set
			{
				this._DeviceAlarmMonitoringChannel = value;
			}
		}

		/// <summary>設備側動作出力チャンネル番号(0～99)。</summary>
		[System.ComponentModel.DefaultValue(0)]
		public int DeviceOperationOutputChannel { 
			get
			{
				return this._DeviceOperationOutputChannel;
			}
			set
			{
				this._DeviceOperationOutputChannel = value;
			}
		}

		/// <summary>設備側手動抑止出力チャンネル番号(0～99)。</summary>
		[System.ComponentModel.DefaultValue(0)]
		public int DeviceProhibitedHandOutputChannel { 
			get
			{
				return this._DeviceProhibitedHandOutputChannel;
			}
			set
			{
				this._DeviceProhibitedHandOutputChannel = value;
			}
		}

		/// <summary>機器名</summary>
		[System.ComponentModel.DefaultValue("")]
		public string EquipmentName { 
			get
			{
				return this._EquipmentName;
			}
			set
			{
				this._EquipmentName = value;
			}
		}

		/// <summary>フロアNo。</summary>
		[System.ComponentModel.DefaultValue(0)]
		public int FloorNo { 
			get
			{
				return this._FloorNo;
			}
			set
			{
				this._FloorNo = value;
			}
		}

		/// <summary>テナントNo。</summary>
		[System.ComponentModel.DefaultValue(0)]
		public int TenantNo { 
			get
			{
				return this._TenantNo;
			}
			set
			{
				this._TenantNo = value;
			}
		}

		/// <summary>エリアNo。</summary>
		[System.ComponentModel.DefaultValue(0)]
		public int AreaNo { 
			get
			{
				return this._AreaNo;
			}
			set
			{
				this._AreaNo = value;
			}
		}

		/// <summary>施錠解錠チャンネル</summary>
		[System.ComponentModel.DefaultValue(0)]
		public int DoorLockChannel { 
			get
			{
				return this._DoorLockChannel;
			}
			set
			{
				this._DoorLockChannel = value;
			}
		}

		/// <summary>火災警報チャンネル</summary>
		[System.ComponentModel.DefaultValue(0)]
		public int FireAlarmChannel { 
			get
			{
				return this._FireAlarmChannel;
			}
			set
			{
				this._FireAlarmChannel = value;
			}
		}

		/// <summary>入力_停止チャンネル</summary>
		[System.ComponentModel.DefaultValue(0)]
		public int InputStopChannel { 
			get
			{
				return this._InputStopChannel;
			}
			set
			{
				this._InputStopChannel = value;
			}
		}

		/// <summary>入力_動作チャンネル</summary>
		[System.ComponentModel.DefaultValue(0)]
		public int InputOperationChannel { 
			get
			{
				return this._InputOperationChannel;
			}
			set
			{
				this._InputOperationChannel = value;
			}
		}

		/// <summary>出力_異常チャンネル</summary>
		[System.ComponentModel.DefaultValue(0)]
		public int OutputAlarmChannel { 
			get
			{
				return this._OutputAlarmChannel;
			}
			set
			{
				this._OutputAlarmChannel = value;
			}
		}

		/// <summary>出力_動作チャンネル</summary>
		[System.ComponentModel.DefaultValue(0)]
		public int OutputOperationChannel { 
			get
			{
				return this._OutputOperationChannel;
			}
			set
			{
				this._OutputOperationChannel = value;
			}
		}

		/// <summary>電力計チャンネル</summary>
		[System.ComponentModel.DefaultValue(0)]
		public int PowerMeterChannel { 
			get
			{
				return this._PowerMeterChannel;
			}
			set
			{
				this._PowerMeterChannel = value;
			}
		}

		/// <summary>力率。</summary>
		[System.ComponentModel.DefaultValue(0)]
		public double PowerFactor { 
			get
			{
				return this._PowerFactor;
			}
			set
			{
				this._PowerFactor = value;
			}
		}

		/// <summary>設備番号(0～999)</summary>
		[System.ComponentModel.DefaultValue(0)]
		public int EquipmentNumber { 
			get
			{
				return this._EquipmentNumber;
			}
			set
			{
				this._EquipmentNumber = value;
			}
		}

		/// <summary>動作信号回答許可。</summary>
		[System.ComponentModel.DefaultValue(0)]
		public Permissions AllowOperationAnswerBack { 
			get
			{
				return this._AllowOperationAnswerBack;
			}
			set
			{
				this._AllowOperationAnswerBack = value;
			}
		}

		/// <summary>モジュールアドレス(0～99)。</summary>
		[System.Xml.Serialization.XmlAttribute()]
		[System.ComponentModel.DefaultValue(0)]
		public int ModuleAddress { 
			get
			{
				return this._ModuleAddress;
			}
			// ModuleAddress carries XmlAttribute, so XmlSerializer writes it as an attribute of
			// the element, while the other properties are written as child elements. Because of
			// DefaultValue(0), a ModuleAddress of 0 is left out entirely.
			set
			{
				this._ModuleAddress = value;
			}
		}

		/// <summary>
		/// このインスタンスのコピーを作成します。
		/// </summary>
		/// <returns>このインスタンスのコピー。</returns>
		public DigitalIOEquipmentSetting Clone()
		{
			// Typed wrapper over CloneableClone. The cast cannot fail, because CloneableClone
			// always builds a DigitalIOEquipmentSetting.
			return (DigitalIOEquipmentSetting)this.CloneableClone();
		}

		/// <summary>
		/// このインスタンスのコピーを作成します。
		/// </summary>
		/// <returns>このインスタンスのコピー。</returns>
		protected object CloneableClone()
		{
			// Copies all twenty properties into a fresh instance after its constructor has run.
			// The copy shares the original's EquipmentName string. Strings are immutable, so a
			// later assignment on either object replaces only that object's reference and leaves
			// the other unchanged.
			return new DigitalIOEquipmentSetting() {
										No = this.No, 
										DeviceOperationMonitoringChannel = this.DeviceOperationMonitoringChannel, 
										DeviceAlarmMonitoringChannel = this.DeviceAlarmMonitoringChannel, 
										DeviceOperationOutputChannel = this.DeviceOperationOutputChannel, 
										DeviceProhibitedHandOutputChannel = this.DeviceProhibitedHandOutputChannel, 
										EquipmentName = this.EquipmentName, 
										FloorNo = this.FloorNo, 
										TenantNo = this.TenantNo, 
										AreaNo = this.AreaNo, 
										DoorLockChannel = this.DoorLockChannel, 
										FireAlarmChannel = this.FireAlarmChannel, 
										InputStopChannel = this.InputStopChannel, 
										InputOperationChannel = this.InputOperationChannel, 
										OutputAlarmChannel = this.OutputAlarmChannel, 
										OutputOperationChannel = this.OutputOperationChannel, 
										PowerMeterChannel = this.PowerMeterChannel, 
										PowerFactor = this.PowerFactor, 
										EquipmentNumber = this.EquipmentNumber, 
										AllowOperationAnswerBack = this.AllowOperationAnswerBack, 
										ModuleAddress = this.ModuleAddress, 
										};
		}

		/// <summary>
		/// このインスタンスのコピーを作成します。
		/// </summary>
		/// <returns>このインスタンスのコピー。</returns>
		object ICloneable.Clone()
		{
			// Explicit ICloneable implementation, returning the same kind of copy as the typed
			// Clone.
			return this.CloneableClone();
		}

		/// <summary>このインスタンスが指定の Object と比較した結果により、指定の Object より前の位置、後ろの位置、それとも等しい位置にあるのかを示す値として、0 未満の値、0、0 より大きい値を返します。</summary>
		/// <param name="obj">このインスタンスと比較する Object。</param>
		/// <returns>No が指定の Object の No より前に現れる場合は 0 未満の値。No が指定の Object の No と同じ位置に現れる場合は 0。No が指定の Object の No より後ろに現れる場合は 0 より大きい値。</returns>
		public int CompareTo(object obj)
		{
			// A null argument, or an object of another type, becomes null through as. The typed
			// overload then throws ArgumentNullException with parameter name "other". Unlike
			// Equals(object), this path never returns a value for such input.
			return this.CompareTo(obj as DigitalIOEquipmentSetting);
		}

		/// <summary>このインスタンスが指定の DigitalIOEquipmentSetting と比較した結果により、指定の DigitalIOEquipmentSetting より前の位置、後ろの位置、それとも等しい位置にあるのかを示す値として、0 未満の値、0、0 より大きい値を返します。</summary>
		/// <param name="other">このインスタンスと比較する DigitalIOEquipmentSetting。</param>
		/// <returns>No が指定の DigitalIOEquipmentSetting の No より前に現れる場合は 0 未満の値。No が指定の DigitalIOEquipmentSetting の No と同じ位置に現れる場合は 0。No が指定の DigitalIOEquipmentSetting の No より後ろに現れる場合は 0 より大きい値。</returns>
		public int CompareTo(DigitalIOEquipmentSetting other)
		{
			// Throws instead of ordering null first. Sorting a collection that contains a null
			// entry therefore fails when the comparison reaches it.
			if (other==null) throw new ArgumentNullException("other");
			// Orders by No alone, so CompareTo can return 0 while Equals is false. For example,
			// two entries with No 5 but names "A" and "B" compare as 0 yet are not equal.
			// int.CompareTo gives the sign of the difference, so No 3 against No 7 yields a
			// negative value.
			return this.No.CompareTo(other.No);
		}

		/// <summary>
		/// このインスタンスを指定されたオブジェクトと等しいかどうかを調べます。
		/// </summary>
		/// <param name="obj">このインスタンスと比較する Object。</param>
		/// <returns>指定された Object がこのインスタンスと等しい場合は true を、それ以外の場合は false。</returns>
		public override bool Equals(object obj)
		{
			// A null argument, or an object of another type, becomes null through as, and the
			// typed overload returns false.
			return this.Equals(obj as DigitalIOEquipmentSetting);
		}

		/// <summary>
		/// このインスタンスを指定されたオブジェクトと等しいかどうかを調べます。
		/// </summary>
		/// <param name="other">このインスタンスと比較するオブジェクト。</param>
		/// <returns>指定されたオブジェクトがこのインスタンスと等しい場合は true を、それ以外の場合は false。</returns>
		public bool Equals(DigitalIOEquipmentSetting other)
		{
            // The null check keeps the property reads below from throwing. Comparison with null
            // returns false.
            if (other == null) return false;
			// Compares all twenty properties. EquipmentName uses string.Equals, which is ordinal
			// and case-sensitive, and PowerFactor is compared exactly. && stops at the first
			// difference.
			return this.No.Equals(other.No) && 
				   this.DeviceOperationMonitoringChannel.Equals(other.DeviceOperationMonitoringChannel) && 
				   this.DeviceAlarmMonitoringChannel.Equals(other.DeviceAlarmMonitoringChannel) && 
				   this.DeviceOperationOutputChannel.Equals(other.DeviceOperationOutputChannel) && 
				   this.DeviceProhibitedHandOutputChannel.Equals(other.DeviceProhibitedHandOutputChannel) && 
				   this.EquipmentName.Equals(other.EquipmentName) && 
				   this.FloorNo.Equals(other.FloorNo) && 
				   this.TenantNo.Equals(other.TenantNo) && 
				   this.AreaNo.Equals(other.AreaNo) && 
				   this.DoorLockChannel.Equals(other.DoorLockChannel) && 
				   this.FireAlarmChannel.Equals(other.FireAlarmChannel) && 
				   this.InputStopChannel.Equals(other.InputStopChannel) && 
				   this.InputOperationChannel.Equals(other.InputOperationChannel) && 
				   this.OutputAlarmChannel.Equals(other.OutputAlarmChannel) && 
				   this.OutputOperationChannel.Equals(other.OutputOperationChannel) && 
				   this.PowerMeterChannel.Equals(other.PowerMeterChannel) && 
				   this.PowerFactor.Equals(other.PowerFactor) && 
				   this.EquipmentNumber.Equals(other.EquipmentNumber) && 
				   this.AllowOperationAnswerBack.Equals(other.AllowOperationAnswerBack) && 
				   this.ModuleAddress.Equals(other.ModuleAddress);
		}

		/// <summary>このインスタンスのハッシュコードを返します。</summary>
		/// <returns>このインスタンスのハッシュコード。</returns>
		public override int GetHashCode()
		{
			// XORs the hash of every property that Equals compares, so equal instances give equal
			// codes. Matching int values cancel: a new instance, with every int at 0 and 0.0 as
			// the power factor, gets the code made up of the name's hash and
			// AllowOperationAnswerBack's hash.
			return this.No.GetHashCode() ^ 
				   this.DeviceOperationMonitoringChannel.GetHashCode() ^ 
				   this.DeviceAlarmMonitoringChannel.GetHashCode() ^ 
				   this.DeviceOperationOutputChannel.GetHashCode() ^ 
				   this.DeviceProhibitedHandOutputChannel.GetHashCode() ^ 
				   this.EquipmentName.GetHashCode() ^ 
				   this.FloorNo.GetHashCode() ^ 
				   this.TenantNo.GetHashCode() ^ 
				   this.AreaNo.GetHashCode() ^ 
				   this.DoorLockChannel.GetHashCode() ^ 
				   this.FireAlarmChannel.GetHashCode() ^ 
				   this.InputStopChannel.GetHashCode() ^ 
				   this.InputOperationChannel.GetHashCode() ^ 
				   this.OutputAlarmChannel.GetHashCode() ^ 
				   this.OutputOperationChannel.GetHashCode() ^ 
				   this.PowerMeterChannel.GetHashCode() ^ 
				   this.PowerFactor.GetHashCode() ^ 
				   this.EquipmentNumber.GetHashCode() ^ 
				   this.AllowOperationAnswerBack.GetHashCode() ^ 
				   this.ModuleAddress.GetHashCode();
		}

		/// <summary>引数で指定したファンクションに対するチャンネル値を戻します。</summary>
		public int GetChannelValue(IOFunctions ioFunction)
		{
			// Maps each handled IOFunctions value to one channel property. Some names differ
			// between function and property: Stoppage reads InputStopChannel, Operation reads
			// InputOperationChannel, and UnitAlarmOutput reads OutputAlarmChannel.
			switch (ioFunction)
			{
				case IOFunctions.DeviceOperationMonitoring:
					return this.DeviceOperationMonitoringChannel;
				case IOFunctions.DeviceAlarmMonitoring:
					return this.DeviceAlarmMonitoringChannel;
				case IOFunctions.DeviceOperationOutput:
					return this.DeviceOperationOutputChannel;
				case IOFunctions.DeviceProhibitedHandOutput:
					return this.DeviceProhibitedHandOutputChannel;
				case IOFunctions.FireAlarm:
					return this.FireAlarmChannel;
				case IOFunctions.DoorLock:
					return this.DoorLockChannel;
				case IOFunctions.PowerMeter:
					return this.PowerMeterChannel;
				case IOFunctions.Stoppage:
					return this.InputStopChannel;
				case IOFunctions.Operation:
					return this.InputOperationChannel;
				case IOFunctions.UnitAlarmOutput:
					return this.OutputAlarmChannel;
				case IOFunctions.OperationOutput:
					return this.OutputOperationChannel;
				// Any IOFunctions value with no case above gets 0. Callers cannot tell this apart
				// from a channel that is set to 0.
				default:
					return 0;
			}			
		}
	}
}
