/*
 * Describes a humidifier item by number, name, image and metafile names, plus a list of
 * capacity-rank strings. Ordering uses No alone, while equality compares every field, including
 * the rank list element by element. Clone copies the fields and copies the rank strings into a new
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Midarel.Entity {

    public class HumidifierEntity : IProduct, ICloneable, IComparable, IComparable<HumidifierEntity>, IEquatable<HumidifierEntity> {

        #region FIELDs
        private int _no;
        private string _name;
        private string _image;
        private string _metafile;
        /// <summary>
        /// Created in the constructor and exposed only through a getter, so callers edit the list
        /// in place rather than replacing it.
        /// </summary>
        private List<string> _capacityRank;
        #endregion

        #region PROPERTies
        [XmlAttribute]
        public int No {
            get {
                return this._no;
            }
            set {
                this._no = value;
            }
        }

        public string Name {
            get {
                return this._name;
            }
            set {
                this._name = value;
            }
        }

        public string Image {
            get {
                return this._image;
            }
            set {
                this._image = value;
            }
        }

        public string Metafile {
            get {
                return this._metafile;
            }
            set {
                this._metafile = value;
            }
        }

        public List<string> CapacityRank {
            get {
                return this._capacityRank;
            }
        }
        #endregion

        #region CONSTRUCTORs

        /// <summary>
        /// Strings start empty and the list is created here so Equals and GetHashCode can call
        /// methods on them for a freshly constructed instance.
        /// </summary>
        public HumidifierEntity() {

            // 文字列を初期化
            this._name = string.Empty;
            this._image = string.Empty;
            this._metafile = string.Empty;

            // コレクションを初期化
            this._capacityRank = new List<string>();
        }
        #endregion

        #region METHODs

        public HumidifierEntity Clone() {
            return (HumidifierEntity)((ICloneable)this).Clone();
        }

        object ICloneable.Clone() {
            HumidifierEntity ret = new HumidifierEntity();

            ret.No = this.No;
            ret.Name = this.Name;
            ret.Image = this.Image;
            ret.Metafile = this.Metafile;

            // Copies the strings into the clone's own list, so later additions or removals on
            // either list do not affect the other.
            foreach (string i in this.CapacityRank) {
                ret.CapacityRank.Add(i);
            }

            return ret;
        }

        public int CompareTo(object obj) {
            if ((!(obj is HumidifierEntity))) {
                throw new ArgumentException("obj");
            }
            return this.CompareTo((HumidifierEntity)obj);
        }

        public int CompareTo(HumidifierEntity other) {
            if ((other == null)) {
                throw new ArgumentNullException("other");
            }

            // Orders by No through checked subtraction: No 2 against No 5 gives -3, and a
            // difference outside the int range throws OverflowException.
            return checked(this.No - other.No);
        }

        public override bool Equals(object obj) {
            if ((!(obj is HumidifierEntity))) {
                return false;
            }

            return this.Equals((HumidifierEntity)obj);
        }

        public bool Equals(HumidifierEntity other) {
            if ((other == null)) {
                return false;
            }

            // The lists must hold the same strings in the same order; SequenceEqual uses the
            // default string equality.
            return
              this.No.Equals(other.No) &&
              this.Name.Equals(other.Name) &&
              this.Image.Equals(other.Image) &&
              this.Metafile.Equals(other.Metafile) &&
              this.CapacityRank.SequenceEqual(other.CapacityRank);
        }

        public override int GetHashCode() {
            // Only the list's Count enters the hash, which keeps it consistent with Equals, since
            // equal sequences always have equal counts.
            return
              this.No.GetHashCode() &
              this.Name.GetHashCode() &
              this.Image.GetHashCode() &
              this.Metafile.GetHashCode() &
              this.CapacityRank.Count.GetHashCode();
        }

        public static bool operator ==(HumidifierEntity x, HumidifierEntity y) {
            // Null equals only null; otherwise the typed Equals decides.
            if (object.ReferenceEquals(x, null)) {
                return object.ReferenceEquals(y, null);
            }

            return x.Equals(y);
        }

        public static bool operator !=(HumidifierEntity x, HumidifierEntity y) {
            return !(x == y);
        }
        #endregion
    }
}
