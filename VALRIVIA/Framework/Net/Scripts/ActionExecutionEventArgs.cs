/*
 * Reports a finished action to ActionExecution handlers, together with the exception it threw or
 * null on success. CommandManager raises it for Echo and ProxyInvoker raises it for everything
 * else, both with a clone of the action.
 */
namespace VALRIVIA.Framework.Net.Scripts
{
    using System;

    /// <summary>
    /// ActionExecution イベントのデータ(実行したアクションと、失敗したときの例外)を提供します。
    /// </summary>
    public class ActionExecutionEventArgs : EventArgs
    {
        #region Methods

        /// <summary>
        /// 実行したアクションと例外を指定してオブジェクトを初期化します。
        /// </summary>
        /// <param name="action">実行したアクション(スクリプトのアクションの複製)。</param>
        /// <param name="exception">発生した例外。成功した場合は null。</param>
        public ActionExecutionEventArgs(ActionEntity action, Exception exception)
            : base()
        {
            this._action = action;
            // The exception is the same object that ProxyInvoker.Invoke rethrows right after
            // raising the event; CommandManager may still wrap it later.
            this._exception = exception;
        }
        #endregion Methods

        #region Fields

        private readonly ActionEntity _action;
        private readonly Exception _exception;
        #endregion Fields

        #region Properties

        /// <summary>
        /// 実行したアクションを取得します。スクリプトのアクションの複製なので、書き換えてもスクリプトは変わりません。
        /// </summary>
        public ActionEntity Action
        {
            get { return this._action; }
        }

        /// <summary>
        /// 発生した例外を取得します。成功した場合は null です。
        /// </summary>
        public Exception Exception
        {
            get { return this._exception; }
        }
        #endregion Properties
    }
}
