namespace VALRIVIA.Framework.Net.Scripts
{
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.ExceptionServices;

    /// <summary>
    /// イベントのハンドラーを、同期オブジェクトがあればそのスレッドで呼び出します。
    /// </summary>
    internal static class EventDispatcher
    {
        #region Methods

        /// <summary>
        /// ハンドラーを呼び出します。同期オブジェクトが別のスレッドのものなら、そのスレッドで呼び出し終わるまで待ちます。
        /// </summary>
        /// <param name="synchronizingObject">同期オブジェクト。null なら呼び出し元のスレッドで呼び出します。</param>
        /// <param name="handler">ハンドラー。null なら何もしません。</param>
        /// <param name="sender">イベントの送信元。</param>
        /// <param name="e">イベントのデータ。</param>
        internal static void Raise(ISynchronizeInvoke synchronizingObject, Delegate handler, object sender, EventArgs e)
        {
            if (handler == null)
            {
                return;
            }

            // Invoke (not BeginInvoke) keeps the events in order and lets the script see a
            // Cancel set by an ActionExecuting handler.
            if (synchronizingObject != null && synchronizingObject.InvokeRequired)
            {
                synchronizingObject.Invoke(handler, new object[] { sender, e });
                return;
            }

            try
            {
                handler.DynamicInvoke(sender, e);
            }
            catch (TargetInvocationException exception)
            {
                ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
            }
        }
        #endregion Methods
    }
}
