namespace VALRIVIA.Framework.Net.Ftp
{
    using System;
    using System.Text;

    /// <summary>
    /// FTPサーバーへ送信する1行のコマンドを表します。
    /// </summary>
    public class FtpRequest
    {
        #region Methods

        /// <summary>
        /// オブジェクトを初期化します。
        /// </summary>
        /// <param name="command">サーバーで実行するコマンド。</param>
        /// <param name="modifier">コマンドに付加される修飾子。</param>
        /// <param name="encoding">コマンドを送信する文字セット。</param>
        private FtpRequest(FtpCommand command, string modifier, Encoding encoding)
        {
            this._command = command;
            this._modifier = modifier;
            this._encoding = encoding;
        }

        /// <summary>
        /// コマンドを作成します。
        /// </summary>
        /// <param name="command">サーバーで実行するコマンド。</param>
        /// <param name="modifier">コマンドに付加される修飾子。<see cref="FtpCommand.Null"/> ではコマンド行そのもの。</param>
        /// <param name="encoding">コマンドを送信する文字セット。</param>
        /// <returns>作成したコマンド。</returns>
        public static FtpRequest Create(FtpCommand command, string modifier, Encoding encoding)
        {
            if (encoding == null)
            {
                throw new ArgumentNullException("encoding");
            }

            if (modifier == null)
            {
                modifier = string.Empty;
            }

            // A line break inside the modifier would end the command early and let the rest be
            // read as a second command, so it is refused.
            if (modifier.IndexOf('\r') >= 0 || modifier.IndexOf('\n') >= 0)
            {
                throw new ArgumentException("コマンドの修飾子に改行を含めることはできません。", "modifier");
            }

            if (command == FtpCommand.Null && modifier.Trim().Length == 0)
            {
                throw new ArgumentException("コマンドを指定しない場合は修飾子にコマンド行を指定してください。", "modifier");
            }

            return new FtpRequest(command, modifier, encoding);
        }

        /// <summary>
        /// コマンドの動詞を取得します。
        /// </summary>
        /// <param name="command">サーバーで実行するコマンド。</param>
        /// <returns>コマンドの動詞。<see cref="FtpCommand.Null"/> では空白。</returns>
        private static string GetVerb(FtpCommand command)
        {
            switch (command)
            {
                case FtpCommand.Null: return string.Empty;
                case FtpCommand.Username: return "USER";
                case FtpCommand.Password: return "PASS";
                case FtpCommand.Account: return "ACCT";
                case FtpCommand.ChangeDir: return "CWD";
                case FtpCommand.PrintDir: return "PWD";
                case FtpCommand.MKD: return "MKD";
                case FtpCommand.RemoveDir: return "RMD";
                case FtpCommand.Delete: return "DELE";
                case FtpCommand.RenameFrom: return "RNFR";
                case FtpCommand.RenameTo: return "RNTO";
                case FtpCommand.Retrieve: return "RETR";
                case FtpCommand.StoreReplace: return "STOR";
                case FtpCommand.StoreUnique: return "STOU";
                case FtpCommand.StoreAppend: return "APPE";
                case FtpCommand.ListDir: return "LIST";
                case FtpCommand.NameList: return "NLST";
                case FtpCommand.Size: return "SIZE";
                case FtpCommand.Type: return "TYPE";
                case FtpCommand.Quit: return "QUIT";
                default: throw new ArgumentOutOfRangeException("command", command, "未定義のコマンドです。");
            }
        }

        /// <summary>
        /// 送信するコマンド行を作成します。
        /// </summary>
        /// <param name="modifier">コマンド行に含める修飾子。</param>
        /// <returns>改行を含まないコマンド行。</returns>
        private string MakeLine(string modifier)
        {
            if (this._command == FtpCommand.Null)
            {
                return modifier;
            }

            string verb = GetVerb(this._command);
            // No trailing space is sent for commands without an argument, e.g. "PWD".
            return modifier.Length > 0 ? verb + " " + modifier : verb;
        }

        /// <summary>
        /// 送信するバイト列(コマンド行と CRLF)を取得します。
        /// </summary>
        /// <returns>送信するバイト列。</returns>
        public byte[] ToBinary()
        {
            return this._encoding.GetBytes(this.MakeLine(this._modifier) + "\r\n");
        }

        /// <summary>
        /// コマンド行を返します。パスワードは伏せ字にします。
        /// </summary>
        /// <returns>コマンド行。</returns>
        public override string ToString()
        {
            // This text ends up in exception messages and events, so the password is masked.
            if (this._command == FtpCommand.Password)
            {
                return this.MakeLine("********");
            }

            return this.MakeLine(this._modifier);
        }
        #endregion Methods

        #region Fields

        private readonly FtpCommand _command;
        private readonly string _modifier;
        private readonly Encoding _encoding;
        #endregion Fields

        #region Properties

        /// <summary>
        /// 送信前にログイン済みの接続が必要なら true を返します。ログインに使うコマンド(USER, PASS, ACCT)は false です。
        /// </summary>
        public bool RequireAuthentication
        {
            get
            {
                // The login commands are sent by Connect itself, so they must not ask for a login
                // again.
                switch (this._command)
                {
                    case FtpCommand.Username:
                    case FtpCommand.Password:
                    case FtpCommand.Account:
                        return false;
                    default:
                        return true;
                }
            }
        }
        #endregion Properties
    }
}
