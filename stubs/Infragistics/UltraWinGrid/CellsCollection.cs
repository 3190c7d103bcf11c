// Stand-in for the vendor grid library (Infragistics UltraWinGrid), built on WinForms DataGridView.
// Only the members that Midarel/SFC/Extensions/UltraGrid*Extensions.cs and the SFC grid layer
// (BasicGrid, the grid views, SystemConfigurationWindow) use are written here.
namespace Infragistics.Win.UltraWinGrid
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// 1 行のセルのコレクションです。列のキーでセルを取り出します。
    /// </summary>
    public class CellsCollection
    {
        #region Fields

        /// <summary>
        /// このコレクションを持つ行。
        /// </summary>
        private readonly UltraGridRow _owner;

        #endregion

        #region Methods

        /// <summary>
        /// 行のセルのコレクションを初期化します。
        /// </summary>
        /// <param name="owner">このコレクションを持つ行。</param>
        internal CellsCollection(UltraGridRow owner)
            : base()
        {
            this._owner = owner;
        }

        #endregion

        #region Properties

        /// <summary>
        /// 列のキー (大文字と小文字は区別しません) を指定してセルを取得します。同じセルには常に同じオブジェクトを返します。
        /// </summary>
        /// <param name="key">列のキー。</param>
        /// <exception cref="ArgumentException">そのキーの列がない場合。</exception>
        public UltraGridCell this[string key]
        {
            get
            {
                DataGridViewColumn found = null;
                foreach (DataGridViewColumn column in this._owner.Grid.Columns)
                {
                    if (string.Equals(column.Name, key, StringComparison.OrdinalIgnoreCase))
                    {
                        found = column;
                        break;
                    }
                }

                if (found == null)
                {
                    throw new ArgumentException("The grid has no column with the key '" + key + "'.", "key");
                }

                return this._owner.Grid.GetCell(this._owner.Row.Cells[found.Index]);
            }
        }

        /// <summary>
        /// 列の位置を指定してセルを取得します。同じセルには常に同じオブジェクトを返します。
        /// </summary>
        /// <param name="index">列の位置 (0 始まり)。</param>
        /// <exception cref="ArgumentOutOfRangeException">位置が範囲外の場合。</exception>
        public UltraGridCell this[int index]
        {
            get { return this._owner.Grid.GetCell(this._owner.Row.Cells[index]); }
        }

        #endregion
    }
}
