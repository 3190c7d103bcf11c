// Stand-in for the vendor SSH library (Dart PowerTCP SSH, Dart.Ssh), built on SSH.NET.
// Only the members that Midarel/SFC/Connects/DartSshClient.cs calls are written here.
namespace Dart.Ssh
{
    using System;
    using System.Net.Sockets;
    using System.Runtime.ExceptionServices;
    using System.Security.Authentication;
    using System.Text;
    using System.Threading.Tasks;
    using Renci.SshNet;
    using Renci.SshNet.Common;

    /// <summary>
    /// SSH サーバーへ接続し、パスワードで認証して、シェルのセッションを開きます。
    /// </summary>
    public class Ssh
    {
        #region Methods

        /// <summary>
        /// 未接続の状態でオブジェクトを初期化します。文字コードの既定は UTF-8 です。
        /// </summary>
        public Ssh()
            : base()
        {
            this._connection = new Connection();
            this._encoding = Encoding.UTF8;
            this._state = ConnectionState.Offline;
        }

        /// <summary>
        /// <see cref="Connection"/> の接続先へ TCP で接続できることを確かめ、接続済みの状態にします。
        /// 接続先はここで確定し、以後の <see cref="Authenticate"/> はこの接続先に対して行います。
        /// </summary>
        /// <param name="timeout">接続タイムアウト(ミリ秒)。0 以下は無制限に待ちます。</param>
        /// <exception cref="InvalidOperationException">既に接続しています。</exception>
        /// <exception cref="NotSupportedException">プロキシが設定されています。</exception>
        /// <exception cref="SocketException">接続先に接続できません。</exception>
        /// <exception cref="TimeoutException">接続タイムアウトを過ぎました。</exception>
        public void Connect(int timeout)
        {
            if (this.State != ConnectionState.Offline)
            {
                throw new InvalidOperationException("既に接続しています。");
            }
            if (this._connection.Proxy != null)
            {
                throw new NotSupportedException("プロキシ経由の接続には対応していません。");
            }
            string host = this._connection.RemoteEndPoint.HostNameOrAddress;
            if (string.IsNullOrEmpty(host))
            {
                throw new InvalidOperationException("接続先が設定されていません。");
            }
            int port = this._connection.RemoteEndPoint.Port;

            // A leftover client from a session the server has ended is released before starting
            // again.
            this.ReleaseClient();

            // SSH.NET opens the connection and authenticates in one step, so this step only
            // proves that the endpoint accepts TCP connections; Authenticate connects again.
            using (TcpClient probe = new TcpClient())
            {
                Task connecting = probe.ConnectAsync(host, port);
                try
                {
                    if (!connecting.Wait(timeout > 0 ? timeout : System.Threading.Timeout.Infinite))
                    {
                        throw new TimeoutException(string.Format("{0}:{1} への接続がタイムアウトしました。", host, port));
                    }
                }
                catch (AggregateException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }

            this._host = host;
            this._port = port;
            this._timeout = timeout;
            this._state = ConnectionState.Connected;
        }

        /// <summary>
        /// 接続先にユーザー名とパスワードで SSH のログインをします。既にログインしていれば、そのセッションを閉じてからログインし直します。
        /// 失敗した場合は未接続の状態に戻ります。
        /// </summary>
        /// <param name="username">ユーザー名。</param>
        /// <param name="password">パスワード。</param>
        /// <exception cref="InvalidOperationException">接続していません。</exception>
        /// <exception cref="InvalidCredentialException">ユーザー名またはパスワードが認められませんでした。</exception>
        /// <exception cref="TimeoutException">接続タイムアウトを過ぎました。</exception>
        /// <exception cref="SocketException">接続先に接続できません。</exception>
        public void Authenticate(string username, string password)
        {
            if (this.State == ConnectionState.Offline)
            {
                throw new InvalidOperationException("接続していません。");
            }
            this.ReleaseClient();

            PasswordConnectionInfo info = new PasswordConnectionInfo(this._host, this._port, username, password);
            info.Encoding = this._encoding;
            info.Timeout = this._timeout > 0 ? TimeSpan.FromMilliseconds(this._timeout) : System.Threading.Timeout.InfiniteTimeSpan;
            SshClient client = new SshClient(info);
            try
            {
                client.Connect();
            }
            catch (Exception e)
            {
                client.Dispose();
                this._state = ConnectionState.Offline;
                if (e is SshAuthenticationException)
                {
                    throw new InvalidCredentialException(e.Message, e);
                }
                if (e is SshOperationTimeoutException)
                {
                    throw new TimeoutException(e.Message, e);
                }
                throw;
            }
            this._client = client;
            this._state = ConnectionState.Authenticated;
        }

        /// <summary>
        /// "dumb" 端末でシェルを開き、コマンドを送受信するストリームを返します。
        /// </summary>
        /// <returns>シェルのセッションストリーム。</returns>
        /// <exception cref="InvalidOperationException">ログインしていません。</exception>
        public SessionStream StartShell()
        {
            if (this.State != ConnectionState.Authenticated)
            {
                throw new InvalidOperationException("ログインしていません。");
            }

            // "dumb" keeps the shell from sending colour and bracketed-paste escape codes.
            return new SessionStream(this._client.CreateShellStream("dumb", 80, 24, 0, 0, 4096));
        }

        /// <summary>
        /// セッションと接続を閉じ、未接続の状態にします。未接続のときは何もしません。
        /// </summary>
        public void Close()
        {
            this.ReleaseClient();
            this._state = ConnectionState.Offline;
        }

        /// <summary>
        /// SSH.NET のクライアントがあれば切断して解放します。
        /// </summary>
        private void ReleaseClient()
        {
            if (this._client != null)
            {
                // Dispose disconnects first, and the shell channels opened on it close with it.
                this._client.Dispose();
                this._client = null;
            }
        }
        #endregion Methods

        #region Fields

        /// <summary>
        /// 接続先とプロキシの設定。
        /// </summary>
        private readonly Connection _connection;

        /// <summary>
        /// 送受信する文字列の文字コード。
        /// </summary>
        private Encoding _encoding;

        /// <summary>
        /// Connect、Authenticate、Close で移る接続の状態。
        /// </summary>
        private ConnectionState _state;

        /// <summary>
        /// Connect で確定した接続先ホスト。
        /// </summary>
        private string _host;

        /// <summary>
        /// Connect で確定した接続先ポート。
        /// </summary>
        private int _port;

        /// <summary>
        /// Connect に渡された接続タイムアウト(ミリ秒)。
        /// </summary>
        private int _timeout;

        /// <summary>
        /// ログイン中の SSH.NET クライアント。ログインしていなければ null。
        /// </summary>
        private SshClient _client;
        #endregion Fields

        #region Properties

        /// <summary>
        /// 接続先とプロキシの設定を取得します。
        /// </summary>
        public Connection Connection
        {
            get { return this._connection; }
        }

        /// <summary>
        /// 送受信する文字列の文字コードを取得または設定します。設定は次の <see cref="Authenticate"/> から使われます。
        /// </summary>
        public Encoding Encoding
        {
            get { return this._encoding; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                this._encoding = value;
            }
        }

        /// <summary>
        /// 接続の状態を取得します。サーバー側がセッションを終えた場合は <see cref="ConnectionState.Offline"/> です。
        /// </summary>
        public ConnectionState State
        {
            get
            {
                if (this._state == ConnectionState.Authenticated && !this._client.IsConnected)
                {
                    return ConnectionState.Offline;
                }
                return this._state;
            }
        }
        #endregion Properties
    }
}
