/*
 * Describes an indoor model that owns its capacity entries, remote controllers and humidifiers,
 * along with a collection type for models. Option flags are kept in one ModelOptions value and
 * read through three bit-test properties. GetFreeCapacityNo picks the next unused capacity number
 * inside the range that the capacity base class gives for a type. When the top of that range is
 * taken, it searches for a gap instead. Copies are built by adding cloned child collections into
 * the new model's own collections, ordering is by No, and equality compares every stored field.
 */
using System;
using System.Xml.Serialization;

namespace Midarel.Entity
{
    public class IndoorModel : ICloneable, IComparable, IComparable<IndoorModel>, IEquatable<IndoorModel>
    {
        /// <summary>
        /// Strings start empty, and the three child collections are created here and exposed
        /// get-only, so XmlSerializer and callers fill them in place.
        /// </summary>
        public IndoorModel()
        {
            _name = String.Empty;
            _shortName = String.Empty;
            _image = String.Empty;
            _metafile = String.Empty;
            _capacity = new IndoorCapacityCollection();
            _remote = new RemoteControllerCollection();
            _humidifiers = new HumidifierCollection();
        }

        #region private fields

        int _no;
        string _name;
        string _shortName;
        ModelOptions _options;
        string _image;
        string _metafile;
        IndoorCapacityCollection _capacity;
        RemoteControllerCollection _remote;
        HumidifierCollection _humidifiers;

        #endregion

        #region property

        [XmlAttribute]
        public int No
        {
            get => _no;
            set => _no = value;
        }

        public string Name
        {
            get => _name;
            set => _name = value;
        }

        public string ShortName
        {
            get => _shortName;
            set => _shortName = value;
        }

        public ModelOptions Options
        {
            get => _options;
            set => _options = value;
        }

        /// <summary>
        /// Each of these three tests is true only when every bit of its flag is set in Options.
        /// </summary>
        public bool IsConnectablePmv => (_options & ModelOptions.Pmv) == ModelOptions.Pmv;

        public bool IsConnectableHeater => (_options & ModelOptions.Heater) == ModelOptions.Heater;

        public bool IsDuctType => (_options & ModelOptions.Duct) == ModelOptions.Duct;

        public string Image
        {
            get => _image;
            set => _image = value;
        }

        public string Metafile
        {
            get => _metafile;
            set => _metafile = value;
        }

        [XmlArrayItem(typeof(IndoorCapacity))]
        public IndoorCapacityCollection Capacity => _capacity;

        [XmlArrayItem("RemoteControl", typeof(RemoteController))]
        public RemoteControllerCollection Remote => _remote;

        [XmlArrayItem("Humidifier", typeof(HumidifierEntity))]
        public HumidifierCollection Humidifiers => _humidifiers;

        #endregion

        #region method

        /// <summary>
        /// Returns an unused capacity number within the range for the given type, or -1 when the
        /// range is full.
        /// </summary>
        public int GetFreeCapacityNo(ModelCapacityType type)
        {
            int result;
            // The range bounds come from the base class. lastNo starts one below the range, so a
            // model with no entries in it gets the lower bound.
            int rno = AbstractCapacity.GetLowerLimitNo(type);
            int max = AbstractCapacity.GetUpperLimitNo(type);
            int lastNo = rno - 1;
            // Entries above max are ignored. Entries below the range cannot raise lastNo above its
            // starting value.
            Capacity.ForEach(delegate (IndoorCapacity x) {
                if (x.No <= max) {
                    lastNo = Math.Max(lastNo, x.No);
                }
            });
            // Fast path: one past the highest used number. For a range of 100 to 199 with entries
            // 100, 101 and 150, this gives 151, even though 102 is free.
            if ((lastNo < max)) {
                result = (lastNo + 1);
            } else {
                // The top number is in use, so scan upward from the bottom for the first free
                // number. Entries 100 and 199 give 101.
                for (int i = rno, loopTo = max; i <= loopTo; i++) {
                    int no_ = i;
                    if (Capacity.FindIndex(delegate (IndoorCapacity x) {
                        return x.No == no_;
                    }) < 0) {
                        return no_;
                    }
                }

                result = -1;
            }

            return result;
        }

        #endregion

        #region ICloneable

        public IndoorModel Clone()
        {
            return (IndoorModel)this.CloneableClone();
        }

        object ICloneable.Clone()
        {
            var result = new IndoorModel();
            result.No = No;
            result.Name = Name;
            result.ShortName = ShortName;
            result.Options = Options;
            result.Image = Image;
            result.Metafile = Metafile;
            // The capacity collection's Clone copies each entry, so changes to the copy's
            // capacities do not reach the original model.
            result.Capacity.AddRange(Capacity.Clone());
            result.Remote.AddRange(Remote.Clone());
            result.Humidifiers.AddRange(Humidifiers.Clone());

            return result;
        }

        #endregion

        #region IComparable

        public int CompareTo(object obj)
        {
            if (!(obj is IndoorModel)) {
                throw new ArgumentException("obj");
            }

            return CompareTo((IndoorModel)obj);
        }

        #endregion

        #region IComparable<IndoorModel> メンバ

        public int CompareTo(IndoorModel other)
        {
            if (other is null) {
                throw new ArgumentNullException("other");
            }

            // Orders by No alone, so models with the same No compare as 0 whatever their other
            // fields hold.
            return No.CompareTo(other.No);
        }

        #endregion

        #region IEquatable<IndoorModel> メンバ

        public override bool Equals(object obj)
        {
            return obj is IndoorModel && Equals((IndoorModel)obj);
        }

        public bool Equals(IndoorModel other)
        {
            if (other is null) {
                return false;
            }

            // The non-short-circuit & evaluates all comparisons. Name, ShortName, Image and
            // Metafile must be non-null on this object. The collections are compared through their
            // own Equals.
            return No.Equals(other.No) & Name.Equals(other.Name) & ShortName.Equals(other.ShortName) & Options.Equals(other.Options) & Image.Equals(other.Image) & Metafile.Equals(other.Metafile) & Capacity.Equals(other.Capacity) & Remote.Equals(other.Remote) & Humidifiers.Equals(other.Humidifiers);
        }

        public override int GetHashCode()
        {
            return No.GetHashCode() ^ Name.GetHashCode() ^ ShortName.GetHashCode() ^ Options.GetHashCode() ^ Image.GetHashCode() ^ Metafile.GetHashCode() ^ Capacity.GetHashCode() ^ Remote.GetHashCode() ^ Humidifiers.GetHashCode();
        }

        public static bool operator ==(IndoorModel x, IndoorModel y)
        {
            // Two nulls are equal and null never equals a model. Otherwise the result comes from
            // Equals(IndoorModel).
            return ReferenceEquals(x, null) ? ReferenceEquals(y, null) : x.Equals(y);
        }

        public static bool operator !=(IndoorModel x, IndoorModel y)
        {
            return !(x == y);
        }

        #endregion
    }

    #region IndoorModelCollection class

    /// <summary>
    /// Its explicit Clone adds a Clone of each model, so each copied model has its own capacity
    /// entries.
    /// </summary>
    public class IndoorModelCollection : VALRIVIA.Framework.Collections.GenericCollection<IndoorModel>, ICloneable
    {
        public IndoorModelCollection()
        {
        }

        public IndoorModelCollection(int capacity)
            : base(capacity)
        {
        }

        public IndoorModelCollection(System.Collections.Generic.IEnumerable<IndoorModel> collection)
            : base(collection)
        {
        }

        public new IndoorModelCollection Clone()
        {
            return (IndoorModelCollection)this.CloneableClone();
        }

        object ICloneable.Clone()
        {
            var result = new IndoorModelCollection();
            foreach (IndoorModel item in this)
                result.Add(item.Clone());

            return result;
        }
    }

    #endregion
}
