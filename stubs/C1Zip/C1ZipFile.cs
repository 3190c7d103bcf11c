// Stand-in for the vendor zip library (ComponentOne C1.C1Zip), built on SharpZipLib.
// Only the members that Midarel/File/ZipStream.cs calls are written here.
namespace C1.C1Zip
{
    using System;
    using System.IO;
    using ICSharpCode.SharpZipLib.Zip;

    /// <summary>
    /// ZIP ファイルを開き、エントリの追加や取り出しを行います。
    /// </summary>
    public class C1ZipFile
    {
        #region Fields

        /// <summary>
        /// ZIP ファイルの完全パス。
        /// </summary>
        private readonly string _fileName;

        /// <summary>
        /// エントリの暗号化と復号に使うパスワード。
        /// </summary>
        private string _password;

        /// <summary>
        /// 一括更新中は true。
        /// </summary>
        private bool _batch;

        /// <summary>
        /// エントリのコレクション。
        /// </summary>
        private readonly C1ZipEntryCollection _entries;

        #endregion

        #region Methods

        /// <summary>
        /// ZIP ファイルを開いてオブジェクトを初期化します。ファイルがない場合は空の ZIP ファイルを作成します。
        /// </summary>
        /// <param name="fileName">ZIP ファイルのパス。</param>
        public C1ZipFile(string fileName)
            : base()
        {
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }

            this._fileName = Path.GetFullPath(fileName);
            this._password = string.Empty;
            this._batch = false;

            // A missing archive is created empty at once, so the file exists from here on even
            // when nothing is ever added.
            if (!File.Exists(this._fileName))
            {
                using (ZipFile zip = ZipFile.Create(this._fileName))
                {
                    zip.BeginUpdate();
                    zip.CommitUpdate();
                }
            }

            this._entries = new C1ZipEntryCollection(this);
        }

        /// <summary>
        /// 一括更新を開始します。<see cref="CloseBatch"/> を呼ぶまで、追加したエントリは ZIP ファイルに書き込まれません。
        /// </summary>
        public void OpenBatch()
        {
            this._batch = true;
        }

        /// <summary>
        /// 一括更新を終了し、それまでに追加したエントリを ZIP ファイルに書き込みます。
        /// </summary>
        public void CloseBatch()
        {
            this._batch = false;
            this._entries.Commit();
        }

        /// <summary>
        /// パスワードを設定した読み取り用の ZIP ファイルを開きます。呼び出し元で閉じてください。
        /// </summary>
        /// <returns>開いた ZIP ファイル。</returns>
        internal ZipFile OpenArchive()
        {
            ZipFile zip = new ZipFile(this._fileName);
            zip.Password = this.GetArchivePassword();
            return zip;
        }

        /// <summary>
        /// SharpZipLib に渡すパスワードを取得します。空の場合は暗号化しないことを表す null です。
        /// </summary>
        /// <returns>パスワード。</returns>
        internal string GetArchivePassword()
        {
            return string.IsNullOrEmpty(this._password) ? null : this._password;
        }

        #endregion

        #region Properties

        /// <summary>
        /// エントリのコレクションを取得します。
        /// </summary>
        public C1ZipEntryCollection Entries
        {
            get { return this._entries; }
        }

        /// <summary>
        /// ZIP ファイルの完全パスを取得します。
        /// </summary>
        internal string FileName
        {
            get { return this._fileName; }
        }

        /// <summary>
        /// エントリの暗号化と復号に使うパスワードを取得または設定します。空の場合は暗号化しません。
        /// </summary>
        public string Password
        {
            get { return this._password; }
            set { this._password = value ?? string.Empty; }
        }

        /// <summary>
        /// 一括更新中かどうかを取得します。
        /// </summary>
        internal bool IsBatch
        {
            get { return this._batch; }
        }

        #endregion
    }
}
