/*
 * Describes three event flags, normal, off-normal and fault, as XML attributes, with copying,
 * equality and hashing all based on those three flags.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Midarel.Entity
{
	/// <summary>
	/// 外部装置に対する通信イベントの定義
	/// </summary>
	/// <remarks>
	/// このクラスで定義されている項目に対し
	/// 制御ネットワーク内で値が変更された場合は
	/// 他の制御装置に対し自動的に値を送信する
	/// </remarks>
	
	[Serializable()]
	public class ControlObjectEventEntity
		: ICloneable, IEquatable<ControlObjectEventEntity>
	{
		#region プロパティ関連

		/// <summary>
		/// Each flag carries DefaultValue(false), so XmlSerializer omits the attribute when the
		/// flag is false; reading a file without it leaves the false set by the constructor.
		/// </summary>
		private bool _NORMAL;
		/// <summary>正常時イベント</summary>
		[DefaultValue(false)]
		[XmlAttribute()]
		public bool NORMAL
		{
			get { return _NORMAL; }
			set { _NORMAL = value; }
		}

		private bool _OFFNORMAL;
		/// <summary>異常時イベント</summary>
		[DefaultValue(false)]
		[XmlAttribute()]
		public bool OFFNORMAL
		{
			get { return _OFFNORMAL; }
			set { _OFFNORMAL = value; }
		}

		private bool _FAULT;
		/// <summary>故障時イベント</summary>
		[DefaultValue(false)]
		[XmlAttribute()]
		public bool FAULT
		{
			get { return _FAULT; }
			set { _FAULT = value; }
		}
		#endregion

		#region コンストラクタ

		/// <summary>コンストラクタ</summary>
		public ControlObjectEventEntity()
			: base()
		{
			this.NORMAL = false;
			this.OFFNORMAL = false;
			this.FAULT = false;
		}
		#endregion

		#region メソッド

		/// <summary>複製を作成する</summary>
		public ControlObjectEventEntity Clone()
		{
			return (ControlObjectEventEntity)this.CloneableClone();
		}

		/// <summary>複製を作成する</summary>
		protected object CloneableClone()
		{
			return new ControlObjectEventEntity()
			{
				NORMAL = this.NORMAL,
				OFFNORMAL = this.OFFNORMAL,
				FAULT = this.FAULT,
			};
		}

		/// <summary>複製を作成する</summary>
		object ICloneable.Clone()
		{
			return this.CloneableClone();
		}

		/// <summary>等価性の判定</summary>
		public override bool Equals(object obj)
		{
			// Any object that is not a ControlObjectEventEntity becomes null through as and so
			// compares unequal.
			return this.Equals(obj as ControlObjectEventEntity);
		}

		/// <summary>等価性の判定</summary>
		public bool Equals(ControlObjectEventEntity other)
		{
			if (other == null)
				return false;

			return
				this.NORMAL.Equals(other.NORMAL) &&
				this.OFFNORMAL.Equals(other.OFFNORMAL) &&
				this.FAULT.Equals(other.FAULT);
		}

		/// <summary>ハッシュコードの取得</summary>
		public override int GetHashCode()
		{
			// bool hashes as 1 for true and 0 for false, so the XOR is 1 when an odd number of
			// flags is set and 0 otherwise. For example, true, true, false gives 1^1^0 = 0, the
			// same as all false; this only costs collisions, since equal objects still hash
			// equally.
			return
				this.NORMAL.GetHashCode() ^
				this.OFFNORMAL.GetHashCode() ^
				this.FAULT.GetHashCode();
		}
		#endregion

	}
}
