namespace VALRIVIA.Framework.Net.Ftp
{
    /// <summary>
    /// ファイルを保存する方法を表します。
    /// </summary>
    public enum StoreType
    {
        /// <summary>
        /// 同じ名前のファイルを置き換えます(STOR)。
        /// </summary>
        Replace,

        /// <summary>
        /// サーバーが一意な名前を付けて保存します(STOU)。
        /// </summary>
        Unique,

        /// <summary>
        /// 既存のファイルに追加します(APPE)。
        /// </summary>
        Append,
    }
}
