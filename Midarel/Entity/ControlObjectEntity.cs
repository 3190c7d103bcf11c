/*
 * Groups the settings of one control object: the Objects key, its type, status flags, current
 * event state, events to report, event priority and judge time, limit enables and the COV
 * permission. Scalars are XML attributes, while the four sub-entities are written as child
 * elements. Clone copies each sub-entity through its own Clone, Equals and GetHashCode cover every
 * setting, and CompareTo orders by Objects alone.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Midarel.Entity
{
	/// <summary>
	/// 制御オブジェクトの通信イベント、状態、配信の設定
	/// </summary>
	[Serializable()]
	public class ControlObjectEntity
		: ICloneable, IComparable, IComparable<ControlObjectEntity>, IEquatable<ControlObjectEntity>
	{
		#region プロパティ関連

		private ControlObjects _Objects;
		/// <summary>制御オブジェクト</summary>
		[XmlAttribute()]
		public ControlObjects Objects
		{
			get { return _Objects; }
			set { _Objects = value; }
		}

		private ControlObjectTypes _ObjectType;
		/// <summary>オブジェクトの種類（AI、BO など）</summary>
		[XmlAttribute(), DefaultValue(ControlObjectTypes.None)]
		public ControlObjectTypes ObjectType
		{
			get { return _ObjectType; }
			set { _ObjectType = value; }
		}

		/// <summary>
		/// The setter accepts null, but Clone, Equals and GetHashCode all read the four
		/// sub-entities directly, so these must stay non-null after construction.
		/// </summary>
		private ControlObjectStatusEntity _StatusFlags;
		/// <summary>状態フラグ</summary>
		public ControlObjectStatusEntity StatusFlags
		{
			get { return _StatusFlags; }
			set { _StatusFlags = value; }
		}

		private ControlObjectEventEntity _EventState;
		/// <summary>イベント状態</summary>
		public ControlObjectEventEntity EventState
		{
			get { return _EventState; }
			set { _EventState = value; }
		}

		private ControlObjectEventEntity _Events;
		/// <summary>通知するイベント</summary>
		public ControlObjectEventEntity Events
		{
			get { return _Events; }
			set { _Events = value; }
		}

		private int _EventPriority;
		/// <summary>イベントの優先度</summary>
		[XmlAttribute(), DefaultValue(0)]
		public int EventPriority
		{
			get { return _EventPriority; }
			set { _EventPriority = value; }
		}

		private int _EventJudgeTime;
		/// <summary>イベントの判定時間</summary>
		[XmlAttribute(), DefaultValue(0)]
		public int EventJudgeTime
		{
			get { return _EventJudgeTime; }
			set { _EventJudgeTime = value; }
		}

		private ControlObjectLimitEntity _LimitEnable;
		/// <summary>上限値、下限値の有効設定</summary>
		public ControlObjectLimitEntity LimitEnable
		{
			get { return _LimitEnable; }
			set { _LimitEnable = value; }
		}

		private Permissions _CovOnOff;
		/// <summary>値変化通知（COV）の可否</summary>
		[XmlAttribute(), DefaultValue(Permissions.NotAllowed)]
		public Permissions CovOnOff
		{
			get { return _CovOnOff; }
			set { _CovOnOff = value; }
		}
		#endregion

		#region コンストラクタ

		/// <summary>コンストラクタ</summary>
		public ControlObjectEntity()
			: base()
		{
			// The sub-entities are created here because Clone, Equals and GetHashCode use them
			// without null checks.
			Objects = default(ControlObjects);
			ObjectType = ControlObjectTypes.None;
			StatusFlags = new ControlObjectStatusEntity();
			EventState = new ControlObjectEventEntity();
			Events = new ControlObjectEventEntity();
			EventPriority = 0;
			EventJudgeTime = 0;
			LimitEnable = new ControlObjectLimitEntity();
			CovOnOff = Permissions.NotAllowed;
		}
		#endregion

		#region メソッド

		/// <summary>複製の作成</summary>
		public ControlObjectEntity Clone()
		{
			return (ControlObjectEntity)this.CloneableClone();
		}

		/// <summary>複製の作成</summary>
		protected object CloneableClone()
		{
			// The sub-entities are cloned, so editing the copy's flags leaves this object as it is.
			return new ControlObjectEntity()
			{
				Objects = this.Objects,
				ObjectType = this.ObjectType,
				StatusFlags = this.StatusFlags.Clone(),
				EventState = this.EventState.Clone(),
				Events = this.Events.Clone(),
				EventPriority = this.EventPriority,
				EventJudgeTime = this.EventJudgeTime,
				LimitEnable = this.LimitEnable.Clone(),
				CovOnOff = this.CovOnOff,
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
			// A null obj, or one of another type, becomes null here, so both cases end in the
			// ArgumentNullException below rather than a type error.
			return this.CompareTo(obj as ControlObjectEntity);
		}

		/// <summary>IComparable&lt;T&gt;の実装</summary>
		public int CompareTo(ControlObjectEntity other)
		{
			// A CompareTo result of 0 only means equal Objects, while Equals compares every
			// setting, so two entities can sort together yet not be Equal.
			if (other == null)
				throw new ArgumentNullException("other");

			// Ordering uses Objects alone, the key ControlObjectCollection.GetEntity searches by.
			return this.Objects.CompareTo(other.Objects);
		}

		/// <summary>等価性の判定</summary>
		public override bool Equals(object obj)
		{
			return this.Equals(obj as ControlObjectEntity);
		}

		/// <summary>等価性の判定</summary>
		public bool Equals(ControlObjectEntity other)
		{
			// A null other is unequal, and so is any object of another type passed to
			// Equals(object).
			if (other == null)
				return false;

			// The sub-entities are compared through their own Equals, so this result depends on
			// those types comparing by value.
			return
				this.Objects.Equals(other.Objects) &&
				this.ObjectType.Equals(other.ObjectType) &&
				this.StatusFlags.Equals(other.StatusFlags) &&
				this.EventState.Equals(other.EventState) &&
				this.Events.Equals(other.Events) &&
				this.EventPriority.Equals(other.EventPriority) &&
				this.EventJudgeTime.Equals(other.EventJudgeTime) &&
				this.LimitEnable.Equals(other.LimitEnable) &&
				this.CovOnOff.Equals(other.CovOnOff);
		}

		/// <summary>ハッシュコードの取得</summary>
		public override int GetHashCode()
		{
			// The scalars are shifted by 8, 12, 16 and 24 bits before the XOR so that their values
			// land in different bit ranges, while Objects and the sub-entity hashes go in
			// unshifted. Every field that Equals compares is included, so equal entities hash
			// alike as long as the sub-entities' hashes follow their Equals.
			return this.Objects.GetHashCode()
				^ (this.ObjectType.GetHashCode() << 8)
				^ this.StatusFlags.GetHashCode()
				^ this.EventState.GetHashCode()
				^ this.Events.GetHashCode()
				^ (this.EventPriority.GetHashCode() << 12)
				^ (this.EventJudgeTime.GetHashCode() << 16)
				^ this.LimitEnable.GetHashCode()
				^ (this.CovOnOff.GetHashCode() << 24);
		}
		#endregion
	}
}
