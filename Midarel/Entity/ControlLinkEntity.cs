using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Midarel.Entity
{
	/// <summary>
	/// 他の制御装置の信号を室内機器の入力に結び付けるリンクの設定
	/// </summary>
	[Serializable()]
	public class ControlLinkEntity
		: ICloneable, IComparable, IComparable<ControlLinkEntity>, IEquatable<ControlLinkEntity>
	{
		#region プロパティ関連

		private int _No;
		/// <summary>リンク番号（ControlInputEntity.LinkNo から参照される）</summary>
		[XmlAttribute()]
		public int No
		{
			get { return _No; }
			set { _No = value; }
		}

		private int _ServerNo;
		/// <summary>信号を持つ装置のサーバー番号</summary>
		[XmlAttribute(), DefaultValue(0)]
		public int ServerNo
		{
			get { return _ServerNo; }
			set { _ServerNo = value; }
		}

		private int _SignalNo;
		/// <summary>装置内の信号番号</summary>
		[XmlAttribute(), DefaultValue(0)]
		public int SignalNo
		{
			get { return _SignalNo; }
			set { _SignalNo = value; }
		}

		private SignalLogics _GeneralSignal;
		/// <summary>信号の論理</summary>
		[XmlAttribute(), DefaultValue(SignalLogics.Negative)]
		public SignalLogics GeneralSignal
		{
			get { return _GeneralSignal; }
			set { _GeneralSignal = value; }
		}

		private IOFunctions _IOFunction;
		/// <summary>信号の入出力機能</summary>
		[XmlAttribute(), DefaultValue(IOFunctions.None)]
		public IOFunctions IOFunction
		{
			get { return _IOFunction; }
			set { _IOFunction = value; }
		}
		#endregion

		#region コンストラクタ

		/// <summary>コンストラクタ</summary>
		public ControlLinkEntity()
			: base()
		{
			// These start values match the DefaultValue attributes, so an unset link writes only
			// its No to XML.
			No = 0;
			ServerNo = 0;
			SignalNo = 0;
			GeneralSignal = SignalLogics.Negative;
			IOFunction = IOFunctions.None;
		}
		#endregion

		#region メソッド

		/// <summary>複製の作成</summary>
		public ControlLinkEntity Clone()
		{
			return (ControlLinkEntity)this.CloneableClone();
		}

		/// <summary>複製の作成</summary>
		protected object CloneableClone()
		{
			// All fields are value types, so this copy shares no state with the original.
			return new ControlLinkEntity()
			{
				No = this.No,
				ServerNo = this.ServerNo,
				SignalNo = this.SignalNo,
				GeneralSignal = this.GeneralSignal,
				IOFunction = this.IOFunction,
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
			return this.CompareTo(obj as ControlLinkEntity);
		}

		/// <summary>IComparable&lt;T&gt;の実装</summary>
		public int CompareTo(ControlLinkEntity other)
		{
			if (other == null)
				throw new ArgumentNullException("other");

			// Ordering uses No alone, so Links.GetEntity(new ControlLinkEntity { No = n }) finds
			// the link numbered n in a list sorted by No.
			return this.No.CompareTo(other.No);
		}

		/// <summary>等価性の判定</summary>
		public override bool Equals(object obj)
		{
			return this.Equals(obj as ControlLinkEntity);
		}

		/// <summary>等価性の判定</summary>
		public bool Equals(ControlLinkEntity other)
		{
			if (other == null)
				return false;

			return
				this.No.Equals(other.No) &&
				this.ServerNo.Equals(other.ServerNo) &&
				this.SignalNo.Equals(other.SignalNo) &&
				this.GeneralSignal.Equals(other.GeneralSignal) &&
				this.IOFunction.Equals(other.IOFunction);
		}

		/// <summary>ハッシュコードの取得</summary>
		public override int GetHashCode()
		{
			return this.No.GetHashCode()
				^ (this.ServerNo.GetHashCode() << 8)
				^ (this.SignalNo.GetHashCode() << 16)
				^ this.GeneralSignal.GetHashCode()
				^ (this.IOFunction.GetHashCode() << 24);
		}
		#endregion
	}
}
