/*
 * Holds the table definitions; XmlArrayItem makes XmlSerializer write and read each entry as a
 * "Table" element.
 */
namespace Midarel.Entity
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    public class TableCollection
    {
        private List<TableEntity> _items;

        public TableCollection()
        {
            this._items = new List<TableEntity>();
        }

        /// <summary>
        /// Get-only, so deserialization fills this one list in place.
        /// </summary>
        [XmlArrayItem("Table", typeof(TableEntity))]
        public List<TableEntity> Items
        {
            get
            {
                return this._items;
            }
        }
    }
}
