/*
 * Holds one indoor-unit capacity entry that is read from and written to XML, plus a collection
 * type that copies its entries deeply. Most properties simply wrap a field. DevelopmentNo and
 * SequenceNo are parsed from Name with regular expressions, and the result is cached until Name
 * changes. ManagementNo and the four Is...Model flags are worked out again from UnitType or No on
 * every read. Equality compares the stored properties one by one, while ordering looks only at No.
 * Copies are built field by field in the explicit ICloneable.Clone, and the two string lists are
 * copied into new lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using VALRIVIA.Framework.Collections;

namespace Midarel.Entity
{
    public class IndoorCapacity : AbstractCapacity, IProduct, ICloneable, IComparable, IComparable<IndoorCapacity>, IEquatable<IndoorCapacity>
    {
        /// <summary>
        /// Gives every string an empty value and both lists a new empty list, so Equals,
        /// GetHashCode and Clone, which call members on them, meet no null on a new object. These
        /// starting values match the DefaultValue attributes, so a property that XmlSerializer left
        /// out because it held its default reads back as the same value.
        /// </summary>
        public IndoorCapacity()
        {
            _no = 0;
            _unitType = UnitTypes.None;
            _name = String.Empty;
            _outdoorNo = 0;
            _combinedModel = new List<string>();
            _capacityRank = String.Empty;
            _image = String.Empty;
            _metafile = String.Empty;
            _operationMode = new List<string>();
            _customType = CustomTypes.None;
            _customCombination = CustomCombinations.None;
            _minimumCircuit = 0;
            _runningCurrent = 0;
            _OvercurrentProtection = 0;
            LantaliaLinkDecisionType = LantaliaLinkDecisionType.None;
            Priority = 0;
            Manufacturer = "";
        }

        #region private fields

        int _no;
        /// <summary>
        /// Caches for DevelopmentNo and SequenceNo. Null means the value has not yet been parsed
        /// from the current Name, and the Name setter puts both back to null.
        /// </summary>
        int? _developmentNo;
        int? _sequenceNo;
        UnitTypes _unitType;
        string _name;
        int _outdoorNo;
        List<string> _combinedModel;
        string _capacityRank;
        double _horsePower;
        double _powerConsumption;
        double _fanMotorCapacity;
        double _heaterCapacity;
        double _heaterPowerConsumption;
        double _coolingCapacity;
        double _sensibleCapacity;
        double _heatingCapacity;
        int _airFlowVolume;
        string _image;
        string _metafile;
        List<string> _operationMode;
        double _maxTemperature;
        double _minTemperature;
        CustomTypes _customType;
        CustomCombinations _customCombination;
        double _minimumCircuit;
        double _runningCurrent;
        string _Manufacturer;
        double _OvercurrentProtection;
        double _RefrigerantCompensation;
        /// <summary>
        /// Null is a third state alongside true and false, and Equals and GetHashCode treat it as
        /// its own value.
        /// </summary>
        bool? _IsConnectableToPmv;
        LantaliaLinkDecisionType _LantaliaLinkDecisionType;
        int _Priority;
        bool _IsDiscontinued;

        #endregion

        #region properties

        [XmlAttribute]
        public int No
        {
            get => _no;
            set => _no = value;
        }

        /// <summary>
        /// Parsed from Name on the first read and then cached. Name must not be null when this is
        /// read, because Name.Contains would throw. The regex is built on each cache miss.
        /// </summary>
        public int DevelopmentNo
        {
            get
            {
                if (!_developmentNo.HasValue) {
                    // If the name contains "---", the pattern takes the one digit right after some
                    // character followed by "---", so "AB---7" gives 7. Otherwise the greedy ".*"
                    // leaves the last run of three digits, and the group is its third digit, so
                    // "AB1234C" gives 4, while "AB12X" does not match and gives -1.
                    string pattern = (Name.Contains("---") ? ".---(?<NO>\\d)" : ".*\\d{2}(?<NO>\\d)");
                    Regex rx = new(pattern, RegexOptions.Compiled | RegexOptions.CultureInvariant);
                    Match match = rx.Match(Name);
                    if (match.Success) {
                        // The group holds a single digit character, parsed as digits only under
                        // the invariant culture.
                        _developmentNo = Int32.Parse(match.Result("${NO}"), System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture);
                    } else {
                        // -1 marks a name with no development digit. It is cached like a real
                        // value, so the regex does not run again until Name changes.
                        _developmentNo = -1;
                    }
                }

                return _developmentNo.Value;
            }
        }

        public int SequenceNo
        {
            get
            {
                // Like DevelopmentNo, this is computed once per Name and needs Name to be
                // non-null.
                if (!_sequenceNo.HasValue) {
                    // Names containing "---" are given no sequence number and cache -1.
                    if (Name.Contains("---")) {
                        _sequenceNo = -1;
                    } else {
                        // First attempt: the digits after a hyphen at the very end of the name, so
                        // "ABC123-45" gives 45.
                        Regex rx = new("-(?<NO>\\d{1,})$", RegexOptions.Compiled | RegexOptions.CultureInvariant);
                        var match = rx.Match(_name);
                        if (!match.Success) {
                            // Fallback, not anchored: three digits, then word characters, then
                            // digits. The greedy \w+ keeps as much as it can, so the group is
                            // usually a single last digit. "ABC123X78" gives 8, and "AB1234"
                            // leaves too few characters after its three digits and gives -1.
                            rx = new(".*\\d{3}\\w+(?<NO>\\d{1,})", RegexOptions.Compiled | RegexOptions.CultureInvariant);
                            match = rx.Match(_name);
                        }

                        if (match.Success) {
                            // Parsed the same way as DevelopmentNo, with digits only and the
                            // invariant culture.
                            _sequenceNo = Int32.Parse(match.Result("${NO}"), System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture);
                        } else {
                            _sequenceNo = -1;
                        }
                    }
                }

                return _sequenceNo.Value;
            }
        }

        [XmlAttribute]
        public UnitTypes UnitType
        {
            get => _unitType;
            set => _unitType = value;
        }

        /// <summary>
        /// Worked out from No by the base class on every read, so changing No also changes this and
        /// the four Is...Model flags.
        /// </summary>
        public override ModelCapacityType CapacityType => GetCapacityType(No);

        public string Name
        {
            get => _name;
            set
            {
                // The ordinal comparison treats null as empty, so the caches are reset only on a
                // real change. Setting null over an empty name, or an empty string over a null
                // one, counts as no change and leaves the field as it was.
                if (String.CompareOrdinal(_name ?? String.Empty, value ?? String.Empty) != 0) {
                    _name = value;
                    _developmentNo = null;
                    _sequenceNo = null;
                }
            }
        }

        [System.ComponentModel.DefaultValue(0)]
        public int OutdoorNo
        {
            get => _outdoorNo;
            set => _outdoorNo = value;
        }

        /// <summary>
        /// Get-only list. XmlSerializer and callers fill this same list in place. Equals compares
        /// it element by element in order, and the hash uses only its Count.
        /// </summary>
        [XmlArrayItem(typeof(string))]
        public List<string> CombinedModel => _combinedModel;

        public string CapacityRank
        {
            get => _capacityRank;
            set => _capacityRank = value;
        }

        public double HorsePower
        {
            get => _horsePower;
            set => _horsePower = value;
        }

        public double PowerConsumption
        {
            get => _powerConsumption;
            set => _powerConsumption = value;
        }

        public double FanMotorCapacity
        {
            get => _fanMotorCapacity;
            set => _fanMotorCapacity = value;
        }

        public double HeaterCapacity
        {
            get => _heaterCapacity;
            set => _heaterCapacity = value;
        }

        public double HeaterPowerConsumption
        {
            get => _heaterPowerConsumption;
            set => _heaterPowerConsumption = value;
        }

        public double CoolingCapacity
        {
            get => _coolingCapacity;
            set => _coolingCapacity = value;
        }

        public double SensibleCapacity
        {
            get => _sensibleCapacity;
            set => _sensibleCapacity = value;
        }

        public double HeatingCapacity
        {
            get => _heatingCapacity;
            set => _heatingCapacity = value;
        }

        public int AirFlowVolume
        {
            get => _airFlowVolume;
            set => _airFlowVolume = value;
        }

        /// <summary>
        /// Gives 0x0F88 only when UnitType has every bit of DI_SDI set, and 0x0F01 in every other
        /// case. The starting 0xFFFF is replaced on both branches.
        /// </summary>
        public int ManagementNo
        {
            get
            {
                int result = 0xFFFF;
                UnitTypes unit_ = UnitType & UnitTypes.DI_SDI;
                if ((unit_ == UnitTypes.DI_SDI)) {
                    result = 0x0F88;
                } else {
                    result = 0x0F01;
                }

                return result;
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string Image
        {
            get => _image;
            set => _image = value;
        }

        [System.ComponentModel.DefaultValue("")]
        public string Metafile
        {
            get => _metafile;
            set => _metafile = value;
        }

        /// <summary>
        /// Get-only like CombinedModel: filled in place, compared in order by Equals, and copied
        /// item by item by Clone.
        /// </summary>
        [XmlArrayItem(typeof(string))]
        public List<string> OperationMode => _operationMode;

        [System.ComponentModel.DefaultValue(0d)]
        public double MaxTemperature
        {
            get => _maxTemperature;
            set => _maxTemperature = value;
        }

        [System.ComponentModel.DefaultValue(0d)]
        public double MinTemperature
        {
            get => _minTemperature;
            set => _minTemperature = value;
        }

        [System.ComponentModel.DefaultValue(0)]
        public CustomTypes CustomType
        {
            get => _customType;
            set => _customType = value;
        }

        [System.ComponentModel.DefaultValue(0)]
        public CustomCombinations CustomCombination
        {
            get => _customCombination;
            set => _customCombination = value;
        }

        [System.ComponentModel.DefaultValue("")]
        public string Manufacturer
        {
            get => _Manufacturer;
            set => _Manufacturer = value;
        }

        [System.ComponentModel.DefaultValue(0d)]
        public double MinimumCircuit
        {
            get => _minimumCircuit;
            set => _minimumCircuit = value;
        }

        [System.ComponentModel.DefaultValue(0d)]
        public double RunningCurrent
        {
            get => _runningCurrent;
            set => _runningCurrent = value;
        }

        [System.ComponentModel.DefaultValue(0d)]
        public double OvercurrentProtection
        {
            get => _OvercurrentProtection;
            set => _OvercurrentProtection = value;
        }

        [System.ComponentModel.DefaultValue(0d)]
        public double RefrigerantCompensation
        {
            get => _RefrigerantCompensation;
            set => _RefrigerantCompensation = value;
        }

        public bool? IsConnectableToPmv
        {
            get => _IsConnectableToPmv;
            set => _IsConnectableToPmv = value;
        }

        [System.ComponentModel.DefaultValue(typeof(LantaliaLinkDecisionType), "None")]
        public LantaliaLinkDecisionType LantaliaLinkDecisionType
        {
            get => _LantaliaLinkDecisionType;
            set => _LantaliaLinkDecisionType = value;
        }

        /// <summary>
        /// 所属する室内機機種。XML には書かず、機種から能力を取り出すとき（GetIndoorModel）に設定します。
        /// </summary>
        [XmlIgnore]
        public ModelTypes ModelType { get; set; }

        [System.ComponentModel.DefaultValue(0)]
        public int Priority
        {
            get => _Priority;
            set => _Priority = value;
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool IsDiscontinued
        {
            get => _IsDiscontinued;
            set => _IsDiscontinued = value;
        }

        #endregion

        #region property

        /// <summary>
        /// Each flag works out CapacityType again from No on every read, so no flag goes stale
        /// after No is changed.
        /// </summary>
        public override bool IsStandardModel => CapacityType == ModelCapacityType.Standard;

        public override bool IsUserModel => CapacityType == ModelCapacityType.User;

        public override bool IsGeneralModel => CapacityType == ModelCapacityType.General;

        public override bool IsCapacityModel => CapacityType == ModelCapacityType.Capacity;

        #endregion

        #region overrides

        public override string ToString()
        {
            return Name;
        }

        #endregion

        #region ICloneable

        /// <summary>
        /// Returns the result of CloneableClone cast to IndoorCapacity. An object of any other type
        /// there throws InvalidCastException. The field-by-field copy is in the explicit
        /// ICloneable.Clone below.
        /// </summary>
        public new IndoorCapacity Clone()
        {
            return (IndoorCapacity)this.CloneableClone();
        }

        object ICloneable.Clone()
        {
            // Starts from the constructor's defaults, so the copy's lists are new, and the items
            // are added to them instead of the lists being shared. Because Name is set through its
            // setter, the copy's DevelopmentNo and SequenceNo start uncached and are parsed again
            // on first read.
            var result = new IndoorCapacity();
            result.No = No;
            result.UnitType = UnitType;
            result.Name = Name;
            result.OutdoorNo = OutdoorNo;
            foreach (string item in CombinedModel)
                result.CombinedModel.Add(item);
            result.CapacityRank = CapacityRank;
            result.HorsePower = HorsePower;
            result.PowerConsumption = PowerConsumption;
            result.FanMotorCapacity = FanMotorCapacity;
            result.HeaterCapacity = HeaterCapacity;
            result.HeaterPowerConsumption = HeaterPowerConsumption;
            result.CoolingCapacity = CoolingCapacity;
            result.SensibleCapacity = SensibleCapacity;
            result.HeatingCapacity = HeatingCapacity;
            result.AirFlowVolume = AirFlowVolume;
            result.Image = Image;
            result.Metafile = Metafile;
            foreach (string item in OperationMode)
                result.OperationMode.Add(item);
            result.MaxTemperature = MaxTemperature;
            result.MinTemperature = MinTemperature;
            result.CustomType = CustomType;
            result.CustomCombination = CustomCombination;
            result.Manufacturer = Manufacturer;
            result.MinimumCircuit = MinimumCircuit;
            result.RunningCurrent = RunningCurrent;
            result.OvercurrentProtection = OvercurrentProtection;
            result.RefrigerantCompensation = RefrigerantCompensation;
            result.IsConnectableToPmv = IsConnectableToPmv;
            result.LantaliaLinkDecisionType = LantaliaLinkDecisionType;
            result.Priority = Priority;
            result.IsDiscontinued = IsDiscontinued;

            return result;
        }

        #endregion

        #region IComparable

        /// <summary>
        /// Anything that is not an IndoorCapacity, null included, throws ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (!(obj is IndoorCapacity)) {
                throw new ArgumentException("obj");
            }

            return CompareTo((IndoorCapacity)obj);
        }

        #endregion

        #region IComparable<IndoorCapacity> メンバ

        public int CompareTo(IndoorCapacity other)
        {
            if (other is null) {
                throw new ArgumentNullException("other");
            }

            // Orders by No alone, so two entries with the same No compare as 0 even when Equals
            // returns false for them.
            return No.CompareTo(other.No);
        }

        #endregion

        #region IEquatable<IndoorCapacity> メンバ

        public override bool Equals(object obj)
        {
            return obj is IndoorCapacity && Equals((IndoorCapacity)obj);
        }

        public bool Equals(IndoorCapacity other)
        {
            if (other is null) {
                return false;
            }

            // The non-short-circuit & evaluates every comparison. Name, CapacityRank, Image and
            // Metafile must be non-null on this object or Equals throws, and both lists must hold
            // the same items in the same order.
            return No.Equals(other.No) & UnitType.Equals(other.UnitType) & Name.Equals(other.Name) & OutdoorNo.Equals(other.OutdoorNo) & CombinedModel.SequenceEqual(other.CombinedModel) & CapacityRank.Equals(other.CapacityRank) & HorsePower.Equals(other.HorsePower) & PowerConsumption.Equals(other.PowerConsumption) & FanMotorCapacity.Equals(other.FanMotorCapacity) & HeaterCapacity.Equals(other.HeaterCapacity) & HeaterPowerConsumption.Equals(other.HeaterPowerConsumption) & CoolingCapacity.Equals(other.CoolingCapacity) & SensibleCapacity.Equals(other.SensibleCapacity) & HeatingCapacity.Equals(other.HeatingCapacity) & AirFlowVolume.Equals(other.AirFlowVolume) & Image.Equals(other.Image) & Metafile.Equals(other.Metafile) & OperationMode.SequenceEqual(other.OperationMode) & MaxTemperature.Equals(other.MaxTemperature) & MinTemperature.Equals(other.MinTemperature) & CustomType.Equals(other.CustomType) & CustomCombination.Equals(other.CustomCombination) & MinimumCircuit.Equals(other.MinimumCircuit) & RunningCurrent.Equals(other.RunningCurrent) & OvercurrentProtection.Equals(other.OvercurrentProtection) & RefrigerantCompensation.Equals(other.RefrigerantCompensation) & IsConnectableToPmv.Equals(other.IsConnectableToPmv) & LantaliaLinkDecisionType.Equals(other.LantaliaLinkDecisionType) & Priority.Equals(other.Priority) & IsDiscontinued.Equals(other.IsDiscontinued);
        }

        public override int GetHashCode()
        {
            // Each list adds only its Count, so two lists with the same contents hash alike. Every
            // part can be changed, so changing a property after the object is stored as a hash set
            // member or dictionary key moves its hash. The strings used here must be non-null.
            return No.GetHashCode() ^ UnitType.GetHashCode() ^ Name.GetHashCode() ^ OutdoorNo.GetHashCode() ^ CombinedModel.Count.GetHashCode() ^ CapacityRank.GetHashCode() ^ HorsePower.GetHashCode() ^ PowerConsumption.GetHashCode() ^ FanMotorCapacity.GetHashCode() ^ HeaterCapacity.GetHashCode() ^ HeaterPowerConsumption.GetHashCode() ^ CoolingCapacity.GetHashCode() ^ SensibleCapacity.GetHashCode() ^ HeatingCapacity.GetHashCode() ^ AirFlowVolume.GetHashCode() ^ Image.GetHashCode() ^ Metafile.GetHashCode() ^ OperationMode.Count.GetHashCode() ^ MaxTemperature.GetHashCode() ^ MinTemperature.GetHashCode() ^ CustomType.GetHashCode() ^ CustomCombination.GetHashCode() ^ Manufacturer.GetHashCode() ^ MinimumCircuit.GetHashCode() ^ RunningCurrent.GetHashCode() ^ OvercurrentProtection.GetHashCode() ^ RefrigerantCompensation.GetHashCode() ^ IsConnectableToPmv.GetHashCode() ^ LantaliaLinkDecisionType.GetHashCode() ^ Priority.GetHashCode() ^ IsDiscontinued.GetHashCode();
        }

        public static bool operator ==(IndoorCapacity x, IndoorCapacity y)
        {
            // Two nulls are equal and null never equals an object. Otherwise the result comes from
            // Equals(IndoorCapacity).
            return ReferenceEquals(x, null) ? ReferenceEquals(y, null) : x.Equals(y);
        }

        public static bool operator !=(IndoorCapacity x, IndoorCapacity y)
        {
            return !(x == y);
        }

        #endregion
    }

    #region IndoorCapacityCollection class

    /// <summary>
    /// Its explicit Clone copies each entry through IndoorCapacity.Clone, so the copy shares no
    /// IndoorCapacity objects with the original.
    /// </summary>
    public class IndoorCapacityCollection : GenericCollection<IndoorCapacity>, ICloneable
    {
        public IndoorCapacityCollection()
        {
        }

        public IndoorCapacityCollection(int capacity)
            : base(capacity)
        {
        }

        public IndoorCapacityCollection(IEnumerable<IndoorCapacity> collection)
            : base(collection)
        {
        }

        public new IndoorCapacityCollection Clone()
        {
            return (IndoorCapacityCollection)this.CloneableClone();
        }

        object ICloneable.Clone()
        {
            var result = new IndoorCapacityCollection();
            foreach (IndoorCapacity item in this)
                result.Add(item.Clone());

            return result;
        }
    }

    #endregion
}
