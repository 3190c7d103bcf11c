namespace VALRIVIA.Framework.Net.Ftp
{
    /// <summary>
    /// FTPサーバーへ送信するコマンドを表します。
    /// </summary>
    public enum FtpCommand
    {
        /// <summary>
        /// コマンドなし。修飾子をそのまま1行のコマンドとして送信します(PASV, FEAT など)。
        /// </summary>
        Null,

        /// <summary>
        /// ユーザー名(USER)。
        /// </summary>
        Username,

        /// <summary>
        /// パスワード(PASS)。
        /// </summary>
        Password,

        /// <summary>
        /// アカウント(ACCT)。
        /// </summary>
        Account,

        /// <summary>
        /// 作業ディレクトリの変更(CWD)。
        /// </summary>
        ChangeDir,

        /// <summary>
        /// 作業ディレクトリの表示(PWD)。
        /// </summary>
        PrintDir,

        /// <summary>
        /// ディレクトリの作成(MKD)。
        /// </summary>
        MKD,

        /// <summary>
        /// ディレクトリの削除(RMD)。
        /// </summary>
        RemoveDir,

        /// <summary>
        /// ファイルの削除(DELE)。
        /// </summary>
        Delete,

        /// <summary>
        /// 名前変更の変更元(RNFR)。
        /// </summary>
        RenameFrom,

        /// <summary>
        /// 名前変更の変更先(RNTO)。
        /// </summary>
        RenameTo,

        /// <summary>
        /// ファイルの取得(RETR)。
        /// </summary>
        Retrieve,

        /// <summary>
        /// ファイルの上書き保存(STOR)。
        /// </summary>
        StoreReplace,

        /// <summary>
        /// 一意な名前でのファイルの保存(STOU)。
        /// </summary>
        StoreUnique,

        /// <summary>
        /// ファイルへの追加保存(APPE)。
        /// </summary>
        StoreAppend,

        /// <summary>
        /// ファイルの詳細な一覧(LIST)。
        /// </summary>
        ListDir,

        /// <summary>
        /// ファイル名の一覧(NLST)。
        /// </summary>
        NameList,

        /// <summary>
        /// ファイルのサイズ(SIZE)。
        /// </summary>
        Size,

        /// <summary>
        /// 転送する種類(TYPE)。
        /// </summary>
        Type,

        /// <summary>
        /// 接続の終了(QUIT)。
        /// </summary>
        Quit,
    }
}
