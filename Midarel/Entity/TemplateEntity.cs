/*
 * Describes a text file format: character set, directories, file name, extension, line comment,
 * quotation mark, field separator, line separator, the source type it applies to, and a collection
 * of FormatEntity entries. GetTemplate finds an entry by building a probe FormatEntity from an
 * area and an optional column and matching its Key. GetTemplateValue returns that entry's Value or
 * an empty string. Clone makes a copy with its own FormatCollection, and the attributes shape how
 * XmlSerializer reads and writes the settings.
 */
namespace Midarel.Entity
{
    using Microsoft.VisualBasic;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Text;
    using System.Xml.Serialization;

    public class TemplateEntity : ICloneable
    {
        private string _charset;
        private List<string> _directory;
        private string _fileName;
        private string _extension;
        private string _lineComment;
        private string _quatationMark;
        private string _separator;
        private string _lineSeparator;
        private string _sourceType;
        private FormatCollection _items;

        public TemplateEntity()
        {
            // Defaults are a utf-8 charset and a CR LF line separator; every other string starts
            // empty and both lists start allocated.
            this._charset = "utf-8";
            this._directory = new List<string>();
            this._fileName = string.Empty;
            this._extension = string.Empty;
            this._lineComment = string.Empty;
            this._quatationMark = string.Empty;
            this._separator = string.Empty;
            this._lineSeparator = "\r\n";
            this._sourceType = string.Empty;
            this._items = new FormatCollection();
        }

        /// <summary>
        /// Copies the eight string settings and adds each FormatEntity to the new FormatCollection
        /// through its own Clone. Directory entries are not copied, so the copy's Directory starts
        /// empty.
        /// </summary>
        object ICloneable.Clone()
        {
            TemplateEntity entity = new TemplateEntity {
                Charset = this._charset,
                FileName = this._fileName,
                Extension = this._extension,
                LineComment = this._lineComment,
                QuatationMark = this._quatationMark,
                Separator = this._separator,
                LineSeparator = this._lineSeparator,
                SourceType = this._sourceType
            };
            foreach (FormatEntity entity2 in this._items)
            {
                entity.Items.Add(entity2.Clone());
            }
            return entity;
        }

        /// <summary>
        /// Typed front for the explicit ICloneable implementation.
        /// </summary>
        public TemplateEntity Clone()
        {
            return (TemplateEntity) ((ICloneable) this).Clone();
        }

        public FormatEntity GetTemplate(FormatAreas area)
        {
            // Passes a null column.
            return this.GetTemplate(area, null);
        }

        public FormatEntity GetTemplate(FormatAreas area, string column)
        {
            FormatEntity entity2;
            // The probe entity is used only for its Key, so the lookup matches whatever Key
            // FormatEntity derives from area and column.
            FormatEntity entity = new FormatEntity(area, column);
            // Rebuilt from Items on every call. SortedList.Add throws ArgumentException if two
            // entries share a Key or a Key is null, so Items must hold unique, non-null keys.
            SortedList<string, FormatEntity> list = new SortedList<string, FormatEntity>();
            IEnumerator enumerator = null;
            try
            {
                enumerator = this.Items.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    FormatEntity entity3 = (FormatEntity) enumerator.Current;
                    list.Add(entity3.Key, entity3);
                }
            }
            finally
            {
                if (enumerator is IDisposable)
                {
                    (enumerator as IDisposable).Dispose();
                }
            }
            // A missing key returns null rather than throwing, and GetTemplateValue turns that
            // null into an empty string.
            if (list.IndexOfKey(entity.Key) < 0)
            {
                entity2 = null;
            }
            else
            {
                entity2 = list[entity.Key];
            }
            return entity2;
        }

        public string GetTemplateValue(FormatAreas area)
        {
            return this.GetTemplateValue(area, null);
        }

        public string GetTemplateValue(FormatAreas area, string column)
        {
            string str;
            FormatEntity template = this.GetTemplate(area, column);
            if (template == null)
            {
                str = string.Empty;
            }
            else
            {
                str = template.Value;
            }
            return str;
        }

        /// <summary>
        /// When XmlSerializer writes a value of "utf-8" it omits it, and on read the constructor
        /// restores it.
        /// </summary>
        [DefaultValue("utf-8")]
        public string Charset
        {
            get
            {
                return this._charset;
            }
            set
            {
                this._charset = value;
            }
        }

        /// <summary>
        /// Get-only; XmlSerializer writes each entry as a string element and fills the list in
        /// place on read.
        /// </summary>
        [XmlArrayItem(typeof(string))]
        public List<string> Directory
        {
            get
            {
                return this._directory;
            }
        }

        [DefaultValue("")]
        public string Extension
        {
            get
            {
                return this._extension;
            }
            set
            {
                this._extension = value;
            }
        }

        /// <summary>
        /// XmlIgnore because the value is derived from Charset on each read; Encoding.GetEncoding
        /// throws ArgumentException for a name it does not know.
        /// </summary>
        [XmlIgnore]
        public Encoding Encoding
        {
            get
            {
                return Encoding.GetEncoding(this.Charset);
            }
        }

        [DefaultValue("")]
        public string FileName
        {
            get
            {
                return this._fileName;
            }
            set
            {
                this._fileName = value;
            }
        }

        [XmlArrayItem(typeof(FormatEntity))]
        public FormatCollection Items
        {
            get
            {
                return this._items;
            }
        }

        [DefaultValue("")]
        public string LineComment
        {
            get
            {
                return this._lineComment;
            }
            set
            {
                this._lineComment = value;
            }
        }

        /// <summary>
        /// When XmlSerializer writes an empty value, it equals DefaultValue and is omitted, so
        /// reading it back leaves the constructor's CR LF in place.
        /// </summary>
        [DefaultValue("")]
        public string LineSeparator
        {
            get
            {
                return this._lineSeparator;
            }
            set
            {
                this._lineSeparator = value;
            }
        }

        [DefaultValue("")]
        public string QuatationMark
        {
            get
            {
                return this._quatationMark;
            }
            set
            {
                this._quatationMark = value;
            }
        }

        [DefaultValue("")]
        public string Separator
        {
            get
            {
                return this._separator;
            }
            set
            {
                this._separator = value;
            }
        }

        /// <summary>
        /// TemplateCollection.GetTemplate matches this with an exact, case-sensitive comparison.
        /// </summary>
        [DefaultValue("")]
        public string SourceType
        {
            get
            {
                return this._sourceType;
            }
            set
            {
                this._sourceType = value;
            }
        }
    }
}
