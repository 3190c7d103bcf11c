/*
 * Saves an object of type T to an XML file and loads it back with XmlSerializer. Each call builds
 * a new serializer for typeof(T), so the class keeps no state and needs no particular order of
 * calls.
 */
using System.IO;
using System.Xml.Serialization;

namespace VALRIVIA.Framework.Serialization
{
    /// <summary>
    /// オブジェクトを XML ファイルへシリアライズ、XML ファイルからデシリアライズします。
    /// </summary>
    /// <typeparam name="T">対象の型</typeparam>
    public class XmlFileSerializer<T>
    {
        /// <summary>
        /// オブジェクトを指定したファイルへ書き込みます。
        /// </summary>
        /// <param name="path">ファイルのパス</param>
        /// <param name="obj">書き込むオブジェクト</param>
        public void Serialize(string path, T obj)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            // FileMode.Create empties an existing file first, so if Serialize throws partway
            // through, the file is left holding partial XML.
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                serializer.Serialize(stream, obj);
            }
        }

        /// <summary>
        /// 指定したファイルからオブジェクトを読み込みます。
        /// ファイルがない、または形式が違う場合は例外となります。
        /// </summary>
        /// <param name="path">ファイルのパス</param>
        /// <returns>読み込んだオブジェクト</returns>
        public T Deserialize(string path)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                return (T)serializer.Deserialize(stream);
            }
        }
    }
}
