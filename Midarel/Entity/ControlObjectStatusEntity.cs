/*
 * Holds the alarm and fault flags of a control object as XML attributes that XmlSerializer omits
 * while false. Equality and hashing use both flags, and cloning copies them into a new instance.
 */
namespace Midarel.Entity
{
	using System;
	using System.ComponentModel;
	using System.Xml.Serialization;

	public class ControlObjectStatusEntity : System.ICloneable, System.IEquatable<ControlObjectStatusEntity>
	{
		/// <summary>
		/// 制御オブジェクトステータス情報
		/// </summary>
		public ControlObjectStatusEntity()
		{
			INALARM = false;
			FAULT = false;
		}

		#region ステータス例:010000

		/// <summary>
		/// Both flags start false in the constructor, matching their DefaultValue, so a freshly
		/// built status serializes with neither attribute.
		/// </summary>
		private bool _INALARM;
		/// <summary>
		/// アラーム状態（T:12）
		/// </summary>
		[XmlAttribute]
		[DefaultValue(false)]
		public bool INALARM
		{
			get { return _INALARM; }
			set { _INALARM = value; }
		}

		private bool _FAULT;
		/// <summary>
		/// フォルト状態（T:1）
		/// </summary>
		[XmlAttribute]
		[DefaultValue(false)]
		public bool FAULT
		{
			get { return _FAULT; }
			set { _FAULT = value; }
		}

		#endregion

		#region IEquatable

		public override bool Equals(object obj)
		{
			return this.Equals(obj as ControlObjectStatusEntity);
		}

		public bool Equals(ControlObjectStatusEntity other)
		{
			if (other == null) return false;

			return this.INALARM.Equals(other.INALARM) && this.FAULT.Equals(other.FAULT);
		}

		public override int GetHashCode()
		{
			// INALARM and FAULT both true hash to 0, just as both false do, since 1^1 equals 0^0.
			return (this.INALARM.GetHashCode() ^ this.FAULT.GetHashCode());
		}

		#endregion

		#region ICloneable

		public ControlObjectStatusEntity Clone()
		{
			return (ControlObjectStatusEntity)this.CloneableClone();
		}

		protected object CloneableClone()
		{
			return new ControlObjectStatusEntity() { INALARM = this.INALARM, FAULT = this.FAULT };
		}

		object System.ICloneable.Clone()
		{
			return this.CloneableClone();
		}

		#endregion
	}
}
