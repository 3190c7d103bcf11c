/*
 * Holds one demand unit's number and name as XML attributes; the typed Clone and ICloneable.Clone
 * both use CloneableClone to copy the two values into a new instance.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Midarel.Entity
{
    /// <summary>
    /// デマンド（デマンド制御の単位）の設定
    /// </summary>
    /// <remarks>
    /// 出力ファイルの書き出しでは、テンプレートのフィールド名でプロパティが読まれる。
    /// </remarks>
    public class DemandEntity : ICloneable
    {
        private int _No;
        private string _Name;

        /// <summary>コンストラクタ</summary>
        public DemandEntity()
        {
            No = 0;
            // Starts as an empty string, matching DefaultValue(""), rather than null.
            Name = string.Empty;
        }

        /// <summary>デマンド番号</summary>
        [XmlAttribute(), DefaultValue(0)]
        public int No
        {
            get { return _No; }
            set { _No = value; }
        }

        /// <summary>デマンド名称</summary>
        [XmlAttribute(), DefaultValue("")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>複製の作成</summary>
        public DemandEntity Clone()
        {
            return (DemandEntity)this.CloneableClone();
        }

        /// <summary>複製の作成</summary>
        protected object CloneableClone()
        {
            // Name is a string and strings are immutable, so sharing the reference keeps the copy
            // and the original independent.
            return new DemandEntity() { No = this.No, Name = this.Name };
        }

        /// <summary>複製の作成</summary>
        object ICloneable.Clone()
        {
            return this.CloneableClone();
        }
    }
}
