namespace VALRIVIA.Framework.Net.Ftp
{
    /// <summary>
    /// ファイルの一覧の項目の種類を表します。
    /// </summary>
    public enum EntryType
    {
        /// <summary>
        /// 不明(NLST の項目やデバイスファイルなど)。
        /// </summary>
        Unknown,

        /// <summary>
        /// ファイル。
        /// </summary>
        File,

        /// <summary>
        /// ディレクトリ。
        /// </summary>
        Directory,

        /// <summary>
        /// シンボリックリンク。
        /// </summary>
        Link,
    }
}
