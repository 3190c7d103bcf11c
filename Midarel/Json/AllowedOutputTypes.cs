namespace Midarel.Json
{
    /// <summary>
    /// 外部出力種別値
    /// </summary>
    public enum AllowedOutputTypes
    {
        /// <summary>
        /// 許可
        /// </summary>
        Allowed,

        /// <summary>
        /// 不許可
        /// </summary>
        NotAllowed
    }
}
