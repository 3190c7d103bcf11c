namespace VALRIVIA.Framework.Net.Ftp
{
    /// <summary>
    /// ファイルを転送する種類(TYPE)を表します。
    /// </summary>
    public enum FileType
    {
        /// <summary>
        /// ASCII(TYPE A)。
        /// </summary>
        Ascii,

        /// <summary>
        /// バイナリ(TYPE I)。
        /// </summary>
        Image,

        /// <summary>
        /// EBCDIC(TYPE E)。
        /// </summary>
        Ebcdic,
    }
}
