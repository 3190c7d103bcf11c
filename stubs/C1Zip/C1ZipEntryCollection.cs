// Stand-in for the vendor zip library (ComponentOne C1.C1Zip), built on SharpZipLib.
// Only the members that Midarel/File/ZipStream.cs calls are written here.
namespace C1.C1Zip
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using ICSharpCode.SharpZipLib.Zip;

    /// <summary>
    /// ZIP ファイルのエントリを追加、検索、抽出します。
    /// </summary>
    public class C1ZipEntryCollection
    {
        #region Fields

        /// <summary>
        /// このコレクションを持つ ZIP ファイル。
        /// </summary>
        private readonly C1ZipFile _owner;

        /// <summary>
        /// まだ ZIP ファイルに書き込んでいないエントリ。名前が同じものは後から追加したもので置き換えます。
        /// </summary>
        private readonly List<PendingEntry> _pending;

        #endregion

        #region Methods

        /// <summary>
        /// ZIP ファイルを指定してオブジェクトを初期化します。
        /// </summary>
        /// <param name="owner">このコレクションを持つ ZIP ファイル。</param>
        internal C1ZipEntryCollection(C1ZipFile owner)
            : base()
        {
            this._owner = owner;
            this._pending = new List<PendingEntry>();
        }

        /// <summary>
        /// ストリームの現在の位置から終わりまでを、指定した名前のエントリとして追加します。
        /// 同じ名前のエントリがある場合は置き換えます。
        /// </summary>
        /// <param name="stream">追加する内容のストリーム。</param>
        /// <param name="entryName">ZIP ファイル内のエントリ名。</param>
        public void Add(Stream stream, string entryName)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            // The content is copied now, so the caller may close the stream before the batch is
            // committed.
            using (MemoryStream buffer = new MemoryStream())
            {
                stream.CopyTo(buffer);
                this.Enqueue(new PendingEntry(entryName, buffer.ToArray(), DateTime.Now));
            }

            this.CommitUnlessBatch();
        }

        /// <summary>
        /// ファイルを指定した名前のエントリとして追加します。フォルダを指定した場合は、その名前のフォルダの下に中身をすべて追加します。
        /// </summary>
        /// <param name="fileName">追加するファイルまたはフォルダのパス。</param>
        /// <param name="entryName">ZIP ファイル内のエントリ名。</param>
        public void Add(string fileName, string entryName)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }

            if (Directory.Exists(fileName))
            {
                this.EnqueueFolder(fileName, NormalizeName(entryName).TrimEnd('/') + "/");
            }
            else
            {
                this.Enqueue(new PendingEntry(entryName, File.ReadAllBytes(fileName), File.GetLastWriteTime(fileName)));
            }

            this.CommitUnlessBatch();
        }

        /// <summary>
        /// フォルダの中のファイルとサブフォルダをすべて追加します。エントリ名はそのフォルダからの相対パスです。
        /// </summary>
        /// <param name="path">追加するフォルダのパス。</param>
        public void AddFolder(string path)
        {
            if (path == null)
            {
                throw new ArgumentNullException("path");
            }

            if (!Directory.Exists(path))
            {
                throw new DirectoryNotFoundException(path);
            }

            // The folder's own name is not part of the entry names: "zip\a\b.txt" added from
            // "zip\" becomes "a/b.txt".
            this.EnqueueFolder(path, string.Empty);
            this.CommitUnlessBatch();
        }

        /// <summary>
        /// 指定した名前のエントリがあるかどうかを判定します。
        /// </summary>
        /// <param name="entryName">エントリ名。区切りは「/」と「\」のどちらでもかまいません。</param>
        /// <returns>エントリがある場合は true。</returns>
        public bool Contains(string entryName)
        {
            if (string.IsNullOrEmpty(entryName))
            {
                return false;
            }

            if (this.FindPending(entryName) != null)
            {
                return true;
            }

            using (ZipFile zip = this._owner.OpenArchive())
            {
                return zip.FindEntry(NormalizeName(entryName), true) >= 0;
            }
        }

        /// <summary>
        /// 指定した名前のエントリを取り出してファイルに書き込みます。ファイルがある場合は上書きします。
        /// </summary>
        /// <param name="entryName">取り出すエントリ名。</param>
        /// <param name="destFileName">書き込むファイルのパス。</param>
        public void Extract(string entryName, string destFileName)
        {
            if (destFileName == null)
            {
                throw new ArgumentNullException("destFileName");
            }

            // Entries added in the current batch are not in the file yet, so they are served
            // from memory.
            PendingEntry pending = this.FindPending(entryName);
            if (pending != null && pending.Data != null)
            {
                File.WriteAllBytes(destFileName, pending.Data);
                return;
            }

            using (ZipFile zip = this._owner.OpenArchive())
            {
                int index = zip.FindEntry(NormalizeName(entryName), true);
                if (index < 0 || !zip[index].IsFile)
                {
                    throw new ArgumentException("The entry is not in the zip file: " + entryName, "entryName");
                }

                // A wrong password fails here, when the entry is decrypted.
                using (Stream input = zip.GetInputStream(zip[index]))
                using (FileStream output = new FileStream(destFileName, FileMode.Create, FileAccess.Write))
                {
                    input.CopyTo(output);
                }
            }
        }

        /// <summary>
        /// 書き込んでいないエントリを ZIP ファイルに書き込みます。
        /// </summary>
        internal void Commit()
        {
            if (this._pending.Count == 0)
            {
                return;
            }

            // Folder entries carry no data and are written without encryption, as other zip tools
            // do: an encrypted empty entry makes unzip report invalid data. SharpZipLib encrypts
            // every entry of an update when a password is set, so folders go in their own update.
            this.Update(this._pending.Where(item => item.Data == null), null);
            this.Update(this._pending.Where(item => item.Data != null), this._owner.GetArchivePassword());
            this._pending.Clear();
        }

        /// <summary>
        /// エントリを1回の更新で ZIP ファイルに書き込みます。同じ名前のエントリは置き換えます。
        /// </summary>
        /// <param name="entries">書き込むエントリ。</param>
        /// <param name="password">暗号化のパスワード。null の場合は暗号化しません。</param>
        private void Update(IEnumerable<PendingEntry> entries, string password)
        {
            List<PendingEntry> list = entries.ToList();
            if (list.Count == 0)
            {
                return;
            }

            using (ZipFile zip = new ZipFile(this._owner.FileName))
            {
                // With a password set, every entry written by this update is encrypted (ZipCrypto).
                zip.Password = password;
                zip.BeginUpdate();
                foreach (PendingEntry pending in list)
                {
                    ZipEntry entry = new ZipEntry(pending.Name);
                    entry.DateTime = pending.LastWriteTime;
                    entry.IsUnicodeText = pending.Name.Any(c => c > 0x7f);
                    if (pending.Data == null)
                    {
                        entry.Size = 0;
                        entry.CompressedSize = 0;
                        zip.Add(entry);
                    }
                    else
                    {
                        entry.Size = pending.Data.Length;
                        entry.CompressionMethod = CompressionMethod.Deflated;
                        zip.Add(new BytesDataSource(pending.Data), entry);
                    }
                }
                zip.CommitUpdate();
            }
        }

        /// <summary>
        /// 一括更新中でなければ、書き込んでいないエントリを直ちに書き込みます。
        /// </summary>
        private void CommitUnlessBatch()
        {
            if (!this._owner.IsBatch)
            {
                this.Commit();
            }
        }

        /// <summary>
        /// エントリを書き込み待ちに加えます。同じ名前のものは置き換えます。
        /// </summary>
        /// <param name="entry">加えるエントリ。</param>
        private void Enqueue(PendingEntry entry)
        {
            this._pending.RemoveAll(item => string.Equals(item.Name, entry.Name, StringComparison.OrdinalIgnoreCase));
            this._pending.Add(entry);
        }

        /// <summary>
        /// フォルダの中身を、指定した接頭辞を付けた名前で書き込み待ちに加えます。
        /// </summary>
        /// <param name="path">フォルダのパス。</param>
        /// <param name="prefix">エントリ名の接頭辞（空、または「/」で終わる名前）。</param>
        private void EnqueueFolder(string path, string prefix)
        {
            if (prefix.Length > 0)
            {
                this.Enqueue(new PendingEntry(prefix, null, Directory.GetLastWriteTime(path)));
            }

            foreach (string file in Directory.GetFiles(path))
            {
                this.Enqueue(new PendingEntry(prefix + Path.GetFileName(file), File.ReadAllBytes(file), File.GetLastWriteTime(file)));
            }

            foreach (string folder in Directory.GetDirectories(path))
            {
                this.EnqueueFolder(folder, prefix + Path.GetFileName(folder) + "/");
            }
        }

        /// <summary>
        /// 書き込み待ちのエントリを名前で探します。
        /// </summary>
        /// <param name="entryName">エントリ名。</param>
        /// <returns>見つかったエントリ。ない場合は null。</returns>
        private PendingEntry FindPending(string entryName)
        {
            string name = NormalizeName(entryName);
            return this._pending.FirstOrDefault(item => string.Equals(item.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// エントリ名の区切りを「/」にそろえ、先頭の区切りを取り除きます。
        /// </summary>
        /// <param name="entryName">エントリ名。</param>
        /// <returns>ZIP ファイル内の形式のエントリ名。</returns>
        private static string NormalizeName(string entryName)
        {
            if (entryName == null)
            {
                throw new ArgumentNullException("entryName");
            }

            return entryName.Replace('\\', '/').TrimStart('/');
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// 書き込み待ちのエントリです。内容が null の場合はフォルダを表します。
        /// </summary>
        private sealed class PendingEntry
        {
            public PendingEntry(string name, byte[] data, DateTime lastWriteTime)
            {
                this.Name = NormalizeName(name);
                this.Data = data;
                this.LastWriteTime = lastWriteTime;
            }

            public string Name { get; private set; }

            public byte[] Data { get; private set; }

            public DateTime LastWriteTime { get; private set; }
        }

        /// <summary>
        /// バイト配列の内容を SharpZipLib に渡すデータソースです。
        /// </summary>
        private sealed class BytesDataSource : IStaticDataSource
        {
            private readonly byte[] _data;

            public BytesDataSource(byte[] data)
            {
                this._data = data;
            }

            public Stream GetSource()
            {
                return new MemoryStream(this._data, false);
            }
        }

        #endregion
    }
}
