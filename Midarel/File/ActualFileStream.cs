/*
 * Reads delimited text into ActualFileCollection rows, driven by the "Actual" template that
 * TemplateManager loads by system type or by template file path. Read skips the first line and
 * splits each later line on the template's separator characters. For each column it sets the
 * ActualFileEntity property named by that column's Field format, converted by the format's Type.
 * Read closes the stream when done, so call it once and then Dispose.
 */
namespace Midarel.File
{
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using VALRIVIA.Framework.Util;
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;
    using Midarel.Entity;
    using Midarel.Manager;

    public class ActualFileStream : IDisposable
    {
        private Stream _baseStream;
        private bool disposedValue;
        private TemplateEntity _template;

        /// <summary>
        /// Opens the file for reading and writing, or creates it if missing, without truncating it;
        /// Dispose closes this owned stream.
        /// </summary>
        public ActualFileStream(string fileName, SystemTypes systemType)
        {
            this.disposedValue = false;
            this._baseStream = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite);
            this._template = new TemplateManager().Load(systemType).GetTemplate("Actual");
        }

        public ActualFileStream(string fileName, string templateFilePath)
        {
            this.disposedValue = false;
            this._baseStream = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite);
            this._template = new TemplateManager().Load(templateFilePath).GetTemplate("Actual");
        }

        /// <summary>
        /// Copies the whole source, from its start, into a private MemoryStream, so the source must
        /// support Seek and Length; the source is left open. The copy is rewound so Read starts at
        /// its first byte.
        /// </summary>
        public ActualFileStream(Stream stream, SystemTypes systemType)
        {
            this.disposedValue = false;
            this._baseStream = new MemoryStream();
            stream.Seek(0L, SeekOrigin.Begin);
            while (stream.Length > stream.Position)
            {
                byte[] buffer = new byte[0x3ff + 1];
                int count = stream.Read(buffer, 0, buffer.Length);
                this._baseStream.Write(buffer, 0, count);
            }
            this._baseStream.Seek(0L, SeekOrigin.Begin);
            this._template = new TemplateManager().Load(systemType).GetTemplate("Actual");
        }

        public ActualFileStream(Stream stream, string templateFilePath)
        {
            this.disposedValue = false;
            this._baseStream = new MemoryStream();
            stream.Seek(0L, SeekOrigin.Begin);
            while (stream.Length > stream.Position)
            {
                byte[] buffer = new byte[0x3ff + 1];
                int count = stream.Read(buffer, 0, buffer.Length);
                this._baseStream.Write(buffer, 0, count);
            }
            this._baseStream.Seek(0L, SeekOrigin.Begin);
            this._template = new TemplateManager().Load(templateFilePath).GetTemplate("Actual");
        }

        /// <summary>
        /// Type names match case-insensitively; failed conversions throw and an unknown type
        /// returns null. DateTime.Parse uses the current culture.
        /// </summary>
        private object ConvertValue(string parameter, string type)
        {
            object obj2 = null;
            string p = type.ToLower();
            if (Operators.CompareString(p, "boolean", false) == 0)
            {
                return Conversions.ToBoolean(parameter);
            }
            if (Operators.CompareString(p, "integer", false) == 0)
            {
                return Conversions.ToInteger(parameter);
            }
            if (Operators.CompareString(p, "long", false) == 0)
            {
                return Conversions.ToLong(parameter);
            }
            if (Operators.CompareString(p, "datetime", false) == 0)
            {
                return DateTime.Parse(parameter);
            }
            if (Operators.CompareString(p, "string", false) == 0)
            {
                return parameter;
            }
            return obj2;
        }

        /// <summary>
        /// Integer, long and datetime come back as strings formatted with format.
        /// </summary>
        private object ConvertValue(string parameter, string type, string format)
        {
            object obj2 = null;
            string p = type.ToLower();
            if (Operators.CompareString(p, "boolean", false) == 0)
            {
                return Conversions.ToBoolean(parameter);
            }
            if (Operators.CompareString(p, "integer", false) == 0)
            {
                return Conversions.ToInteger(parameter).ToString(format);
            }
            if (Operators.CompareString(p, "long", false) == 0)
            {
                return Conversions.ToLong(parameter).ToString(format);
            }
            if (Operators.CompareString(p, "datetime", false) == 0)
            {
                return DateTime.Parse(parameter).ToString(format);
            }
            if (Operators.CompareString(p, "string", false) == 0)
            {
                return parameter;
            }
            return obj2;
        }

        protected virtual void Dispose(bool disposing)
        {
            // Closes the base stream at most once; the flag is set even when called with disposing
            // false.
            if (!this.disposedValue && disposing && this._baseStream != null)
            {
                this._baseStream.Close();
            }
            this.disposedValue = true;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public int Read(ActualFileCollection collection)
        {
            int num = 0;
            this._template.Items.Sort();
            // Disposing this reader also closes _baseStream, so a second Read on the same instance
            // fails.
            using (StreamReader reader = new StreamReader(this._baseStream, this._template.Encoding))
            {
                // Skips the first line; an empty stream gives null here, and the loop never runs.
                reader.ReadLine();
                while (!reader.EndOfStream)
                {
                    ActualFileEntity entity = new ActualFileEntity();
                    string parameter = reader.ReadLine();
                    // Separator is treated as a set of characters, any of which splits the line.
                    // Lines with none of them, blank lines included, are skipped, and an empty
                    // Separator skips every line.
                    if (parameter.IndexOfAny(this._template.Separator.ToCharArray()) >= 0)
                    {
                        string[] strArray = parameter.Split(this._template.Separator.ToCharArray());
                        int num3 = strArray.Length - 1;
                        for (int i = 0; i <= num3; i++)
                        {
                            // Columns are looked up by zero-based index as text, so a line "x,7"
                            // gives columns "0" and "1"; a column with no Field format is ignored.
                            FormatEntity entity2 = this._template.Items.GetFormat(FormatAreas.Field, i.ToString());
                            if (entity2 != null)
                            {
                                string propertyName = entity2.Value;
                                // When the format's Value holds a comma after its first character,
                                // only the first piece StringUtils.SplitData returns names the
                                // property.
                                if (propertyName.IndexOf(",") > 0)
                                {
                                    propertyName = StringUtils.SplitData(propertyName, ",", "\"")[0];
                                }
                                // The text is converted by the format's Type before it is set; an
                                // unknown Type passes null to the setter.
                                ReflectionUtils.SetPropertyValue(propertyName, entity, this.ConvertValue(strArray[i], entity2.Type));
                            }
                        }
                        collection.Add(entity);
                    }
                }
            }
            return num;
        }
    }
}
