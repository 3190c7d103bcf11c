/*
 * Holds output templates and looks one up by its source type.
 */
namespace Midarel.Entity
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    public class TemplateCollection
    {
        private List<TemplateEntity> _items;

        public TemplateCollection()
        {
            this._items = new List<TemplateEntity>();
        }

        /// <summary>
        /// Returns the first template whose SourceType equals sourceType exactly (ordinal and
        /// case-sensitive), or null when none does or the list is empty.
        /// </summary>
        public TemplateEntity GetTemplate(string sourceType)
        {
            using (List<TemplateEntity>.Enumerator enumerator = this.Items.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    TemplateEntity current = enumerator.Current;
                    if (string.Equals(current.SourceType, sourceType))
                    {
                        // Sorts that template's Items in place on every lookup, so the order
                        // changes for everyone holding this shared instance.
                        current.Items.Sort();
                        return current;
                    }
                }
            }
            return null;
        }

        [XmlArrayItem(typeof(TemplateEntity))]
        public List<TemplateEntity> Items
        {
            get
            {
                return this._items;
            }
        }
    }
}
