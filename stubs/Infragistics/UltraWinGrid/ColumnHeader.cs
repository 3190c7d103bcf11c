// Stand-in for the vendor grid library (Infragistics UltraWinGrid), built on WinForms DataGridView.
// Only the members that the SFC grid layer (BasicGrid, the grid views, SystemConfigurationWindow) uses are written here.
namespace Infragistics.Win.UltraWinGrid
{
    using System.Windows.Forms;

    /// <summary>
    /// グリッドの列の見出しです。DataGridView の列の見出しの文字列を読み書きします。
    /// </summary>
    public class ColumnHeader
    {
        #region Fields

        /// <summary>
        /// 見出しを持つ DataGridView の列。
        /// </summary>
        private readonly DataGridViewColumn _column;

        #endregion

        #region Methods

        /// <summary>
        /// 列の見出しを初期化します。
        /// </summary>
        /// <param name="column">見出しを持つ DataGridView の列。</param>
        internal ColumnHeader(DataGridViewColumn column)
            : base()
        {
            this._column = column;
        }

        #endregion

        #region Properties

        /// <summary>
        /// 見出しの文字列を取得または設定します。
        /// </summary>
        public string Caption
        {
            get { return this._column.HeaderText; }
            set { this._column.HeaderText = value; }
        }

        #endregion
    }
}
