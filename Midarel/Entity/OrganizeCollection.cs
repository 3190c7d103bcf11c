/*
 * Wraps a list of OrganizeEntity items for XML serialization.
 */
namespace Midarel.Entity
{
    using System.Xml.Serialization;
    using System.Collections.Generic;

    public class OrganizeCollection
    {
        private List<OrganizeEntity> _items;

        /// <summary>
        /// OrganizeCollection
        /// </summary>
        public OrganizeCollection()
        {
            _items = new List<OrganizeEntity>();
        }

        /// <summary>
        /// Get-only list made in the constructor, and XmlSerializer adds the items it reads to it
        /// through the getter.
        /// </summary>
        [XmlArrayItem(typeof(OrganizeEntity))]
        public List<OrganizeEntity> Items
        {
            get { return _items; }
        }

    }
}
