/*
 * Holds version entries and picks one for a system type and a version text.
 */
namespace Midarel.Entity
{
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using System.Xml.Serialization;

    public class VersionCollection
    {
        private List<VersionEntity> _items;

        public VersionCollection()
        {
            this._items = new List<VersionEntity>();
        }

        public VersionEntity GetEntity(SystemTypes systemType, string systemVersion)
        {
            using (List<VersionEntity>.Enumerator enumerator = this.Items.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    VersionEntity current = enumerator.Current;
                    // Returns the first entry, in list order, with the same SystemType whose
                    // Pattern matches systemVersion case-insensitively. The match is unanchored
                    // unless the pattern anchors itself, so "5" also matches "15.0". A new Regex
                    // is built per entry on every call, and a null or invalid Pattern, or a null
                    // systemVersion, throws once a SystemType matches.
                    if ((systemType == current.SystemType) && new Regex(current.Pattern, RegexOptions.IgnoreCase | RegexOptions.Compiled).Match(systemVersion).Success)
                    {
                        return current;
                    }
                }
            }
            return null;
        }

        [XmlArrayItem(typeof(VersionEntity))]
        public List<VersionEntity> Items
        {
            get
            {
                return this._items;
            }
        }
    }
}
