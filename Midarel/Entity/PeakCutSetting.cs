/*
 * Holds a measurement time and four electric-energy thresholds for levels 1 to 4, all ints that
 * start at 0. Like the other settings types it is a mutable record with no checks in its setters.
 * Its Clone copies every property into a new instance, and Equals and GetHashCode read the same
 * five properties. A new property must be added to the constructor, CloneableClone, Equals and
 * GetHashCode together, or copies and comparisons will leave it out.
 */
using System;
namespace Midarel.Entity
{
	/// <summary>室外デマンド監視設定のクラス。</summary>
	public class PeakCutSetting : ICloneable, IEquatable<PeakCutSetting>
	{
		/// <summary>
		/// Backing fields. The constructor, CloneableClone, Equals and GetHashCode all go through
		/// the properties rather than these fields.
		/// </summary>
		private int _MeasurementTime;

		private int _ElectricEnergyThreshold1;

		private int _ElectricEnergyThreshold2;

		private int _ElectricEnergyThreshold3;

		private int _ElectricEnergyThreshold4;

		/// <summary>コンストラクタ。</summary>
		public PeakCutSetting()
		{
			// Every property starts at 0, matching each DefaultValue(0). When XmlSerializer writes
			// an instance, a zero is left out, and a missing element reads back as 0 through this
			// constructor.
			this.MeasurementTime = 0;
			this.ElectricEnergyThreshold1 = 0;
			this.ElectricEnergyThreshold2 = 0;
			this.ElectricEnergyThreshold3 = 0;
			this.ElectricEnergyThreshold4 = 0;
		}

		/// <summary>計測時間。</summary>
		[System.ComponentModel.DefaultValue(0)]
		public int MeasurementTime { 
			get
			{
				return this._MeasurementTime;
			}
			set
			{
				// Stores any int as given, including negatives. The four threshold setters behave
				// the same way.
				this._MeasurementTime = value;
			}
		}

		/// <summary>水準1(電力量を更新するデマンド値)。</summary>
		[System.ComponentModel.DefaultValue(0)]
		public int ElectricEnergyThreshold1 { 
			get
			{
				return this._ElectricEnergyThreshold1;
			}
			set
			{
				this._ElectricEnergyThreshold1 = value;
			}
		}

		/// <summary>水準2(電力量を更新するデマンド値)。</summary>
		[System.ComponentModel.DefaultValue(0)]
		public int ElectricEnergyThreshold2 { 
			get
			{
				return this._ElectricEnergyThreshold2;
			}
			set
			{
				this._ElectricEnergyThreshold2 = value;
			}
		}

		/// <summary>水準3(電力量を更新するデマンド値)。</summary>
		[System.ComponentModel.DefaultValue(0)]
		public int ElectricEnergyThreshold3 { 
			get
			{
				return this._ElectricEnergyThreshold3;
			}
			set
			{
				this._ElectricEnergyThreshold3 = value;
			}
		}

		/// <summary>水準4(電力量を更新するデマンド値)。</summary>
		[System.ComponentModel.DefaultValue(0)]
		public int ElectricEnergyThreshold4 { 
			get
			{
				return this._ElectricEnergyThreshold4;
			}
			set
			{
				this._ElectricEnergyThreshold4 = value;
			}
		}

		/// <summary>
		/// このインスタンスのコピーを作成します。
		/// </summary>
		/// <returns>このインスタンスのコピー。</returns>
		public PeakCutSetting Clone()
		{
			// Typed wrapper over CloneableClone. The cast cannot fail, because CloneableClone
			// always builds a PeakCutSetting.
			return (PeakCutSetting)this.CloneableClone();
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
			return this.Equals(obj as PeakCutSetting);
		}

		/// <summary>
		/// このインスタンスを指定されたオブジェクトと等しいかどうかを調べます。
		/// </summary>
		/// <param name="other">このインスタンスと比較するオブジェクト。</param>
		/// <returns>指定されたオブジェクトがこのインスタンスと等しい場合は true を、それ以外の場合は false。</returns>
		public bool Equals(PeakCutSetting other)
		{
            // The null check keeps the property reads below from throwing.
            if (other == null) return false;
			// Compares the same five properties that CloneableClone copies. && stops at the first
			// difference.
			return this.MeasurementTime.Equals(other.MeasurementTime) && 
				   this.ElectricEnergyThreshold1.Equals(other.ElectricEnergyThreshold1) && 
				   this.ElectricEnergyThreshold2.Equals(other.ElectricEnergyThreshold2) && 
				   this.ElectricEnergyThreshold3.Equals(other.ElectricEnergyThreshold3) && 
				   this.ElectricEnergyThreshold4.Equals(other.ElectricEnergyThreshold4);
		}

		/// <summary>このインスタンスのハッシュコードを返します。</summary>
		/// <returns>このインスタンスのハッシュコード。</returns>
		public override int GetHashCode()
		{
			// XORs the five int values, whose hashes are the values themselves. MeasurementTime 0
			// with thresholds 10, 20, 30 and 0 gives 0 ^ 10 ^ 20 ^ 30 ^ 0 = 0, the same code as a
			// new instance. Equals still tells the two apart.
			return this.MeasurementTime.GetHashCode() ^ 
				   this.ElectricEnergyThreshold1.GetHashCode() ^ 
				   this.ElectricEnergyThreshold2.GetHashCode() ^ 
				   this.ElectricEnergyThreshold3.GetHashCode() ^ 
				   this.ElectricEnergyThreshold4.GetHashCode();
		}

		/// <summary>
		/// このインスタンスのコピーを作成します。
		/// </summary>
		/// <returns>このインスタンスのコピー。</returns>
		protected object CloneableClone()
		{
			// Runs the constructor, then overwrites all five properties, so the copy equals this
			// instance under Equals.
			return new PeakCutSetting() {
										MeasurementTime = this.MeasurementTime, 
										ElectricEnergyThreshold1 = this.ElectricEnergyThreshold1, 
										ElectricEnergyThreshold2 = this.ElectricEnergyThreshold2, 
										ElectricEnergyThreshold3 = this.ElectricEnergyThreshold3, 
										ElectricEnergyThreshold4 = this.ElectricEnergyThreshold4, 
										};
		}

		/// <summary>
		/// このインスタンスのコピーを作成します。
		/// </summary>
		/// <returns>このインスタンスのコピー。</returns>
		object ICloneable.Clone()
		{
			// Explicit ICloneable implementation, returning the same copy as the typed Clone.
			return this.CloneableClone();
		}
	}
}
