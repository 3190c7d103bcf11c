namespace VALRIVIA.Framework.Net.Ftp
{
    /// <summary>
    /// ファイルの一覧の1項目(LIST または NLST の1行)を表します。
    /// </summary>
    public class ListEntry
    {
        #region Methods

        /// <summary>
        /// オブジェクトを初期化します。
        /// </summary>
        /// <param name="name">項目の名前。</param>
        /// <param name="path">項目があるディレクトリのパス(作業ディレクトリからの相対パスまたは絶対パス、末尾は "/")。または空白。</param>
        /// <param name="size">項目のバイト数。不明な場合は -1。</param>
        /// <param name="type">項目の種類。</param>
        public ListEntry(string name, string path, long size, EntryType type)
        {
            this._name = name;
            this._path = path;
            this._size = size;
            this._type = type;
        }

        /// <summary>
        /// パスを伴う名前を返します。
        /// </summary>
        /// <returns>パスを伴う名前。</returns>
        public override string ToString()
        {
            return this._path + this._name;
        }
        #endregion Methods

        #region Fields

        private readonly string _name;
        private readonly string _path;
        private readonly long _size;
        private readonly EntryType _type;
        #endregion Fields

        #region Properties

        /// <summary>
        /// 項目の名前を取得します。
        /// </summary>
        public string Name
        {
            get { return this._name; }
        }

        /// <summary>
        /// 項目があるディレクトリのパスを取得します。空白でなければ末尾は "/" です。
        /// </summary>
        public string Path
        {
            get { return this._path; }
        }

        /// <summary>
        /// 項目のバイト数を取得します。不明な場合は -1 です。
        /// </summary>
        public long Size
        {
            get { return this._size; }
        }

        /// <summary>
        /// 項目の種類を取得します。
        /// </summary>
        public EntryType Type
        {
            get { return this._type; }
        }
        #endregion Properties
    }
}
