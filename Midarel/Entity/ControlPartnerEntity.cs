/*
 * Identifies a partner controller by a numeric No and an IP address string, both stored as XML
 * attributes. Ordering looks only at No, while equality and the hash code use both fields.
 */
using System;
using System.Xml.Serialization;

namespace Midarel.Entity
{
	/// <summary>
	/// 通信する他の制御装置を識別する為の設定
	/// </summary>
	[Serializable()]
	public class ControlPartnerEntity
		: ICloneable, IComparable, IComparable<ControlPartnerEntity>, IEquatable<ControlPartnerEntity>
	{
		#region プロパティ関連

		private int _No;
		/// <summary>Bacnet機器番号</summary>
		[XmlAttribute()]
		public int No
		{
			get { return _No; }
			set { _No = value; }
		}

		private string _IPAddress;
		/// <summary>制御装置のIPアドレス</summary>
		[XmlAttribute()]
		public string IPAddress
		{
			get { return _IPAddress; }
			set { _IPAddress = value; }
		}
		#endregion

		#region コンストラクタ

		/// <summary>コンストラクタ</summary>
		public ControlPartnerEntity()
			: base()
		{
			No = 0;
			IPAddress = string.Empty;
		}
		#endregion

		#region メソッド

		/// <summary>複製の作成</summary>
		public ControlPartnerEntity Clone()
		{
			return (ControlPartnerEntity)this.CloneableClone();
		}

		/// <summary>複製の作成</summary>
		protected object CloneableClone()
		{
			return new ControlPartnerEntity()
			{
				No = this.No,
				IPAddress = this.IPAddress,
			};
		}

		/// <summary>複製の作成</summary>
		object ICloneable.Clone()
		{
			return this.CloneableClone();
		}

		/// <summary>IComparableの実装</summary>
		public int CompareTo(object obj)
		{
			// An object of another type becomes null through as, so it throws
			// ArgumentNullException rather than ArgumentException.
			return this.CompareTo(obj as ControlPartnerEntity);
		}

		/// <summary>IComparable&lt;T&gt;の実装</summary>
		public int CompareTo(ControlPartnerEntity other)
		{
			if (other == null)
				throw new ArgumentNullException("other");

			return this.No.CompareTo(other.No);
		}

		/// <summary>等価性の判定</summary>
		public override bool Equals(object obj)
		{
			return this.Equals(obj as ControlPartnerEntity);
		}

		/// <summary>等価性の判定</summary>
		public bool Equals(ControlPartnerEntity other)
		{
			if (other == null)
				return false;

			// IPAddress is compared with ordinal string Equals and must not be null. For example,
			// two partners with No 5 but different addresses compare as 0 in CompareTo yet are
			// unequal here.
			return
				this.No.Equals(other.No) &&
				this.IPAddress.Equals(other.IPAddress);
		}

		/// <summary>ハッシュコードの取得</summary>
		public override int GetHashCode()
		{
			// Like Equals, this dereferences IPAddress, which the constructor sets to an empty
			// string rather than null.
			return this.No.GetHashCode() ^ this.IPAddress.GetHashCode();
		}
		#endregion
	}
}
