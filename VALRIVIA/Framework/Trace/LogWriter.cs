/*
 * Appends timestamped messages to a log file under the local application data folder. Path is
 * worked out from Name each time it is read, and Write creates the folder if needed before
 * appending under a lock.
 */
using System;
using System.IO;
using System.Text;

namespace VALRIVIA.Framework.Trace
{
    /// <summary>
    /// 製品のログファイルへ文字列を追記します。
    /// ログファイルはローカル アプリケーション データのフォルダーの Name のフォルダーにある「Name.log」です。
    /// </summary>
    public class LogWriter
    {
        /// <summary>
        /// 製品名を取得または設定します。ログファイルの名前になります。
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// ログファイルのパスを取得します。
        /// </summary>
        public string Path
        {
            get
            {
                // An unset or empty Name falls back to "Application", which gives the file
                // Application\Application.log under that folder.
                string name = string.IsNullOrEmpty(this.Name) ? "Application" : this.Name;
                return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), name, name + ".log");
            }
        }

        /// <summary>
        /// 日時を付けてログファイルへ追記します。
        /// </summary>
        /// <param name="message">書き込む文字列</param>
        public void Write(string message)
        {
            string path = this.Path;
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            // Locking the type object serialises appends from every LogWriter in this process, but
            // not appends from other processes.
            lock (typeof(LogWriter))
            {
                // Each record is the timestamp in brackets, a newline, the message, then another
                // newline.
                File.AppendAllText(path, string.Format("[{0:yyyy/MM/dd HH:mm:ss.fff}]{1}{2}{1}", DateTime.Now, Environment.NewLine, message), Encoding.UTF8);
            }
        }
    }
}
