// Stand-in for the vendor grid library (Infragistics UltraWinGrid), built on WinForms DataGridView.
// Only the members that Midarel/SFC/Extensions/UltraGrid*Extensions.cs and the SFC grid layer
// (BasicGrid, the grid views, SystemConfigurationWindow) use are written here.
namespace Infragistics.Win.UltraWinGrid
{
    using System.Windows.Forms;

    /// <summary>
    /// グリッドの 1 行です。DataGridView の行を包み、行としての編集可否を持ちます。
    /// </summary>
    public class UltraGridRow
    {
        #region Fields

        /// <summary>
        /// この行を持つグリッド。
        /// </summary>
        private readonly UltraGrid _grid;

        /// <summary>
        /// 包んでいる DataGridView の行。
        /// </summary>
        private readonly DataGridViewRow _row;

        /// <summary>
        /// セルのコレクション。
        /// </summary>
        private readonly CellsCollection _cells;

        /// <summary>
        /// 行の編集可否。
        /// </summary>
        private Activation _activation;

        #endregion

        #region Methods

        /// <summary>
        /// DataGridView の行を包む行を初期化します。
        /// </summary>
        /// <param name="grid">この行を持つグリッド。</param>
        /// <param name="row">包む DataGridView の行 (共有されていないもの)。</param>
        internal UltraGridRow(UltraGrid grid, DataGridViewRow row)
            : base()
        {
            this._grid = grid;
            this._row = row;
            this._cells = new CellsCollection(this);
            this._activation = Activation.AllowEdit;
        }

        #endregion

        #region Properties

        /// <summary>
        /// この行のセルのコレクションを取得します。
        /// </summary>
        public CellsCollection Cells
        {
            get { return this._cells; }
        }

        /// <summary>
        /// 行の位置 (0 始まり) を取得します。グリッドから外された行は -1 です。
        /// </summary>
        public int Index
        {
            get { return this._row.Index; }
        }

        /// <summary>
        /// 行の編集可否を取得または設定します。既定は AllowEdit です。セルに適用されるのは、
        /// セル、行、列の設定のうち最も制限の強いものです (<see cref="UltraGridCell.ActivationResolved"/>)。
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
                if (this._row.DataGridView != null && this._row.Index >= 0)
                {
                    this._row.DataGridView.InvalidateRow(this._row.Index);
                }
            }
        }

        /// <summary>
        /// この行を持つグリッドを取得します。
        /// </summary>
        internal UltraGrid Grid
        {
            get { return this._grid; }
        }

        /// <summary>
        /// 包んでいる DataGridView の行を取得します。
        /// </summary>
        internal DataGridViewRow Row
        {
            get { return this._row; }
        }

        #endregion
    }
}
