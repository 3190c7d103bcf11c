/*
 * Loads and saves objects of type T as XML files using XmlSerializer. ReadObject returns
 * default(T) when the file is missing or cannot be read. Each read clears LastReadLineNumber and
 * sets it only when a failing line number can be found. WriteObject serializes to memory, saves a
 * .tmp file beside the target and then swaps it in. The lock object in the non-generic class is
 * shared by every T, so writes through any instance run one at a time within the process.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using Midarel.SFC.Extensions;

namespace Midarel.SFC.Utilities
{
    using File = System.IO.File;

    public class GenericXmlSerializer<T>
    {
        public int? LastReadLineNumber { get; private set; }
        public bool HasLastReadError => LastReadLineNumber != null;

        // Deserialize xml elements from a xml file.
        public T ReadObject(string path)
        {
            var serializer = new XmlSerializer(typeof(T));
            object graph = null;
            LastReadLineNumber = null;
            if (File.Exists(path))
            {
                using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    try
                    {
                        graph = serializer.Deserialize(stream);
                    }
                    catch (Exception ex)
                    {
                        // An XmlException inside the error carries the line number directly.
                        if (ex.InnerException is XmlException xmlex)
                        {
                            LastReadLineNumber = xmlex.LineNumber;
                        }
                        else if (ex is InvalidOperationException)
                        {
                            // Otherwise the line is taken from the message text: the digits
                            // between the first "(" and the next ",", minus one, so "(5, 12)"
                            // gives 4. Any failure while parsing is swallowed and leaves no line
                            // number.
                            if (ex.Message.HasKeyIndexOf("("))
                            {
                                try
                                {
                                    var idx0 = ex.Message.IndexOf("(", StringComparison.OrdinalIgnoreCase);
                                    var idx1 = ex.Message.IndexOf(",", idx0, StringComparison.OrdinalIgnoreCase);
                                    var src = ex.Message.Substring(idx0 + 1, idx1 - idx0 - 1);
                                    int result;
                                    if (int.TryParse(src, out result))
                                    {
                                        LastReadLineNumber = result - 1;
                                    }
                                }
                                catch (Exception) { }
                            }
                        }
                    }
                }
            }
            // The result is also default(T) after any caught error, even one that set no line
            // number, so HasLastReadError can be false on a failed read.
            return graph is T ? (T)graph : default(T);
        }

        // Serialize xml elements toward a xml file.
        public void WriteObject(string path, T graph)
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, graph);
                stream.Seek(0, SeekOrigin.Begin);

                // The serializer output is reloaded as an XDocument, so the file is written by
                // XDocument.Save rather than as the raw serializer bytes.
                var contents = XDocument.Load(stream);

                lock (GenericXmlSerializer.SyncObject)
                {
                    // Saving to a .tmp file beside the target first leaves the existing file
                    // untouched if the save throws.
                    var temp = path + ".tmp";
                    contents.Save(temp);
                    if (File.Exists(path))
                    {
                        RetryUtility.Retry(
                            () =>
                            {
                                // File.Replace puts the temp file in place of the target, and the
                                // null backup path means no backup copy is kept.
                                File.Replace(temp, path, null);
                            }, 3, 500);
                    }
                    else
                    {
                        File.Move(temp, path);
                    }
                }
            }
        }
    }

    public static class GenericXmlSerializer
    {
        /// <summary>
        /// A static field inside the generic class would exist once for each T, so keeping it here
        /// gives one lock for every closed type.
        /// </summary>
        public static readonly object SyncObject = new object();
    }
}
