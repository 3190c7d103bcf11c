// Stand-in for the vendor grid library (Infragistics UltraWinGrid), built on WinForms DataGridView.
// Only the members that Midarel/SFC/Extensions/UltraGrid*Extensions.cs use are written here.
namespace Infragistics.Win.UltraWinGrid
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// グリッドのデータ行のコレクションです。新しい行の入力欄は含みません。
    /// </summary>
    public class RowsCollection
    {
        #region Fields

        /// <summary>
        /// このコレクションを持つグリッド。
        /// </summary>
        private readonly UltraGrid _grid;

        #endregion

        #region Methods

        /// <summary>
        /// グリッドの行のコレクションを初期化します。
        /// </summary>
        /// <param name="grid">このコレクションを持つグリッド。</param>
        internal RowsCollection(UltraGrid grid)
            : base()
        {
            this._grid = grid;
        }

        #endregion

        #region Properties

        /// <summary>
        /// 位置を指定して行を取得します。同じ行には常に同じオブジェクトを返します。
        /// </summary>
        /// <param name="index">行の位置 (0 始まり)。</param>
        /// <exception cref="ArgumentOutOfRangeException">位置が範囲外の場合。</exception>
        public UltraGridRow this[int index]
        {
            get
            {
                if (index < 0 || index >= this.Count)
                {
                    throw new ArgumentOutOfRangeException("index", index, "The row index is out of range.");
                }

                // Indexing the DataGridView's rows unshares the row, so the same row object
                // (and so the same UltraGridRow) comes back for this index from now on.
                DataGridViewRow row = ((DataGridView)this._grid).Rows[index];
                return this._grid.GetRow(row);
            }
        }

        /// <summary>
        /// データ行の数を取得します。
        /// </summary>
        public int Count
        {
            get
            {
                DataGridView grid = this._grid;
                int count = grid.Rows.Count;
                return grid.NewRowIndex >= 0 ? count - 1 : count;
            }
        }

        #endregion
    }
}
