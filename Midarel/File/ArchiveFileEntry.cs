using System;
using System.IO;

namespace Midarel.File
{
    /// <summary>
    /// アーカイブ（ZIP）に書き込む1つのファイルまたはフォルダの情報
    /// </summary>
    public class ArchiveFileEntry
    {
        #region Field

        /// <summary>アーカイブ内の名前</summary>
        private string _name;
        /// <summary>指定されたパス</summary>
        private string _fullName;
        /// <summary>ファイルの内容のストリーム</summary>
        private Stream _stream;

        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fileName">ファイルのパス（アーカイブ内の相対パスまたはファイルシステムのパス）</param>
        /// <param name="stream">ファイルの内容のストリーム。null のときはフォルダを表す</param>
        /// <remarks>ストリームはこのエントリが所有せず、呼び出し元が閉じること。</remarks>
        public ArchiveFileEntry(string fileName, Stream stream)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }
            _fullName = fileName;
            // The entry is stored under its file name alone: "C:\work\a.txt" and "dir\a.txt"
            // both become "a.txt" inside the archive.
            _name = Path.GetFileName(fileName.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
            _stream = stream;
        }

        #endregion

        #region Property

        /// <summary>
        /// アーカイブ内のエントリ名
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// コンストラクタで指定されたパス
        /// </summary>
        public string FullName
        {
            get { return _fullName; }
        }

        /// <summary>
        /// フォルダのときはtrue（ストリームを持たない）
        /// </summary>
        public bool IsDirectory
        {
            get { return _stream == null; }
        }

        /// <summary>
        /// ファイルの内容のストリーム
        /// </summary>
        public Stream Stream
        {
            get { return _stream; }
        }

        /// <summary>
        /// ファイルの長さ（バイト数）。フォルダのときは0
        /// </summary>
        public long Length
        {
            get { return _stream == null ? 0 : _stream.Length; }
        }

        /// <summary>
        /// 最終更新日時
        /// </summary>
        public DateTime LastWriteTime
        {
            get
            {
                // A file stream reports the time of the file it is open on; a folder reports the
                // folder's time. Any other stream has no file behind it and reports now.
                FileStream fileStream = _stream as FileStream;
                if (fileStream != null)
                {
                    return System.IO.File.GetLastWriteTime(fileStream.Name);
                }
                if (_stream == null && Directory.Exists(_fullName))
                {
                    return Directory.GetLastWriteTime(_fullName);
                }
                return DateTime.Now;
            }
        }

        #endregion
    }
}
