using System;
using System.Xml.Serialization;
using VALRIVIA.Framework;

namespace Midarel.SFC.Entity
{
    /// <summary>
    /// 重複チェック用ヒストリーアイテム
    /// </summary>
    public class DefNoEntity : AbstractEntity, IComparable, IComparable<DefNoEntity>, IEquatable<DefNoEntity>
    {
        /// <summary>
        /// Parameterless constructor for serialization; leaves No at 0 and Information empty.
        /// </summary>
        public DefNoEntity()
        {
        }

        /// <summary>
        /// 重複チェック用ヒストリーアイテムを初期化します。
        /// </summary>
        /// <param name="no">対象機器 No</param>
        /// <param name="information">情報</param>
        public DefNoEntity(int no, string information)
        {
            this._no = no;
            this._information = information;
        }

        /// <summary>
        /// 対象機器 No
        /// </summary>
        private int _no;

        /// <summary>
        /// 対象機器 No
        /// </summary>
        public int No
        {
            get
            {
                return this._no;
            }

            set
            {
                this._no = value;
            }
        }

        /// <summary>
        /// 情報文字列
        /// </summary>
        private string _information = string.Empty;

        /// <summary>
        /// 情報文字列
        /// </summary>
        public string Information
        {
            get
            {
                return this._information;
            }

            set
            {
                this._information = value;
            }
        }

        /// <summary>
        /// 比較演算を行います。
        /// </summary>
        /// <param name="obj">比較演算修飾オブジェクト</param>
        /// <returns>比較演算の結果</returns>
        public int CompareTo(object obj)
        {
            if (!(obj is DefNoEntity))
            {
                // Any non-DefNoEntity argument, null included, throws instead of being ordered.
                throw new ArgumentException("obj");
            }

            return this.CompareTo((DefNoEntity)obj);
        }

        /// <summary>
        /// 比較演算を行います。
        /// </summary>
        /// <param name="other">比較演算修飾オブジェクト</param>
        /// <returns>比較演算の結果</returns>
        public int CompareTo(DefNoEntity other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            // Orders by No only, so two items with different Information can compare as 0 yet be
            // unequal.
            return this.No.CompareTo(other.No);
        }

        /// <summary>
        /// クラスのインスタンスが、指定オブジェクトに等しいかどうかを判定します。
        /// </summary>
        /// <param name="obj">オブジェクト</param>
        /// <returns>指定のクラスと等しい場合は true、それ以外の場合は false</returns>
        public override bool Equals(object obj)
        {
            if (!(obj is DefNoEntity))
            {
                return false;
            }

            // Equality needs both No and Information to match, unlike ordering.
            return this.Equals((DefNoEntity)obj);
        }

        /// <summary>
        /// クラスのインスタンスが、指定オブジェクトに等しいかどうかを判定します。
        /// </summary>
        /// <param name="other">評価するオブジェクト</param>
        /// <returns>指定のクラスと等しい場合は true、それ以外の場合は false</returns>
        public bool Equals(DefNoEntity other)
        {
            if (other == null)
            {
                return false;
            }

            // Information is dereferenced here, so it must not be null when comparing.
            return this.No.Equals(other.No) & this.Information.Equals(other.Information);
        }

        /// <summary>
        /// 特定の型のハッシュ関数として機能します。
        /// </summary>
        /// <returns>オブジェクトに対するハッシュ コード</returns>
        public override int GetHashCode()
        {
            // Uses the same two fields as Equals, so equal items give equal hash codes.
            // Information must not be null.
            return this.No.GetHashCode() ^ this.Information.GetHashCode();
        }

        /// <summary>
        /// 値が「等しい」と指定します。
        /// </summary>
        /// <param name="x">値</param>
        /// <param name="y">値</param>
        /// <returns>true / false</returns>
        public static bool operator ==(DefNoEntity x, DefNoEntity y)
        {
            // Casts to object to avoid calling this operator again. Two nulls compare as equal.
            if ((object)x == null)
            {
                return (object)y == null;
            }

            return x.Equals(y);
        }

        /// <summary>
        /// 値が「等しくない」と指定します。
        /// </summary>
        /// <param name="x">値</param>
        /// <param name="y">値</param>
        /// <returns>true / false</returns>
        public static bool operator !=(DefNoEntity x, DefNoEntity y)
        {
            // Defined as the negation of ==, so both operators stay consistent.
            return !(x == y);
        }
    }
}
