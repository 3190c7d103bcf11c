/*
 * Reads and writes a DEF history file as a list of DefHistoryItem, with the layout taken from the
 * "DefHistory" template. Reading skips blank lines and lines starting with the template's comment
 * marker, splits the rest on the separator characters, and sets, for each column i, the property
 * named by the Columns format keyed "i", converted to that format's type. Writing emits the Header
 * once, then fills the Body pattern's placeholders for each item from the same column formats.
 * GetTemplate sorts the template's items on each call before they are used.
 */
using System.Collections.Generic;
using System.IO;
using VALRIVIA.Framework.Collections;
using Midarel.Entity;
using Midarel.Manager;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;

namespace Midarel.SFC.Manager
{
    public class DefHistoryManager : AbstractTemplateManager
    {
        #region - Public Method -

        public List<DefHistoryItem> Read(string path)
        {
            var list = new List<DefHistoryItem>();
            // A missing file yields an empty list instead of an exception.
            if (!System.IO.File.Exists(path))
            {
                return list;
            }

            using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                return this.Read(fs);
            }
        }

        public List<DefHistoryItem> Read(Stream stream)
        {
            var list = new List<DefHistoryItem>();
            if (stream == null)
            {
                return list;
            }

            //
            // - テンプレート取得 -
            //
            var templ = this.GetTemplate();

            // The reader is not disposed, so a caller's stream is left open; the path overload
            // closes its own FileStream.
            var sr = new StreamReader(stream, templ.GetEncoding());
            while (!sr.EndOfStream)
            {
                var line = sr.ReadLine();
                if (string.IsNullOrEmpty(line))
                {
                    continue;
                }

                //
                // - コメントかどうか -
                //
                if (line.StartsWith(templ.LineComment))
                {
                    continue;
                }

                //
                // - 行を解析 -
                //
                var cols = line.Split(templ.Separator.ToCharArray());
                if (cols.Length == 0)
                {
                    continue;
                }

                var item = new DefHistoryItem();
                // Columns with no format are skipped, so extra columns are ignored and properties
                // for absent columns stay unset.
                for (int i = 0; i <= cols.Length - 1; i++)
                {
                    var format = templ.Items.GetFormat(FormatAreas.Columns, $"{i}");
                    if (format != null)
                    {
                        item.SetPropertyValue(format.Value, this.ConvertValue(cols[i], format.Type));
                    }
                }//for i

                list.Add(item);
            }//while EOF

            return list;
        }

        public void Write(string path, List<DefHistoryItem> list)
        {

            //
            // - テンプレート取得 -
            //
            var templ = this.GetTemplate();

            using (var sw = new StreamWriter(path, false, templ.GetEncoding()))
            {
                //
                // - ヘッド定義部の出力 -
                //
                sw.Write(templ.GetTemplateValue(FormatAreas.Header));


                //
                // - クラス要素の出力 -
                //
                foreach (DefHistoryItem item in list)
                {
                    //
                    // - テンプレートからフォーマットを取得 -
                    //
                    var w2 = templ.GetTemplateValue(FormatAreas.Body);
                    // Splitting the Body on '}' gives one slot per placeholder plus the trailing
                    // text, e.g. "{0},{1}\r\n" gives "{0", ",{1" and "\r\n"; slot i is then
                    // replaced by the value for column i.
                    var w3 = w2.Split('}');
                    for (int i = 0; i <= w3.Length - 1; i++)
                    {
                        //
                        // - テンプレートの取得 -
                        //
                        var tmpl2 = templ.Items.GetFormat(FormatAreas.Columns, $"{i}");
                        if (tmpl2 != null)
                        {
                            // Only the text before the first comma of the format value is used as
                            // the property name.
                            var prop = tmpl2.Value.SplitComma()[0];
                            var value = item.GetPropertyValue(prop);
                            // Null property values are written as empty strings.
                            w3[i] = (value == null) ? string.Empty : value.ToString();
                        }
                    }//for i

                    // w2 is used as a composite format with w3 as its arguments, so "{0}" receives
                    // w3[0]; slots with no column format keep their split text and appear only if
                    // Body references that index.
                    sw.Write(w2, w3);
                }//foreach

                return;
            }
        }

        #endregion


        #region - Other Method -

        public string GetFileName()
        {
            return this.GetTemplate().FileName;
        }

        public string GetBackupFileFormat()
        {
            var templ = this.GetTemplate();

            // The Footer value serves as the backup file name format.
            return templ.GetTemplateValue(FormatAreas.Footer);
        }

        /// <summary>
        /// テンプレートを取得する
        /// </summary>
        private TemplateEntity GetTemplate()
        {
            var templ = this.Templates.GetTemplate("DefHistory");
            // The sort changes the template's item list in place, on every call.
            templ.Items.Sort();

            return templ;
        }
        #endregion

    }
}
