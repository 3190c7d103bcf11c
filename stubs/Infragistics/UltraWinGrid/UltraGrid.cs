// Stand-in for the vendor grid library (Infragistics UltraWinGrid), built on WinForms DataGridView.
// Only the members that Midarel/SFC/Extensions/UltraGrid*Extensions.cs and the SFC grid layer
// (BasicGrid, the grid views, SystemConfigurationWindow) use are written here.
namespace Infragistics.Win.UltraWinGrid
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    /// <summary>
    /// 行、セル、列ごとの編集可否 (<see cref="Activation"/>) と列の入力制御を持つグリッドです。
    /// </summary>
    public class UltraGrid : DataGridView
    {
        #region Fields

        /// <summary>
        /// DataGridView の行ごとの行オブジェクト。行が消えれば一緒に消えます。
        /// </summary>
        private readonly ConditionalWeakTable<DataGridViewRow, UltraGridRow> _rows;

        /// <summary>
        /// DataGridView のセルごとのセルオブジェクト。
        /// </summary>
        private readonly ConditionalWeakTable<DataGridViewCell, UltraGridCell> _cells;

        /// <summary>
        /// DataGridView の列ごとの列オブジェクト。
        /// </summary>
        private readonly ConditionalWeakTable<DataGridViewColumn, UltraGridColumn> _columns;

        /// <summary>
        /// 行のコレクション。
        /// </summary>
        private readonly RowsCollection _rowsCollection;

        /// <summary>
        /// 入力制御のエラーを表示しているセル。なければ null。
        /// </summary>
        private DataGridViewCell _inputErrorCell;

        #endregion

        #region Methods

        /// <summary>
        /// グリッドを初期化します。
        /// </summary>
        public UltraGrid()
            : base()
        {
            this._rows = new ConditionalWeakTable<DataGridViewRow, UltraGridRow>();
            this._cells = new ConditionalWeakTable<DataGridViewCell, UltraGridCell>();
            this._columns = new ConditionalWeakTable<DataGridViewColumn, UltraGridColumn>();
            this._rowsCollection = new RowsCollection(this);

            // The rows collection holds data rows only, so the DataGridView's new-row line is off.
            this.AllowUserToAddRows = false;
        }

        /// <summary>
        /// DataGridView の行に対応する行オブジェクトを取得します。初めてなら作ります。
        /// </summary>
        /// <param name="row">共有されていない DataGridView の行。</param>
        /// <returns>行オブジェクト。</returns>
        internal UltraGridRow GetRow(DataGridViewRow row)
        {
            return this._rows.GetValue(row, r => new UltraGridRow(this, r));
        }

        /// <summary>
        /// DataGridView のセルに対応するセルオブジェクトを取得します。初めてなら作ります。
        /// </summary>
        /// <param name="cell">共有されていない行の DataGridView のセル。</param>
        /// <returns>セルオブジェクト。</returns>
        internal UltraGridCell GetCell(DataGridViewCell cell)
        {
            return this._cells.GetValue(cell, c => new UltraGridCell(this, c));
        }

        /// <summary>
        /// DataGridView の列に対応する列オブジェクトを取得します。初めてなら作ります。
        /// </summary>
        /// <param name="column">DataGridView の列。</param>
        /// <returns>列オブジェクト。</returns>
        protected internal UltraGridColumn GetColumn(DataGridViewColumn column)
        {
            return this._columns.GetValue(column, c => new UltraGridColumn(c));
        }

        /// <summary>
        /// 位置を指定してセルに適用される編集可否を取得します。描画のたびに呼ばれるため、
        /// 行の共有を解かず、オブジェクトを作っていない行、セル、列は既定値 (AllowEdit) とみなします。
        /// </summary>
        /// <param name="columnIndex">列の位置。</param>
        /// <param name="rowIndex">行の位置。</param>
        /// <returns>セル、行、列の設定のうち最も制限の強いもの。</returns>
        internal Activation ResolveActivation(int columnIndex, int rowIndex)
        {
            Activation column = Activation.AllowEdit;
            Activation row = Activation.AllowEdit;
            Activation cell = Activation.AllowEdit;

            UltraGridColumn gridColumn;
            if (this._columns.TryGetValue(base.Columns[columnIndex], out gridColumn))
            {
                column = gridColumn.CellActivation;
            }

            // A shared row has no row or cell objects yet: those are made only for rows that
            // were taken out through the rows collection, which unshares them.
            DataGridViewRow sharedRow = base.Rows.SharedRow(rowIndex);
            UltraGridRow gridRow;
            if (this._rows.TryGetValue(sharedRow, out gridRow))
            {
                row = gridRow.Activation;

                UltraGridCell gridCell;
                if (this._cells.TryGetValue(sharedRow.Cells[columnIndex], out gridCell))
                {
                    cell = gridCell.Activation;
                }
            }

            return UltraGridCell.Resolve(column, row, cell);
        }

        /// <summary>
        /// 編集できるセルでなければ編集の開始を取り消します。編集を始める場合は入力制御のエラー表示を消します。
        /// </summary>
        /// <param name="e">イベントデータ。</param>
        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0
                && this.ResolveActivation(e.ColumnIndex, e.RowIndex) != Activation.AllowEdit)
            {
                e.Cancel = true;
                return;
            }

            // Mono's CancelEdit leaves edit mode without CellEndEdit, so an input error shown
            // before is also cleared when the next edit starts.
            this.ClearInputError();
            base.OnCellBeginEdit(e);
        }

        /// <summary>
        /// 無効のセルを無効の色で表示します。
        /// </summary>
        /// <param name="e">イベントデータ。</param>
        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0
                && this.ResolveActivation(e.ColumnIndex, e.RowIndex) == Activation.Disabled)
            {
                e.CellStyle.ForeColor = SystemColors.GrayText;
                e.CellStyle.BackColor = SystemColors.Control;
            }

            base.OnCellFormatting(e);
        }

        /// <summary>
        /// 無効のセルはマウスでアクティブにできません。キーボードでの移動は止めません
        /// (止めると無効の列の先へ進めなくなるため)。
        /// </summary>
        /// <returns>アクティブなセルを変えた場合は true。</returns>
        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            if (throughMouseClick && columnIndex >= 0 && rowIndex >= 0
                && this.ResolveActivation(columnIndex, rowIndex) == Activation.Disabled)
            {
                return false;
            }

            return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
        }

        /// <summary>
        /// 編集した文字列が列の入力マスクと最小値、最大値に合わなければ、エラーを表示してセルに留めます。
        /// </summary>
        /// <param name="e">イベントデータ。</param>
        protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
        {
            UltraGridColumn gridColumn;
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && this.IsCurrentCellInEditMode
                && this._columns.TryGetValue(base.Columns[e.ColumnIndex], out gridColumn))
            {
                // The editing control's text is what was typed; Mono's DataGridView hands over
                // the already parsed value as FormattedValue, so that is only the fallback.
                string text = this.EditingControl != null
                    ? this.EditingControl.Text
                    : Convert.ToString(e.FormattedValue, CultureInfo.CurrentCulture);
                string error = gridColumn.ValidateInput(text, CultureInfo.CurrentCulture);
                this.ClearInputError();
                if (error != null)
                {
                    this._inputErrorCell = this[e.ColumnIndex, e.RowIndex];
                    this._inputErrorCell.ErrorText = error;
                    e.Cancel = true;
                    return;
                }
            }

            base.OnCellValidating(e);
        }

        /// <summary>
        /// 編集を終えたら (取り消した場合も) 入力制御のエラー表示を消します。
        /// </summary>
        /// <param name="e">イベントデータ。</param>
        protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
        {
            this.ClearInputError();
            base.OnCellEndEdit(e);
        }

        /// <summary>
        /// コンボ ボックスの列のセルを、選んだ項目の値を値にするセル (<see cref="ValueListCell"/>) にします。
        /// </summary>
        /// <param name="e">イベントデータ。</param>
        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            var column = e.Column as DataGridViewComboBoxColumn;
            if (column != null && !(column.CellTemplate is ValueListCell))
            {
                var cell = new ValueListCell { DisplayMember = column.DisplayMember, ValueMember = column.ValueMember, DisplayStyle = column.DisplayStyle, DataSource = column.DataSource };
                foreach (object item in column.Items)
                {
                    cell.Items.Add(item);
                }

                column.CellTemplate = cell;
            }

            base.OnColumnAdded(e);
        }

        /// <summary>
        /// 入力制御で出したエラー表示を消します。ほかで設定されたエラー表示には触れません。
        /// </summary>
        private void ClearInputError()
        {
            if (this._inputErrorCell != null)
            {
                this._inputErrorCell.ErrorText = string.Empty;
                this._inputErrorCell = null;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// データ行のコレクションを取得します。新しい行の入力欄は含みません。
        /// </summary>
        public new RowsCollection Rows
        {
            get { return this._rowsCollection; }
        }

        /// <summary>
        /// アクティブなセル (DataGridView の現在のセル) を取得または設定します。なければ null です。
        /// </summary>
        /// <exception cref="ArgumentException">ほかのグリッドのセルを設定した場合。</exception>
        public UltraGridCell ActiveCell
        {
            get
            {
                DataGridViewCell cell = this.CurrentCell;
                return cell != null && cell.RowIndex >= 0 ? this.GetCell(cell) : null;
            }

            set
            {
                if (value == null)
                {
                    this.CurrentCell = null;
                    return;
                }

                if (value.Cell.DataGridView != this)
                {
                    throw new ArgumentException("The cell belongs to another grid.", "value");
                }

                this.CurrentCell = value.Cell;
            }
        }

        #endregion
    }
}
