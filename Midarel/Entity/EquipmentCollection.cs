/*
 * Wraps a list of equipment entries together with a version string, shaped for XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Midarel.Entity
{
    /// <summary> 機器エンティティコレクションクラス </summary>
    public class EquipmentCollection
    {
        /// <summary>要素フィールド</summary>
        List<EquipmentEntity> _items;

        /// <summary>Lonwork通信チップ開発バージョンフィールド</summary>
        private string _Version;

        /// <summary> Lonwork通信チップ開発バージョンプロパティ </summary>
        [DefaultValue("")]
        public string Version
        {
            // The DefaultValue of an empty string matches the constructor, so the version element
            // is written only once it has been set.
            get { return this._Version; }
            set { this._Version = value; }
        }


        /// <summary> 機器エンティティリスト </summary>
        [XmlArrayItem("Equipment", typeof(EquipmentEntity))]
        public List<EquipmentEntity> Items
        {
            // Get-only, so XmlSerializer adds Equipment items to the list the constructor creates.
            get
            {
                return this._items;
            }
        }

        /// <summary> コンストラクタ </summary>
        public EquipmentCollection()
        {
            this.Version = string.Empty;
            this._items = new List<EquipmentEntity>();

        }

    }

}
