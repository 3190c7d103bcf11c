/*
 * Reads and writes text log files line by line, mapping delimited fields to LogEntity properties
 * as a template named "Log" describes. Each constructor sets up two pieces of state that Read and
 * Write share. The first is a base stream: a file opened for read/write, or an in-memory copy of a
 * given stream. The second is the template, loaded by system type or from a template file path.
 * Read turns each line into a LogEntity using the template's field formats, and Write renders each
 * entity with the template's body format. Disposing the StreamReader or StreamWriter inside either
 * method also closes the base stream, so one instance serves a single Read or Write.
 */
using System;
using System.IO;

using Midarel.Entity;
using Midarel.Manager;
using VALRIVIA.Framework.Util;

namespace Midarel.File
{

    /// <summary>
    /// ログファイルを読み書きする
    /// </summary>
    public class LogStream : IDisposable
    {

        /// <summary>
        /// ログのテンプレート名
        /// </summary>
        private const string LOG_TEMPLATE_NAME = "Log";

        /// <summary>
        /// 基礎の入出力ストリーム
        /// </summary>
        private Stream _baseStream = null;

        /// <summary>
        /// テンプレート情報
        /// </summary>
        private TemplateEntity _template = null;

        /// <summary>
        /// 破棄済みのときはtrue
        /// </summary>
        private bool disposedValue = false;

        #region　コンストラクタ

        /// <summary>
        /// 空のログストリームを作成する
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="systemType"></param>
        /// <remarks></remarks>
        public LogStream(string fileName, SystemTypes systemType)
        {

            //基礎のストリームを作成
            _baseStream = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite);

            //読み込んだストリームでテンプレートから取得
            TemplateManager manager = new TemplateManager();
            // GetTemplate looks up the "Log" entry. Read and Write use _template without a null
            // check, so the loaded templates must contain that entry.
            TemplateCollection collection = manager.Load(systemType);
            _template = collection.GetTemplate(LOG_TEMPLATE_NAME);

        }

        /// <summary>
        /// 空のログストリームを作成する
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="templateFilePath"></param>
        /// <remarks></remarks>
        public LogStream(string fileName, string templateFilePath)
        {

            //基礎のストリームを作成
            _baseStream = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite);

            //読み込んだストリームでテンプレートから取得
            TemplateManager manager = new TemplateManager();
            TemplateCollection collection = manager.Load(templateFilePath);
            _template = collection.GetTemplate(LOG_TEMPLATE_NAME);

        }

        /// <summary>
        /// 指定された入力ストリームからログストリームを作成する
        /// </summary>
        /// <param name="stream"></param>
        /// <remarks></remarks>
        public LogStream(Stream stream, SystemTypes systemType)
        {

            //ストリームをすべて読み込む
            _baseStream = new MemoryStream();
            // Copying starts at the beginning, so the whole source is taken no matter where the
            // caller left its position. The source must support Seek and Length.
            stream.Seek(0, SeekOrigin.Begin);
            // Copies in 1024-byte chunks until the source position reaches its length. For
            // example, 2500 bytes are copied as 1024, 1024 and 452, and only the bytes actually
            // read are written.
            while (stream.Length > stream.Position)
            {
                byte[] buffer = new byte[1024];
                int readCount = stream.Read(buffer, 0, buffer.Length);
                _baseStream.Write(buffer, 0, readCount);
            }
            _baseStream.Seek(0, SeekOrigin.Begin);

            //読み込んだストリームでテンプレートから取得
            TemplateManager manager = new TemplateManager();
            TemplateCollection collection = manager.Load(systemType);
            _template = collection.GetTemplate(LOG_TEMPLATE_NAME);

        }

        /// <summary>
        /// 指定された入力ストリームからログストリームを作成する
        /// </summary>
        /// <param name="stream"></param>
        /// <remarks></remarks>
        public LogStream(Stream stream, string templateFilePath)
        {

            //ストリームをすべて読み込む
            _baseStream = new MemoryStream();
            stream.Seek(0, SeekOrigin.Begin);
            while (stream.Length > stream.Position)
            {
                byte[] buffer = new byte[1024];
                int readCount = stream.Read(buffer, 0, buffer.Length);
                _baseStream.Write(buffer, 0, readCount);
            }
            _baseStream.Seek(0, SeekOrigin.Begin);

            //読み込んだストリームでテンプレートから取得
            TemplateManager manager = new TemplateManager();
            TemplateCollection collection = manager.Load(templateFilePath);
            _template = collection.GetTemplate(LOG_TEMPLATE_NAME);

        }

        #endregion

        #region メソッド

        /// <summary>
        /// 基礎のストリームからデータを読み込む
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public int Read(LogCollection collection)
        {

            int result = 0;

            //エンコードを作成
            System.Text.Encoding encode = _template.Encoding;

            _template.Items.Sort();
            using (StreamReader reader = new StreamReader(_baseStream, encode))
            {

                //最後まで1行ずつ読み込む
                string buffer = null;
                while (reader.EndOfStream == false)
                {

                    //1行読み込んで影響区切りで文字列を分割
                    buffer = reader.ReadLine();
                    // Only the first character of Separator splits the line, and Split keeps empty
                    // fields. With separator "," the line a,,c gives three items, and indexes 0, 1
                    // and 2 are each matched against a field format.
                    string[] items = buffer.Split(_template.Separator[0]);

                    //フィールドを作成
                    LogEntity entity = new LogEntity();

                    //影響テンプレートに従ってプロパティに設定する
                    int index = 0;
                    for (index = 0; index <= items.Length - 1; index++)
                    {

                        //指定フィールドがフォーマットに指定されているときは値を設定
                        FormatEntity fieldFormat = _template.Items.GetFormat(FormatAreas.Field, System.Convert.ToString(index));
                        // The field key is the column index as text, for example "0" for the first
                        // item. Columns with no Field format are skipped, and their property keeps
                        // its default value.
                        if (fieldFormat != null)
                        {

                            //簡便法 プロパティの書式にコメントが付いていると外す
                            string fieldName = fieldFormat.Value;
                            // A format value that has a comma after its first character is split
                            // with SplitData on commas, with double quote as the quote character,
                            // and only the first part is kept as the property name. A comma at
                            // position 0 does not trigger this.
                            if (fieldName.IndexOf(",") > 0)
                            {
                                string[] fieldNames = StringUtils.SplitData(fieldName, ",", "\"");
                                fieldName = fieldNames[0];
                            }
                            // The text is converted to the type named in the format before
                            // reflection assigns it. An unknown type name gives null, and null is
                            // what gets assigned.
                            VALRIVIA.Framework.Util.ReflectionUtils.SetPropertyValue(fieldName, entity, ConvertValue(items[index], fieldFormat.Type));

                        }

                    }

                    //影響コレクションに追加
                    collection.Add(entity);

                }

            }

            return result;

        }

        /// <summary>
        /// 基礎のストリームにデータを書き込む
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public void Write(LogCollection collection)
        {

            //エンコードを作成
            System.Text.Encoding encode = _template.Encoding;

            _template.Items.Sort();
            string[] format = null;
            using (StreamWriter writer = new StreamWriter(_baseStream, encode))
            {

                //書式を取得
                format = _template.Items.GetFormatValue(FormatAreas.Body, "-1").Split(new char[] { '{' });

                //1行毎に出力をループする
                foreach (LogEntity entity in collection)
                {

                    //1,2,...で配列にされた要素を1つずつ取得
                    int index = 0;
                    // The body format (key "-1") split on '{' sets how many argument slots exist.
                    // For example, {0};{1}\t splits into "", "0};" and "1}\t", so indexes 0 to 2
                    // are looked up. Each index that has a Field format gets its slot replaced by
                    // the entity's property text. The other slots keep their split fragment. The
                    // whole array is then passed to string.Format as its arguments.
                    for (index = 0; index <= format.Length - 1; index++)
                    {

                        //指定フィールドがフォーマットに指定されているときは値を設定
                        FormatEntity fieldFormat = _template.Items.GetFormat(FormatAreas.Field, System.Convert.ToString(index));
                        if (fieldFormat != null)
                        {

                            //簡便法 プロパティの書式にコメントが付いていると外す
                            string fieldName = fieldFormat.Value;
                            if (fieldName.IndexOf(",") > 0)
                            {
                                string[] fieldNames = StringUtils.SplitData(fieldName, ",", "\"");
                                fieldName = fieldNames[0];
                            }

                            //プロパティ値を取得
                            format[index] = System.Convert.ToString(VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue(fieldName, entity));

                        }

                    }

                    //出力行を作成
                    string value = string.Format(_template.Items.GetFormatValue(FormatAreas.Body, "-1"), format);

                    //書式内の\tを改行に変換して出力
                    writer.Write(value.Replace("\\t", "\r\n"));

                }

                //書き込み位置以降の古い内容を切り捨てる
                writer.Flush();
                // Flush must come first so buffered text reaches the base stream and Position
                // marks the end of the new content. SetLength then cuts off older bytes that
                // remain when OpenOrCreate opened a longer existing file.
                _baseStream.SetLength(_baseStream.Position);

            }

        }

        /// <summary>
        /// 文字列をオブジェクトに変換する
        /// </summary>
        /// <param name="parameter">変換する文字列</param>
        /// <param name="type">変換後の型</param>
        /// <returns>変換後のオブジェクト</returns>
        /// <remarks></remarks>
        private object ConvertValue(string parameter, string type)
        {
            object value = null;
            // Type names match without regard to case, so "Integer" and "INTEGER" both use
            // Conversions.ToInteger. The VB conversion helpers and DateTime.Parse throw on text
            // they cannot convert.
            switch (type.ToLower())
            {

                case "boolean":
                    value = Microsoft.VisualBasic.CompilerServices.Conversions.ToBoolean(parameter);
                    break;

                case "integer":
                    value = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(parameter);
                    break;

                case "long":
                    value = Microsoft.VisualBasic.CompilerServices.Conversions.ToLong(parameter);
                    break;

                case "datetime":
                    value = DateTime.Parse(parameter);
                    break;

                case "string":
                    value = parameter;
                    break;

            }
            // Stays null for any type name other than the five cases above.
            return value;
        }

        #endregion

        #region IDisposable Support

        //第1引数：Disposeメソッドであればtrue
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes every Dispose call after the first do nothing.
            if (disposedValue == false)
            {
                if (disposing == true)
                {

                    //基礎ストリームが生成されていたときは閉じて破棄する
                    if (_baseStream != null)
                    {
                        _baseStream.Close();
                        _baseStream.Dispose();
                    }
                }
            }
            // This is set even when disposing is false, so a later call with true no longer closes
            // the stream.
            disposedValue = true;
        }

        //Disposable パターンを正しく実装できるように追加されました。
        public void Dispose()
        {
            //このコードは変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            Dispose(true);
            // This class declares no finalizer. SuppressFinalize keeps the pattern in place for
            // derived types that add one.
            GC.SuppressFinalize(this);
        }
        #endregion

    }

}
