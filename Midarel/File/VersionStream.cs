/*
 * Reads and writes a version file as text, using the field layout of the template named "Version",
 * loaded either for a system type or from a template file path. The constructors set up
 * _baseStream, either on the file itself or on an in-memory copy of a caller's stream. Read hands
 * the whole decoded text to the ServerEntity. Write rebuilds the content from the entity's
 * properties, one template field at a time. Both use the template's encoding, and disposing the
 * reader or writer inside them closes _baseStream, so each instance serves one Read or one Write
 * before Dispose.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Microsoft.VisualBasic.CompilerServices;
using VALRIVIA.Framework.Util;
using Midarel.Common;
using Midarel.Entity;
using Midarel.Manager;

namespace Midarel.File
{
    /// <summary>
    /// バージョンファイルを読み書きするストリーム
    /// </summary>
    public class VersionStream : IDisposable
    {
        /// <summary>
        /// Version.tmp を読み込むためのStream
        /// </summary>
        private Stream _baseStream;
        /// <summary>
        /// Versionの取込テンプレート定義Entity
        /// </summary>
        private TemplateEntity _template;
        // 重複する呼び出しを検出するには
        private bool disposedValue;
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fileName">バージョンファイルパス</param>
        /// <param name="systemType">システム</param>
        /// <remarks></remarks>
        public VersionStream(string fileName, SystemTypes systemType)
        {
            disposedValue = false;
            // OpenOrCreate creates a missing version file as an empty file instead of failing, and
            // read/write access lets the same instance serve either Read or Write.
            _baseStream = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite);
            TemplateManager tManager = new TemplateManager();
            TemplateCollection templates = tManager.Load(systemType);
            // Only the template entry named "Version" is kept; Read and Write take the encoding
            // and every field format from it.
            _template = templates.GetTemplate("Version");
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fileName">バージョンファイルパス</param>
        /// <param name="templateFilePath">テンプレートファイルパス</param>
        /// <remarks></remarks>
        public VersionStream(string fileName, string templateFilePath)
        {
            disposedValue = false;
            _baseStream = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite);
            TemplateManager tManager = new TemplateManager();
            TemplateCollection templates = tManager.Load(templateFilePath);
            _template = templates.GetTemplate("Version");
        }

        /// <summary>
        /// 新しいインスタンスを生成する
        /// </summary>
        /// <param name="stream">ストリーム</param>
        /// <param name="systemType">システム</param>
        /// <remarks></remarks>
        public VersionStream(Stream stream, SystemTypes systemType)
        {
            disposedValue = false;
            // The source is copied into a private MemoryStream, so Write changes only the copy and
            // the caller's stream keeps its content; only its position moves.
            _baseStream = new MemoryStream();
            // Copying starts at position 0 whatever the caller's position was, and the loop stops
            // once Position reaches Length, so the source must support Seek, Length and Position.
            stream.Seek(0, SeekOrigin.Begin);
            while (stream.Length > stream.Position)
            {
                byte[] buffer = new byte[1024];
                int read = stream.Read(buffer, 0, buffer.Length);
                // Only the count actually read is written, so a short final chunk, such as the
                // last 200 bytes of a 1224-byte source, adds no padding from the 1024-byte buffer.
                _baseStream.Write(buffer, 0, read);
            }
            // Rewinding leaves the copy ready for Read to start at its first byte.
            _baseStream.Seek(0, SeekOrigin.Begin);
            TemplateManager tManager = new TemplateManager();
            TemplateCollection templates = tManager.Load(systemType);
            _template = templates.GetTemplate("Version");
        }

        /// <summary>
        /// 新しいインスタンスを生成する
        /// </summary>
        /// <param name="stream">ストリーム</param>
        /// <param name="templateFilePath">テンプレートファイルパス</param>
        /// <remarks></remarks>
        public VersionStream(Stream stream, string templateFilePath)
        {
            disposedValue = false;
            // Same copy-and-rewind as the constructor above; only the source of the template
            // differs.
            _baseStream = new MemoryStream();
            stream.Seek(0, SeekOrigin.Begin);
            while (stream.Length > stream.Position)
            {
                byte[] buffer = new byte[1024];
                int read = stream.Read(buffer, 0, buffer.Length);
                _baseStream.Write(buffer, 0, read);
            }
            _baseStream.Seek(0, SeekOrigin.Begin);
            TemplateManager tManager = new TemplateManager();
            TemplateCollection templates = tManager.Load(templateFilePath);
            _template = templates.GetTemplate("Version");
        }
        #endregion

        #region メソッド
        /// <summary>
        /// システムバージョンファイルを読み込む
        /// </summary>
        /// <param name="server">フィールドタグに従いEntityを更新する</param>
        /// <returns>成功＝0  失敗＝正数  中断＝負数</returns>
        /// <remarks>フォーマットではなくこのクラスで取り込むようにEntityの値を修正する</remarks>
        /// <history>
        /// Devel-Version, 2013/09/18, 内部ロジックを修正
        /// </history>
        public int Read(ServerEntity server)
        {
            // The result is always 0; no failure or cancel code is produced here, and exceptions
            // from the reader or the entity propagate to the caller.
            int returnValue = 0;
            Encoding enc = _template.Encoding;
            _template.Items.Sort();
            // Disposing the reader at the end of this block also closes _baseStream, so the
            // instance cannot be read or written again afterwards.
            using (StreamReader reader = new StreamReader(_baseStream, enc))
            {
                // The whole file is decoded with the template encoding and handed over in one
                // string; the entity parses it, not the template fields.
                server.SetRomInformation(reader.ReadToEnd());
            }
            return returnValue;
        }

        /// <summary>
        /// バージョン情報をバージョンファイルに書き出す
        /// </summary>
        /// <param name="server">書き出すバージョン情報を持つEntity</param>
        public void Write(ServerEntity server)
        {
            Encoding enc = _template.Encoding;
            _template.Items.Sort();
            // バージョンファイルの全てを上書きする
            _baseStream.SetLength(0);
            // As in Read, disposing the writer when the block ends flushes the text and closes
            // _baseStream.
            using (StreamWriter writer = new StreamWriter(_baseStream, enc))
            {
                // lineList collects the keys of version groups whose Version property is empty, so
                // later fields sharing that key are skipped.
                List<string> lineList = new List<string>();
                // Only the number of pieces matters here, because each piece is overwritten before
                // it is used. A body format with two '{' characters gives three pieces, so fields
                // keyed "0", "1" and "2" are tried.
                string[] dataArray = _template.Items.GetFormatValue(FormatAreas.Body, "-1").Split('{');
                for (int i = 0; i <= dataArray.Length - 1; i++)
                {
                    FormatEntity field = _template.Items.GetFormat(FormatAreas.Field, i.ToString());
                    // An index with no field definition writes nothing.
                    if (field != null)
                    {
                        string fieldTag = field.Value;
                        // When a comma appears after the first character, only the first item that
                        // StringUtils.SplitData returns is used as the property name; a comma at
                        // position 0 leaves the text whole.
                        if (fieldTag.IndexOf(",") > 0)
                        {
                            fieldTag = VALRIVIA.Framework.Util.StringUtils.SplitData(fieldTag, ",", "\"")[0];
                        }
                        // A null property value gives an empty string.
                        string value = System.Convert.ToString(VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue(fieldTag, server));
                        // Removing "Version" and "Release" gives a pair one shared key:
                        // "RomVersion" and "RomRelease" both map to "Rom".
                        string key = fieldTag.Replace("Version", "").Replace("Release", "");
                        // An empty Version property records its key before the check below, so
                        // that field is skipped. Its Release field is also skipped if it comes at
                        // a later index, while one at an earlier index is still written.
                        if (fieldTag.Contains("Version") && (!VALRIVIA.Framework.Util.StringUtils.HasText(value)))
                        {
                            lineList.Add(key);
                        }
                        if (!lineList.Contains(key))
                        {
                            dataArray[i] = value;
                            // SubValue[0] is the format passed to ConvertValue with the field
                            // type, and SubValue[1], if present, is put in front with a space.
                            // With type "integer", format "D4" and value "12", the text becomes
                            // "0012", and a second entry "V" gives "V 0012".
                            if (field.SubValue.Count > 0)
                            {
                                // ConvertValue returns null for a type name it does not recognize,
                                // and calling ToString on that throws, so a field with SubValue
                                // entries needs a type that switch lists.
                                dataArray[i] = ConvertValue(dataArray[i], field.Type, field.SubValue[0]).ToString();
                                if (field.SubValue.Count > 1)
                                {
                                    string prefix = field.SubValue[1];
                                    dataArray[i] = prefix + " " + dataArray[i];
                                }
                            }
                            // The field format keyed "-1" is a composite format whose {0} receives
                            // the value, and every written field goes through this same format.
                            string buffer = string.Format(_template.Items.GetFormatValue(FormatAreas.Field, "-1"), dataArray[i]);
                            // The two-character sequence backslash-t in the result is turned into
                            // a CRLF line break, not a tab.
                            writer.Write(buffer.Replace(@"\t", "\r\n"));
                        }
                    }
                }
            }
        }

        #region Private Method
        private object ConvertValue(string parameter, string type)
        {
            object convert = null;
            switch (type.ToLower())
            {
                case "boolean":
                    convert = Conversions.ToBoolean(parameter);
                    break;
                case "integer":
                    convert = Conversions.ToInteger(parameter);
                    break;
                case "long":
                    convert = Conversions.ToLong(parameter);
                    break;
                case "datetime":
                    convert = DateTime.Parse(parameter);
                    break;
                case "string":
                    convert = parameter;
                    break;
                default:
                    break;
            }
            return convert;
        }

        /// <summary>
        /// Parses the text as the named type and reformats it with the given .NET format string,
        /// matching the type name case-insensitively. Boolean ignores the format, "string" passes
        /// the text through, and any other type name returns null. Conversions.ToInteger,
        /// Conversions.ToLong and DateTime.Parse throw on text they cannot parse.
        /// </summary>
        private object ConvertValue(string parameter, string type, string format)
        {
            object convert = null;
            switch (type.ToLower())
            {
                case "boolean":
                    convert = Conversions.ToBoolean(parameter);
                    break;
                case "integer":
                    convert = Conversions.ToInteger(parameter).ToString(format);
                    break;
                case "long":
                    convert = Conversions.ToLong(parameter).ToString(format);
                    break;
                case "datetime":
                    convert = DateTime.Parse(parameter).ToString(format);
                    break;
                case "string":
                    convert = parameter;
                    break;
                default:
                    break;
            }
            return convert;
        }

        #endregion

        #region  IDisposable Support 
        // このコードは、破棄可能なパターンを正しく実装できるように Visual Basic によって追加されました。
        protected virtual void Dispose(bool disposing)
        {
            // The stream is closed only on explicit disposal, and a second call finds
            // disposedValue set and does nothing more.
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    if (_baseStream != null)
                    {
                        _baseStream.Close();
                    }
                }
            }
            this.disposedValue = true;
        }


    public void Dispose()
    {
        // このコードは、破棄可能なパターンを正しく実装できるように Visual Basic によって追加されました。
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion

    #endregion
}
}
