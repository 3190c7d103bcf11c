/*
 * Carries the result of an asynchronous receive, send or delete to FileEventHandler handlers: the
 * FtpFile results and a state object, both fixed in the constructor and only readable afterwards.
 */
namespace VALRIVIA.Framework.Net.Ftp
{
    using System;

    /// <summary>
    /// ファイルの非同期の受信、送信、削除が終了した際のイベントデータを提供します。
    /// </summary>
    public class FileEventArgs : EventArgs
    {
        #region Methods

        /// <summary>
        /// オブジェクトを初期化します。
        /// </summary>
        /// <param name="files">処理したファイル。</param>
        /// <param name="state">非同期の状態を示すオブジェクト。</param>
        public FileEventArgs(FtpFile[] files, object state)
            : base()
        {
            // The array reference is kept as passed, not copied, so later changes to its elements
            // by whoever holds it show through Files; null is stored without a check.
            this._files = files;
            this._state = state;
        }
        #endregion Methods

        #region Fields

        private readonly FtpFile[] _files;
        private readonly object _state;
        #endregion Fields

        #region Properties

        /// <summary>
        /// 処理したファイルを取得します。
        /// </summary>
        public FtpFile[] Files
        {
            get { return this._files; }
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
    /// ファイルの非同期の受信、送信、削除が終了した際に呼び出されるメソッドを表します。
    /// </summary>
    /// <param name="sender">イベントの発生元。</param>
    /// <param name="e">イベントデータ。</param>
    public delegate void FileEventHandler(object sender, FileEventArgs e);
}
