namespace VALRIVIA.Framework.Net.Ftp
{
    /// <summary>
    /// ファイルの転送または削除の結果を表します。
    /// </summary>
    public enum FtpFileStatus
    {
        /// <summary>
        /// 転送が完了しました。
        /// </summary>
        TransferCompleted,

        /// <summary>
        /// 削除が完了しました。
        /// </summary>
        DeleteCompleted,

        /// <summary>
        /// 削除に失敗しました。
        /// </summary>
        DeleteFailed,
    }
}
