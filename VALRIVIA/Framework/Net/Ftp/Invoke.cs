/*
 * Pairs a command line that was sent with the parsed Response the server returned, keeping both
 * read-only. ToString prints the pair on two lines, request first.
 */
namespace VALRIVIA.Framework.Net.Ftp
{
    using System;

    /// <summary>
    /// サーバーコマンドの実行(要求と応答の組)を表します。
    /// </summary>
    public class Invoke
    {
        #region Methods

        /// <summary>
        /// オブジェクトを初期化します。
        /// </summary>
        /// <param name="request">送信したコマンド行。</param>
        /// <param name="response">サーバーの応答。</param>
        public Invoke(string request, Response response)
        {
            // The request text is stored exactly as passed; whether a password is masked, as
            // FtpRequest.ToString does for PASS, depends on which string the caller hands in.
            this._request = request;
            this._response = response;
        }

        /// <summary>
        /// 送信したコマンド行とサーバーの応答を返します。
        /// </summary>
        /// <returns>コマンド行と応答を改行で区切った文字列。</returns>
        public override string ToString()
        {
            // String concatenation treats a null request or response as empty, so this never
            // throws on null fields.
            return this._request + Environment.NewLine + this._response;
        }
        #endregion Methods

        #region Fields

        private readonly string _request;
        private readonly Response _response;
        #endregion Fields

        #region Properties

        /// <summary>
        /// 送信したコマンド行を取得します。
        /// </summary>
        public string Request
        {
            get { return this._request; }
        }

        /// <summary>
        /// サーバーの応答を取得します。
        /// </summary>
        public Response Response
        {
            get { return this._response; }
        }
        #endregion Properties
    }
}
