namespace Midarel.SFC.Connects
{
    /// <summary>
    /// アドレス検索の応答パケットの長さを定義します。
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// 機種名の前までの長さです。先頭の 5 バイトに、有線と無線の MAC(各 6 バイト)、アドレスとネットマスク(各 4 バイト)が続きます。
        /// </summary>
        public const int WholeLength = 33;

        /// <summary>
        /// 機種名の長さです。ASCII で、余りは空白で埋めます。
        /// </summary>
        public const int ModelNameLength = 16;

        /// <summary>
        /// 応答として読む最小の長さです。インターフェースの情報まで読めなければ応答ではありません。
        /// </summary>
        public const int HeaderLength = WholeLength;
    }
}
