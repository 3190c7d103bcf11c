/*
 * Carries the action that is about to run to ActionExecuting handlers. A handler can stop it by
 * setting Cancel, and the invoker then throws OperationCanceledException before it contacts the
 * device.
 */
namespace VALRIVIA.Framework.Net.Scripts
{
    using System.ComponentModel;

    /// <summary>
    /// ActionExecuting イベントのデータ(これから実行するアクションと、実行を取り消すかどうか)を提供します。
    /// </summary>
    /// <remarks>
    /// Cancel を true にすると、そのアクションを実行せずにスクリプトを中止します(OperationCanceledException)。
    /// </remarks>
    public class ActionCancelEventArgs : CancelEventArgs
    {
        #region Methods

        /// <summary>
        /// これから実行するアクションを指定してオブジェクトを初期化します。
        /// </summary>
        /// <param name="action">これから実行するアクション。</param>
        public ActionCancelEventArgs(ActionEntity action)
            : base(false)
        {
            // Cancel starts as false through the base constructor, so the action runs unless a
            // handler sets it.
            this._action = action;
        }
        #endregion Methods

        #region Fields

        private readonly ActionEntity _action;
        #endregion Fields

        #region Properties

        /// <summary>
        /// これから実行するアクションを取得します。
        /// </summary>
        public ActionEntity Action
        {
            get { return this._action; }
        }
        #endregion Properties
    }
}
