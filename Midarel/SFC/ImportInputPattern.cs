namespace Midarel.SFC
{
    /// <summary>
    /// 取り込む Excel 入力シートの機種入力の形式（見出しのキーワードで判定する）
    /// </summary>
    public enum ImportInputPattern
    {
        /// <summary>キーワードなし</summary>
        None = 0,

        /// <summary>VRF 形式</summary>
        VRF = 1,

        /// <summary>LC 形式</summary>
        LC = 2,

        /// <summary>旧形式</summary>
        OLD = 3
    }
}
