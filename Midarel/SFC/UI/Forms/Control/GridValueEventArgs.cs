using System;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// グリッドの操作で変わった値（採番の付け替えの対応表など）を知らせるイベントのデータです。
    /// </summary>
    public class GridValueEventArgs : EventArgs
    {
        /// <summary>
        /// イベントのデータを初期化します。
        /// </summary>
        /// <param name="value">変わった値。</param>
        public GridValueEventArgs(object value)
        {
            this.Value = value;
        }

        /// <summary>
        /// 変わった値を取得します。
        /// </summary>
        public object Value { get; }

        /// <summary>
        /// 変わった値を型を指定して取得します。
        /// </summary>
        /// <typeparam name="T">値の型。</typeparam>
        /// <returns>変わった値。</returns>
        /// <exception cref="InvalidCastException">値がその型でない場合。</exception>
        public T GetValue<T>()
        {
            return (T)this.Value;
        }
    }
}
