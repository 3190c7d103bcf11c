namespace VALRIVIA.Framework.Net
{
    /// <summary>
    /// スクリプトの実行対象となるネットワーク上の装置を表します。
    /// </summary>
    public interface INetDevice
    {
        /// <summary>
        /// 装置のアドレス(IP アドレスまたはホスト名)を取得します。
        /// </summary>
        string Address { get; }
    }
}
