// Stand-in for the vendor SSH library (Dart PowerTCP SSH, Dart.Ssh), built on SSH.NET.
// Only the members that Midarel/SFC/Connects/DartSshClient.cs calls are written here.
namespace Dart.Ssh
{
    /// <summary>
    /// 接続先のホスト名または IP アドレスとポート番号を保持します。
    /// </summary>
    public class RemoteEndPoint
    {
        #region Methods

        /// <summary>
        /// SSH の既定のポート 22 でオブジェクトを初期化します。
        /// </summary>
        public RemoteEndPoint()
            : base()
        {
            this.Port = 22;
        }
        #endregion Methods

        #region Properties

        /// <summary>
        /// 接続先のホスト名または IP アドレスを取得または設定します。
        /// </summary>
        public string HostNameOrAddress { get; set; }

        /// <summary>
        /// 接続先のポート番号を取得または設定します。
        /// </summary>
        public int Port { get; set; }
        #endregion Properties
    }
}
