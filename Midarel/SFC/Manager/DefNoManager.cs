/*
 * Reads and writes delimited DefNo text files, driven by the DefNo template from the inherited
 * Templates. On read, each column is mapped by its index to the entity property named in the
 * template's line format. On write, the template's line item pattern is filled with property
 * values in the same index order. A missing file or a null stream gives an empty collection, not
 * an error.
 */
using System.IO;
using System.Linq;
using VALRIVIA.Framework.Util;
using Midarel.Entity;
using Midarel.Manager;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;

namespace Midarel.SFC.Manager
{
    using File = System.IO.File;

    public class DefNoManager : AbstractTemplateManager
    {
        public DefNoCollection Read(string path)
        {
            var collection = new DefNoCollection();
            if (!File.Exists(path)) return collection;

            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                return Read(stream);
            }
        }

        public DefNoCollection Read(Stream stream)
        {
            var collection = new DefNoCollection();
            if (stream == null) return collection;

            var template = Templates.GetTemplate("DefNo");
            template.Items.Sort();

            var sr = new StreamReader(stream, template.GetEncoding());
            while (!sr.EndOfStream)
            {
                var str = sr.ReadLine();
                if (string.IsNullOrEmpty(str) || str.StartsWith(template.LineComment)) continue;

                // Each character of the Separator string counts as a delimiter. Column i is
                // matched to the LineFormat entry keyed by the text of i, such as "0" or "1".
                // Columns with no entry are ignored; the others have their raw text converted to
                // the entry's Type before the property is set.
                var strs = str.Split(template.Separator.ToCharArray());
                if (!strs.Any()) continue;
                var entity = new DefNoEntity();
                for (var i = 0; i <= strs.Length - 1; i++)
                {
                    var format = template.Items.GetFormat(FormatAreas.LineFormat, i.ToString());
                    if (format == null) continue;
                    entity.SetPropertyValue(format.Value, ConvertValue(strs[i], format.Type));
                }

                collection.Add(entity);
            }

            return collection;
        }

        public void Write(string path, DefNoCollection collection)
        {
            var template = Templates.GetTemplate("DefNo");
            template.Items.Sort();
            using (var sw = new StreamWriter(path, false, template.GetEncoding()))
            {
                // The header is written once, before any entity line, and the file is overwritten
                // rather than appended.
                sw.Write(template.GetTemplateValue(FormatAreas.Header));

                foreach (var entity in collection)
                {
                    var line = template.GetTemplateValue(FormatAreas.LineItem);
                    // Splitting on '}' only sizes the argument array. For example, "{0},{1}\r\n"
                    // gives three pieces: indices 0 and 1 are replaced by property values, and
                    // string.Format never refers to the third.
                    var strs = line.Split('}');

                    for (var i = 0; i <= strs.Length - 1; i++)
                    {
                        var format = template.Items.GetFormat(FormatAreas.LineFormat, i.ToString());
                        if (format == null) continue;

                        var values = format.Value.Split(',');
                        {
                            // The first comma-separated part of the format value names the
                            // property read from the entity. A null property value writes an empty
                            // field.
                            var property = values[0];
                            var prefix = string.Empty;
                            if (values.Length > 1)
                            {
                                prefix = ManufactureValue(values[1], prefix, format.SubValue, false);
                            }

                            var result = ReflectionUtils.GetPropertyValue(property, entity);
                            if (result != null)
                            {
                                strs[i] = result.ToString();
                            }
                            else
                            {
                                strs[i] = string.Empty; //エラー時の処理。
                            }
                        }
                    }

                    sw.Write(string.Format(line, strs));
                }
            }
        }
    }
}
