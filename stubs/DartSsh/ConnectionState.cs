// Stand-in for the vendor SSH library (Dart PowerTCP SSH, Dart.Ssh), built on SSH.NET.
// Only the members that Midarel/SFC/Connects/DartSshClient.cs calls are written here.
namespace Dart.Ssh
{
    /// <summary>
    /// SSH クライアントの接続の状態を表します。
    /// </summary>
    public enum ConnectionState
    {
        /// <summary>
        /// 接続していません。
        /// </summary>
        Offline,

        /// <summary>
        /// サーバーへ接続しましたが、まだ認証していません。
        /// </summary>
        Connected,

        /// <summary>
        /// 認証が済み、シェルを開くことができます。
        /// </summary>
        Authenticated
    }
}
