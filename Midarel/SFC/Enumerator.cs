namespace Midarel.SFC
{
    /// <summary>
    /// 複合條件之作業
    /// </summary>
    public enum OperatorType
    {
        /// <summary>and</summary>
        And,
        /// <summary>or</summary>
        Or
    };

    /// <summary>
    /// 目標機連線參數
    /// </summary>
    public enum TargetConnectParameter
    {
        /// <summary>連接埠</summary>
        Port,
        /// <summary>資料庫名稱</summary>
        Database,
        /// <summary>編碼</summary>
        Encoding,
        /// <summary>使用者帳號</summary>
        UserId,
        /// <summary>使用者密碼</summary>
        Password,
        /// <summary>沒有</summary>
        None
    };

    /// <summary>
    /// 排序方向
    /// </summary>
    public enum SortDirection
    {
        /// <summary>遞增</summary>
        Ascending,
        /// <summary>遞減</summary>
        Descending,
    }
}
