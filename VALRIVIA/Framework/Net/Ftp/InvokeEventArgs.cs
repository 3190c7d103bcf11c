/*
 * Event data for the end of an asynchronous server command, read by InvokeEventHandler handlers:
 * the command line sent, the server's Response and a state object, all set once in the
 * constructor. It holds the same pair as Invoke plus the state, but neither derives from nor wraps
 * Invoke.
 */
namespace VALRIVIA.Framework.Net.Ftp
{
    using System;

    /// <summary>
    /// サーバーコマンドの非同期の実行が終了した際のイベントデータを提供します。
    /// </summary>
    public class InvokeEventArgs : EventArgs
    {
        #region Methods

        /// <summary>
        /// オブジェクトを初期化します。
        /// </summary>
        /// <param name="request">送信したコマンド行。</param>
        /// <param name="response">サーバーの応答。</param>
        /// <param name="state">非同期の状態を示すオブジェクト。</param>
        public InvokeEventArgs(string request, Response response, object state)
            : base()
        {
            // The command is kept as text, not as an FtpRequest, so handlers see whatever string
            // was passed in.
            this._request = request;
            // A reply that could not be parsed still arrives as a Response whose Code is 0; it is
            // stored here unchanged.
            this._response = response;
            this._state = state;
        }
        #endregion Methods

        #region Fields

        private readonly string _request;
        private readonly Response _response;
        private readonly object _state;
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

        /// <summary>
        /// 非同期の状態を示すオブジェクトを取得します。
        /// </summary>
        public object State
        {
            // Returns the constructor's state argument unchanged, including null.
            get { return this._state; }
        }
        #endregion Properties
    }

    /// <summary>
    /// サーバーコマンドの非同期の実行が終了した際に呼び出されるメソッドを表します。
    /// </summary>
    /// <param name="sender">イベントの発生元。</param>
    /// <param name="e">イベントデータ。</param>
    public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
}
