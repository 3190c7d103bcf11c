// Stand-in for the vendor grid library (Infragistics UltraWinGrid), built on WinForms DataGridView.
// Only the members that Midarel/SFC/Extensions/UltraGrid*Extensions.cs and the SFC grid layer
// (BasicGrid, the grid views, SystemConfigurationWindow) use are written here.
namespace Infragistics.Win.UltraWinGrid
{
    using System.Windows.Forms;

    /// <summary>
    /// グリッドの 1 セルです。DataGridView のセルを包み、セルとしての編集可否を持ちます。
    /// </summary>
    public class UltraGridCell
    {
        #region Fields

        /// <summary>
        /// このセルを持つグリッド。
        /// </summary>
        private readonly UltraGrid _grid;

        /// <summary>
        /// 包んでいる DataGridView のセル。
        /// </summary>
        private readonly DataGridViewCell _cell;

        /// <summary>
        /// セル自身の編集可否。
        /// </summary>
        private Activation _activation;

        #endregion

        #region Methods

        /// <summary>
        /// DataGridView のセルを包むセルを初期化します。
        /// </summary>
        /// <param name="grid">このセルを持つグリッド。</param>
        /// <param name="cell">包む DataGridView のセル (共有されていない行のもの)。</param>
        internal UltraGridCell(UltraGrid grid, DataGridViewCell cell)
            : base()
        {
            this._grid = grid;
            this._cell = cell;
            this._activation = Activation.AllowEdit;
        }

        /// <summary>
        /// 列、行、セルの編集可否から、セルに適用されるもの (最も制限の強いもの) を求めます。
        /// </summary>
        /// <param name="column">列の編集可否。</param>
        /// <param name="row">行の編集可否。</param>
        /// <param name="cell">セル自身の編集可否。</param>
        /// <returns>セルに適用される編集可否。</returns>
        internal static Activation Resolve(Activation column, Activation row, Activation cell)
        {
            // Activation values grow with the restriction, so the largest one wins.
            Activation resolved = column;
            if (row > resolved)
            {
                resolved = row;
            }

            if (cell > resolved)
            {
                resolved = cell;
            }

            return resolved;
        }

        #endregion

        #region Properties

        /// <summary>
        /// セルの値を取得します。データベースの null は DBNull、値のない非連結のセルは null です。
        /// </summary>
        public object Value
        {
            get { return this._cell.Value; }
        }

        /// <summary>
        /// セル自身の編集可否を取得または設定します。既定は AllowEdit です。行や列の設定によって、
        /// 実際に適用される値 (<see cref="ActivationResolved"/>) は異なることがあります。
        /// </summary>
        public Activation Activation
        {
            get
            {
                return this._activation;
            }

            set
            {
                this._activation = value;
                if (this._cell.DataGridView != null && this._cell.RowIndex >= 0)
                {
                    this._cell.DataGridView.InvalidateCell(this._cell);
                }
            }
        }

        /// <summary>
        /// セルに実際に適用される編集可否を取得します。セル、行、列の設定のうち最も制限の強いものです。
        /// </summary>
        public Activation ActivationResolved
        {
            get
            {
                Activation row = this._grid.GetRow(this._cell.OwningRow).Activation;
                return Resolve(this.Column.CellActivation, row, this._activation);
            }
        }

        /// <summary>
        /// このセルの列を取得します。
        /// </summary>
        public UltraGridColumn Column
        {
            get { return this._grid.GetColumn(this._cell.OwningColumn); }
        }

        /// <summary>
        /// 包んでいる DataGridView のセルを取得します。
        /// </summary>
        internal DataGridViewCell Cell
        {
            get { return this._cell; }
        }

        #endregion
    }
}
