using System;
using System.Xml.Serialization;
using VALRIVIA.Framework.Collections;

namespace Midarel.Entity
{
    /// <summary>
    /// デマンドの設定（DemandEntity）の一覧
    /// </summary>
    public class DemandCollection : ICloneable
    {
        private GenericCollection<DemandEntity> _Demands;

        /// <summary>コンストラクタ</summary>
        public DemandCollection()
        {
            // The list is get-only and created here; XmlSerializer fills it in place.
            _Demands = new GenericCollection<DemandEntity>();
        }

        /// <summary>デマンドの設定</summary>
        [XmlArray("Demands"), XmlArrayItem("Demand", typeof(DemandEntity))]
        public GenericCollection<DemandEntity> Demands
        {
            get { return _Demands; }
        }

        /// <summary>複製の作成</summary>
        public DemandCollection Clone()
        {
            return (DemandCollection)this.CloneableClone();
        }

        /// <summary>複製の作成</summary>
        protected object CloneableClone()
        {
            DemandCollection ret = new DemandCollection();
            // Each entry is cloned, so the copy shares no entries with this list.
            foreach (DemandEntity element in this.Demands)
            {
                ret.Demands.Add(element.Clone());
            }
            return ret;
        }

        /// <summary>複製の作成</summary>
        object ICloneable.Clone()
        {
            return this.CloneableClone();
        }
    }
}
