/*
 * Static helpers for file-system chores: building paths from application settings, checking that
 * an XML file deserializes to a type, deleting files with errors logged rather than thrown,
 * creating or wiping directories, converting between relative and absolute paths, and finding an
 * unused numbered file name. The methods share no state. TryRecreateDirectory calls
 * RemoveReadonlyAttribute before its recursive delete, and both path converters go through
 * System.Uri with the same handling of percent signs.
 */
using VALRIVIA.Framework.Util;
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Midarel.SFC.Extensions;

namespace Midarel.SFC.Utilities
{
    using File = System.IO.File;

    /// <summary>
    /// ファイルユーティリティクラス
    /// </summary>
    public class FileUtility
    {
        public static string GetAppSettingPath(string key)
        {
            // Path.Combine returns the setting alone when it is rooted, so the setting may hold
            // either a path relative to the application folder or a full path.
            return Path.Combine(AppUtils.GetAppPath(), AppUtils.GetAppSetting(key));
        }

        /// <summary>
        /// 設定ファイルを指定した型で読み込むことができるかチェックを行います
        /// </summary>
        /// <param name="filePath">設定ファイルのパス</param>
        /// <returns>正しいファイル状態ならばtrue、
        /// 不正な設定ファイルならばfalse</returns>
        public static bool CheckReadXml<T>(string filePath) where T : class
        {
            // 戻り値[bool]
            var ret = false;
            // XMLシリアライザの作成[XmlSerializer]
            var serializer = new GenericXmlSerializer<T>();

            var setting = serializer.ReadObject(filePath);
            // The file counts as valid only when ReadObject yields a non-null object of type T.
            if (setting != null)
            {
                ret = true;
            }

            // 戻り値を返却
            return ret;
        }

        /// <summary>
        /// 指定したパスのファイルを削除する。
        /// </summary>
        /// <param name="path">削除対象ファイルのパス</param>
        public static void SafeFileDelete(string path)
        {
            try
            {
                // 指定したパスのファイルを削除する。
                new FileInfo(path).Delete();
            }
            // 上記の削除処理を実行時に例外が送出された場合
            catch (Exception exp)
            {
                // The failure is logged and swallowed, so callers never see it; FileInfo.Delete on
                // a missing file does nothing.
                Common.Trace.Write(exp, true);
            }
        }

        /// <summary>
        /// 指定したパスのディレクトリを作成する。
        /// </summary>
        /// <param name="path">作成対象ディレクトリのパス</param>
        public static DirectoryInfo TryCreateDirectory(string path)
        {
            if (!Directory.Exists(path))
            {
                return Directory.CreateDirectory(path);
            }

            // Null means the directory already existed, which lets callers tell a new directory
            // from an existing one.
            return null;
        }

        /// <summary>
        /// ディレクトリを初期化する。
        /// </summary>
        public static DirectoryInfo TryRecreateDirectory(string path)
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(path);
            if (directoryInfo.Exists == true)
            {
                // Recursive Delete fails on read-only entries, so the flags on the whole tree are
                // cleared first; everything inside is then lost and an empty directory is created.
                RemoveReadonlyAttribute(directoryInfo);
                directoryInfo.Delete(true);
            }
            directoryInfo.Create();
            return directoryInfo;
        }

        /// <summary>
        /// 相対パスを作成する
        /// </summary>
        /// <param name="basePath">起点となるパス</param>
        /// <param name="filePath">ファイルのパス</param>
        /// <returns>起点となるパスから見たファイルパスの相対パス</returns>
        public static string MakeRelativePath(string basePath, string filePath)
        {
            // Uri treats the last segment of a base without a trailing separator as a file, so one
            // is appended; base C:\data and file C:\data\sub\x.xml then give sub\x.xml rather than
            // data\sub\x.xml.
            basePath = basePath.IsKeyEnd($"{Path.DirectorySeparatorChar}") ? basePath : $"{basePath}{Path.DirectorySeparatorChar}";
            // Literal percent signs become %25 so Uri does not read them as escape sequences; they
            // are restored after the result is built.
            basePath = basePath.Replace("%", "%25");
            filePath = filePath.Replace("%", "%25");
            var baseUri = new Uri(basePath);
            var fileUri = new Uri(filePath);
            var relativeUri = baseUri.MakeRelativeUri(fileUri);
            // The relative URI uses forward slashes, which are turned into backslashes.
            return Uri.UnescapeDataString(relativeUri.ToString()).Replace("%25", "%").Replace('/', '\\');
        }

        /// <summary>
        /// 絶対パスを作成する
        /// </summary>
        /// <param name="basePath">起点となるパス</param>
        /// <param name="filePath">ファイルのパス</param>
        /// <returns>起点となるパスから見たファイルパスの絶対パス</returns>
        public static string MakeAbsolutePath(string basePath, string filePath)
        {
            basePath = basePath.IsKeyEnd($"{Path.DirectorySeparatorChar}") ? basePath : $"{basePath}{Path.DirectorySeparatorChar}";
            basePath = basePath.Replace("%", "%25");
            filePath = filePath.Replace("%", "%25");
            var baseUri = new Uri(basePath);
            // Relative segments resolve against the base folder, so base C:\data with file
            // sub\x.xml yields C:\data\sub\x.xml.
            var absoluteUri = new Uri(baseUri, filePath);
            return absoluteUri.LocalPath.Replace("%25", "%");
        }

        /// <summary>
        /// ReadOnly属性を削除する
        /// </summary>
        /// <param name="directoryInfo">対象ディレクトリ</param>
        public static void RemoveReadonlyAttribute(DirectoryInfo directoryInfo)
        {
            // Clears the read-only flag on the directory, on its files, and by recursion on every
            // subdirectory beneath it.
            if (directoryInfo.Attributes.HasFlag(System.IO.FileAttributes.ReadOnly))
            {
                directoryInfo.Attributes &= ~System.IO.FileAttributes.ReadOnly;
            }
            directoryInfo.GetFiles()
                .Where(x => x.Attributes.HasFlag(FileAttributes.ReadOnly))
                .Iterate(x =>
                {
                    x.Attributes &= ~System.IO.FileAttributes.ReadOnly;
                });
            directoryInfo.GetDirectories()
                .Iterate(di =>
                {
                    RemoveReadonlyAttribute(di);
                });
        }

        /// <summary>
        /// 番号付きパス
        /// </summary>
        /// <param name="basePath">番号を付ける前のパス</param>
        /// <param name="maxLength">0パディングする際の番号の桁数</param>
        /// <returns>番号付きパス</returns>
        public static string GetNumberingPath(string basePath, int maxLength = 3, string addSepalater = "_")
        {
            string directory = Path.GetDirectoryName(basePath);
            string fileName = Path.GetFileNameWithoutExtension(basePath);
            string extension = Path.GetExtension(basePath);

            int serial = 1;
            // With the default maxLength of 3, the format is 000 and the highest serial is 999, so
            // report.txt becomes report_001.txt, or report_002.txt if that name is taken. A
            // maxLength of 0 or above 9 makes int.Parse throw.
            string paddingFormat = string.Empty.PadLeft(maxLength, '0');
            int maxModNumber = int.Parse(string.Empty.PadLeft(maxLength, '9'));

            string ret = string.Empty;
            while (serial <= maxModNumber)
            {
                ret = Path.Combine(directory, $"{fileName}{addSepalater}{serial.ToString(paddingFormat)}{extension}");

                if (!File.Exists(ret))
                {
                    // ファイルが存在しなかったら番号付きのパス名として採用。
                    break;
                }

                // 同じ名前のファイルが存在したらもう一度生成。
                ++serial;
            }
            // If every candidate up to the highest serial exists, the last path tried is returned
            // even though that file exists.
            return ret;
        }
    }
}
