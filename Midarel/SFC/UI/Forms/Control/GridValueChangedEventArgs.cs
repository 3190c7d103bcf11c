using System;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// グリッドで値が変わったこと（伝送アドレスの変更など）を、変更前と変更後の値で知らせるイベントのデータです。
    /// </summary>
    /// <typeparam name="T">値の型。</typeparam>
    public class GridValueChangedEventArgs<T> : EventArgs
    {
        /// <summary>
        /// イベントのデータを初期化します。
        /// </summary>
        /// <param name="before">変更前の値。</param>
        /// <param name="after">変更後の値。</param>
        public GridValueChangedEventArgs(T before, T after)
        {
            this.Before = before;
            this.After = after;
        }

        /// <summary>
        /// 変更前の値を取得します。
        /// </summary>
        public T Before { get; }

        /// <summary>
        /// 変更後の値を取得します。
        /// </summary>
        public T After { get; }
    }
}
