namespace VALRIVIA.Framework.Net.Scripts
{
    /// <summary>
    /// スクリプトのアクションを実行するサービスを表します。
    /// </summary>
    public enum Service
    {
        /// <summary>
        /// サービスなし。実行できないアクションです。
        /// </summary>
        None,

        /// <summary>
        /// メッセージの通知。要求はメッセージ番号またはメッセージそのものです。
        /// </summary>
        Echo,

        /// <summary>
        /// FTP による装置のファイル操作。
        /// </summary>
        Ftp,

        /// <summary>
        /// Telnet(または同じメンバーを持つリモートログインクライアント)による装置のコマンド実行。
        /// </summary>
        Telnet,

        /// <summary>
        /// 処理クラス(Execute(INetDevice, ActionEntity, List&lt;object&gt;) を持つクラス)による処理。
        /// </summary>
        Process,
    }
}
