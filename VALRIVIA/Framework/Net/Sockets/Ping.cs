namespace VALRIVIA.Framework.Net.Sockets
{
    /// <summary>
    /// 装置への到達確認(Ping)を表します。
    /// </summary>
    /// <remarks>
    /// 到達確認そのものは System.Net.NetworkInformation.Ping で行い、このクラスはメンバーを持ちません。
    /// </remarks>
    public class Ping
    {
    }
}
