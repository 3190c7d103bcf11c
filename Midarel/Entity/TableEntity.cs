/*
 * Describes one table: a name, an object type, a report type and three collections of fields,
 * extracts and orders that XmlSerializer maps to "Field", "Extract" and "Order" elements. The
 * collections have no setters, so serialization and callers work on the instances created in the
 * constructor.
 */
namespace Midarel.Entity
{
    using VALRIVIA.Framework;
    using System.Xml.Serialization;

    public class TableEntity : AbstractEntity
    {
        private string _name;
        private string _objectType;
        private Midarel.ReportType _reportType;
        private Midarel.Entity.FieldCollection _fieldCollection;
        private Midarel.Entity.ExtractCollection _extractCollection;
        private Midarel.Entity.OrderCollection _orderCollection;

        /// <summary>
        /// Every string starts empty, every collection starts allocated and ReportType starts at
        /// None, so a table read from XML that omits an element still has a non-null value for it.
        /// </summary>
        public TableEntity()
        {
            this._name = string.Empty;
            this._objectType = string.Empty;
            this._reportType = Midarel.ReportType.None;
            this._fieldCollection = new Midarel.Entity.FieldCollection();
            this._extractCollection = new Midarel.Entity.ExtractCollection();
            this._orderCollection = new Midarel.Entity.OrderCollection();
        }

        [XmlArrayItem("Extract", typeof(ExtractEntity))]
        public Midarel.Entity.ExtractCollection ExtractCollection
        {
            get
            {
                return this._extractCollection;
            }
        }

        [XmlArrayItem("Field", typeof(FieldEntity))]
        public Midarel.Entity.FieldCollection FieldCollection
        {
            get
            {
                return this._fieldCollection;
            }
        }

        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        public string ObjectType
        {
            get
            {
                return this._objectType;
            }
            set
            {
                this._objectType = value;
            }
        }

        [XmlArrayItem("Order", typeof(OrderEntity))]
        public Midarel.Entity.OrderCollection OrderCollection
        {
            get
            {
                return this._orderCollection;
            }
        }

        public Midarel.ReportType ReportType
        {
            get
            {
                return this._reportType;
            }
            set
            {
                this._reportType = value;
            }
        }

        /// <summary>
        /// Returns only the name, so a list of tables displays by name; an unnamed table shows as
        /// an empty string.
        /// </summary>
        public override string ToString()
        {
            return this._name;
        }
    }
}
