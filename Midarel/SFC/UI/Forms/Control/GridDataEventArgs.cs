using System;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// グリッドの行で起きたイベント（セルのクリックなど）のデータです。その行が表すデータを持ちます。
    /// </summary>
    public class GridDataEventArgs : EventArgs
    {
        /// <summary>
        /// イベントのデータを初期化します。
        /// </summary>
        /// <param name="data">行が表すデータ（設定のエンティティなど）。</param>
        public GridDataEventArgs(object data)
        {
            this.Data = data;
        }

        /// <summary>
        /// 行が表すデータを取得します。
        /// </summary>
        public object Data { get; }

        /// <summary>
        /// 行が表すデータを型を指定して取得します。
        /// </summary>
        /// <typeparam name="T">データの型。</typeparam>
        /// <returns>行が表すデータ。</returns>
        /// <exception cref="InvalidCastException">データがその型でない場合。</exception>
        public T GetData<T>()
        {
            return (T)this.Data;
        }
    }
}
