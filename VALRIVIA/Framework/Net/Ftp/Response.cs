namespace VALRIVIA.Framework.Net.Ftp
{
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;

    /// <summary>
    /// FTPサーバーからの応答("nnn テキスト")を表します。
    /// </summary>
    public class Response
    {
        #region Methods

        /// <summary>
        /// 受信した応答を解析してオブジェクトを初期化します。
        /// </summary>
        /// <param name="reply">サーバーから受信した応答。複数行の応答を含むことがあります。</param>
        public Response(string reply)
        {
            this._reply = reply == null ? string.Empty : reply;
            this._text = string.Empty;

            string[] lines = this._reply.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
            int index = 0;
            Match match = Match.Empty;

            // Lines before the first "nnn" line are skipped. An empty or unreadable reply, for
            // example after the server closed the connection, leaves Code at 0.
            for (; index < lines.Length; index++)
            {
                match = LinePattern.Match(lines[index]);
                if (match.Success)
                {
                    break;
                }
            }

            if (match.Success == false)
            {
                this._text = this._reply.Trim();
                return;
            }

            string code = match.Groups["code"].Value;
            this._code = int.Parse(code);

            List<string> text = new List<string>();
            text.Add(match.Groups["text"].Value);

            // "nnn-" starts a multi-line reply, which ends at the first line that starts with the
            // same code and a space (RFC 959 4.2). Replies that follow it are not part of Text.
            if (match.Groups["separator"].Value == "-")
            {
                for (index++; index < lines.Length; index++)
                {
                    string line = lines[index];
                    if (line.StartsWith(code + " ", StringComparison.Ordinal) || line == code)
                    {
                        text.Add(line.Substring(code.Length).TrimStart(' '));
                        break;
                    }

                    text.Add(line);
                }
            }

            this._text = string.Join("\r\n", text.ToArray()).TrimEnd('\r', '\n', ' ');
        }

        /// <summary>
        /// 受信した応答全体を返します。
        /// </summary>
        /// <returns>末尾の改行を除いた応答全体。</returns>
        public override string ToString()
        {
            return this._reply.TrimEnd('\r', '\n');
        }
        #endregion Methods

        #region Fields

        /// <summary>
        /// A reply line: three digits, then a space (last line) or a hyphen (more lines follow),
        /// then the text. A bare code is also accepted.
        /// </summary>
        private static readonly Regex LinePattern = new Regex("^(?<code>\\d{3})(?:(?<separator>[ -])(?<text>.*))?$");

        private readonly string _reply;
        private readonly int _code;
        private readonly string _text;
        #endregion Fields

        #region Properties

        /// <summary>
        /// 応答コードを取得します。応答を解析できない場合は 0 です。
        /// </summary>
        public int Code
        {
            get { return this._code; }
        }

        /// <summary>
        /// 応答コードを除いた応答のテキストを取得します。複数行の応答では各行を CRLF で連結します。
        /// </summary>
        public string Text
        {
            get { return this._text; }
        }
        #endregion Properties
    }
}
