using VALRIVIA.Framework.Net;
using VALRIVIA.Framework.Net.Telnet;

namespace Midarel.SFC.Connects
{
    /// <summary>
    /// Telnet client that remembers the details of the last successful login so ReLogin can repeat
    /// it.
    /// </summary>
    public class FrameworkTelnetClient : IRemoteLoginClient
    {
        private readonly Telnet _baseClient;

        /// <summary>
        /// Null until a Login call returns normally.
        /// </summary>
        private RemoteLoginInformation _loginInformation;

        /// <summary>
        /// 接続タイムアウトを取得または設定する。
        /// </summary>
        /// <value>
        /// <para>接続タイムアウト。</para>
        /// <para>単値。</para>
        /// <para>省略可。</para>
        /// <para>省略値は <see name="Tcp.DefaultConnectTimeout"/>。</para>
        /// </value>
        public int ConnectTimeout
        {
            get
            {
                return this._baseClient.ConnectTimeout;
            }
            set
            {
                this._baseClient.ConnectTimeout = value;
            }
        }

        /// <summary>
        /// 受信タイムアウトを取得または設定する。
        /// </summary>
        /// <value>
        /// <para>受信タイムアウト。</para>
        /// <para>単値。</para>
        /// <para>省略可。</para>
        /// <para>省略値は <see name="Tcp.DefaultReceiveTimeout"/>。</para>
        /// </value>
        public int ReceiveTimeout
        {
            get
            {
                return this._baseClient.ReceiveTimeout;
            }
            set
            {
                this._baseClient.ReceiveTimeout = value;
            }
        }

        /// <summary>
        /// 現在の文字コードを取得または設定する。
        /// </summary>
        /// <value>
        /// <para>現在の文字コード。</para>
        /// <para>単値。</para>
        /// <para>省略値は <see cref="System.Text.Encoding.ASCII"/>。</para>
        /// </value>
        public string Charset
        {
            get
            {
                return this._baseClient.Charset;
            }
            set
            {
                this._baseClient.Charset = value;
            }
        }

        /// <summary>
        /// 接続中を示す値を取得する。
        /// </summary>
        /// <value>
        /// <para>接続中を示す値。</para>
        /// <para>単値。</para>
        /// <para>省略不可。</para>
        /// </value>
        public bool Connected
        {
            get
            {
                return this._baseClient.Connected;
            }
        }

        /// <summary>
        /// TCP データストリームを取得する。
        /// </summary>
        /// <value>
        /// <para>TCP データストリーム。</para>
        /// <para>単値。</para>
        /// <para>省略不可。</para>
        /// </value>
        public SegmentedStream Stream
        {
            get
            {
                return this._baseClient.Stream;
            }
        }

        public FrameworkTelnetClient()
        {
            this._baseClient = new Telnet();
        }

        #region Methods
        /// <summary>
        /// 指定された文字列を持つ戻り値を受信するまで待機する。
        /// </summary>
        /// <param name="prompt">
        /// <para>文字列。</para>
        /// <para>単値。</para>
        /// <para>省略不可。</para>
        /// </param>
        /// <returns>
        /// <para>応答。</para>
        /// <para>単値。</para>
        /// </returns>
        /// <exception cref="System.InvalidOperationException" />
        /// <exception name="Tcp.TimeoutException" />
        /// <exception cref="System.ArgumentNullException" />
        /// <exception cref="System.ObjectDisposedException" />
        /// <exception cref="System.ArgumentException" />
        /// <exception cref="System.IO.IOException" />
        /// <exception cref="System.Net.Sockets.SocketException" />
        /// <exception cref="VALRIVIA.Framework.Net.ArgumentExceptionException" />
        /// <exception cref="VALRIVIA.Framework.Net.ArgumentException" />
        /// <exception cref="VALRIVIA.Framework.Net.DisposedException" />
        /// <exception cref="VALRIVIA.Framework.Net.InitialException" />
        /// <exception cref="VALRIVIA.Framework.Net.TimeoutException" />
        /// <exception cref="System.Security.Cryptography.CryptographicException" />
        public string WaitFor(string prompt)
        {
            return this._baseClient.WaitFor(prompt);
        }

        /// <summary>
        ///  指定された情報を使用し Telnet サーバーにログインする。
        /// </summary>
        /// <param name="server">
        /// <para>リモートコンピューターのＩＰアドレス。</para>
        /// <para>単値。</para>
        /// <para>省略不可。</para>
        /// </param>
        /// <param name="username">
        /// <para>ユーザー名。</para>
        /// <para>単値。</para>
        /// <para>省略不可。</para>
        /// </param>
        /// <param name="password">
        /// <para>パスワード。</para>
        /// <para>単値。</para>
        /// <para>省略不可。</para>
        /// </param>
        /// <param name="commandPrompt">
        /// <para>コマンドプロンプト。</para>
        /// <para>単値。</para>
        /// <para>省略不可。</para>
        /// </param>
        /// <exception cref="System.InvalidOperationException" />
        /// <exception name="Tcp.TimeoutException" />
        /// <exception cref="System.ArgumentNullException" />
        /// <exception cref="System.ObjectDisposedException" />
        /// <exception cref="System.ArgumentException" />
        /// <exception cref="System.IO.IOException" />
        /// <exception cref="System.Net.Sockets.SocketException" />
        /// <exception cref="VALRIVIA.Framework.Net.ArgumentExceptionException" />
        /// <exception cref="VALRIVIA.Framework.Net.ArgumentException" />
        /// <exception cref="VALRIVIA.Framework.Net.DisposedException" />
        /// <exception cref="VALRIVIA.Framework.Net.InitialException" />
        /// <exception cref="VALRIVIA.Framework.Net.TimeoutException" />
        /// <exception cref="System.Security.Cryptography.CryptographicException" />
        public void Login(string server, string username, string password, string commandPrompt)
        {
            // Details are stored only after the base login returns, so a failed login keeps the
            // previous details.
            this._baseClient.Login(server, username, password, commandPrompt);
            this._loginInformation = new RemoteLoginInformation(server, username, password, commandPrompt);
        }

        /// <summary>
        ///  指定された情報を使用し Telnet サーバーにログインする。
        /// </summary>
        /// <param name="server">
        /// <para>リモートコンピューターのＩＰアドレス。</para>
        /// <para>単値。</para>
        /// <para>省略不可。</para>
        /// </param>
        /// <param name="username">
        /// <para>ユーザー名。</para>
        /// <para>単値。</para>
        /// <para>省略不可。</para>
        /// </param>
        /// <param name="usernameWaitString">
        /// <para>ユーザー名を入力するタイミングの待ち合わせ文字列。</para>
        /// <para>単値。</para>
        /// <para>省略可。</para>
        /// </param>
        /// <param name="password">
        /// <para>パスワード。</para>
        /// <para>単値。</para>
        /// <para>省略不可。</para>
        /// </param>
        /// <param name="passwordWaitString">
        /// <para>パスワードを入力するタイミングの待ち合わせ文字列。</para>
        /// <para>単値。</para>
        /// <para>省略可。</para>
        /// </param>
        /// <param name="commandPrompt">
        /// <para>コマンドプロンプト。</para>
        /// <para>単値。</para>
        /// <para>省略不可。</para>
        /// </param>
        /// <exception cref="System.InvalidOperationException" />
        /// <exception cref="Tcp.TimeoutException" />
        /// <exception cref="System.ArgumentNullException" />
        /// <exception cref="System.ObjectDisposedException" />
        /// <exception cref="System.ArgumentException" />
        /// <exception cref="System.IO.IOException" />
        /// <exception cref="System.Net.Sockets.SocketException" />
        /// <exception cref="VALRIVIA.Framework.Net.ArgumentExceptionException" />
        /// <exception cref="VALRIVIA.Framework.Net.ArgumentException" />
        /// <exception cref="VALRIVIA.Framework.Net.DisposedException" />
        /// <exception cref="VALRIVIA.Framework.Net.InitialException" />
        /// <exception cref="VALRIVIA.Framework.Net.TimeoutException" />
        /// <exception cref="System.Security.Cryptography.CryptographicException" />
        public void Login(string server, string username, string usernameWaitString, string password, string passwordWaitString, string commandPrompt)
        {
            this._baseClient.Login(server, username, usernameWaitString, password, passwordWaitString, commandPrompt);
            this._loginInformation = new RemoteLoginInformation(server, username, usernameWaitString, password, passwordWaitString, commandPrompt);
        }

        /// <summary>
        /// Repeats the last login with the same overload shape it used; an ArgumentException is
        /// thrown when no login has succeeded yet.
        /// </summary>
        public void ReLogin()
        {
            if (this._loginInformation == null)
            {
                throw new System.ArgumentException("一度もログインを行っていません。");
            }

            // Wait strings set by the six-argument login send the repeat through the same
            // overload.
            if (this._loginInformation.HasWaitString)
            {
                this.Login(this._loginInformation.Server, this._loginInformation.Username, this._loginInformation.UsernameWaitString, this._loginInformation.Password, this._loginInformation.PasswordWaitString, this._loginInformation.CommandPrompt);
            }
            else
            {
                this.Login(this._loginInformation.Server, this._loginInformation.Username, this._loginInformation.Password, this._loginInformation.CommandPrompt);
            }
        }

        /// <summary>
        /// バッファを送信する。
        /// </summary>
        /// <param name="buffer">
        /// <para>送信するバッファ。</para>
        /// <para>単値。</para>
        /// <para>省略不可。</para>
        /// </param>
        /// <exception cref="System.InvalidOperationException" />
        /// <exception name="Tcp.TimeoutException" />
        /// <exception name="System.ArgumentNullException" />
        /// <exception name="System.ArgumentException" />
        /// <exception name="System.IO.IOException" />
        /// <exception name="System.Net.Sockets.SocketException" />
        /// <exception cref="System.ObjectDisposedException" />
        /// <exception cref="VALRIVIA.Framework.Net.ArgumentExceptionException" />
        /// <exception cref="VALRIVIA.Framework.Net.ArgumentException" />
        /// <exception cref="VALRIVIA.Framework.Net.DisposedException" />
        /// <exception cref="VALRIVIA.Framework.Net.InitialException" />
        /// <exception cref="VALRIVIA.Framework.Net.TimeoutException" />
        /// <exception cref="System.Security.Cryptography.CryptographicException" />
        public void Send(string buffer)
        {
            this._baseClient.Send(buffer);
        }

        /// <summary>
        /// 接続を閉じる。
        /// </summary>
        /// <exception name="System.ObjectDisposedException" />
        /// <exception cref="System.ArgumentNullException" />
        /// <exception cref="System.ArgumentException" />
        /// <exception name="System.IO.IOException" />
        /// <exception name="System.Net.Sockets.SocketException" />
        /// <exception cref="VALRIVIA.Framework.Net.InitialException" />
        /// <exception cref="VALRIVIA.Framework.Net.ArgumentExceptionException" />
        /// <exception cref="VALRIVIA.Framework.Net.ArgumentException" />
        /// <exception cref="VALRIVIA.Framework.Net.DisposedException" />
        public void Close()
        {
            this._baseClient.Close();
        }
        #endregion
    }
}
