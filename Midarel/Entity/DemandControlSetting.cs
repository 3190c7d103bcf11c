/*
 * Holds the demand-monitoring settings as a plain mutable record of fourteen properties. Each
 * property is backed by its own private field, and neither getter nor setter checks the value. The
 * constructor gives every property a fixed starting value, and CloneableClone copies all fourteen
 * into a new instance. Equals and GetHashCode read the same fourteen properties, so two instances
 * holding the same values compare equal and hash alike. A new property has to be added in four
 * places together: the constructor, CloneableClone, Equals and GetHashCode. A place that is missed
 * will leave the property out of copies or comparisons without any error.
 */
using System;
namespace Midarel.Entity
{
	/// <summary>デマンド監視動作データ設定のクラス。</summary>
	public class DemandControlSetting : ICloneable, IEquatable<DemandControlSetting>
	{
		/// <summary>
		/// Backing fields. Inside this class, the constructor, CloneableClone, Equals and
		/// GetHashCode never touch them directly; each goes through the properties.
		/// </summary>
		private int _AirConditionerElectricityRate;

		private int _StartControlElectricityRate;

		private TimeSynchronizationMethod _TimeSynchronization;

		private int _PulseWeight;

		private int _PowerTarget;

		private int _PowerCutOff;

		private int _PowerNightCutOff;

		private int _PowerOther;

		private int _PowerNightOther;

		private int _PowerControlStartTime;

		private int _PowerControlNightStartTime;

		private DemandControlPowerControlType _PowerControlType;

		private int _PowerControlEndTime;

		private Permissions _AllowedCutOffLevel;

		/// <summary>コンストラクタ。</summary>
		public DemandControlSetting()
		{
			// Assigns through the setters, not the fields. For every int property the starting
			// value matches its DefaultValue attribute: 0 everywhere except PulseWeight.
			this.AirConditionerElectricityRate = 0;
			this.StartControlElectricityRate = 0;
			this.TimeSynchronization = TimeSynchronizationMethod.InternalClock;
			// PulseWeight is the only int that starts at 1, and its DefaultValue(1) matches.
			// XmlSerializer leaves out a property whose value equals its DefaultValue, and when
			// reading it back the constructor's value fills the gap. Changing this 1 without
			// changing the attribute therefore changes what an omitted PulseWeight turns into.
			this.PulseWeight = 1;
			this.PowerTarget = 0;
			this.PowerCutOff = 0;
			this.PowerNightCutOff = 0;
			this.PowerOther = 0;
			this.PowerNightOther = 0;
			this.PowerControlStartTime = 0;
			this.PowerControlNightStartTime = 0;
			this.PowerControlType = DemandControlPowerControlType.None;
			this.PowerControlEndTime = 0;
			this.AllowedCutOffLevel = Permissions.NotAllowed;
		}

		/// <summary>空調入力パルスの値(kw/パルス)。</summary>
		[System.ComponentModel.DefaultValue(0)]
		public int AirConditionerElectricityRate { 
			get
			{
				return this._AirConditionerElectricityRate;
			}
			set
			{
				this._AirConditionerElectricityRate = value;
			}
		}

		/// <summary>目標値、ききだし値を判断する電力量。(kWh)</summary>
		[System.ComponentModel.DefaultValue(0)]
		public int StartControlElectricityRate { 
			get
			{
				return this._StartControlElectricityRate;
			}
			set
			{
				this._StartControlElectricityRate = value;
			}
		}

		/// <summary>データ同期方法。</summary>
		[System.ComponentModel.DefaultValue(0)]
		public TimeSynchronizationMethod TimeSynchronization { 
			get
			{
				return this._TimeSynchronization;
			}
			set
			{
				this._TimeSynchronization = value;
			}
		}

		/// <summary>電力パルスの重み(kWh/パルス)。</summary>
		[System.ComponentModel.DefaultValue(1)]
		public int PulseWeight { 
			get
			{
				return this._PulseWeight;
			}
			set
			{
				this._PulseWeight = value;
			}
		}

		/// <summary>デマンドの目標値。</summary>
		[System.ComponentModel.DefaultValue(0)]
		public int PowerTarget { 
			get
			{
				return this._PowerTarget;
			}
			set
			{
				this._PowerTarget = value;
			}
		}

		/// <summary>遮断目標値(デマンド値の単位kW:0～9999)。</summary>
		[System.ComponentModel.DefaultValue(0)]
		public int PowerCutOff { 
			get
			{
				return this._PowerCutOff;
			}
			set
			{
				// Stores any int as given. The 0～9999 range in the summary is not checked here,
				// nor in the other three target setters.
				this._PowerCutOff = value;
			}
		}

		/// <summary>ナイト遮断目標値(デマンド値の単位kW:0～9999)。</summary>
		[System.ComponentModel.DefaultValue(0)]
		public int PowerNightCutOff { 
			get
			{
				return this._PowerNightCutOff;
			}
			set
			{
				this._PowerNightCutOff = value;
			}
		}

		/// <summary>その他目標値(デマンド値の単位kW:0～9999)。</summary>
		[System.ComponentModel.DefaultValue(0)]
		public int PowerOther { 
			get
			{
				return this._PowerOther;
			}
			set
			{
				this._PowerOther = value;
			}
		}

		/// <summary>ナイトその他目標値(デマンド値の単位kW:0～9999)。</summary>
		[System.ComponentModel.DefaultValue(0)]
		public int PowerNightOther { 
			get
			{
				return this._PowerNightOther;
			}
			set
			{
				this._PowerNightOther = value;
			}
		}

		/// <summary>制御を開始する時刻(0～1439秒)。</summary>
		[System.ComponentModel.DefaultValue(0)]
		public int PowerControlStartTime { 
			get
			{
				return this._PowerControlStartTime;
			}
			set
			{
				// The 0～1439 range in the summary is not checked. Any int is kept, including
				// negative ones, and the same holds for the night start time and the end time.
				this._PowerControlStartTime = value;
			}
		}

		/// <summary>ナイト制御を開始する時刻(0～1439秒)。</summary>
		[System.ComponentModel.DefaultValue(0)]
		public int PowerControlNightStartTime { 
			get
			{
				return this._PowerControlNightStartTime;
			}
			set
			{
				this._PowerControlNightStartTime = value;
			}
		}

		/// <summary>負荷制御方法。</summary>
		[System.ComponentModel.DefaultValue(0)]
		public DemandControlPowerControlType PowerControlType { 
			get
			{
				return this._PowerControlType;
			}
			set
			{
				this._PowerControlType = value;
			}
		}

		/// <summary>制御を終了する時刻(0～1439秒)。</summary>
		[System.ComponentModel.DefaultValue(0)]
		public int PowerControlEndTime { 
			get
			{
				return this._PowerControlEndTime;
			}
			set
			{
				this._PowerControlEndTime = value;
			}
		}

		/// <summary>強制遮断手動操作許可レベルフラグ。</summary>
		[System.ComponentModel.DefaultValue(0)]
		public Permissions AllowedCutOffLevel { 
			get
			{
				return this._AllowedCutOffLevel;
			}
			set
			{
				this._AllowedCutOffLevel = value;
			}
		}

		/// <summary>
		/// このインスタンスのコピーを作成します。
		/// </summary>
		/// <returns>このインスタンスのコピー。</returns>
		public DemandControlSetting Clone()
		{
			// Typed wrapper over CloneableClone. The cast cannot fail, because CloneableClone
			// always returns a new DemandControlSetting.
			return (DemandControlSetting)this.CloneableClone();
		}

		/// <summary>
		/// このインスタンスのコピーを作成します。
		/// </summary>
		/// <returns>このインスタンスのコピー。</returns>
		protected object CloneableClone()
		{
			// The constructor runs first, then the initializer overwrites all fourteen properties
			// with this instance's values, so none of the constructor's defaults survive. Because
			// the copy receives the same fourteen values that Equals compares, Equals between the
			// original and the copy returns true.
			return new DemandControlSetting() {
										AirConditionerElectricityRate = this.AirConditionerElectricityRate, 
										StartControlElectricityRate = this.StartControlElectricityRate, 
										TimeSynchronization = this.TimeSynchronization, 
										PulseWeight = this.PulseWeight, 
										PowerTarget = this.PowerTarget, 
										PowerCutOff = this.PowerCutOff, 
										PowerNightCutOff = this.PowerNightCutOff, 
										PowerOther = this.PowerOther, 
										PowerNightOther = this.PowerNightOther, 
										PowerControlStartTime = this.PowerControlStartTime, 
										PowerControlNightStartTime = this.PowerControlNightStartTime, 
										PowerControlType = this.PowerControlType, 
										PowerControlEndTime = this.PowerControlEndTime, 
										AllowedCutOffLevel = this.AllowedCutOffLevel, 
										};
		}

		/// <summary>
		/// このインスタンスのコピーを作成します。
		/// </summary>
		/// <returns>このインスタンスのコピー。</returns>
		object ICloneable.Clone()
		{
			// Explicit ICloneable implementation. Callers holding the interface get the same copy
			// as the typed Clone, while callers using the class see only the typed overload.
			return this.CloneableClone();
		}

		/// <summary>
		/// このインスタンスを指定されたオブジェクトと等しいかどうかを調べます。
		/// </summary>
		/// <param name="obj">このインスタンスと比較する Object。</param>
		/// <returns>指定された Object がこのインスタンスと等しい場合は true を、それ以外の場合は false。</returns>
		public override bool Equals(object obj)
		{
			// A null argument, or an object of an unrelated type, becomes null through the as
			// cast, and the typed overload then returns false.
			return this.Equals(obj as DemandControlSetting);
		}

		/// <summary>
		/// このインスタンスを指定されたオブジェクトと等しいかどうかを調べます。
		/// </summary>
		/// <param name="other">このインスタンスと比較するオブジェクト。</param>
		/// <returns>指定されたオブジェクトがこのインスタンスと等しい場合は true を、それ以外の場合は false。</returns>
		public bool Equals(DemandControlSetting other)
		{
            // The null check comes first so that the property reads below cannot throw.
            // x.Equals(null) therefore returns false.
            if (other == null) return false;
			// Compares the fourteen properties that CloneableClone copies. && stops at the first
			// mismatch, so the order of the terms only affects speed, not the result.
			return this.AirConditionerElectricityRate.Equals(other.AirConditionerElectricityRate) && 
				   this.StartControlElectricityRate.Equals(other.StartControlElectricityRate) && 
				   this.TimeSynchronization.Equals(other.TimeSynchronization) && 
				   this.PulseWeight.Equals(other.PulseWeight) && 
				   this.PowerTarget.Equals(other.PowerTarget) && 
				   this.PowerCutOff.Equals(other.PowerCutOff) && 
				   this.PowerNightCutOff.Equals(other.PowerNightCutOff) && 
				   this.PowerOther.Equals(other.PowerOther) && 
				   this.PowerNightOther.Equals(other.PowerNightOther) && 
				   this.PowerControlStartTime.Equals(other.PowerControlStartTime) && 
				   this.PowerControlNightStartTime.Equals(other.PowerControlNightStartTime) && 
				   this.PowerControlType.Equals(other.PowerControlType) && 
				   this.PowerControlEndTime.Equals(other.PowerControlEndTime) && 
				   this.AllowedCutOffLevel.Equals(other.AllowedCutOffLevel);
		}

		/// <summary>このインスタンスのハッシュコードを返します。</summary>
		/// <returns>このインスタンスのハッシュコード。</returns>
		public override int GetHashCode()
		{
			// XORs the hash of each property that Equals compares, so equal instances always give
			// equal codes. XOR cancels matching values. For example, two settings that differ only
			// in having PowerCutOff = PowerOther = 50 versus both 0 get the same code, since int
			// hashes are the values themselves and 50 ^ 50 = 0. Equals still tells such instances
			// apart.
			return this.AirConditionerElectricityRate.GetHashCode() ^ 
				   this.StartControlElectricityRate.GetHashCode() ^ 
				   this.TimeSynchronization.GetHashCode() ^ 
				   this.PulseWeight.GetHashCode() ^ 
				   this.PowerTarget.GetHashCode() ^ 
				   this.PowerCutOff.GetHashCode() ^ 
				   this.PowerNightCutOff.GetHashCode() ^ 
				   this.PowerOther.GetHashCode() ^ 
				   this.PowerNightOther.GetHashCode() ^ 
				   this.PowerControlStartTime.GetHashCode() ^ 
				   this.PowerControlNightStartTime.GetHashCode() ^ 
				   this.PowerControlType.GetHashCode() ^ 
				   this.PowerControlEndTime.GetHashCode() ^ 
				   this.AllowedCutOffLevel.GetHashCode();
		}
	}
}
