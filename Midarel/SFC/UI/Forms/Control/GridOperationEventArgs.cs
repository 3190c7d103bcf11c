using System;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// グリッドで今できる行操作を知らせるイベントのデータです。
    /// </summary>
    public class GridOperationEventArgs : EventArgs
    {
        /// <summary>
        /// イベントのデータを初期化します。
        /// </summary>
        /// <param name="operation">今できる行操作の集合。</param>
        public GridOperationEventArgs(EnabledOperationType operation)
        {
            this.Operation = operation;
        }

        /// <summary>
        /// 今できる行操作の集合を取得します（メニュー項目の ChangeEnabled に渡します）。
        /// </summary>
        public EnabledOperationType Operation { get; }
    }
}
