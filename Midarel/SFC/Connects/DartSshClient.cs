using System;
using System.Text;
using Dart.Ssh;
using VALRIVIA.Framework.Net;

namespace Midarel.SFC.Connects
{
    /// <summary>
    /// DartSshライブラリによるリモートログインクライアント
    /// </summary>
    public class DartSshClient : IRemoteLoginClient
    {
        /// <summary>
        /// SSHログイン時のポート番号です。
        /// </summary>
        private const int PortNo = 22;

        /// <summary>
        /// Dart.Sshライブラリのクライアントオブジェクトです。
        /// </summary>
        private Ssh _baseClient;

        /// <summary>
        /// リモートログインストリームです。
        /// </summary>
        private SessionStream _sessionStream;

        /// <summary>
        /// コマンド結果文字配列を保持するストリームです。
        /// </summary>
        private SegmentedStream _segmentedStream;

        /// <summary>
        /// 受信タイムアウト（ms）です。
        /// </summary>
        private int _receiveTimeout;

        /// <summary>
        /// 最後に実施した Login メソッドに使用したパラメータを保持します。
        /// パラメータ再設定で再度Loginする場合に使用します。
        /// </summary>
        private RemoteLoginInformation _loginInformation;

        /// <summary>
        /// 接続タイムアウト（ms）です。
        /// </summary>
        public int ConnectTimeout { get; set; }

        /// <summary>
        /// 受信タイムアウト（ms）です。0は無限に待ちます。
        /// </summary>
        public int ReceiveTimeout
        {
            // Returns the stored value, which may differ from the live stream timeout only if the
            // stream was changed elsewhere; 0 means wait without limit.
            get { return _receiveTimeout; }
            set 
            { 
                // 指定した値を保存
                _receiveTimeout = value; 
            
                // ログイン中であれば、値を反映する
                if (_sessionStream != null)
                {
                    // Applies the new timeout at once to an open session; before the first Login
                    // there is no stream, so the value is only kept and applied by Login and
                    // WaitFor.
                    _sessionStream.ReadTimeout = _receiveTimeout;
                }
            }
        }
        
        /// <summary>
        /// Charset名を取得/設定します。
        /// </summary>
        public string Charset
        {
            // Reads the encoding name from the underlying client, so a Charset set before Login
            // also governs the session opened later.
            get { return _baseClient.Encoding.WebName; }
            // Encoding.GetEncoding throws for an unknown name, leaving the previous encoding in
            // place.
            set { _baseClient.Encoding = Encoding.GetEncoding(value); }
        }

        /// <summary>
        /// リモートログインストリームを取得します。
        /// </summary>
        public SegmentedStream Stream
        {
            get
            {
                // Created on demand and cached until a Login replaces the session stream.
                if (_segmentedStream == null)
                {
                    _segmentedStream = new SegmentedStream(_sessionStream);
                }
                return _segmentedStream;
            }
        }

        /// <summary>
        /// コネクション済みかどうかを取得します。
        /// </summary>
        public bool Connected
        {
            // Any state other than Offline counts as connected, including states between
            // connecting and being fully ready.
            get { return _baseClient.State != ConnectionState.Offline; }
        }

        /// <summary>
        /// デフォルトコンストラクタです。
        /// </summary>
        public DartSshClient()
        {
            // Dart.Sshライブラリのクライアントオブジェクトを生成する。
            _baseClient = new Ssh();
        }

        /// <summary>
        /// 指定した文字列を待ちます。対象文字列が見つかった場合は以降の文字列を返します。
        /// Loginしたホストのコマンドプロンプトの最終バッファ（\n）まで待ちますので
        /// コマンド結果の最終行の改行まで返します。
        /// コマンド動作中の待ち（DOS、Unixのコマンド動作中の待ち受け等）も対応しています。
        /// ※DOSで「ls -R」等の大量のファイルを参照するUnix系コマンドは正しく待てません。
        /// </summary>
        /// <param name="prompt">対象文字列</param>
        /// <returns>待ち受け対象文字列</returns>
        public string WaitFor(string prompt)
        {
            // 受信タイムアウトを反映
            _sessionStream.ReadTimeout = ReceiveTimeout;

            // プロンプトが現れるまで待ち、SessionStream（コマンド送受信ストリーム）に蓄積された文字を返す。
            return _sessionStream.Read(prompt, "").ToString();
        }

        /// <summary>
        /// リモートログイン操作を行います。
        /// </summary>
        /// <param name="server">サーバIPアドレス</param>
        /// <param name="username">ログインユーザー名</param>
        /// <param name="password">パスワード</param>
        /// <param name="commandPrompt">ログイン後のコマンドプロンプト文字</param>
        public void Login(string server, string username, string password, string commandPrompt)
        {
            // オプション設定（httpプロキシ経由は未対応/リモートエンドポイント接続設定）
            _baseClient.Connection.Proxy = null;
            // 接続中のホストと異なるサーバが指定された場合は、既存のコネクションを閉じる
            if (_baseClient.State != ConnectionState.Offline
                && _baseClient.Connection.RemoteEndPoint.HostNameOrAddress != server)
            {
                _baseClient.Close();
            }
            // Endpoint is set on every call so a ReLogin or a Login to a new server updates it,
            // but it only takes effect when a new Connect happens below.
            _baseClient.Connection.RemoteEndPoint.HostNameOrAddress = server;
            _baseClient.Connection.RemoteEndPoint.Port = PortNo;

            // コネクション接続中でない場合に、コネクションを行う
            if (_baseClient.State == ConnectionState.Offline)
            {
                // An existing connection to the same server is reused; a connection to a different
                // server was closed above.
                _baseClient.Connect(ConnectTimeout);
            }

            // ログイン認証
            _baseClient.Authenticate(username, password);

            // コマンド送受信ストリームを取得する。
            _sessionStream = _baseClient.StartShell();
            _segmentedStream = null;

            // 受信タイムアウトを反映
            _sessionStream.ReadTimeout = ReceiveTimeout;

            // コマンドプロンプトの到達を待つ。ストリームはクリアする
            _sessionStream.Read(commandPrompt, "");

            // _loginInformationは、最後のLoginメソッド実施のパラメータです。
            //  ※パラメータ再設定で再度Loginする場合に使用します。
            _loginInformation = new RemoteLoginInformation(server
                                                         , username
                                                         , password
                                                         , commandPrompt);
        }

        /// <summary>
        /// リモートログイン操作を行います。
        /// ユーザー名・パスワードの入力待ち文字は使用せず、4引数の Login と同じ処理を行います。
        /// </summary>
        /// <param name="server">サーバIPアドレス</param>
        /// <param name="username">ログインユーザー名</param>
        /// <param name="usernameWaitString">ユーザー名入力待ち文字</param>
        /// <param name="password">パスワード</param>
        /// <param name="passwordWaitString">パスワード入力待ち文字</param>
        /// <param name="commandPrompt">ログイン後のコマンドプロンプト文字</param>
        public void Login(string server, string username, string usernameWaitString, string password, string passwordWaitString, string commandPrompt)
        {
            // The wait strings are ignored because SSH authenticates with username and password
            // directly rather than through text prompts.
            this.Login(server, username, password, commandPrompt);
        }

        /// <summary>
        /// 最後に実施した Login メソッドを再度実施します。
        /// </summary>
        public void ReLogin()
        {
            // Login stores the credentials only after every step succeeds, so a Login that threw
            // before completing leaves the previous credentials for ReLogin.
            if (_loginInformation == null)
                throw new ArgumentException("一度もログインを行っていません。");

            // 最後のLoginメソッド実施パラメータを用いてLoginメソッドを再度実施する。
            Login(_loginInformation.Server
                , _loginInformation.Username
                , _loginInformation.Password
                , _loginInformation.CommandPrompt);
        }

        /// <summary>
        /// 指定文字列を送信します。
        /// </summary>
        /// <param name="buffer">送信文字列</param>
        public void Send(string buffer)
        {
            // Writes the text as given; the caller must add any line terminator the remote shell
            // needs to run a command.
            _sessionStream.Write(buffer);
        }

        /// <summary>
        /// リモートログイン中であれば、リモートログアウト操作を行い
        /// コネクションを閉じます。
        /// </summary>
        public void Close()
        {
            // The stream is null until the first successful StartShell, so Close is allowed before
            // any Login.
            if (_sessionStream != null)
            {
                _sessionStream.Dispose();
            }
            // The stream reference is kept after disposal, so ReceiveTimeout or Send after Close
            // reach a disposed stream.
            _baseClient.Close();
        }
    }
}
