/*
 * Supplies version details for an output file. A path and a system name are stored, while the file
 * name, creation time, last write time and tool name with version are derived on every read. The
 * file-based properties query the file system each time. When the path is empty or the file does
 * not exist, they return DateTime.MinValue or an empty string instead of querying it.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Midarel.SFC.Entity
{
    using File = System.IO.File;

    /// <summary>
    /// 出力結果の情報（システム名とバージョン情報）
    /// </summary>
    public class OutputVersionEntity
    {
        /// <summary>
        /// 出力する ファイルの作成日時
        /// </summary>
        public DateTime Created
        {
            get
            {
                if (string.IsNullOrEmpty(this.FilePath) || !System.IO.File.Exists(this.FilePath))
                {
                    return DateTime.MinValue;
                }

                return System.IO.File.GetCreationTime(this.FilePath);
            }
        }

        /// <summary>
        /// 出力する ファイルの変更日時
        /// </summary>
        public string Updated
        {
            get
            {
                DateTime result = DateTime.MinValue;

                if (!string.IsNullOrEmpty(this.FilePath) && System.IO.File.Exists(this.FilePath))
                {
                    result = System.IO.File.GetLastWriteTime(this.FilePath);
                }

                // Invariant culture keeps the separators and digits fixed whatever the user's
                // regional settings. A missing file formats DateTime.MinValue rather than
                // returning an empty string.
                return result.ToString(
                    "yyyy/MM/dd HH:mm:ss",
                    CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// ツール名(分類名 バージョン番号)。
        /// </summary>
        public string ToolVersion
        {
            get
            {
                var binder = Assembly.GetEntryAssembly();

                // Joins the product name and the entry assembly's version with a single space,
                // reading both on every access.
                return string.Format(
                        "{0} {1}",
                        Application.ProductName,
                        binder.GetName().Version.ToString());
            }
        }

        /// <summary>
        /// 出力ファイル名。
        /// </summary>
        public string FileName
        {
            get
            {
                // Returns an empty string when a path is set but its file is missing, so FileName
                // only names a file that exists at the time of the call.
                if (string.IsNullOrEmpty(this.FilePath) || !File.Exists(this.FilePath))
                {
                    return string.Empty;
                }

                return Path.GetFileName(this.FilePath);
            }
        }

        /// <summary>ファイルのパス。</summary>
        private string _filePath = string.Empty;

        /// <summary>ファイルのパス。</summary>
        public string FilePath
        {
            get { return this._filePath; }
            set { this._filePath = value; }
        }

        /// <summary>システム名。</summary>
        private string _systemName = string.Empty;

        /// <summary>システム名。</summary>
        public string SystemName
        {
            get { return this._systemName; }
            set { this._systemName = value; }
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public OutputVersionEntity()
        {
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="filePath">ファイルのパス。</param>
        /// <param name="systemName">システム名。</param>
        public OutputVersionEntity(string filePath, string systemName)
        {
            // Stores both values exactly as given. Null is accepted, and the derived properties
            // treat a null path the same as an empty one.
            this._filePath = filePath;
            this._systemName = systemName;
        }
    }
}
