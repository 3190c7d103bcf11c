/*
 * Holds four demand values, one each for levels 1 to 4, with the same copy and equality members as
 * the other settings types. Each value starts at -1 rather than 0, and the DefaultValue(-1)
 * attributes match. When XmlSerializer leaves a value out, reading it back through the constructor
 * yields -1.
 */
using System;
namespace Midarel.Entity
{
	/// <summary>室外デマンド監視デマンド値のクラス。</summary>
	public class PeakCutOutdoor : ICloneable, IEquatable<PeakCutOutdoor>
	{
		private int _DemandThreshold1;

		private int _DemandThreshold2;

		private int _DemandThreshold3;

		private int _DemandThreshold4;

		/// <summary>コンストラクタ。</summary>
		public PeakCutOutdoor()
		{
			// All four start at -1, unlike the zeros in PeakCutSetting. Nothing in this class
			// gives -1 a meaning beyond being the starting value.
			this.DemandThreshold1 = -1;
			this.DemandThreshold2 = -1;
			this.DemandThreshold3 = -1;
			this.DemandThreshold4 = -1;
		}

		/// <summary>水準1のデマンド値。</summary>
		[System.ComponentModel.DefaultValue(-1)]
		public int DemandThreshold1 { 
			get
			{
				return this._DemandThreshold1;
			}
			set
			{
				this._DemandThreshold1 = value;
			}
		}

		/// <summary>水準2のデマンド値。</summary>
		[System.ComponentModel.DefaultValue(-1)]
		public int DemandThreshold2 { 
			get
			{
				return this._DemandThreshold2;
			}
			set
			{
				this._DemandThreshold2 = value;
			}
		}

		/// <summary>水準3のデマンド値。</summary>
		[System.ComponentModel.DefaultValue(-1)]
		public int DemandThreshold3 { 
			get
			{
				return this._DemandThreshold3;
			}
			set
			{
				this._DemandThreshold3 = value;
			}
		}

		/// <summary>水準4のデマンド値。</summary>
		[System.ComponentModel.DefaultValue(-1)]
		public int DemandThreshold4 { 
			get
			{
				return this._DemandThreshold4;
			}
			set
			{
				this._DemandThreshold4 = value;
			}
		}

		/// <summary>
		/// このインスタンスのコピーを作成します。
		/// </summary>
		/// <returns>このインスタンスのコピー。</returns>
		public PeakCutOutdoor Clone()
		{
			// Typed wrapper over CloneableClone, which is declared further down. The cast always
			// succeeds.
			return (PeakCutOutdoor)this.CloneableClone();
		}

		/// <summary>
		/// このインスタンスを指定されたオブジェクトと等しいかどうかを調べます。
		/// </summary>
		/// <param name="obj">このインスタンスと比較する Object。</param>
		/// <returns>指定された Object がこのインスタンスと等しい場合は true を、それ以外の場合は false。</returns>
		public override bool Equals(object obj)
		{
			// A null argument, or an object of another type, becomes null through as, so the
			// result is false.
			return this.Equals(obj as PeakCutOutdoor);
		}

		/// <summary>
		/// このインスタンスを指定されたオブジェクトと等しいかどうかを調べます。
		/// </summary>
		/// <param name="other">このインスタンスと比較するオブジェクト。</param>
		/// <returns>指定されたオブジェクトがこのインスタンスと等しい場合は true を、それ以外の場合は false。</returns>
		public bool Equals(PeakCutOutdoor other)
		{
            if (other == null) return false;
			// Compares the four levels in order and stops at the first mismatch.
			return this.DemandThreshold1.Equals(other.DemandThreshold1) && 
				   this.DemandThreshold2.Equals(other.DemandThreshold2) && 
				   this.DemandThreshold3.Equals(other.DemandThreshold3) && 
				   this.DemandThreshold4.Equals(other.DemandThreshold4);
		}

		/// <summary>このインスタンスのハッシュコードを返します。</summary>
		/// <returns>このインスタンスのハッシュコード。</returns>
		public override int GetHashCode()
		{
			// XORs the four values. A new instance gives -1 ^ -1 ^ -1 ^ -1 = 0, the same code as
			// one whose four levels are all 0. Equals still separates them.
			return this.DemandThreshold1.GetHashCode() ^ 
				   this.DemandThreshold2.GetHashCode() ^ 
				   this.DemandThreshold3.GetHashCode() ^ 
				   this.DemandThreshold4.GetHashCode();
		}

		/// <summary>
		/// このインスタンスのコピーを作成します。
		/// </summary>
		/// <returns>このインスタンスのコピー。</returns>
		protected object CloneableClone()
		{
			// The constructor's four -1 values are overwritten at once by the initializer, so the
			// copy carries only this instance's values.
			return new PeakCutOutdoor() {
										DemandThreshold1 = this.DemandThreshold1, 
										DemandThreshold2 = this.DemandThreshold2, 
										DemandThreshold3 = this.DemandThreshold3, 
										DemandThreshold4 = this.DemandThreshold4, 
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
