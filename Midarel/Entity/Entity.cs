/*
 * Defines the catalogue entities for outdoor units, their model groups, parameter tables and PMV
 * models, with one cloneable collection type for each. An OutdoorModel owns an
 * OutdoorCapacityCollection of OutdoorCapacity items. Cloning goes down that chain: each
 * collection clones every item, and each item copies its own lists, so a clone shares no mutable
 * state with its source. Equality compares field values, and a matching hash code is built by XOR.
 * Ordering is by No, except for PmvModel, which orders by CapacityRank. XmlSerializer attributes
 * and DefaultValue markers decide how the items are stored, and the constructors set each default
 * to the value its DefaultValue states.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Midarel.Entity
{
	#region OutdoorCapacity

	/// <summary>
	/// 室外機容量アイテム
	/// </summary>
	public class OutdoorCapacity
		: AbstractCapacity
		, IProduct
		, ICloneable
		, IComparable
		, IComparable<OutdoorCapacity>
		, IEquatable<OutdoorCapacity>
	{
		/// <summary>
		/// Drives ordering in CompareTo, and through the base class's GetCapacityType it also
		/// decides CapacityType and every Is...Model flag.
		/// </summary>
		private int _no; // RXLine機種
		private UnitTypes _unitType;
		private string _name; // 機種名
		private double _horsePower; // HP
		private double _coolingCapacity; // 冷房能力(kBtu/h)
		private double _heatingCapacity; // 暖房能力(kBtu/h)
		private int _maxConnection; // 最大接続可能台数
		/// <summary>
		/// Its count is the unit count for a combination. UnitCount and CrankcaseHeaterCapacity
		/// treat null as one unit and an empty list as zero units. MaximumAdditionalRefrigerant
		/// throws on null and treats zero as one.
		/// </summary>
		private List<string> _combinedModel; // 合成可能機種
		private double _heater1; // クランクケースヒータ容量(w)
		private double _heater2; // クランクケースヒータ容量(w)
		private double _heater3; // クランクケースヒータ容量(w)
		/// <summary>
		/// The CrankcaseHeaterNo setter keeps this between 0 and 3. It starts at 1, not 0.
		/// </summary>
		private int _crankcaseHeaterNo; // クランクケースヒータ個数
		private double _refrigerantCompensation; // 配管長補正量
		private double _refrigerantCoefficient; // 高低差補正量
		private EquationTypes _equationType; // FCU能力換算式
		private EquationTypes _heatingEquationType; // HCU能力換算式
		private string _image;
		private string _metafile;
		private int _setLevel; // 設置モデル
		private string _manufacturer;
		private double _minimumCircuit; // 最小回路(A)
		private double _coolingRunningCurrent; // 冷房定格入力
		private double _heatingRunningCurrent; // 暖房定格入力
		/// <summary>
		/// Exposed only through a getter, so callers and the XML serializer add to this same list
		/// instead of replacing it.
		/// </summary>
		private List<ModelTypes> _notConnectableIndoorModel;
		private string _CapacityRank; // FCU容量ランク
		private double _ShippedRefrigerant; // 出荷時封入冷媒量(kg)
		private double _ApplicableRefrigerant; // 適用冷媒量(kg)
		private double _OvercurrentProtection; // 過電流保護装置（MCCB）(A)
		private PhaseSystem _PhaseSystem; // 相数
		private int _Priority; // 優先順位
		private bool _IsDiscontinued; // 生産中止の機種
		private LantaliaLinkDecisionType _LantaliaLinkDecisionType; // lantalia-link 専用型機種の判定形態

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public OutdoorCapacity()
			: base()
		{
			// Every string starts empty and both lists start non-null. Equals, GetHashCode and
			// ICloneable.Clone depend on this, because they call members on these values without
			// null checks.
			_no = 0;
			_unitType = UnitTypes.None;
			_name = String.Empty;
			_horsePower = 0;
			_coolingCapacity = 0;
			_heatingCapacity = 0;
			_maxConnection = 0;
			_combinedModel = new List<string>();
			_heater1 = 0;
			_heater2 = 0;
			_heater3 = 0;
			// Matches the DefaultValue(1) on CrankcaseHeaterNo. XmlSerializer therefore skips
			// writing an unchanged value, and a read without the element leaves this 1.
			_crankcaseHeaterNo = 1;
			_refrigerantCompensation = 0;
			_refrigerantCoefficient = 0;
			_equationType = EquationTypes.None;
			_heatingEquationType = EquationTypes.None;
			_image = String.Empty;
			_metafile = String.Empty;
			_setLevel = 0;
			_manufacturer = String.Empty;
			_minimumCircuit = 0;
			_coolingRunningCurrent = 0;
			_heatingRunningCurrent = 0;
			_notConnectableIndoorModel = new List<ModelTypes>();
			CapacityRank = string.Empty;
			OvercurrentProtection = 0;
			this.PhaseSystem = Midarel.PhaseSystem.None;
			Priority = 0;
			this.LantaliaLinkDecisionType = Midarel.LantaliaLinkDecisionType.None;
		}

		/// <summary>
		/// RXLine機種の取得/設定を行います。
		/// </summary>
		[System.Xml.Serialization.XmlAttribute()]
		public int No
		{
			get
			{
				return _no;
			}
			set
			{
				_no = value;
			}
		}

		/// <summary>
		/// ユニットタイプの取得または設定を行います。
		/// </summary>
		[System.Xml.Serialization.XmlAttribute()]
		public UnitTypes UnitType
		{
			get
			{
				return _unitType;
			}
			set
			{
				_unitType = value;
			}
		}

		/// <summary>
		/// 容量種別を取得します。
		/// </summary>
		public override ModelCapacityType CapacityType
		{
			// Recomputed from No on every read rather than stored. Changing No can move the item
			// into another capacity type, and IsStandardModel and the other flags follow it.
			get { return GetCapacityType(No); }
		}

		/// <summary>
		/// 機種名の取得/設定を行います。
		/// </summary>
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		/// <summary>
		/// FCU容量ランクを取得します。
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
		public string CapacityRank
		{
			get { return _CapacityRank; }
			set { _CapacityRank = value; }
		}

		/// <summary>
		/// HPの取得/設定を行います。
		/// </summary>
		public double HorsePower
		{
			get
			{
				return _horsePower;
			}
			set
			{
				_horsePower = value;
			}
		}

		/// <summary>
		/// 冷房能力の取得/設定を行います。
		/// </summary>
		public double CoolingCapacity
		{
			get
			{
				return _coolingCapacity;
			}
			set
			{
				_coolingCapacity = value;
			}
		}

		/// <summary>
		/// 暖房能力の取得/設定を行います。
		/// </summary>
		public double HeatingCapacity
		{
			get
			{
				return _heatingCapacity;
			}
			set
			{
				_heatingCapacity = value;
			}
		}

		/// <summary>
		/// 最大接続可能台数の取得/設定を行います。
		/// </summary>
		public int MaxConnection
		{
			get
			{
				return _maxConnection;
			}
			set
			{
				_maxConnection = value;
			}
		}

		/// <summary>
		/// 合成可能機種の取得/設定を行います。
		/// </summary>
		public List<string> CombinedModel
		{
			get
			{
				return _combinedModel;
			}
			set
			{
				_combinedModel = value;
			}
		}

		/// <summary>
		/// クランクケースヒータ容量１の取得/設定を行います。
		/// </summary>
		public double Heater1
		{
			get
			{
				return _heater1;
			}
			set
			{
				_heater1 = value;
			}
		}

		/// <summary>
		/// クランクケースヒータ容量２の取得/設定を行います。
		/// </summary>
		public double Heater2
		{
			get
			{
				return _heater2;
			}
			set
			{
				_heater2 = value;
			}
		}

		/// <summary>
		/// クランクケースヒータ容量３の取得/設定を行います。
		/// </summary>
		public double Heater3
		{
			get
			{
				return _heater3;
			}
			set
			{
				_heater3 = value;
			}
		}

		/// <summary>
		/// クランクケースヒータ個数の取得/設定を行います。
		/// </summary>
		[System.ComponentModel.DefaultValue(1)]
		public int CrankcaseHeaterNo
		{
			get
			{
				return _crankcaseHeaterNo;
			}
			set
			{
				// Accepts 0 through 3 inclusive. Anything else throws an ArgumentException with no
				// message and keeps the old value.
				if ((value < 0) || (value > 3))
				{
					throw new ArgumentException();
				}
				_crankcaseHeaterNo = value;
			}
		}

		/// <summary>
		/// クランクケースヒータ容量の総和を計算します。
		/// </summary>
		public double CrankcaseHeaterCapacity
		{
			// All three heaters are summed, whatever CrankcaseHeaterNo says, and then scaled by
			// UnitCount. For example, heaters of 40, 40 and 0 with two combined models give
			// (40+40+0)*2 = 160. An empty CombinedModel gives 0.
			get { return (Heater1 + Heater2 + Heater3) * UnitCount; }
		}

		/// <summary>
		/// 合成に使用するユニットの数量を得ます。
		/// </summary>
		public int UnitCount
		{
			get
			{
				// Null counts as a single unit, but an empty list counts as zero. This differs
				// from MaximumAdditionalRefrigerant, which never goes below one.
				return (this.CombinedModel == null ? 1 : this.CombinedModel.Count);
			}
		}

		/// <summary>
		/// 出荷時封入冷媒量の取得/設定を行います。
		/// </summary>
		[System.ComponentModel.DefaultValue(0.0)]
		public double ShippedRefrigerant
		{
			get { return _ShippedRefrigerant; }
			set { _ShippedRefrigerant = value; }
		}

		/// <summary>
		/// 適用冷媒量の取得/設定を行います。
		/// </summary>
		[System.ComponentModel.DefaultValue(0.0)]
		public double ApplicableRefrigerant
		{
			get { return _ApplicableRefrigerant; }
			set { _ApplicableRefrigerant = value; }
		}

		/// <summary>
		/// 冷媒追加充填量の最大量を取得します。
		/// </summary>
		public double MaximumAdditionalRefrigerant
		{
			get
			{
				// Unlike UnitCount, a null list here is an error rather than one unit.
				if (this.CombinedModel == null)
					throw new InvalidOperationException("CombinedModel が null です。");

				// ShippedRefrigerant は合成機種の場合は台数分設定されているので、
				// 0台でも1台として扱うようにする。
				return this.ApplicableRefrigerant - (this.ShippedRefrigerant * Math.Max(1, this.CombinedModel.Count));
			}
		}

		/// <summary>
		/// 配管長補正量の取得/設定を行います。
		/// </summary>
		public double RefrigerantCompensation
		{
			get
			{
				return _refrigerantCompensation;
			}
			set
			{
				_refrigerantCompensation = value;
			}
		}

		/// <summary>
		/// 高低差補正量の取得/設定を行います。
		/// </summary>
		[System.ComponentModel.DefaultValue(0.0)]
		public double RefrigerantCoefficient
		{
			get
			{
				return _refrigerantCoefficient;
			}
			set
			{
				_refrigerantCoefficient = value;
			}
		}

		/// <summary>
		/// 冷房能力換算式の取得/設定を行います。
		/// </summary>
		[System.ComponentModel.DefaultValue(EquationTypes.None)]
		public EquationTypes EquationType
		{
			get
			{
				return _equationType;
			}
			set
			{
				_equationType = value;
			}
		}

		/// <summary>
		/// 暖房能力換算式の取得/設定を行います。
		/// </summary>
		[System.ComponentModel.DefaultValue(EquationTypes.None)]
		public EquationTypes HeatingEquationType
		{
			get
			{
				return _heatingEquationType;
			}
			set
			{
				_heatingEquationType = value;
			}
		}

		/// <summary>
		/// マネージメント番号を取得します。
		/// </summary>
		public int ManagementNo
		{
			get
			{
				// Every branch of the switch below overwrites this starting value, so only
				// UnitType decides the result.
				int managementNo = 65535;
				switch (this.UnitType)
				{
					case UnitTypes.MiniSMMS:
					case UnitTypes.SMMS:
					case UnitTypes.SHRM:
					case UnitTypes.SMMSI:
					case UnitTypes.SHRMI:
					case UnitTypes.SMMSE:
					case UnitTypes.SHRME:
					case UnitTypes.MiniSMMSE:
					case UnitTypes.SMMS7:
					case UnitTypes.SMMSU:// FCUも念のため
					case UnitTypes.CapacityRank:
						managementNo = 3842;
						break;
					// DI_SDI gets its own number. Any UnitType not named in this switch, None
					// included, falls through to 65535.
					case UnitTypes.DI_SDI:
						managementNo = 3845;
						break;
					default:
						managementNo = 65535;
						break;
				}

				return managementNo;
			}
		}

		/// <summary>
		/// ビットマップ名の取得/設定を行います。
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
		public string Image
		{
			get
			{
				return _image;
			}
			set
			{
				_image = value;
			}
		}

		/// <summary>
		/// メタファイル名の取得/設定を行います。
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
		public string Metafile
		{
			get
			{
				return _metafile;
			}
			set
			{
				_metafile = value;
			}
		}

		/// <summary>
		/// 設置モデルの取得/設定を行います。
		/// </summary>
		[System.ComponentModel.DefaultValue(0)]
		public int SetLevel
		{
			get
			{
				return _setLevel;
			}
			set
			{
				_setLevel = value;
			}
		}

		/// <summary>
		/// 製造先の取得/設定を行います。
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
		public string Manufacturer
		{
			get
			{
				return _manufacturer;
			}
			set
			{
				_manufacturer = value;
			}
		}

		/// <summary>
		/// 最小回路を取得します。
		/// </summary>
		[System.ComponentModel.DefaultValue(0.0)]
		public double MinimumCircuit
		{
			get
			{
				return _minimumCircuit;
			}
			set
			{
				_minimumCircuit = value;
			}
		}

		/// <summary>
		/// 冷房定格入力を取得します。
		/// </summary>
		[System.ComponentModel.DefaultValue(0.0)]
		public double CoolingRunningCurrent
		{
			get
			{
				return _coolingRunningCurrent;
			}
			set
			{
				_coolingRunningCurrent = value;
			}
		}

		/// <summary>
		/// 暖房定格入力を取得します。
		/// </summary>
		[System.ComponentModel.DefaultValue(0.0)]
		public double HeatingRunningCurrent
		{
			get
			{
				return _heatingRunningCurrent;
			}
			set
			{
				_heatingRunningCurrent = value;
			}
		}

		/// <summary>
		/// 過電流保護装置（MCCB）を取得します。
		/// </summary>
		[System.ComponentModel.DefaultValue(0.0)]
		public double OvercurrentProtection
		{
			get { return _OvercurrentProtection; }
			set { _OvercurrentProtection = value; }
		}

		/// <summary>
		/// 相数を取得または設定を行います。
		/// </summary>
		[System.ComponentModel.DefaultValue(PhaseSystem.None)]
		public PhaseSystem PhaseSystem
		{
			get { return _PhaseSystem; }
			set { _PhaseSystem = value; }
		}

		/// <summary>
		/// 優先順位を取得します。
		/// </summary>
		[System.ComponentModel.DefaultValue(0)]
		public int Priority
		{
			get { return _Priority; }
			set { _Priority = value; }
		}

		/// <summary>
		/// 接続できない室内機種を取得します。
		/// </summary>
		[System.Xml.Serialization.XmlArrayItem("Model", typeof(ModelTypes))]
		public List<ModelTypes> NotConnectableIndoorModel
		{
			get { return _notConnectableIndoorModel; }
		}

		/// <summary>
		/// 生産中止の機種かどうかを取得および設定します。
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool IsDiscontinued
		{
			get { return _IsDiscontinued; }
			set { _IsDiscontinued = value; }
		}

		/// <summary>
		/// lantalia-link 専用型機種の判定形態（直列分岐不可）かどうかを取得します。
		/// </summary>
		[System.ComponentModel.DefaultValue(LantaliaLinkDecisionType.None)]
		public LantaliaLinkDecisionType LantaliaLinkDecisionType
		{
			get { return _LantaliaLinkDecisionType; }
			set { _LantaliaLinkDecisionType = value; }
		}

		/// <summary>
		/// 冷房専用機種かどうかを取得します。
		/// 冷房能力 != 0 かつ 暖房能力 == 0 で判定を行います。
		/// </summary>
		public bool IsCoolingOnly
		{
			// Both comparisons against zero are exact. Any nonzero cooling value, even a negative
			// one, with heating exactly 0 counts as cooling-only. On bools, & evaluates both sides
			// but gives the same result as &&.
			get { return ((this._coolingCapacity != 0) & (this._heatingCapacity == 0)); }
		}

		/// <summary>
		/// This and the three flags after it only test CapacityType, so at most one of them is
		/// true, and all are false for any other CapacityType value.
		/// </summary>
		public override bool IsStandardModel
		{
			get
			{
				return (this.CapacityType == ModelCapacityType.Standard);
			}
		}

		public override bool IsUserModel
		{
			get
			{
				return (this.CapacityType == ModelCapacityType.User);
			}
		}

		public override bool IsGeneralModel
		{
			get
			{
				return (this.CapacityType == ModelCapacityType.General);
			}
		}

		public override bool IsCapacityModel
		{
			get
			{
				return (this.CapacityType == ModelCapacityType.Capacity);
			}
		}

		/// <summary>
		/// Returns Name alone, so two entries with the same name give the same text.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// Delegates to the CloneableClone helper. The as cast gives null rather than throwing if
		/// the helper returns something that is not an OutdoorCapacity.
		/// </summary>
		public OutdoorCapacity Clone()
		{
			return this.CloneableClone() as OutdoorCapacity;
		}

		object ICloneable.Clone()
		{
			// Starts from a fresh instance, so the copy owns new lists. Elements are added one by
			// one, so editing the copy's lists never changes the source.
			OutdoorCapacity other = new OutdoorCapacity();

			other.No = this.No;
			other.UnitType = this.UnitType;
			other.Name = this.Name;
			other.CapacityRank = this.CapacityRank;
			other.HorsePower = this.HorsePower;
			other.CoolingCapacity = this.CoolingCapacity;
			other.HeatingCapacity = this.HeatingCapacity;
			other.MaxConnection = this.MaxConnection;
			// Throws if CombinedModel has been set to null.
			foreach (string model in this.CombinedModel)
				other.CombinedModel.Add(model);
			other.Heater1 = this.Heater1;
			other.Heater2 = this.Heater2;
			other.Heater3 = this.Heater3;
			// Goes through the validating setter. The source value already lies between 0 and 3,
			// so this step cannot throw.
			other.CrankcaseHeaterNo = this.CrankcaseHeaterNo;
			other.RefrigerantCompensation = this.RefrigerantCompensation;
			other.RefrigerantCoefficient = this.RefrigerantCoefficient;
			other.EquationType = this.EquationType;
			other.HeatingEquationType = this.HeatingEquationType;
			other.Image = this.Image;
			other.Metafile = this.Metafile;
			other.SetLevel = this.SetLevel;
			other.Manufacturer = this.Manufacturer;
			other.MinimumCircuit = this.MinimumCircuit;
			other.CoolingRunningCurrent = this.CoolingRunningCurrent;
			other.HeatingRunningCurrent = this.HeatingRunningCurrent;
			other.OvercurrentProtection = this.OvercurrentProtection;
			other.PhaseSystem = this.PhaseSystem;
			other.IsDiscontinued = this.IsDiscontinued;
			other.LantaliaLinkDecisionType = this.LantaliaLinkDecisionType;
			other.Priority = this.Priority;
			other.ShippedRefrigerant = this.ShippedRefrigerant;
			other.ApplicableRefrigerant = this.ApplicableRefrigerant;
			// NotConnectableIndoorModel has no setter, so the copy's list from its constructor is
			// filled in place.
			foreach (ModelTypes notConnectableIndoorModel in this.NotConnectableIndoorModel)
				other.NotConnectableIndoorModel.Add(notConnectableIndoorModel);

			return other;
		}

		/// <summary>
		/// Any argument that is not an OutdoorCapacity, null included, throws ArgumentException.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (!(obj is OutdoorCapacity))
				throw new ArgumentException("obj");
			return this.CompareTo((OutdoorCapacity)obj);
		}

		public int CompareTo(OutdoorCapacity other)
		{
			if ((object)other == null)
				throw new ArgumentNullException("other");
			// Orders by No alone. CompareTo can therefore return 0 for two items that Equals
			// treats as different.
			return this.No.CompareTo(other.No);
		}

		public override bool Equals(object obj)
		{
			if (!(obj is OutdoorCapacity))
				return false;
			return this.Equals((OutdoorCapacity)obj);
		}

		public bool Equals(OutdoorCapacity other)
		{
			if ((object)other == null)
				return false;

			// Uses & so every comparison runs even after a mismatch. A null string on this
			// instance, or a null list on either side, throws instead of returning false. Lists
			// match only when they hold the same elements in the same order.
			return this.No.Equals(other.No)
				& this.UnitType.Equals(other.UnitType)
				& this.Name.Equals(other.Name)
				& this.CapacityRank.Equals(other.CapacityRank)
				& this.HorsePower.Equals(other.HorsePower)
				& this.CoolingCapacity.Equals(other.CoolingCapacity)
				& this.HeatingCapacity.Equals(other.HeatingCapacity)
				& this.MaxConnection.Equals(other.MaxConnection)
				& this.CombinedModel.SequenceEqual(other.CombinedModel)
				& this.Heater1.Equals(other.Heater1)
				& this.Heater2.Equals(other.Heater2)
				& this.Heater3.Equals(other.Heater3)
				& this.RefrigerantCompensation.Equals(other.RefrigerantCompensation)
				& this.EquationType.Equals(other.EquationType)
				& this.HeatingEquationType.Equals(other.HeatingEquationType)
				& this.Image.Equals(other.Image)
				& this.Metafile.Equals(other.Metafile)
				& this.SetLevel.Equals(other.SetLevel)
				& this.Manufacturer.Equals(other.Manufacturer)
				& this.MinimumCircuit.Equals(other.MinimumCircuit)
				& this.CoolingRunningCurrent.Equals(other.CoolingRunningCurrent)
				& this.HeatingRunningCurrent.Equals(other.HeatingRunningCurrent)
				& this.OvercurrentProtection.Equals(other.OvercurrentProtection)
				& this.PhaseSystem.Equals(other.PhaseSystem)
				& this.IsDiscontinued.Equals(other.IsDiscontinued)
				& this.LantaliaLinkDecisionType.Equals(other.LantaliaLinkDecisionType)
				& this.Priority.Equals(other.Priority)
				& this.NotConnectableIndoorModel.SequenceEqual(other.NotConnectableIndoorModel);
		}

		public override int GetHashCode()
		{
			// XORs the fields that Equals compares, but takes only the counts of the two lists.
			// Equal objects still get equal hashes, because equal sequences always have equal
			// counts.
			return this.No.GetHashCode()
				^ this.UnitType.GetHashCode()
				^ this.Name.GetHashCode()
				^ this.CapacityRank.GetHashCode()
				^ this.HorsePower.GetHashCode()
				^ this.CoolingCapacity.GetHashCode()
				^ this.HeatingCapacity.GetHashCode()
				^ this.MaxConnection.GetHashCode()
				^ this.CombinedModel.Count.GetHashCode()
				^ this.Heater1.GetHashCode()
				^ this.Heater2.GetHashCode()
				^ this.Heater3.GetHashCode()
				^ this.RefrigerantCompensation.GetHashCode()
				^ this.EquationType.GetHashCode()
				^ this.HeatingEquationType.GetHashCode()
				^ this.Image.GetHashCode()
				^ this.Metafile.GetHashCode()
				^ this.SetLevel.GetHashCode()
				^ this.Manufacturer.GetHashCode()
				^ this.MinimumCircuit.GetHashCode()
				^ this.CoolingRunningCurrent.GetHashCode()
				^ this.HeatingRunningCurrent.GetHashCode()
				^ this.OvercurrentProtection.GetHashCode()
				^ this.PhaseSystem.GetHashCode()
				^ this.IsDiscontinued.GetHashCode()
				^ this.LantaliaLinkDecisionType.GetHashCode()
				^ this.Priority.GetHashCode()
				^ this.NotConnectableIndoorModel.Count.GetHashCode();
		}

		/// <summary>
		/// The null test uses ReferenceEquals because writing x == null here would call this
		/// operator again. Two nulls are equal, and null is never equal to a non-null item.
		/// </summary>
		public static bool operator ==(OutdoorCapacity x, OutdoorCapacity y)
		{
			if (Object.ReferenceEquals(x, null))
				return Object.ReferenceEquals(y, null);

			return x.Equals(y);
		}

		public static bool operator !=(OutdoorCapacity x, OutdoorCapacity y)
		{
			// Defined as the exact negation of ==, so the two operators can never disagree.
			return !(x == y);
		}
	}

	#endregion

	#region CapacityCollection

	/// <summary>
	/// 室外機容量コレクション
	/// </summary>
	public class OutdoorCapacityCollection
		: VALRIVIA.Framework.Collections.GenericCollection<OutdoorCapacity>
		, ICloneable
	{
		/// <summary>
		/// 初期容量=0のコレクションを作成します。
		/// </summary>
		public OutdoorCapacityCollection() : base() { }

		/// <summary>
		/// 指定した容量のコレクションを作成します。
		/// </summary>
		/// <param name="capacity"></param>
		public OutdoorCapacityCollection(int capacity) : base(capacity) { }

		public OutdoorCapacityCollection(IEnumerable<OutdoorCapacity> collection) : base(collection)
		{
		}

		public OutdoorCapacityCollection Clone()
		{
			return this.CloneableClone() as OutdoorCapacityCollection;
		}

		object ICloneable.Clone()
		{
			// Each item is copied through OutdoorCapacity.Clone, so the new collection shares no
			// items with this one. An empty collection gives an empty copy.
			OutdoorCapacityCollection result = new OutdoorCapacityCollection();
			foreach (OutdoorCapacity item in this)
				result.Add(item.Clone());
			return result;
		}
	}

	#endregion

	#region OutdoorModel

	/// <summary>
	/// 室外機モデルアイテム
	/// </summary>
	public class OutdoorModel
		: ICloneable
		, IComparable
		, IComparable<OutdoorModel>
		, IEquatable<OutdoorModel>
	{
		private int _no; // 所属No
		private string _name; // 名称
		private string _image; // ビットマップ名
		private string _metafile; // メタファイル名
		/// <summary>
		/// Created once in the constructor and exposed read-only. Clone and the XML serializer fill
		/// this same collection.
		/// </summary>
		private OutdoorCapacityCollection _capacity; // 容量リスト

		/// <summary>
		/// 所属の取得/設定を行います。
		/// </summary>
		[System.Xml.Serialization.XmlAttribute()]
		public int No
		{
			get
			{
				return _no;
			}
			set
			{
				_no = value;
			}
		}

		/// <summary>
		/// 名前の取得/設定を行います。
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		/// <summary>
		/// ビットマップ名の取得/設定を行います。
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
		public string Image
		{
			get
			{
				return _image;
			}
			set
			{
				_image = value;
			}
		}

		/// <summary>
		/// メタファイル名の取得/設定を行います。
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
		public string Metafile
		{
			get
			{
				return _metafile;
			}
			set
			{
				_metafile = value;
			}
		}

		/// <summary>
		/// 容量リストを取得します。
		/// </summary>
		[System.Xml.Serialization.XmlArrayItem(typeof(OutdoorCapacity))]
		public OutdoorCapacityCollection Capacity
		{
			get
			{
				return _capacity;
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public OutdoorModel()
		{
			this._name = String.Empty;
			this._image = String.Empty;
			this._metafile = String.Empty;
			this._capacity = new OutdoorCapacityCollection();
		}

		/// <summary>
		/// 室外機容量番号の空きを取得します。該当するものがない場合は-1を返します。
		/// </summary>
		/// <returns></returns>
		public int GetFreeCapacityNo(ModelCapacityType type)
		{
			// Finds a No for a new capacity inside the type's range. Suppose the limits are 100
			// and 199 and the items are 100, 101, 105 and 250. Then 250 is ignored, the highest
			// in-range number is 105, and 106 is returned.
			int lowerLimit = AbstractCapacity.GetLowerLimitNo(type);
			int upperLimit = AbstractCapacity.GetUpperLimitNo(type);
			// Starting one below the lower limit means that an empty list, or one with no in-range
			// numbers, returns lowerLimit.
			int free = lowerLimit - 1;
			this.Capacity.ForEach(delegate(OutdoorCapacity x)
			{
				// Numbers above upperLimit are skipped. Numbers below lowerLimit cannot raise free
				// past its start, so only in-range numbers move it.
				if (x.No <= upperLimit)
					free = Math.Max(free, x.No);
			});

			// 現在の最大のアイテムが上限に達していなければその次の番号を返す
			if (free < upperLimit)
			{
				// The usual case is one past the highest used number. Gaps below that number are
				// not reused while room remains above it.
				return free + 1;
			}

			// 上限に達していたら下限から空きを探す
			for (int i = lowerLimit; i <= upperLimit; i++)
			{
				int index = this.Capacity.FindIndex(delegate(OutdoorCapacity x) { return x.No == i; });
				if (index < 0)
				{
					return i;
				}
			}

			// Every number from lowerLimit to upperLimit is taken.
			return -1;
		}

		public OutdoorModel Clone()
		{
			return this.CloneableClone() as OutdoorModel;
		}

		object ICloneable.Clone()
		{
			// Capacity has no setter, so the clone's empty collection from its constructor
			// receives a deep copy through AddRange.
			OutdoorModel result = new OutdoorModel()
			{
				No = this.No,
				Name = this.Name,
				Image = this.Image,
				Metafile = this.Metafile
			};
			result.Capacity.AddRange(this.Capacity.Clone());

			return result;
		}

		public int CompareTo(object obj)
		{
			if (!(obj is OutdoorModel))
				throw new ArgumentException("obj");
			return this.CompareTo((OutdoorModel)obj);
		}

		public int CompareTo(OutdoorModel other)
		{
			if ((object)other == null)
				throw new ArgumentNullException("other");
			return this.No.CompareTo(other.No);
		}

		public override bool Equals(object obj)
		{
			if (!(obj is OutdoorModel))
				return false;
			return this.Equals((OutdoorModel)obj);
		}

		public bool Equals(OutdoorModel other)
		{
			if ((object)other == null)
				return false;

			// Capacity is compared with the collection's own Equals, not element by element as
			// OutdoorCapacity does for its lists. Null strings on this instance throw here as
			// well.
			return this.No.Equals(other.No)
				& this.Name.Equals(other.Name)
				& this.Image.Equals(other.Image)
				& this.Metafile.Equals(other.Metafile)
				& this.Capacity.Equals(other.Capacity);
		}

		public override int GetHashCode()
		{
			// Hashes Capacity with the collection's own GetHashCode, to match its use in Equals.
			return this.No.GetHashCode()
				^ this.Name.GetHashCode()
				^ this.Image.GetHashCode()
				^ this.Metafile.GetHashCode()
				^ this.Capacity.GetHashCode();
		}

		public static bool operator ==(OutdoorModel x, OutdoorModel y)
		{
			if (Object.ReferenceEquals(x, null))
				return Object.ReferenceEquals(y, null);

			return x.Equals(y);
		}

		public static bool operator !=(OutdoorModel x, OutdoorModel y)
		{
			return !(x == y);
		}
	}

	#endregion

	#region ModelCollection

	/// <summary>
	/// 室外機モデルコレクション
	/// </summary>
	public class OutdoorModelCollection
		: VALRIVIA.Framework.Collections.GenericCollection<OutdoorModel>
		, ICloneable
	{
		/// <summary>
		/// 初期容量=0のコレクションを作成します。
		/// </summary>
		public OutdoorModelCollection() : base() { }

		/// <summary>
		/// 指定した容量のコレクションを作成します。
		/// </summary>
		/// <param name="capacity"></param>
		public OutdoorModelCollection(int capacity) : base(capacity) { }

		public OutdoorModelCollection(IEnumerable<OutdoorModel> collection) : base(collection)
		{
		}

		public OutdoorModelCollection Clone()
		{
			return this.CloneableClone() as OutdoorModelCollection;
		}

		object ICloneable.Clone()
		{
			OutdoorModelCollection result = new OutdoorModelCollection();
			foreach (OutdoorModel item in this)
				result.Add(item.Clone());
			return result;
		}
	}

	#endregion

	#region 能力計算テーブル

	/// <summary>
	/// Holds a No, two integers and an int array. It orders by No, and cloning copies the array.
	/// </summary>
	public class ParameterTable : System.ICloneable, System.IComparable
	{
		private int _no;
		private int _x1;
		private int _x2;
		private int[] _epc;

		public ParameterTable()
		{
			_no = 0;
			_x1 = 0;
			_x2 = 0;
			// Epc starts as an empty array, not null, so Clone works on a fresh instance.
			_epc = new int[0];
		}

		[System.Xml.Serialization.XmlAttribute()]
		public int No
		{
			get
			{
				return _no;
			}
			set
			{
				_no = value;
			}
		}

		public int X1
		{
			get
			{
				return _x1;
			}
			set
			{
				_x1 = value;
			}
		}

		public int X2
		{
			get
			{
				return _x2;
			}
			set
			{
				_x2 = value;
			}
		}

		public int[] Epc
		{
			get
			{
				return _epc;
			}
			set
			{
				_epc = value;
			}
		}

		public ParameterTable Clone()
		{
			return this.CloneableClone() as ParameterTable;
		}

		object ICloneable.Clone()
		{
			ParameterTable result = new ParameterTable();
			result.No = this.No;
			result.X1 = this.X1;
			result.X2 = this.X2;

			// Copies element by element into a new array so the clone never shares Epc with the
			// source. An empty Epc gives an empty array, and a null Epc throws on Length.
			List<int> epc = new List<int>();
			for (int i = 0; i <= this.Epc.Length - 1; i++)
			{
				epc.Add(this.Epc[i]);
			}
			result.Epc = epc.ToArray();

			return result;
		}

		public int CompareTo(object obj)
		{
			// Returns the difference of the two No values, not just its sign: 5 against 3 gives 2.
			// checked throws OverflowException when the difference leaves the int range, as
			// int.MinValue against 1 does. A null argument throws when No is read, and a wrong
			// type throws at the cast.
			return checked(this.No - ((ParameterTable)obj).No);
		}
	}

	public class ParameterTableCollection : VALRIVIA.Framework.Collections.GenericCollection<ParameterTable>, System.ICloneable
	{
		/// <summary>
		/// 初期容量=0のコレクションを作成します。
		/// </summary>
		public ParameterTableCollection() : base() { }

		/// <summary>
		/// 指定した容量のコレクションを作成します。
		/// </summary>
		/// <param name="capacity"></param>
		public ParameterTableCollection(int capacity) : base(capacity) { }

		public ParameterTableCollection(System.Collections.Generic.IEnumerable<ParameterTable> collection) : base(collection) { }

		public ParameterTableCollection Clone()
		{
			return this.CloneableClone() as ParameterTableCollection;
		}

		object ICloneable.Clone()
		{
			// Clones each table, including its Epc array, so the copy shares nothing with this
			// collection.
			ParameterTableCollection result = new ParameterTableCollection();
			foreach (ParameterTable item in this)
				result.Add(item.Clone());
			return result;
		}
	}

	#endregion

	#region PmvModel

	/// <summary>
	/// PMVモデルアイテム
	/// </summary>
	public class PmvModel
		: IProduct
		, ICloneable
		, IComparable
		, IComparable<PmvModel>
		, IEquatable<PmvModel>
	{
		private int _no;
		/// <summary>
		/// A plain int here, unlike the UnitTypes enum that OutdoorCapacity uses.
		/// </summary>
		private int _unitType;
		private string _name;
		private string _capacityRank;
		private string _image;
		private string _metafile;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public PmvModel()
		{
			// No and UnitType keep their default of 0. The strings start empty so that Equals,
			// GetHashCode and CompareTo can call members on them.
			this._name = String.Empty;
			this._capacityRank = String.Empty;
			this._image = String.Empty;
			this._metafile = String.Empty;
		}

		#region プロパティ

		/// <summary>
		/// Noの取得/設定を行います。
		/// </summary>
		[System.Xml.Serialization.XmlAttribute()]
		public int No
		{
			get
			{
				return _no;
			}
			set
			{
				_no = value;
			}
		}

		/// <summary>
		/// 機種を設定または取得します。
		/// </summary>
		[System.Xml.Serialization.XmlAttribute()]
		public int UnitType
		{
			get
			{
				return _unitType;
			}
			set
			{
				_unitType = value;
			}
		}

		/// <summary>
		/// 機種名の取得/設定を行います。
		/// </summary>
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		/// <summary>
		/// 容量ランクを取得または設定します。
		/// </summary>
		public string CapacityRank
		{
			get { return _capacityRank; }
			set { _capacityRank = value; }
		}

		/// <summary>
		/// ビットマップ名の取得/設定を行います。
		/// </summary>
		public string Image
		{
			get
			{
				return _image;
			}
			set
			{
				_image = value;
			}
		}

		/// <summary>
		/// メタファイル名の取得/設定を行います。
		/// </summary>
		public string Metafile
		{
			get
			{
				return _metafile;
			}
			set
			{
				_metafile = value;
			}
		}

		#endregion

		public PmvModel Clone()
		{
			return this.CloneableClone() as PmvModel;
		}

		object ICloneable.Clone()
		{
			// Every field is a string or an int, so copying the properties is enough for an
			// independent copy.
			return new PmvModel()
			{
				No = this.No,
				UnitType = this.UnitType,
				Name = this.Name,
				CapacityRank = this.CapacityRank,
				Image = this.Image,
				Metafile = this.Metafile
			};
		}

		/// <summary>
		/// Any argument that is not a PmvModel, null included, throws ArgumentException.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (!(obj is PmvModel))
				throw new ArgumentException("obj");
			return this.CompareTo((PmvModel)obj);
		}

		public int CompareTo(PmvModel other)
		{
			if ((object)other == null)
				throw new ArgumentNullException("other");

			// 容量ランクの文字列長が異なる場合は長さで比較
			if (this.CapacityRank.Length != other.CapacityRank.Length)
				return this.CapacityRank.Length.CompareTo(other.CapacityRank.Length);

			// 同じ長さの文字列の比較
			return string.Compare(this.CapacityRank, other.CapacityRank);
		}

		/// <summary>
		/// 各プロパティを参照して等価判定を行います。
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			if (!(obj is PmvModel))
				return false;
			return this.Equals((PmvModel)obj);
		}

		/// <summary>
		/// 各プロパティを参照して等価判定を行います。
		/// </summary>
		/// <param name="other"></param>
		/// <returns></returns>
		public bool Equals(PmvModel other)
		{
			if ((object)other == null)
				return false;

			// Equality needs all six fields to match, but CompareTo looks only at CapacityRank.
			// Two models with the same rank compare as 0 while still being unequal.
			return this.No.Equals(other.No)
				& this.UnitType.Equals(other.UnitType)
				& this.Name.Equals(other.Name)
				& this.CapacityRank.Equals(other.CapacityRank)
				& this.Image.Equals(other.Image)
				& this.Metafile.Equals(other.Metafile);
		}

		public override int GetHashCode()
		{
			// Hashes exactly the six fields that Equals compares, so equal models hash alike.
			return this.No.GetHashCode()
				^ this.UnitType.GetHashCode()
				^ this.Name.GetHashCode()
				^ this.CapacityRank.GetHashCode()
				^ this.Image.GetHashCode()
				^ this.Metafile.GetHashCode();
		}

		/// <summary>
		/// ReferenceEquals avoids calling this operator again. Two nulls are equal, and null is
		/// never equal to an instance.
		/// </summary>
		public static bool operator ==(PmvModel x, PmvModel y)
		{
			if (Object.ReferenceEquals(x, null))
				return Object.ReferenceEquals(y, null);

			return x.Equals(y);
		}

		public static bool operator !=(PmvModel x, PmvModel y)
		{
			return !(x == y);
		}
	}

	#endregion

	#region PmvModelCollection

	/// <summary>
	/// PMVモデルコレクション
	/// </summary>
	public class PmvModelCollection
		: VALRIVIA.Framework.Collections.GenericCollection<PmvModel>
		, ICloneable
	{
		/// <summary>
		/// 初期容量=0のコレクションを作成します。
		/// </summary>
		public PmvModelCollection() : base() { }

		/// <summary>
		/// 指定した容量のコレクションを作成します。
		/// </summary>
		/// <param name="capacity"></param>
		public PmvModelCollection(int capacity) : base(capacity) { }

		public PmvModelCollection(IEnumerable<PmvModel> collection) : base(collection)
		{
		}

		public PmvModelCollection Clone()
		{
			return this.CloneableClone() as PmvModelCollection;
		}

		object ICloneable.Clone()
		{
			// Clones each model into a new collection, keeping the source order.
			PmvModelCollection result = new PmvModelCollection();
			foreach (PmvModel item in this)
				result.Add(item.Clone());
			return result;
		}
	}

	#endregion
}
