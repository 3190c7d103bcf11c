namespace Midarel.Entity
{
    /// <summary>
    /// 製品（機種、形名）を表すインターフェースです。
    /// </summary>
    public interface IProduct
    {
        /// <summary>
        /// 製品の名称（形名）を取得します。
        /// </summary>
        string Name { get; }
    }
}
