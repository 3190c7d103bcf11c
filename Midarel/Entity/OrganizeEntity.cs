/*
 * Groups a set of file mappings under an identifier with a memo. Ordering uses Identifier alone,
 * equality compares Identifier, Items and Memo, and == and != route through Equals. Cloning builds
 * a new entity that holds copies of each mapping.
 */
namespace Midarel.Entity
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    using VALRIVIA.Framework;

    public class OrganizeEntity : AbstractEntity, IComparable, IComparable<OrganizeEntity>, IEquatable<OrganizeEntity>
    {
        /// <summary>
        /// サイト情報
        /// </summary>
        public OrganizeEntity()
        {
            _identifier = string.Empty;
            _items = new FileMappingCollection();
            _memo = string.Empty;
        }

        #region ICloneable

        public OrganizeEntity Clone()
        {
            return (OrganizeEntity)this.CloneableClone();
        }

        private object CloneableClone()
        {
            OrganizeEntity clone = new OrganizeEntity();
            clone.Identifier = this._identifier;
            // Appends the entries of a cloned collection, so the new entity holds its own shallow
            // copies of each FileMappingEntity rather than the original objects.
            clone.Items.AddRange(this._items.Clone());
            clone.Memo = this._memo;

            return clone;
        }

        #endregion

        #region IComparable

        public int CompareTo(object obj)
        {
            if (obj is OrganizeEntity == false) throw new ArgumentException("obj");

            return this.CompareTo((OrganizeEntity)obj);
        }

        public int CompareTo(OrganizeEntity other)
        {
            if (other == null) throw new ArgumentNullException("other");

            // Only Identifier is compared, using culture-sensitive string CompareTo.
            return this.Identifier.CompareTo(other.Identifier);
        }

        #endregion

        #region IEquatable
        public override bool Equals(object obj)
        {
            if (obj is OrganizeEntity == false)
            {
                return false;
            }

            return this.Equals((OrganizeEntity)obj);
        }

        public bool Equals(OrganizeEntity other)
        {
            // This other == null uses the overloaded ==. For a non-null other, it ends in
            // Equals(null) reaching ==(null, null) and returning false, so the check ends without
            // looping.
            if (other == null) return false;

            return (this.Identifier.Equals(other.Identifier)
                & this.Items.Equals(other.Items)
                & this.Memo.Equals(other.Memo));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        #endregion

        #region Operator

        public static bool operator ==(OrganizeEntity x, OrganizeEntity y)
        {
            // ReferenceEquals avoids calling this operator again on the null check.
            if (object.ReferenceEquals(x, null))
            {
                return object.ReferenceEquals(y, null);
            }
            else
            {
                return x.Equals(y);
            }
        }

        public static bool operator !=(OrganizeEntity x, OrganizeEntity y)
        {
            // Defined as the negation of ==.
            return !(x == y);
        }
        #endregion

        #region フィールド、プロパティ

        private string _identifier;
        /// <summary>
        /// Identifier
        /// </summary>
        public string Identifier
        {
            get { return _identifier; }
            set { _identifier = value; }
        }

        private FileMappingCollection _items;
        /// <summary>
        /// Folders
        /// </summary>
        [XmlArrayItem(typeof(FileMappingEntity))]
        public FileMappingCollection Items
        {
            // Get-only. The collection is created in the constructor, and XmlSerializer fills it
            // through the getter.
            get { return _items; }
        }

        private string _memo;
        /// <summary>
        /// 説明
        /// </summary>
        [DefaultValue("")]
        public string Memo
        {
            get { return _memo; }
            set { _memo = value; }
        }


        #endregion
    }
}
