/*
 * Event data for the end of an asynchronous listing fetch: the parsed Listing and a state object,
 * set once in the constructor and read through properties by ListEventHandler handlers.
 */
namespace VALRIVIA.Framework.Net.Ftp
{
    using System;

    /// <summary>
    /// ファイルの一覧の非同期の取得が終了した際のイベントデータを提供します。
    /// </summary>
    public class ListEventArgs : EventArgs
    {
        #region Methods

        /// <summary>
        /// オブジェクトを初期化します。
        /// </summary>
        /// <param name="listing">取得したファイルの一覧。</param>
        /// <param name="state">非同期の状態を示すオブジェクト。</param>
        public ListEventArgs(Listing listing, object state)
            : base()
        {
            // The Listing is kept by reference; because it is a List<ListEntry>, a handler that
            // adds or removes entries changes the same object everyone else holding it sees.
            this._listing = listing;
            this._state = state;
        }
        #endregion Methods

        #region Fields

        private readonly Listing _listing;
        private readonly object _state;
        #endregion Fields

        #region Properties

        /// <summary>
        /// 取得したファイルの一覧を取得します。
        /// </summary>
        public Listing Listing
        {
            // Listing parses a null or empty text into an empty list, so null appears here only if
            // null itself was passed in.
            get { return this._listing; }
        }

        /// <summary>
        /// 非同期の状態を示すオブジェクトを取得します。
        /// </summary>
        public object State
        {
            get { return this._state; }
        }
        #endregion Properties
    }

    /// <summary>
    /// ファイルの一覧の非同期の取得が終了した際に呼び出されるメソッドを表します。
    /// </summary>
    /// <param name="sender">イベントの発生元。</param>
    /// <param name="e">イベントデータ。</param>
    public delegate void ListEventHandler(object sender, ListEventArgs e);
}
