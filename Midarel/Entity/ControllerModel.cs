/*
 * Describes one controller model by number, name, connection limit and two file names, with value
 * semantics. It can be copied field by field, ordered by number, and compared for equality across
 * all five fields. The equality operators and GetHashCode use the same five fields, so two
 * separate instances with the same values count as equal in sets and dictionaries.
 */
using System;
using System.Xml.Serialization;

namespace Midarel.Entity
{
    /// <summary>形名エンティティクラス</summary>
    public class ControllerModel : IProduct, ICloneable, IComparable, IComparable<ControllerModel>, IEquatable<ControllerModel>
    {
        /// <summary>形名番号</summary>
        private int _no;
        /// <summary>形名名称</summary>
        private string _name;
        /// <summary>接続可能台数</summary>
        private int _maxConnect;
        /// <summary>画像ファイル名称</summary>
        private string _image;
        /// <summary>図面ファイル名称</summary>
        private string _metafile;

        /// <summary>形名番号を指定します。</summary>
        [XmlAttribute]
        public int No
        {
            get { return this._no; }
            set { this._no = value; }
        }

        /// <summary>形名名称</summary>
        public string Name
        {
          get { return this._name; }
          set { this._name = value; }
        }

        /// <summary>接続可能台数</summary>
        public int MaxConnect
        {
            get { return this._maxConnect; }
            set { this._maxConnect = value; }
        }

        /// <summary>画像ファイル名称</summary>
        public string Image
        {
            get { return this._image; }
            set { this._image = value; }
        }

        /// <summary>図面ファイル名称</summary>
        public string Metafile
        {
            get { return this._metafile; }
            set { this._metafile = value; }
        }

        /// <summary>コンストラクタ</summary>
        public ControllerModel()
        {
            // Strings start empty rather than null because Equals and GetHashCode call methods on
            // them directly. The setters accept null, and a null field makes those calls throw
            // NullReferenceException.
            this._name = string.Empty;
            this._image = string.Empty;
            this._metafile = string.Empty;
        }

        /// <summary> クローンを作成します </summary>
        /// <returns>コピー</returns>
        public ControllerModel Clone()
        {
            return (ControllerModel)this.CloneableClone();
        }

        #region ICloneable メンバ

        /// <summary>クローンを作成する</summary>
        object ICloneable.Clone()
        {
            // Builds a new instance and copies each field. The strings are shared, which is
            // harmless because strings are immutable.
            return new ControllerModel()
            {
                No = this.No,
                Name = this._name,
                MaxConnect = this._maxConnect,
                Image = this._image,
                Metafile = this._metafile,
            };
        }

        #endregion

        #region IComparable メンバ

        /// <summary>比較する</summary>
        public int CompareTo(object obj)
        {
            // A null argument also fails the is test, so it throws ArgumentException here rather
            // than ArgumentNullException.
            if (false == (obj is ControllerModel))
            {
                throw new System.ArgumentException("obj");
            }

            return this.CompareTo((ControllerModel)obj);
        }

        /// <summary>比較する</summary>
        public int CompareTo(ControllerModel other)
        {
            if (other == null)
            {
                throw new System.ArgumentNullException("other");
            }
      
            // Ordering uses No alone. Two models with the same number compare as 0 even when
            // Equals returns false because their names differ.
            return this.No.CompareTo(other.No);
        }
        #endregion

        #region IEquatable メンバ

        /// <summary>等しいか</summary>
        public override bool Equals(object obj)
        {
            if (false == (obj is ControllerModel))
            {
                return false;
            }

            return this.Equals((ControllerModel)obj);
        }

        /// <summary>等しいか</summary>
        public bool Equals(ControllerModel other)
        {
            // 右辺値がnullならば等しくない
            if (other == null)
            {
                return false;
            }
            else
            {
                return
                    this.No.Equals(other.No) &&
                    this._name.Equals(other._name) &&
                    this._maxConnect.Equals(other._maxConnect) &&
                    this._image.Equals(other._image) &&
                    this._metafile.Equals(other._metafile);
            }
        }

        /// <summary>既定のハッシュ関数として機能します。 実際のオブジェクトの品質保証はハッシュ テーブルで提供されます。</summary>
        public override int GetHashCode()
        {
            // XOR of the five field hashes, matching the fields that Equals compares. Because
            // every field is settable, an instance must not be changed while it is a key in a
            // hash-based collection.
            return No.GetHashCode() ^
                   this._name.GetHashCode() ^
                   this._maxConnect.GetHashCode() ^
                   this._image.GetHashCode() ^
                   this._metafile.GetHashCode();
        }

        /// <summary>等しいか</summary>
        public static bool operator ==(ControllerModel x, ControllerModel y)
        {
            // ReferenceEquals avoids calling this operator recursively. Two nulls are equal, and a
            // null on the left is unequal to any instance.
            if (object.ReferenceEquals(x, null))
            {
                return object.ReferenceEquals(y, null);
            }

            return x.Equals(y);
        }

        /// <summary>等しくないか</summary>
        public static bool operator !=(ControllerModel x, ControllerModel y)
        {
            return !(x == y);
        }

        #endregion    
    }
}
