/*
 * Holds the complete communication settings as five entity collections: links, objects,
 * priorities, partners and foreign devices. Each collection is written to XML as a named array
 * whose items use the element name given in its attribute. The constructor gives every collection
 * an empty instance, so a new setting can be read and cloned without null checks. Clone builds a
 * new setting and replaces each collection with that collection's own Clone, so the copy shares no
 * collection instance with the source.
 */
using System;
using System.Xml.Serialization;

namespace Midarel.Entity
{
	/// <summary>
	/// LonWorks-VAV通信 設定クラス
	/// </summary>
	[Serializable()]
	public class ControlCommunicationSetting
		: ICloneable
	{
		#region プロパティ関連

		private ControlLinkCollection _Links;
		/// <summary>リンクの設定</summary>
		[XmlArray("Links"), XmlArrayItem("Link", typeof(ControlLinkEntity))]
		public ControlLinkCollection Links
		{
			get { return _Links; }
			set { _Links = value; }
		}

		private ControlObjectCollection _Objects;
		/// <summary>オブジェクト、配信優先度を補完する設定</summary>
		[XmlArray("Objects"), XmlArrayItem("Object", typeof(ControlObjectEntity))]
		public ControlObjectCollection Objects
		{
			get { return _Objects; }
			set { _Objects = value; }
		}

		/// <summary>
		/// The array name Priorites in the attribute is what serialized files contain, so changing
		/// that string changes the file format.
		/// </summary>
		private ControlPriorityCollection _Priorites;
		/// <summary>配信優先度（参照優先度）</summary>
		[XmlArray("Priorites"), XmlArrayItem("Priority", typeof(ControlPriorityEntity))]
		public ControlPriorityCollection Priorites
		{
			get { return _Priorites; }
			set { _Priorites = value; }
		}

		private ControlPartnerCollection _Partners;
		/// <summary>他装置アドレスを識別する為の設定</summary>
		[XmlArray("Partners"), XmlArrayItem("Partner", typeof(ControlPartnerEntity))]
		public ControlPartnerCollection Partners
		{
			get { return _Partners; }
			set { _Partners = value; }
		}

		private ControlForeignDeviceCollection _ForeignDevices;
		/// <summary>他ネットワークで参照する装置の設定</summary>
		[XmlArray("ForeignDevices"), XmlArrayItem("ForeignDevice", typeof(ControlForeignDeviceEntity))]
		public ControlForeignDeviceCollection ForeignDevices
		{
			get { return _ForeignDevices; }
			set { _ForeignDevices = value; }
		}
		#endregion

		#region コンストラクタ

		/// <summary>コンストラクタ</summary>
		public ControlCommunicationSetting()
			: base()
		{
			Links = new ControlLinkCollection();
			Objects = new ControlObjectCollection();
			Priorites = new ControlPriorityCollection();
			Partners = new ControlPartnerCollection();
			ForeignDevices = new ControlForeignDeviceCollection();
		}
		#endregion


		#region メソッド

		/// <summary>複製の作成</summary>
		public ControlCommunicationSetting Clone()
		{
			return (ControlCommunicationSetting)this.CloneableClone();
		}

		/// <summary>複製の作成</summary>
		protected object CloneableClone()
		{
			// The parameterless constructor first creates five empty collections, and the
			// initializer then replaces them with clones. If any property of this instance has
			// been set to null, the matching Clone call throws NullReferenceException.
			return new ControlCommunicationSetting()
			{
				Links = this.Links.Clone(),
				Objects = this.Objects.Clone(),
				Priorites = this.Priorites.Clone(),
				Partners = this.Partners.Clone(),
				ForeignDevices = this.ForeignDevices.Clone(),
			};
		}

		/// <summary>複製の作成</summary>
		object ICloneable.Clone()
		{
			return this.CloneableClone();
		}
		#endregion
	}
}
