// Stand-in for the vendor SSH library (Dart PowerTCP SSH, Dart.Ssh), built on SSH.NET.
// Only the members that Midarel/SFC/Connects/DartSshClient.cs calls are written here.
namespace Dart.Ssh
{
    using System.Net;

    /// <summary>
    /// 接続先とプロキシの設定を保持します。設定は次の <see cref="Ssh.Connect(int)"/> で使われます。
    /// </summary>
    public class Connection
    {
        #region Methods

        /// <summary>
        /// プロキシなしでオブジェクトを初期化します。
        /// </summary>
        public Connection()
            : base()
        {
            this.RemoteEndPoint = new RemoteEndPoint();
        }
        #endregion Methods

        #region Properties

        /// <summary>
        /// 経由するプロキシを取得または設定します。null はプロキシを使わないことを表します。
        /// プロキシ経由の接続には対応しておらず、null 以外では <see cref="Ssh.Connect(int)"/> が失敗します。
        /// </summary>
        public IWebProxy Proxy { get; set; }

        /// <summary>
        /// 接続先を取得します。
        /// </summary>
        public RemoteEndPoint RemoteEndPoint { get; private set; }
        #endregion Properties
    }
}
