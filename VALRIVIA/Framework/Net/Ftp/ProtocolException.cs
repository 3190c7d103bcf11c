namespace VALRIVIA.Framework.Net.Ftp
{
    using System;

    /// <summary>
    /// FTPサーバーが期待しない応答を返した際に発生する例外です。
    /// </summary>
    public class ProtocolException : Exception
    {
        #region Methods

        /// <summary>
        /// エラーメッセージを指定してオブジェクトを初期化します。
        /// </summary>
        /// <param name="message">サーバーの応答を含むエラーメッセージ。</param>
        public ProtocolException(string message)
            : base(message)
        {
        }
        #endregion Methods
    }
}
