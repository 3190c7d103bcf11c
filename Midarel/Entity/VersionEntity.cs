/*
 * Maps a system type and a version pattern to a path. Equality and the hash use all three values,
 * while ordering uses only Path, so two unequal entries can still compare as 0.
 */
namespace Midarel.Entity
{
    using System;

    public class VersionEntity : ICloneable, IComparable, IComparable<VersionEntity>, IEquatable<VersionEntity>
    {
        private SystemTypes _systemType;
        private string _pattern;
        private string _path;

        public VersionEntity()
        {
            this._systemType = SystemTypes.None;
            this._pattern = string.Empty;
            this._path = string.Empty;
        }

        public VersionEntity Clone()
        {
            return (VersionEntity) ((ICloneable) this).Clone();
        }

        /// <summary>
        /// The copy carries SystemType, Pattern and Path.
        /// </summary>
        object ICloneable.Clone()
        {
            VersionEntity entity = new VersionEntity {
                SystemType = this._systemType,
                Pattern = this._pattern,
                Path = this._path
            };
            return entity;
        }

        /// <summary>
        /// An obj of another type throws InvalidCastException; a null obj casts to null and then
        /// throws ArgumentNullException in the typed overload.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((VersionEntity) obj);
        }

        public int CompareTo(VersionEntity other)
        {
            if (object.ReferenceEquals(other, null))
            {
                throw new ArgumentNullException("other");
            }
            // string.CompareTo is culture-sensitive. A null Path on this entry throws
            // NullReferenceException, while a null Path on other makes other sort first.
            return this.Path.CompareTo(other.Path);
        }

        public override bool Equals(object obj)
        {
            // The as-cast yields null for null or any other type, so those return false without
            // calling the typed Equals.
            return ((obj as VersionEntity) is VersionEntity) && this.Equals((VersionEntity) obj);
        }

        public bool Equals(VersionEntity other)
        {
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }
            // The non-short-circuit & evaluates all three comparisons. Strings are compared
            // ordinally, and a null Pattern or Path on this entry throws.
            return (this.SystemType.Equals(other.SystemType) & (this.Pattern.Equals(other.Pattern) & this.Path.Equals(other.Path)));
        }

        public override int GetHashCode()
        {
            // XOR of the three hashes, taken from the same members as Equals, so equal entries
            // hash alike.
            return (int) ((this.SystemType.GetHashCode() ^ this.Pattern.GetHashCode()) ^ this.Path.GetHashCode());
        }

        public static bool operator ==(VersionEntity x, VersionEntity y)
        {
            // Two null references are equal; a null and a non-null are not, since Equals returns
            // false for null.
            if (object.ReferenceEquals(x, null))
            {
                return object.ReferenceEquals(y, null);
            }
            return x.Equals(y);
        }

        public static bool operator !=(VersionEntity x, VersionEntity y)
        {
            return !(x == y);
        }

        public string Pattern
        {
            get
            {
                return this._pattern;
            }
            set
            {
                this._pattern = value;
            }
        }

        public string Path
        {
            get
            {
                return this._path;
            }
            set
            {
                this._path = value;
            }
        }

        public SystemTypes SystemType
        {
            get
            {
                return this._systemType;
            }
            set
            {
                this._systemType = value;
            }
        }
    }
}
