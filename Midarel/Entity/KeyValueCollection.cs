/*
 * A list of key/value pairs with a lookup by key and a deep copy.
 */
using VALRIVIA.Framework.Collections;
using System;

namespace Midarel.Entity
{
    /// <summary>キーと値のセットのリストエンティティクラス</summary>
    public class KeyValueCollection : GenericCollection<KeyValueEntity>, ICloneable
    {
        /// <summary>キーと値のセットのリストエンティティを取得する</summary>
        public KeyValueEntity GetKeyValueEntity(string key)
        {
            // Sorts the collection by key before every lookup, because binary search needs sorted
            // order, and this also reorders the items for other callers. The probe carries an
            // empty value because KeyValueEntity compares by Key only. With duplicate keys, any
            // one of them may be returned.
            this.Sort();

            // コレクション内に要素があるかどうか
            int index = this.BinarySearch(new KeyValueEntity(key, string.Empty));
            if (index < 0)
            {
                return null;
            }
            else
            {
                return this[index];
            }
        }

        /// <summary> クローンを作成します </summary>
        /// <returns>コピー</returns>
        public KeyValueCollection Clone()
        {
            return (KeyValueCollection)this.CloneableClone();
        }

        #region ICloneable メンバ
        /// <summary>クローンを作成する</summary>
        object ICloneable.Clone()
        {
            // Clones each entity, so the pairs in the copy can be edited without touching the
            // source.
            KeyValueCollection clone = new KeyValueCollection();
            foreach (KeyValueEntity entity in this)
            {
                clone.Add(entity.Clone());
            }
            return clone;
        }

        #endregion
    }
}
