namespace VALRIVIA.Framework.Net.Ftp
{
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;

    /// <summary>
    /// LIST(Unix の ls -l 形式、DOS/Windows 形式)または NLST で取得したファイルの一覧を表します。
    /// </summary>
    public class Listing : List<ListEntry>
    {
        #region Methods

        /// <summary>
        /// 受信したファイルの一覧を解析してオブジェクトを初期化します。
        /// </summary>
        /// <param name="content">サーバーから受信したファイルの一覧。</param>
        /// <param name="path">一覧を取得したディレクトリの作業ディレクトリからの相対パス。または空白。</param>
        /// <param name="full">詳細なファイルの一覧(LIST)なら true、名前だけの一覧(NLST)なら false。</param>
        public Listing(string content, string path, bool full)
            : base()
        {
            if (content == null)
            {
                content = string.Empty;
            }

            path = ToDirectory(path);

            // Entries before any "dir:" header belong to the listed directory. A recursive listing
            // (ls -R) starts a new section with a header line after a blank line.
            string sectionPath = path;
            string sectionPrefix = null;
            bool sectionStart = true;

            foreach (string rawLine in content.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None))
            {
                string line = rawLine.TrimEnd('\r');
                if (line.Trim().Length == 0)
                {
                    sectionStart = true;
                    continue;
                }

                bool first = sectionStart;
                sectionStart = false;

                ListEntry entry = null;
                if (full == true)
                {
                    entry = ParseUnix(line) ?? ParseDos(line);
                }
                else if (!(first == true && line.EndsWith(":")))
                {
                    // NLST gives bare names, so neither the type nor the size is known.
                    entry = new ListEntry(line, null, -1, EntryType.Unknown);
                }

                if (entry != null)
                {
                    string name = entry.Name;
                    // Servers may repeat the directory in front of each name ("./sub/b.txt" under
                    // "./sub:", or "sub/b.txt" for NLST sub/*). It is removed so Name is the bare
                    // name and Path the directory.
                    if (sectionPrefix != null && name.Length > sectionPrefix.Length && name.StartsWith(sectionPrefix, StringComparison.Ordinal))
                    {
                        name = name.Substring(sectionPrefix.Length);
                    }
                    else if (sectionPath.Length > 0 && name.Length > sectionPath.Length && name.StartsWith(sectionPath, StringComparison.Ordinal))
                    {
                        name = name.Substring(sectionPath.Length);
                    }

                    this.Add(new ListEntry(name, sectionPath, entry.Size, entry.Type));
                }
                else if (line.EndsWith(":"))
                {
                    // A section header names a directory relative to the working directory, like
                    // ls -R prints it: "sub/deeper:" or "/sub:". "." and "./x" are relative to the
                    // listed directory.
                    string header = line.Substring(0, line.Length - 1);
                    sectionPrefix = ToDirectory(header);

                    if (header == "." || header == "./")
                    {
                        sectionPath = path;
                    }
                    else if (header.StartsWith("./", StringComparison.Ordinal))
                    {
                        sectionPath = path + ToDirectory(header.Substring(2));
                    }
                    else
                    {
                        sectionPath = ToDirectory(header);
                    }
                }

                // Any other line, such as "total 8" or a message from the server, is not an entry.
            }
        }

        /// <summary>
        /// 空白でないパスの末尾を "/" にします。
        /// </summary>
        /// <param name="path">ディレクトリのパス。</param>
        /// <returns>末尾が "/" のパス。または空白。</returns>
        private static string ToDirectory(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return string.Empty;
            }

            return path.EndsWith("/") ? path : path + "/";
        }

        /// <summary>
        /// Unix の ls -l 形式の1行を解析します。
        /// </summary>
        /// <param name="line">一覧の1行。</param>
        /// <returns>解析した項目。形式が異なる場合は null。</returns>
        private static ListEntry ParseUnix(string line)
        {
            Match match = UnixPattern.Match(line);
            if (match.Success == false)
            {
                return null;
            }

            string name = match.Groups["name"].Value;
            EntryType type = EntryType.Unknown;
            switch (match.Groups["type"].Value)
            {
                case "-":
                    {
                        type = EntryType.File;
                        break;
                    }
                case "d":
                    {
                        type = EntryType.Directory;
                        break;
                    }
                case "l":
                    {
                        type = EntryType.Link;
                        // The link target follows " -> " and is not part of the name.
                        int arrow = name.IndexOf(" -> ", StringComparison.Ordinal);
                        if (arrow > 0)
                        {
                            name = name.Substring(0, arrow);
                        }
                        break;
                    }
            }

            long size;
            if (long.TryParse(match.Groups["size"].Value, out size) == false)
            {
                size = -1;
            }

            return new ListEntry(name, null, size, type);
        }

        /// <summary>
        /// DOS/Windows 形式の1行を解析します。
        /// </summary>
        /// <param name="line">一覧の1行。</param>
        /// <returns>解析した項目。形式が異なる場合は null。</returns>
        private static ListEntry ParseDos(string line)
        {
            Match match = DosPattern.Match(line);
            if (match.Success == false)
            {
                return null;
            }

            if (match.Groups["dir"].Success == true)
            {
                return new ListEntry(match.Groups["name"].Value, null, -1, EntryType.Directory);
            }

            long size;
            if (long.TryParse(match.Groups["size"].Value, out size) == false)
            {
                size = -1;
            }

            return new ListEntry(match.Groups["name"].Value, null, size, EntryType.File);
        }
        #endregion Methods

        #region Fields

        /// <summary>
        /// ls -l: type and mode, links, owner and group (either may be missing), size, month (any
        /// word, so localised names pass), day, time or year, name.
        /// e.g. "-rw-r--r--    1 1001     1001            6 Dec 14 09:40 a.txt".
        /// </summary>
        private static readonly Regex UnixPattern = new Regex(
            "^(?<type>[-a-zA-Z])[-rwxsStTlL]{9}\\S*\\s+(?:.*?\\s+)?(?<size>\\d+)\\s+(?<month>\\S+)\\s+(?<day>\\d{1,2})\\s+(?<time>\\d{1,2}:\\d{2}(?::\\d{2})?|\\d{4})\\s+(?<name>.+)$");

        /// <summary>
        /// DOS/Windows: date, time (12 or 24 hour), "&lt;DIR&gt;" or size, name.
        /// e.g. "01-15-20  10:30AM       &lt;DIR&gt;          sub".
        /// </summary>
        private static readonly Regex DosPattern = new Regex(
            "^(?<date>\\d{1,4}[-/.]\\d{1,2}[-/.]\\d{1,4})\\s+(?<time>\\d{1,2}:\\d{2}(?::\\d{2})?(?:\\s?[AaPp][Mm])?)\\s+(?:(?<dir><DIR>)|(?<size>\\d+))\\s+(?<name>.+)$");
        #endregion Fields
    }
}
