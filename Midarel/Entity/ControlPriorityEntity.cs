/*
 * Pairs an Objects value with an integer Priority, both written as XML attributes, defaulting to
 * ControlPriorityObjects.Control and 1. Ordering uses Objects only, so a collection of these can
 * be sorted and searched by Objects, while equality and the hash code also include Priority.
 */
using System;
using System.Xml.Serialization;

namespace Midarel.Entity
{
	/// <summary>
	/// 複数の制御ネットワークが通信を行う際の優先度
	/// </summary>
	[Serializable()]
	public class ControlPriorityEntity
		: ICloneable, IComparable, IComparable<ControlPriorityEntity>, IEquatable<ControlPriorityEntity>
	{
		#region プロパティ関連

		private ControlPriorityObjects _Objects;
		/// <summary>ネットワーク変数や制御ネットワーク式の名称</summary>
		[XmlAttribute()]
		public ControlPriorityObjects Objects
		{
			get { return _Objects; }
			set { _Objects = value; }
		}

		private int _Priority;
		/// <summary>優先度</summary>
		[XmlAttribute()]
		public int Priority
		{
			get { return _Priority; }
			set { _Priority = value; }
		}
		#endregion

		#region コンストラクタ

		/// <summary>コンストラクタ</summary>
		public ControlPriorityEntity()
			: base()
		{
			Objects = ControlPriorityObjects.Control;
			Priority = 1;
		}
		#endregion

		#region メソッド

		/// <summary>複製の作成</summary>
		public ControlPriorityEntity Clone()
		{
			return (ControlPriorityEntity)this.CloneableClone();
		}

		/// <summary>複製の作成</summary>
		protected object CloneableClone()
		{
			return new ControlPriorityEntity()
			{
				Objects = this.Objects,
				Priority = this.Priority,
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
			// An argument that is not a ControlPriorityEntity turns into null through as and
			// throws ArgumentNullException.
			return this.CompareTo(obj as ControlPriorityEntity);
		}

		/// <summary>IComparable&lt;T&gt;の実装</summary>
		public int CompareTo(ControlPriorityEntity other)
		{
			if (other == null)
				throw new ArgumentNullException("other");

			// Priority takes no part here, so two entries with the same Objects but priorities 1
			// and 3 compare as 0 yet are unequal under Equals.
			return this.Objects.CompareTo(other.Objects);
		}

		/// <summary>等価性の判定</summary>
		public override bool Equals(object obj)
		{
			return this.Equals(obj as ControlPriorityEntity);
		}

		/// <summary>等価性の判定</summary>
		public bool Equals(ControlPriorityEntity other)
		{
			if (other == null)
				return false;

			return
				this.Objects.Equals(other.Objects) &&
				this.Priority.Equals(other.Priority);
		}

		/// <summary>ハッシュコードの取得</summary>
		public override int GetHashCode()
		{
			// XOR of the two hashes keeps equal entries hashing equally; different entries may
			// still collide.
			return this.Objects.GetHashCode() ^ this.Priority.GetHashCode();
		}
		#endregion
	}
}
