/*
 * Drives a line-oriented session with a Telnet server over a plain TCP socket. Login closes any
 * old connection and connects. It then alternates WaitFor and Send for the user name and password,
 * and waits for the command prompt. Every wait pulls bytes through Receive into Decode. Decode
 * strips and answers Telnet commands and appends the remaining text to a shared receive buffer,
 * which WaitFor consumes up to each prompt. The parse state, option flags and buffer survive
 * between calls until Close resets them, and Send and WaitFor throw until a connection exists.
 */
namespace VALRIVIA.Framework.Net.Telnet
{
    using System;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;

    /// <summary>
    /// Telnet クライアントを実装します(オプションのネゴシエーション、プロンプトによるログイン、プロンプトまでの受信)。
    /// </summary>
    public class Telnet
    {
        #region Methods

        /// <summary>
        /// オブジェクトを初期化します。
        /// </summary>
        public Telnet()
            : base()
        {
        }

        /// <summary>
        /// 指定された情報を使用し Telnet サーバーにログインします。ユーザー名とパスワードは既定の待ち合わせ文字列("login:"、"assword:")で入力します。
        /// </summary>
        /// <param name="server">リモートコンピューターのアドレス。</param>
        /// <param name="username">ユーザー名。</param>
        /// <param name="password">パスワード。</param>
        /// <param name="commandPrompt">ログイン後のコマンドプロンプト。</param>
        public void Login(string server, string username, string password, string commandPrompt)
        {
            // Null wait strings make the full overload fall back to the default prompts.
            this.Login(server, username, null, password, null, commandPrompt);
        }

        /// <summary>
        /// 指定された情報を使用し Telnet サーバーにログインします。接続中であれば切断してから接続し直します。
        /// </summary>
        /// <param name="server">リモートコンピューターのアドレス。</param>
        /// <param name="username">ユーザー名。</param>
        /// <param name="usernameWaitString">ユーザー名を入力するタイミングの待ち合わせ文字列。省略(null または空白)なら "login:"。</param>
        /// <param name="password">パスワード。</param>
        /// <param name="passwordWaitString">パスワードを入力するタイミングの待ち合わせ文字列。省略(null または空白)なら "assword:"。</param>
        /// <param name="commandPrompt">ログイン後のコマンドプロンプト。</param>
        /// <exception cref="UnauthorizedAccessException">サーバーがユーザー名を再び求めた(ログインが拒否された)場合。</exception>
        /// <exception cref="TimeoutException">接続または受信がタイムアウトした場合。</exception>
        public void Login(string server, string username, string usernameWaitString, string password, string passwordWaitString, string commandPrompt)
        {
            if (string.IsNullOrEmpty(server))
            {
                throw new ArgumentNullException("server");
            }

            // An empty user name is accepted and only null is refused. The password is not
            // checked, because null is sent as an empty line.
            if (username == null)
            {
                throw new ArgumentNullException("username");
            }

            if (string.IsNullOrEmpty(commandPrompt))
            {
                throw new ArgumentNullException("commandPrompt");
            }

            // For example, a null or "" usernameWaitString gives DefaultUsernameWaitString, while
            // any other value, even whitespace, is used as given.
            string usernameWait = string.IsNullOrEmpty(usernameWaitString) ? DefaultUsernameWaitString : usernameWaitString;
            string passwordWait = string.IsNullOrEmpty(passwordWaitString) ? DefaultPasswordWaitString : passwordWaitString;

            // A second login (ReLogin) always starts on a new connection, so a connection that the
            // device dropped, for example by rebooting, is replaced.
            this.Close();
            this.Connect(server);
            try
            {
                // Each WaitFor consumes the text up to its wait string, so the next wait only sees
                // output that came after it.
                this.WaitFor(usernameWait);
                this.Send(username + "\n");
                this.WaitFor(passwordWait);
                this.Send((password ?? string.Empty) + "\n");
                this.WaitForLogin(commandPrompt, usernameWait);
            }
            catch
            {
                // Closing on any failure leaves no half-logged-in socket behind. The bare throw
                // keeps the original exception and stack.
                this.Close();
                throw;
            }
        }

        /// <summary>
        /// 指定された文字列を受信するまで待機します。
        /// </summary>
        /// <param name="prompt">待つ文字列。</param>
        /// <returns>前回の待機の後から、待つ文字列の終わりまでに受信した文字列。</returns>
        /// <exception cref="InvalidOperationException">接続していない場合。</exception>
        /// <exception cref="TimeoutException">受信タイムアウトまでに文字列を受信しなかった場合。</exception>
        /// <exception cref="IOException">サーバーが接続を閉じた場合。</exception>
        public string WaitFor(string prompt)
        {
            // An empty prompt would be found at index 0 at once, so it is refused.
            if (string.IsNullOrEmpty(prompt))
            {
                throw new ArgumentNullException("prompt");
            }

            this.CheckConnected();

            // The deadline is fixed once per call, so ReceiveTimeout limits the whole wait, not
            // each read.
            DateTime deadline = this.GetDeadline();
            while (true)
            {
                // The whole buffer is searched each pass, so a prompt split across two reads is
                // still found. For example, with buffer "abc$ ls" and prompt "$ ", index is 3,
                // Take(5) returns "abc$ " and "ls" stays.
                int index = this._received.ToString().IndexOf(prompt, StringComparison.Ordinal);
                if (index >= 0)
                {
                    // Text after the prompt stays in the buffer for the next wait.
                    return this.Take(index + prompt.Length);
                }

                // Receive either appends text, returns after an idle poll slice, or throws on
                // timeout or a closed connection.
                this.Receive(prompt, deadline);
            }
        }

        /// <summary>
        /// 文字列を送信します。改行("\n")は Telnet の改行(CR LF)にして送ります。
        /// </summary>
        /// <param name="buffer">送信する文字列。</param>
        /// <exception cref="InvalidOperationException">接続していない場合。</exception>
        public void Send(string buffer)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException("buffer");
            }

            this.CheckConnected();

            // The network virtual terminal ends a line with CR LF; a bare CR is sent as CR NUL.
            StringBuilder text = new StringBuilder(buffer.Length + 8);
            // For example, "a\r\nb\rc\n" becomes "a\r\nb\r\0c\r\n".
            for (int i = 0; i < buffer.Length; i++)
            {
                char c = buffer[i];
                if (c == '\r')
                {
                    if (i + 1 < buffer.Length && buffer[i + 1] == '\n')
                    {
                        // Skipping the LF keeps an existing CR LF pair from becoming CR LF LF.
                        i++;
                        text.Append("\r\n");
                    }
                    else
                    {
                        text.Append("\r\0");
                    }
                }
                else if (c == '\n')
                {
                    text.Append("\r\n");
                }
                else
                {
                    text.Append(c);
                }
            }

            // A data byte 255 would be read as IAC, so it is doubled.
            byte[] data = this._encoding.GetBytes(text.ToString());
            MemoryStream send = new MemoryStream(data.Length + 8);
            foreach (byte b in data)
            {
                send.WriteByte(b);
                // Doubling works on the encoded bytes, because only the bytes sent can collide
                // with IAC.
                if (b == Iac)
                {
                    send.WriteByte(Iac);
                }
            }

            // Write goes straight to the network stream, so nothing is translated a second time.
            this.Write(send.ToArray());
        }

        /// <summary>
        /// 接続を閉じます。接続していない場合は何もしません。
        /// </summary>
        public void Close()
        {
            // Shutdown is attempted before the socket is closed, and its failures are ignored
            // because the connection may already be gone.
            if (this._socket != null)
            {
                try
                {
                    this._socket.Shutdown(SocketShutdown.Both);
                }
                catch (SocketException)
                {
                    // The peer may already have closed the connection.
                }
                catch (ObjectDisposedException)
                {
                }

                // The NetworkStream was created without owning the socket, so the socket is closed
                // separately.
                this._stream.Dispose();
                this._socket.Close();
            }

            // Resetting the buffer, decoder, parse state and option flags makes the next Connect
            // start a fresh session with nothing left from the old one.
            this._socket = null;
            this._stream = null;
            this._segmentedStream = null;
            this._received.Length = 0;
            this._decoder = this._encoding.GetDecoder();
            this._state = ReceiveState.Data;
            Array.Clear(this._localOptions, 0, this._localOptions.Length);
            Array.Clear(this._remoteOptions, 0, this._remoteOptions.Length);
        }

        /// <summary>
        /// サーバーに接続します。
        /// </summary>
        /// <param name="server">リモートコンピューターのアドレス。</param>
        private void Connect(string server)
        {
            IPAddress address;
            // A literal address skips DNS; otherwise the first address the lookup returns is used.
            if (!IPAddress.TryParse(server, out address))
            {
                address = Dns.GetHostAddresses(server)[0];
            }

            IPEndPoint endpoint = new IPEndPoint(address, this._port);
            // Taking the family from the endpoint lets the same code connect over IPv4 or IPv6.
            Socket socket = new Socket(endpoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                IAsyncResult result = socket.BeginConnect(endpoint, null, null);
                // A timeout of 0 or less waits without limit, as the ConnectTimeout property says.
                int timeout = this._connectTimeout > 0 ? this._connectTimeout : System.Threading.Timeout.Infinite;
                if (!result.AsyncWaitHandle.WaitOne(timeout))
                {
                    throw new TimeoutException(string.Format("{0}:{1} に接続できませんでした(タイムアウト {2} ミリ秒)。", server, this._port, this._connectTimeout));
                }

                // EndConnect rethrows the socket error if the connection attempt failed.
                socket.EndConnect(result);
                // NoDelay makes short writes, such as three-byte option replies, go out at once.
                socket.NoDelay = true;
            }
            catch
            {
                // The socket is closed on a timeout or error, so a failed Connect leaks no handle.
                socket.Close();
                throw;
            }

            // Fields are set only after success, so CheckConnected still fails after a failed
            // Connect.
            this._socket = socket;
            this._stream = new NetworkStream(socket, false);
            this._segmentedStream = new SegmentedStream(this._stream);
        }

        /// <summary>
        /// パスワードを送った後、コマンドプロンプトを待ちます。ユーザー名を再び求められたらログインの失敗とします。
        /// </summary>
        /// <param name="commandPrompt">コマンドプロンプト。</param>
        /// <param name="usernameWait">ユーザー名の待ち合わせ文字列。</param>
        private void WaitForLogin(string commandPrompt, string usernameWait)
        {
            DateTime deadline = this.GetDeadline();
            while (true)
            {
                string text = this._received.ToString();
                int index = text.IndexOf(commandPrompt, StringComparison.Ordinal);
                if (index >= 0)
                {
                    // Banner and login text before the command prompt is discarded, so the
                    // caller's first WaitFor starts at fresh output.
                    this.Take(index + commandPrompt.Length);
                    return;
                }

                // The user name prompt also occurs inside banners ("Last login: ..."), so it means
                // a refused login only when it ends the text and nothing follows for a moment.
                if (text.TrimEnd().EndsWith(usernameWait.Trim(), StringComparison.Ordinal) && !this._socket.Poll(LoginQuietTime * 1000, SelectMode.SelectRead))
                {
                    throw new UnauthorizedAccessException("ログインできませんでした: " + Tail(text));
                }

                this.Receive(commandPrompt, deadline);
            }
        }

        /// <summary>
        /// データを受信するまで(最長で期限まで)待ち、受信したデータを処理します。
        /// </summary>
        /// <param name="prompt">待っている文字列(タイムアウトのメッセージ用)。</param>
        /// <param name="deadline">期限。</param>
        private void Receive(string prompt, DateTime deadline)
        {
            // With a deadline of DateTime.MaxValue the remaining time is huge but still positive,
            // so this never times out.
            double remaining = (deadline - DateTime.Now).TotalMilliseconds;
            if (remaining <= 0)
            {
                // The message keeps the tail of the unconsumed text to show what the server sent
                // instead.
                throw new TimeoutException(string.Format("\"{0}\" を受信できませんでした(タイムアウト {1} ミリ秒): {2}", prompt, this._receiveTimeout, Tail(this._received.ToString())));
            }

            // Polling in slices keeps the microsecond argument small and rechecks the deadline.
            int slice = (int)Math.Min(remaining, PollSlice);
            if (!this._socket.Poll(slice * 1000, SelectMode.SelectRead))
            {
                // Returning without data lets the caller's loop search again and Receive recheck
                // the deadline.
                return;
            }

            // Up to 8 KB is read into the reused buffer, and Decode looks only at the first count
            // bytes.
            int count = this._socket.Receive(this._readBuffer);
            // A read of zero bytes means the peer closed the connection. The text is captured
            // first because Close clears the buffer.
            if (count == 0)
            {
                string text = this._received.ToString();
                this.Close();
                throw new IOException("サーバーが接続を閉じました: " + Tail(text));
            }

            this.Decode(count);
        }

        /// <summary>
        /// 受信したバイト列から Telnet のコマンドを取り除いて応答し、データを受信済みの文字列に加えます。
        /// </summary>
        /// <param name="count">受信したバイト数。</param>
        private void Decode(int count)
        {
            // Collects only the plain data bytes of this read. The parse state lives in fields, so
            // a command split across two reads is finished on the next call.
            MemoryStream data = new MemoryStream(count);
            for (int i = 0; i < count; i++)
            {
                byte b = this._readBuffer[i];
                switch (this._state)
                {
                    case ReceiveState.Data:
                        {
                            if (b == Iac)
                            {
                                this._state = ReceiveState.Iac;
                            }
                            else if (b == 0 && this._lastWasCr)
                            {
                                // CR NUL is a bare carriage return; the NUL is padding.
                            }
                            else
                            {
                                data.WriteByte(b);
                            }

                            // This flag only follows data bytes, so the NUL of a CR NUL pair is
                            // dropped even when the pair arrives split across two reads.
                            this._lastWasCr = b == (byte)'\r';
                            break;
                        }
                    case ReceiveState.Iac:
                        {
                            switch (b)
                            {
                                // IAC IAC stands for one data byte 255, which is kept as text.
                                case Iac:
                                    {
                                        data.WriteByte(b);
                                        this._state = ReceiveState.Data;
                                        break;
                                    }
                                case Will:
                                case Wont:
                                case Do:
                                case Dont:
                                    {
                                        // The command is kept until the next byte, the option
                                        // number, arrives.
                                        this._command = b;
                                        this._state = ReceiveState.Option;
                                        break;
                                    }
                                case Sb:
                                    {
                                        this._state = ReceiveState.Subnegotiation;
                                        break;
                                    }
                                default:
                                    {
                                        // NOP, GA, AYT and the other one-byte commands carry no data.
                                        this._state = ReceiveState.Data;
                                        break;
                                    }
                            }

                            break;
                        }
                    case ReceiveState.Option:
                        {
                            // For example, bytes 255 251 1 (IAC WILL ECHO) reach this point with
                            // command WILL and option 1.
                            this.Negotiate(this._command, b);
                            this._state = ReceiveState.Data;
                            break;
                        }
                    case ReceiveState.Subnegotiation:
                        {
                            // No option that has subnegotiation is agreed to, so its data is skipped.
                            if (b == Iac)
                            {
                                // Only IAC can start the end of a subnegotiation; every other byte
                                // is discarded.
                                this._state = ReceiveState.SubnegotiationIac;
                            }

                            break;
                        }
                    case ReceiveState.SubnegotiationIac:
                        {
                            // IAC SE ends the subnegotiation; IAC followed by any other byte keeps
                            // skipping.
                            this._state = b == Se ? ReceiveState.Data : ReceiveState.Subnegotiation;
                            break;
                        }
                }
            }

            // The same decoder is used across reads, so it matches the current Charset.
            if (data.Length > 0)
            {
                byte[] bytes = data.ToArray();
                char[] chars = new char[this._decoder.GetCharCount(bytes, 0, bytes.Length)];
                int length = this._decoder.GetChars(bytes, 0, bytes.Length, chars, 0);
                // Only the length GetChars reports is appended.
                this._received.Append(chars, 0, length);
            }
        }

        /// <summary>
        /// オプションの要求に応答します。このクライアントは SUPPRESS-GO-AHEAD を行い、サーバーの ECHO と SUPPRESS-GO-AHEAD を受け入れ、ほかは断ります。
        /// </summary>
        /// <param name="command">WILL、WONT、DO、DONT のいずれか。</param>
        /// <param name="option">オプションの番号。</param>
        private void Negotiate(byte command, byte option)
        {
            // Replies are sent only when the state changes, so the two sides cannot loop on
            // acknowledgements (RFC 854, RFC 1143).
            switch (command)
            {
                // DO SUPPRESS-GO-AHEAD gets one WILL, while repeated DOs are ignored. Any other DO
                // is refused with WONT every time it arrives.
                case Do:
                    {
                        if (option == SuppressGoAhead)
                        {
                            if (!this._localOptions[option])
                            {
                                this._localOptions[option] = true;
                                this.SendCommand(Will, option);
                            }
                        }
                        else
                        {
                            this.SendCommand(Wont, option);
                        }

                        break;
                    }
                case Dont:
                    {
                        // DONT is answered only for an option that was on, which here can only be
                        // SUPPRESS-GO-AHEAD.
                        if (this._localOptions[option])
                        {
                            this._localOptions[option] = false;
                            this.SendCommand(Wont, option);
                        }

                        break;
                    }
                case Will:
                    {
                        // For example, the first IAC WILL ECHO sets the flag and sends IAC DO
                        // ECHO, and a repeated WILL ECHO sends nothing.
                        if (option == Echo || option == SuppressGoAhead)
                        {
                            if (!this._remoteOptions[option])
                            {
                                this._remoteOptions[option] = true;
                                this.SendCommand(Do, option);
                            }
                        }
                        else
                        {
                            // Any other offered option is refused with DONT.
                            this.SendCommand(Dont, option);
                        }

                        break;
                    }
                case Wont:
                    {
                        // WONT is acknowledged only if the server's option had been accepted
                        // before.
                        if (this._remoteOptions[option])
                        {
                            this._remoteOptions[option] = false;
                            this.SendCommand(Dont, option);
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Telnet のコマンド(IAC、コマンド、オプション)を送信します。
        /// </summary>
        private void SendCommand(byte command, byte option)
        {
            // Written raw, so the option byte is never translated or doubled like data.
            this.Write(new byte[] { Iac, command, option });
        }

        /// <summary>
        /// バイト列を送信します。
        /// </summary>
        private void Write(byte[] data)
        {
            // Throws if called after Close, since _stream is then null; callers check the
            // connection first.
            this._stream.Write(data, 0, data.Length);
        }

        /// <summary>
        /// 受信済みの文字列の先頭から指定した長さを取り出します。
        /// </summary>
        private string Take(int length)
        {
            // Callers pass an index plus a prompt length found in the current buffer, so the
            // length never exceeds it.
            string text = this._received.ToString(0, length);
            this._received.Remove(0, length);
            return text;
        }

        /// <summary>
        /// 受信タイムアウトから待機の期限を求めます。
        /// </summary>
        private DateTime GetDeadline()
        {
            // Without a limit the deadline is DateTime.MaxValue, which Receive never reaches.
            return this._receiveTimeout > 0 ? DateTime.Now.AddMilliseconds(this._receiveTimeout) : DateTime.MaxValue;
        }

        /// <summary>
        /// 接続していることを確かめます。
        /// </summary>
        private void CheckConnected()
        {
            if (this._socket == null)
            {
                throw new InvalidOperationException("Telnet サーバーに接続していません。");
            }
        }

        /// <summary>
        /// 例外のメッセージ用に、文字列の末尾を返します。
        /// </summary>
        private static string Tail(string text)
        {
            // For example, a 350-character text becomes "..." followed by its last 200 characters.
            return text.Length <= 200 ? text : "..." + text.Substring(text.Length - 200);
        }
        #endregion Methods

        #region Fields

        /// <summary>
        /// Telnet protocol bytes from RFC 854 and the option numbers for ECHO and
        /// SUPPRESS-GO-AHEAD.
        /// </summary>
        private const byte Iac = 255;
        private const byte Dont = 254;
        private const byte Do = 253;
        private const byte Wont = 252;
        private const byte Will = 251;
        private const byte Sb = 250;
        private const byte Se = 240;
        private const byte Echo = 1;
        private const byte SuppressGoAhead = 3;
        /// <summary>
        /// Both values are milliseconds and are turned into microseconds for Socket.Poll.
        /// </summary>
        private const int PollSlice = 500;
        private const int LoginQuietTime = 500;
        private const string DefaultUsernameWaitString = "login:";
        private const string DefaultPasswordWaitString = "assword:";

        private int _port = 23;
        private int _connectTimeout = 10 * 1000;
        private int _receiveTimeout = 30 * 1000;
        private Encoding _encoding = Encoding.ASCII;
        /// <summary>
        /// The decoder must match _encoding; the Charset setter replaces both together.
        /// </summary>
        private Decoder _decoder = Encoding.ASCII.GetDecoder();
        private Socket _socket;
        private NetworkStream _stream;
        /// <summary>
        /// Created in Connect over the same NetworkStream and returned by the Stream property.
        /// </summary>
        private SegmentedStream _segmentedStream;
        private readonly byte[] _readBuffer = new byte[8 * 1024];
        /// <summary>
        /// Holds decoded text that no WaitFor or WaitForLogin has consumed yet.
        /// </summary>
        private readonly StringBuilder _received = new StringBuilder();
        /// <summary>
        /// Indexed by the option byte, so 256 entries cover every option. Local flags track what
        /// this client does, and remote flags what the server does.
        /// </summary>
        private readonly bool[] _localOptions = new bool[256];
        private readonly bool[] _remoteOptions = new bool[256];
        /// <summary>
        /// Together with _command and _lastWasCr, this carries Decode's parse position from one
        /// read to the next.
        /// </summary>
        private ReceiveState _state = ReceiveState.Data;
        private byte _command;
        private bool _lastWasCr;
        #endregion Fields

        #region Properties

        /// <summary>
        /// 接続するポートを取得または設定します。既定値は 23 です。
        /// </summary>
        public int Port
        {
            get { return this._port; }
            // A new port only takes effect at the next Connect.
            set { this._port = value; }
        }

        /// <summary>
        /// 接続タイムアウト(ミリ秒)を取得または設定します。0 以下なら無制限です。既定値は 10 秒です。
        /// </summary>
        public int ConnectTimeout
        {
            get { return this._connectTimeout; }
            set { this._connectTimeout = value; }
        }

        /// <summary>
        /// 受信タイムアウト(ミリ秒)を取得または設定します。0 以下なら無制限です。既定値は 30 秒です。
        /// </summary>
        public int ReceiveTimeout
        {
            get { return this._receiveTimeout; }
            set { this._receiveTimeout = value; }
        }

        /// <summary>
        /// 送受信の文字コードの名前を取得または設定します。既定値は ASCII です。
        /// </summary>
        public string Charset
        {
            get { return this._encoding.WebName; }
            set
            {
                // GetEncoding throws for an unknown name, and the previous encoding is kept.
                this._encoding = Encoding.GetEncoding(value);
                // A new decoder drops any partly decoded character from the old encoding.
                this._decoder = this._encoding.GetDecoder();
            }
        }

        /// <summary>
        /// 接続中かどうかを取得します。
        /// </summary>
        public bool Connected
        {
            get { return this._socket != null && this._socket.Connected; }
        }

        /// <summary>
        /// TCP データストリームを取得します。接続していない場合は null です。
        /// </summary>
        /// <remarks>
        /// このストリームを直接読むと、Telnet のコマンドは処理されません。
        /// </remarks>
        public SegmentedStream Stream
        {
            // Bytes read through this stream never reach the receive buffer, so WaitFor cannot see
            // them.
            get { return this._segmentedStream; }
        }
        #endregion Properties

        #region Nested Types

        /// <summary>
        /// 受信したバイト列の解析の状態を表します。
        /// </summary>
        private enum ReceiveState
        {
            /// <summary>
            /// Plain text; byte 255 moves to Iac.
            /// </summary>
            Data,
            /// <summary>
            /// One IAC has been read and the command byte comes next.
            /// </summary>
            Iac,
            /// <summary>
            /// WILL, WONT, DO or DONT has been read and the option byte comes next.
            /// </summary>
            Option,
            /// <summary>
            /// Inside IAC SB, discarding bytes until IAC.
            /// </summary>
            Subnegotiation,
            /// <summary>
            /// IAC seen inside a subnegotiation; SE ends it.
            /// </summary>
            SubnegotiationIac,
        }
        #endregion Nested Types
    }
}
