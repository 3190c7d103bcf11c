/*
 * Holds one string key with a string value. Ordering uses the key alone, which lets
 * KeyValueCollection find an entry with a probe whose value is empty. Equality and hashing use
 * both key and value.
 */
using System;
using System.ComponentModel;

namespace Midarel.Entity
{
    /// <summary>
    /// キーと値のセットのエンティティクラス
    /// </summary>
    public class KeyValueEntity : ICloneable, IComparable, IComparable<KeyValueEntity>, IEquatable<KeyValueEntity>
    {
        /// <summary>キーフィールド</summary>
        private string _key;
        /// <summary>値フィールド</summary>
        private string _value;

        /// <summary>コンストラクタ</summary>
        public KeyValueEntity()
            : this(string.Empty, string.Empty)
        {

        }

        /// <summary>キー</summary>
        [DefaultValue("")]
        public string Key
        {
            get { return this._key; }
            set { this._key = value; }
        }

        /// <summary>値</summary>
        [DefaultValue("")]
        public string Value
        {
            get { return this._value; }
            set { this._value = value; }
        }
        /// <summary>コンストラクタ</summary>
        public KeyValueEntity(string key, string value)
        {
            // The empty-string assignments are overwritten at once by the arguments. Passing null
            // for either one leaves that member null, and then Equals and GetHashCode on this
            // instance throw NullReferenceException.
            this._key = string.Empty;
            this._value = string.Empty;

            this._key = key;
            this._value = value;
        }

        /// <summary> クローンを作成します </summary>
        /// <returns>クローン</returns>
        public KeyValueEntity Clone()
        {
            return (KeyValueEntity)((ICloneable)this).Clone();
        }

        #region ICloneable メンバ
        /// <summary>クローンを作成する</summary>
        object ICloneable.Clone()
        {
            // Returns a new instance with the same key and value. The strings are shared, which is
            // harmless because strings are immutable.
            return new KeyValueEntity(this._key, this._value);
        }

        #endregion

        /// <summary> 比較する </summary>
        /// <param name="obj">比較するオブジェクト</param>
        /// <returns>キーの順番で比較</returns>
        public int CompareTo(object obj)
        {
            if (false == (obj is KeyValueEntity))
            {
                // Null also lands here, because null is not a KeyValueEntity.
                throw new System.ArgumentException("obj");
            }

            return this.CompareTo((KeyValueEntity)obj);
        }

        /// <summary> 比較する </summary>
        /// <param name="other">比較するキーと値のセット</param>
        /// <returns>キーの順番で比較</returns>
        public int CompareTo(KeyValueEntity other)
        {
            if (other == null)
            {
                throw new System.ArgumentNullException("other");
            }

            // string.CompareTo uses the current culture, so the sort order in KeyValueCollection
            // can depend on culture settings. Two pairs with the same key and different values
            // compare as 0, yet they are not Equal.
            return this.Key.CompareTo(other.Key);
        }

        /// <summary>指定したオブジェクトのインスタンスが、現在のインスタンスと等しいかどうかを判断します。</summary>
        /// <param name="obj">現在のobjectと比較するobject。</param>
        /// <returns>true:指定したobjectが、現在のobjectと等しい場合。それ以外の場合はfalse。</returns>
        public override bool Equals(object obj)
        {
            if (false == (obj is KeyValueEntity))
            {
                return false;
            }

            return this.Equals((KeyValueEntity)obj);
        }

        /// <summary>指定したオブジェクトのインスタンスが、現在のインスタンスと等しいかどうかを判断します。</summary>
        /// <param name="other">現在のobjectと比較するobject。</param>
        /// <returns>true:指定したobjectが、現在のobjectと等しい場合。それ以外の場合はfalse。</returns>
        public bool Equals(KeyValueEntity other)
        {
            //右辺値がnullならば等しくない
            if (other == null)
            {
                return false;
            }
            else
            {
                // string.Equals is an ordinal, case-sensitive comparison, unlike the culture-based
                // ordering in CompareTo.
                return this.Key.Equals(other.Key) &&
                    this.Value.Equals(other.Value);
            }
        }

        /// <summary>既定のハッシュ関数として機能します。</summary>
        public override int GetHashCode()
        {
            // XOR of the two string hashes. A pair whose key and value are the same string hashes
            // to 0; for example, key "a" with value "a".
            return this.Key.GetHashCode() ^
                this.Value.GetHashCode();
        }

        /// <summary>指定したオブジェクトのインスタンスが、現在のインスタンスと等しいかどうかを判断します。</summary>
        public static bool operator ==(KeyValueEntity x, KeyValueEntity y)
        {
            // ReferenceEquals keeps the null check from calling this operator again; two nulls are
            // equal.
            if (object.ReferenceEquals(x, null))
            {
                return object.ReferenceEquals(y, null);
            }

            return x.Equals(y);
        }

        /// <summary>指定したオブジェクトのインスタンスが、現在のインスタンスと等しくないかどうかを判断します。</summary>
        public static bool operator !=(KeyValueEntity x, KeyValueEntity y)
        {
            return !(x == y);
        }
    }
}
