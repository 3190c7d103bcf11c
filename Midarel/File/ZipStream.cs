/*
 * Wraps a C1ZipFile so entries of a ZIP archive can be read and written by name. The constructor
 * opens the archive with an optional password and calls OpenBatch, and Dispose calls CloseBatch,
 * so the adds made through the Write methods and AddFolder fall between those two calls. Read
 * pulls one entry's bytes into BaseStream by way of a temporary file, while Exists and Extract
 * work directly on the archive's entry list.
 */
using System;
using System.IO;
using C1.C1Zip;
using Microsoft.VisualBasic;
using Midarel.Common;
using Midarel.Entity;
using Midarel.File;
using VALRIVIA.Framework.Util;

namespace Midarel.File
{
    /// <summary>
    /// ZIPファイルを読み書きするストリーム
    /// </summary>
    public class ZipStream : IDisposable
    {
        #region Field

        /// <summary>
        /// Holds the bytes of the entry last read by Read. It is null until Read or
        /// Write(ArchiveFileEntry) runs, and each such Write replaces it with an empty stream.
        /// </summary>
        private MemoryStream _baseStream;
        /// <summary>
        /// Archive opened in the constructor and kept open until Dispose ends its batch.
        /// </summary>
        private C1ZipFile _zip;

        #endregion

        // 重複する呼び出しを検出するには
        private bool disposedValue;

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fileName">ZIPファイルパス</param>
        /// <remarks></remarks>
        public ZipStream(string fileName)
            : this(fileName, string.Empty)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fileName">ZIPファイルパス</param>
        /// <param name="password">パスワード</param>
        /// <remarks></remarks>
        public ZipStream(string fileName, string password)
        {
            disposedValue = false;
            _zip = new C1ZipFile(fileName);
            _zip.Password = password;
            // OpenBatch here is paired with CloseBatch in Dispose, so the instance must be
            // disposed for the batch to end.
            _zip.OpenBatch();
        }

        #endregion

        #region Property

        /// <summary>
        /// Returns the field as it stands; after a Read that returns a count of 0 or more, it holds
        /// that entry's bytes positioned at the start.
        /// </summary>
        public MemoryStream BaseStream
        {
            get
            {
                return _baseStream;
            }
        }

        #endregion

        #region Method

        /// <summary>
        /// ZIP内の対象ファイルを読み込む
        /// </summary>
        /// <param name="entry">読み込むファイルの条件</param>
        /// <returns>-1=該当なし、1以降=成功</returns>
        /// <remarks>該当ファイル名が複数ヒットした場合は最初のファイルを対象とするため、
        /// 対象フォルダ下が命名規則で管理されているものを対象とすること。</remarks>
        public int Read(ArchiveFileEntry entry)
        {
            return Read(entry.Name);
        }

        /// <summary>
        /// ZIP内の対象ファイルを読み込む
        /// </summary>
        /// <param name="name">読み込み対象ファイル名</param>
        /// <returns>-1=該当なし、1以降=成功</returns>
        /// <remarks>該当ファイル名が複数ヒットした場合は最初のファイルを対象とするため、
        /// 対象フォルダ下が命名規則で管理されているものを対象とすること。</remarks>
        public int Read(string name)
        {
            int returnValue;
            // A missing entry returns -1 without touching BaseStream, which keeps whatever an
            // earlier call left there.
            if (!Exists(name))
            {
                returnValue = -1;
            }
            else
            {
                // The entry is extracted to a fresh temporary file and read back whole, so the
                // entry must fit in memory as one byte array.
                string tempFilePath = System.IO.Path.GetTempFileName();
                Extract(name, tempFilePath);
                byte[] fileData = System.IO.File.ReadAllBytes(tempFilePath);
                // The MemoryStream wraps the array already read, so the data stays available after
                // the temporary file is deleted.
                _baseStream = new MemoryStream(fileData);
                _baseStream.Seek(0, SeekOrigin.Begin);
                // A failed delete is logged rather than thrown, so Read still succeeds and the
                // temporary file stays on disk.
                try
                {
                    System.IO.File.Delete(tempFilePath);
                }
                catch (Exception ex)
                {
                    Trace.Write(new Exception("[ZipStream.Read] TempFile Delete Failed. (TargetRead: " + 
                        name + " | Length: " + fileData?.Length + ")", ex), true);
                }
                // The byte count is returned, so an empty entry gives 0 rather than a value from 1
                // up.
                returnValue = fileData.Length;
            }
            return returnValue;
        }

        /// <summary>
        /// ZIP内に対象ファイルを書き込む
        /// </summary>
        /// <param name="collection">書き込むファイルのコレクション</param>
        /// <remarks></remarks>
        public void Write(ArchiveFileCollection collection)
        {
            // Entries are added in the collection's order, through one Write(ArchiveFileEntry)
            // call each.
            foreach (ArchiveFileEntry entry in collection)
            {
                Write(entry);
            }
        }

        /// <summary>
        /// ZIP内に対象ファイルを書き込む
        /// </summary>
        /// <param name="entry">書き込むファイルの情報</param>
        /// <remarks></remarks>
        public void Write(ArchiveFileEntry entry)
        {
            // BaseStream is reset to an empty stream on every entry write, so it no longer holds
            // the data of an earlier Read.
            _baseStream = new MemoryStream();
            // バイトストリームにファイルをセットする
            if (entry.IsDirectory)
            {
                // A directory entry is added from FullName under Name and returns early, so its
                // Stream is not used.
                _zip.Entries.Add(entry.FullName, entry.Name);
                return;
            }
            
            Write(entry.Stream, entry.Name);
        }

        /// <summary>
        /// ZIP内に対象ファイルを書き込む
        /// </summary>
        /// <param name="stream">書き込むストリーム</param>
        /// <param name="name">書き込むファイル名</param>
        /// <remarks></remarks>
        public void Write(Stream stream, string name)
        {
            // Rewinding puts the whole stream into the entry whatever its current position, so the
            // stream must be seekable.
            stream.Seek(0, SeekOrigin.Begin);
            _zip.Entries.Add(stream, name);
        }

        /// <summary>
        /// 指定した名前のエントリが存在する場合にtrueを返す
        /// </summary>
        /// <param name="name">比較するエントリ名（区切りは「/」を推奨）</param>
        /// <returns>存在する場合はtrue</returns>
        public bool Exists(string name)
        {
            return _zip.Entries.Contains(name);
        }

        /// <summary>
        /// ファイルをファイルパスに抽出する
        /// </summary>
        /// <param name="source">Zip内のファイルパス</param>
        /// <param name="destination">対象ファイルパス</param>
        /// <remarks></remarks>
        public void Extract(string source, string destination)
        {
            _zip.Entries.Extract(source, destination);
            // 抽出したファイルの属性をローカルでファイルを作成した場合と同様にリセットしています。
            // また、権限を意図的に付与している場合もあるため、ACLについては修正しません。
            System.IO.File.SetAttributes(destination, FileAttributes.Normal);
        }

        /// <summary>
        /// フォルダをZIPに書き込む
        /// </summary>
        /// <param name="path">書き込むフォルダのパス（「\」込み）</param>
        public void AddFolder(string path)
        {
            _zip.Entries.AddFolder(path);
        }

        #endregion

        #region  IDisposable Support 
        // このコードは、破棄可能なパターンを正しく実装できるように Visual Basic によって追加されました。
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    // Only an explicit Dispose ends the batch, and disposedValue turns a second
                    // call into a no-op.
                    if (_zip != null)
                    {
                        _zip.CloseBatch();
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
}
}
