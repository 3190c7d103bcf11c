/*
 * Describes a joint model with a number, an integer unit type, Branch and Pipe values, and minimum
 * and maximum outdoor power and horsepower, plus a collection type whose clone copies each joint.
 * Every property is a plain field wrapper. Image and Metafile start empty and are left out of XML
 * while they stay empty. Ordering subtracts No values in a checked context, and equality and
 * hashing cover every field.
 */
using System;
using System.Xml.Serialization;

namespace Midarel.Entity
{
    public class JointModel : IProduct, ICloneable, IComparable, IComparable<JointModel>, IEquatable<JointModel>
    {
        /// <summary>
        /// Only the strings need setting, so that Equals and GetHashCode, which call members on
        /// them, do not meet null. The numeric fields start at zero.
        /// </summary>
        public JointModel()
        {
            _name = String.Empty;
            _image = String.Empty;
            _metafile = String.Empty;
        }

        #region private fields

        int _no;
        int _unitType;
        string _name;
        int _branch;
        int _pipe;
        double _minOutdoorPower;
        double _maxOutdoorPower;
        double _minHorsePower;
        double _maxHorsePower;
        string _image;
        string _metafile;

        #endregion

        #region property

        [XmlAttribute]
        public int No
        {
            get => _no;
            set => _no = value;
        }

        /// <summary>
        /// Unlike IndoorCapacity, the unit type here is a plain int, written as an XML attribute.
        /// </summary>
        [XmlAttribute]
        public int UnitType
        {
            get => _unitType;
            set => _unitType = value;
        }

        public string Name
        {
            get => _name;
            set => _name = value;
        }

        public int Branch
        {
            get => _branch;
            set => _branch = value;
        }

        public int Pipe
        {
            get => _pipe;
            set => _pipe = value;
        }

        public double MinOutdoorPower
        {
            get => _minOutdoorPower;
            set => _minOutdoorPower = value;
        }

        public double MaxOutdoorPower
        {
            get => _maxOutdoorPower;
            set => _maxOutdoorPower = value;
        }

        public double MinHorsePower
        {
            get => _minHorsePower;
            set => _minHorsePower = value;
        }

        public double MaxHorsePower
        {
            get => _maxHorsePower;
            set => _maxHorsePower = value;
        }

        /// <summary>
        /// DefaultValue("") together with the constructor's empty string means XmlSerializer leaves
        /// out an empty Image and reads it back as empty.
        /// </summary>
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

        #endregion

        #region ICloneable

        public JointModel Clone()
        {
            return (JointModel)this.CloneableClone();
        }

        object ICloneable.Clone()
        {
            // Every field is a value type or a string assigned directly, so the copy has no
            // mutable state shared with the original.
            var result = new JointModel();
            result.No = No;
            result.UnitType = UnitType;
            result.Name = Name;
            result.Branch = Branch;
            result.Pipe = Pipe;
            result.MinOutdoorPower = MinOutdoorPower;
            result.MaxOutdoorPower = MaxOutdoorPower;
            result.MinHorsePower = MinHorsePower;
            result.MaxHorsePower = MaxHorsePower;
            result.Image = Image;
            result.Metafile = Metafile;

            return result;
        }

        #endregion

        #region IComparable

        public int CompareTo(object obj)
        {
            // Anything that is not a JointModel, null included, throws ArgumentException.
            if (!(obj is JointModel)) {
                throw new ArgumentException("obj");
            }

            return CompareTo((JointModel)obj);
        }

        #endregion

        #region IComparable<JointModel> メンバ

        public int CompareTo(JointModel other)
        {
            if (other is null) {
                throw new ArgumentNullException("other");
            }

            // Returns the signed difference, not just its sign, so 7 against 3 gives 4. A
            // difference that does not fit in an int, such as No equal to int.MinValue against 1,
            // throws OverflowException instead of wrapping around.
            return checked(No - other.No);
        }

        #endregion

        #region IEquatable<JointModel> メンバ

        public override bool Equals(object obj)
        {
            return obj is JointModel && Equals((JointModel)obj);
        }

        public bool Equals(JointModel other)
        {
            if (other is null) {
                return false;
            }

            // The non-short-circuit & evaluates every comparison. Name, Image and Metafile must be
            // non-null on this object or Equals throws.
            return No.Equals(other.No) & UnitType.Equals(other.UnitType) & Name.Equals(other.Name) & Branch.Equals(other.Branch) & Pipe.Equals(other.Pipe) & MinOutdoorPower.Equals(other.MinOutdoorPower) & MaxOutdoorPower.Equals(other.MaxOutdoorPower) & MinHorsePower.Equals(other.MinHorsePower) & MaxHorsePower.Equals(other.MaxHorsePower) & Image.Equals(other.Image) & Metafile.Equals(other.Metafile);
        }

        public override int GetHashCode()
        {
            // Built from the same fields that Equals compares, so equal joints hash alike. The
            // fields can be changed, so the hash moves if a property changes after the object is
            // stored as a key.
            return No.GetHashCode() ^ UnitType.GetHashCode() ^ Name.GetHashCode() ^ Branch.GetHashCode() ^ Pipe.GetHashCode() ^ MinOutdoorPower.GetHashCode() ^ MaxOutdoorPower.GetHashCode() ^ MinHorsePower.GetHashCode() ^ MaxHorsePower.GetHashCode() ^ Image.GetHashCode() ^ Metafile.GetHashCode();
        }

        public static bool operator ==(JointModel x, JointModel y)
        {
            // Two nulls are equal and null never equals a joint. Otherwise the result comes from
            // Equals(JointModel).
            return ReferenceEquals(x, null) ? ReferenceEquals(y, null) : x.Equals(y);
        }

        public static bool operator !=(JointModel x, JointModel y)
        {
            return !(x == y);
        }

        #endregion
    }

    #region JointModelCollection class

    /// <summary>
    /// Its explicit Clone adds a Clone of each joint, so the copy shares no JointModel objects with
    /// the original.
    /// </summary>
    public class JointModelCollection : VALRIVIA.Framework.Collections.GenericCollection<JointModel>, ICloneable
    {
        public JointModelCollection()
        {
        }

        public JointModelCollection(int capacity)
            : base(capacity)
        {
        }

        public JointModelCollection(System.Collections.Generic.IEnumerable<JointModel> collection)
            : base(collection)
        {
        }

        public new JointModelCollection Clone()
        {
            return (JointModelCollection)this.CloneableClone();
        }

        object ICloneable.Clone()
        {
            var result = new JointModelCollection();
            foreach (JointModel item in this)
                result.Add(item.Clone());

            return result;
        }
    }

    #endregion
}
