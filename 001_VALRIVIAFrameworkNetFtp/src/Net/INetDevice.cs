namespace VALRIVIA.Framework.Net
{
    /// <summary>
    /// スクリプトの実行対象となるネットワーク上の装置を表します。
    /// </summary>
    public interface INetDevice
    {
    }
}
