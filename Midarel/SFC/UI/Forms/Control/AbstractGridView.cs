/*
 * Provides a base for user controls that show a list as grid rows: each row's Tag holds one list
 * element, and each column maps to one of that element's properties by DataPropertyName through
 * TypeDescriptor. Initialize stores the settings and builds the columns once; a derived SetValue
 * then passes a list to SetItems, which fills the rows. User edits flow back through
 * CellValueChanged and ConvertValue into the element's property. Row operations change the list
 * and the grid rows together, then call OnRowsChanged, raise Edited and report the enabled
 * operations. The _loading flag is set whenever code fills or removes rows itself, so those
 * changes are neither written back nor reported.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Midarel.Entity;
using Midarel.SFC.Entity;
using VALRIVIA.Framework.UI.Forms.Control;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// 設定（<see cref="Settings"/>）の一部を表で表示・編集するグリッド ビューの基底クラスです。
    /// </summary>
    /// <remarks>
    /// ビューは列（<see cref="InitializeColumns"/>）と表示するデータ（<see cref="SetValue"/> から <see cref="SetItems"/>）を決めます。
    /// 1 行が一覧の 1 要素（設定のエンティティ）を表し、列の DataPropertyName がその要素のプロパティを指します。
    /// セルの編集はそのプロパティへ書き戻され、行操作（追加、挿入、削除、コピー、上下の移動）は一覧と行を一緒に変えます。
    /// 要素の作り方や行数の上限など、データの部分はビューが上書きします。
    /// </remarks>
    public abstract class AbstractGridView : UserControl
    {
        #region Fields

        /// <summary>
        /// 行のデータを読み込み中か（読み込みによるセルの変更は書き戻さない）
        /// </summary>
        private bool _loading;

        /// <summary>
        /// 変換できない入力のエラーを表示しているセル
        /// </summary>
        private DataGridViewCell _dataErrorCell;

        #endregion

        #region Events

        /// <summary>
        /// 利用者の編集や行操作で設定が変わったときに発生します。
        /// </summary>
        public event EventHandler Edited;

        /// <summary>
        /// アクティブな行や選択が変わり、今できる行操作が変わりうるときに発生します。
        /// </summary>
        public event EventHandler<GridOperationEventArgs> GridOperation;

        #endregion

        #region Constructor

        /// <summary>
        /// グリッド ビューを初期化します。
        /// </summary>
        protected AbstractGridView()
        {
            // The grid fills the control and is its only child; every handler below is attached to
            // it once, here.
            this.Grid = new BasicGrid { Dock = DockStyle.Fill, Name = "Grid" };
            this.Controls.Add(this.Grid);

            // CellValueChanged writes user edits back to the element, and the dirty-state handler
            // commits non-text cells at once so they reach it immediately. DataError sets the
            // format error mark on a cell, and CellEndEdit clears it.
            this.Grid.CellValueChanged += this.Grid_CellValueChanged;
            this.Grid.CurrentCellDirtyStateChanged += this.Grid_CurrentCellDirtyStateChanged;
            this.Grid.DataError += this.Grid_DataError;
            this.Grid.CellEndEdit += this.Grid_CellEndEdit;
            // Moving the current cell or changing the selection can change which row operations
            // apply, so both re-report them.
            this.Grid.CurrentCellChanged += (_, __) => this.RaiseGridOperation();
            this.Grid.SelectionChanged += (_, __) => this.RaiseGridOperation();
        }

        #endregion

        #region Properties

        /// <summary>
        /// 表示・編集するグリッドを取得します。
        /// </summary>
        [Browsable(false)]
        public BasicGrid Grid { get; }

        /// <summary>
        /// セルを編集中かを取得します。
        /// </summary>
        [Browsable(false)]
        public bool HasInEditCell
        {
            get { return this.Grid.IsCurrentCellInEditMode; }
        }

        /// <summary>
        /// 表示されている行が 1 つ以上あるかを取得します。
        /// </summary>
        [Browsable(false)]
        public bool HasVisibleRow
        {
            // Hidden rows do not count, so an empty grid or one with only hidden rows gives false.
            get { return this.GridRows.Any(r => r.Visible); }
        }

        /// <summary>
        /// メッセージ管理を取得します（Initialize で渡されたもの）。
        /// </summary>
        [Browsable(false)]
        protected MessageManager MessageManager { get; private set; }

        /// <summary>
        /// 共通パラメータを取得します（Initialize で渡されたもの）。
        /// </summary>
        [Browsable(false)]
        protected Parameter Parameter { get; private set; }

        /// <summary>
        /// 表示・編集する設定を取得します（Initialize で渡されたもの）。
        /// </summary>
        [Browsable(false)]
        protected Settings Settings { get; private set; }

        /// <summary>
        /// 行が表す一覧を取得します。SetItems の前は null です。
        /// </summary>
        [Browsable(false)]
        protected IList Items { get; private set; }

        /// <summary>
        /// アクティブな行の位置を取得します。なければ -1 です。
        /// </summary>
        [Browsable(false)]
        protected int ActiveRowIndex
        {
            get
            {
                var cell = this.Grid.CurrentCell;
                // A null current cell means no active row, reported as -1, which every row
                // operation treats as nothing to act on.
                return cell != null ? cell.RowIndex : -1;
            }
        }

        /// <summary>
        /// グリッドの行を位置の順に取得します。
        /// </summary>
        private IEnumerable<DataGridViewRow> GridRows
        {
            // The cast to DataGridView reaches its row collection, whose positions match the
            // positions in Items.
            get { return ((DataGridView)this.Grid).Rows.Cast<DataGridViewRow>(); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// 使うメッセージ管理、パラメータ、設定を受け取り、列を作って条件で隠す列を隠します。
        /// </summary>
        /// <param name="messageManager">メッセージ管理。</param>
        /// <param name="parameter">共通パラメータ。</param>
        /// <param name="settings">表示・編集する設定。</param>
        public virtual void Initialize(MessageManager messageManager, Parameter parameter, Settings settings)
        {
            this.MessageManager = messageManager;
            this.Parameter = parameter;
            this.Settings = settings;

            // Columns are built only on the first call, so a later Initialize with other settings
            // keeps the existing columns and only re-applies visibility.
            if (this.Grid.Columns.Count == 0)
            {
                this.InitializeColumns();

                // Rows stay in the order of the list they show, so the columns do not sort.
                foreach (DataGridViewColumn column in this.Grid.Columns)
                {
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }

            // Visibility depends on Parameter, so it is applied after the parameter is stored.
            this.SetHiddenColumns();
        }

        /// <summary>
        /// 設定から表示するデータを読み直して行にします（ビューは SetItems で一覧を渡します）。
        /// </summary>
        public abstract void SetValue();

        /// <summary>
        /// 表示条件で隠す列を隠し、それ以外の列を表示します。機密モードではすべての列を表示します。
        /// </summary>
        public virtual void SetHiddenColumns()
        {
            // Before Initialize, Parameter is null, which counts as not being in secret mode.
            var secret = this.Parameter != null && this.Parameter.SecretMode;
            foreach (DataGridViewColumn column in this.Grid.Columns)
            {
                column.Visible = secret || !this.IsHiddenColumn(column.Name);
            }
        }

        /// <summary>
        /// 編集中のセルの入力を確定します。確定できない（入力が正しくない）場合は例外を投げ、セルは編集中のままです。
        /// </summary>
        /// <exception cref="InadequateInputGridException">入力を確定できない場合。</exception>
        public void ValidateEditMode()
        {
            if (!this.Grid.IsCurrentCellInEditMode)
            {
                return;
            }

            var cell = this.Grid.CurrentCell;
            // A failed commit may return false or leave the cell in edit mode after Grid_DataError
            // cancels it; either outcome means the input was not accepted.
            if (!this.Grid.EndEdit() || this.Grid.IsCurrentCellInEditMode)
            {
                // Uses the error text Grid_DataError put on the cell when there is one, otherwise
                // a general message.
                var message = string.IsNullOrEmpty(cell.ErrorText) ? "入力した値を確定できません。" : cell.ErrorText;
                throw new InadequateInputGridException(message, this.Grid, cell.ColumnIndex, cell.RowIndex);
            }
        }

        /// <summary>
        /// 編集中の入力を確定してから、表示されている行をすべて検査します（行の検査はビューの ValidateRow）。
        /// </summary>
        /// <exception cref="InadequateInputGridException">正しくない入力があった場合。</exception>
        public virtual void ValidateGrid()
        {
            this.ValidateEditMode();
            // Without a list there are no rows to check, but the edit-mode check above has still
            // run.
            if (this.Items == null)
            {
                return;
            }

            // ToList snapshots the visible rows first, so the loop does not walk the live row
            // collection while ValidateRow runs.
            foreach (var row in this.GridRows.Where(r => r.Visible).ToList())
            {
                // The row is passed as the grid's own row type from Grid.Rows, while the element
                // comes from the DataGridView row's Tag.
                this.ValidateRow(this.Grid.Rows[row.Index], row.Tag);
            }
        }

        /// <summary>
        /// 新しい要素を一覧の最後に加え、その行をアクティブにします。
        /// </summary>
        public virtual void Add()
        {
            // RequireItems throws when SetItems has not run, and the default CreateItem throws, so
            // a view that does not override it cannot add rows.
            this.InsertItems(this.RequireItems().Count, new[] { this.CreateItem() });
        }

        /// <summary>
        /// 新しい要素をアクティブな行の前（なければ最後）に加え、その行をアクティブにします。
        /// </summary>
        public virtual void Insert()
        {
            var index = this.ActiveRowIndex;
            // With no active row, the insert falls back to the end, the same as Add.
            this.InsertItems(index >= 0 ? index : this.RequireItems().Count, new[] { this.CreateItem() });
        }

        /// <summary>
        /// 選択されている行（なければアクティブな行）の要素を一覧から削除します。
        /// </summary>
        public virtual void Remove()
        {
            var indexes = this.GetSelectedRowIndexes();
            // With no list or nothing selected, nothing changes and no events fire.
            if (this.Items == null || indexes.Count == 0)
            {
                return;
            }

            // Editing ends before removal, so a pending cell edit is not committed into a row that
            // is about to go.
            this.EndEditing();
            this._loading = true;
            try
            {
                // Removing from the highest index down keeps the lower indexes valid; removing
                // rows 2 and 5 in ascending order would shift row 5 to 4 first.
                foreach (var index in indexes.OrderByDescending(i => i))
                {
                    // Items and rows are removed at the same index, which keeps row i showing
                    // element i.
                    this.Items.RemoveAt(index);
                    ((DataGridView)this.Grid).Rows.RemoveAt(index);
                }
            }
            finally
            {
                // The finally block clears _loading even if a removal throws, so later edits are
                // still written back.
                this._loading = false;
            }

            // The row now at the lowest removed index becomes active, or the last row if that
            // index ran past the end. For example, removing rows 3 and 4 of 5 leaves 3 rows and
            // activates row 2. An emptied list gives -1, which ActivateRow ignores.
            this.ActivateRow(Math.Min(indexes.Min(), this.Items.Count - 1));
            this.OnRowsChanged();
            this.OnEdited(EventArgs.Empty);
            this.RaiseGridOperation();
        }

        /// <summary>
        /// アクティブな行の要素のコピーを、その行のすぐ後ろに指定した数だけ加え、最初のコピーの行をアクティブにします。
        /// アクティブな行がなければ何もしません。
        /// </summary>
        /// <param name="count">加えるコピーの数。</param>
        public virtual void Copy(int count)
        {
            var index = this.ActiveRowIndex;
            // Nothing happens without a list, without an active row, or with a count of zero or
            // less.
            if (this.Items == null || index < 0 || count <= 0)
            {
                return;
            }

            var source = this.Items[index];
            // Each copy is made by its own CopyItem call, so a count of 3 yields three separate
            // copies of the same source.
            var copies = Enumerable.Range(0, count).Select(_ => this.CopyItem(source)).ToList();
            // Copies go right after the source, the first landing at index + 1, which InsertItems
            // then activates.
            this.InsertItems(index + 1, copies);
        }

        /// <summary>
        /// 枝番コピーの件数を尋ねる前に、コピー元にする行が 1 つだけアクティブかを確かめます。
        /// </summary>
        /// <exception cref="ApplicationException">コピー元の行がないか、複数の行が選択されている場合。</exception>
        public virtual void ValidateBeforeMultiCopy()
        {
            // Exactly one selected row is required, and GetSelectedRowIndexes counts the rows of
            // selected cells too, so two cells selected in different rows fail this check.
            if (this.Items == null || this.ActiveRowIndex < 0 || this.GetSelectedRowIndexes().Count != 1)
            {
                throw new ApplicationException("コピー元の行を 1 行だけ選択してください。");
            }
        }

        /// <summary>
        /// アクティブな行の要素のコピーを指定した数だけ加えます（枝番コピー）。
        /// </summary>
        /// <param name="count">加えるコピーの数。</param>
        public virtual void MultiCopy(int count)
        {
            // The check is repeated here so MultiCopy also rejects a missing or multiple selection
            // when it is called without the earlier check.
            this.ValidateBeforeMultiCopy();
            this.Copy(count);
        }

        /// <summary>
        /// アクティブな行の要素を 1 つ前へ移します。先頭の行なら何もしません。
        /// </summary>
        public virtual void Up()
        {
            this.MoveActiveRow(-1);
        }

        /// <summary>
        /// アクティブな行の要素を 1 つ後ろへ移します。最後の行なら何もしません。
        /// </summary>
        public virtual void Down()
        {
            this.MoveActiveRow(1);
        }

        /// <summary>
        /// 一覧を行にして表示します。セルには要素のプロパティ（列の DataPropertyName）の値が入ります。
        /// </summary>
        /// <param name="items">行が表す一覧。null なら行をなくします。</param>
        protected void SetItems(IList items)
        {
            // Any edit in progress is ended before the rows it belongs to are cleared.
            this.EndEditing();
            this._loading = true;
            try
            {
                ((DataGridView)this.Grid).Rows.Clear();
                // The list is stored by reference, so later row operations change the same list
                // the view passed in.
                this.Items = items;
                // A null list leaves the grid empty and Items null, which disables all row
                // operations.
                if (items != null)
                {
                    for (var i = 0; i < items.Count; i++)
                    {
                        this.InsertRow(i, items[i]);
                    }
                }
            }
            finally
            {
                this._loading = false;
            }

            // This is called after _loading is cleared, because RaiseGridOperation does nothing
            // while loading.
            this.RaiseGridOperation();
        }

        /// <summary>
        /// 要素のプロパティの値を行のセルに入れ直します（ビューが要素を変えたときに呼びます）。
        /// </summary>
        /// <param name="index">行の位置。</param>
        protected void RefreshRow(int index)
        {
            var row = ((DataGridView)this.Grid).Rows[index];
            // The _loading flag covers only the cell filling; InitializeRow runs after it is
            // cleared.
            this._loading = true;
            try
            {
                this.FillRow(row, row.Tag);
            }
            finally
            {
                this._loading = false;
            }

            this.InitializeRow(this.Grid.Rows[index], row.Tag);
        }

        /// <summary>
        /// 列を作ります。列の Name がキー、DataPropertyName が要素のプロパティ名です。
        /// </summary>
        protected abstract void InitializeColumns();

        /// <summary>
        /// 行を追加するときの新しい要素を作ります。既定では行を追加できません。
        /// </summary>
        /// <returns>新しい要素。</returns>
        /// <exception cref="NotSupportedException">このビューが行の追加に対応していない場合。</exception>
        protected virtual object CreateItem()
        {
            throw new NotSupportedException(this.GetType().Name + " does not add rows.");
        }

        /// <summary>
        /// コピーの行の要素を作ります。既定では ICloneable の要素を複製します。
        /// </summary>
        /// <param name="source">コピー元の要素。</param>
        /// <returns>コピーの要素。</returns>
        /// <exception cref="NotSupportedException">要素を複製できない場合。</exception>
        protected virtual object CopyItem(object source)
        {
            // Clone decides how deep the copy goes; this method returns its result unchanged.
            if (source is ICloneable cloneable)
            {
                return cloneable.Clone();
            }

            // A null source also ends here, with an empty type name in the message.
            throw new NotSupportedException(this.GetType().Name + " cannot copy " + source?.GetType().Name + ".");
        }

        /// <summary>
        /// 行を増やす前に呼ばれ、その数を増やせない（上限を超える）場合は ApplicationException を投げます。既定では制限しません。
        /// </summary>
        /// <param name="addCount">増やす行の数。</param>
        protected virtual void ValidateRowCount(int addCount)
        {
        }

        /// <summary>
        /// 行の値を入れたあと（入れ直すたびに）呼ばれます。ビューはその行の値から行とセルの編集可否などを決め直します。
        /// </summary>
        /// <param name="row">行。</param>
        /// <param name="item">行が表す要素。</param>
        protected virtual void InitializeRow(UltraGridRow row, object item)
        {
        }

        /// <summary>
        /// 利用者の編集がセルから要素へ書き戻された後に呼ばれます。ビューはその列に応じたイベントを発生させます。
        /// </summary>
        /// <param name="row">行。</param>
        /// <param name="key">列のキー。</param>
        /// <param name="item">行が表す要素。</param>
        protected virtual void OnCellValueChanged(UltraGridRow row, string key, object item)
        {
        }

        /// <summary>
        /// 行操作で行が増えたり減ったり並びが変わったりした後に呼ばれます（採番の付け直しなど）。
        /// </summary>
        protected virtual void OnRowsChanged()
        {
        }

        /// <summary>
        /// ValidateGrid から表示されている行ごとに呼ばれ、正しくない入力があれば InadequateInputGridException を投げます。
        /// </summary>
        /// <param name="row">行。</param>
        /// <param name="item">行が表す要素。</param>
        protected virtual void ValidateRow(UltraGridRow row, object item)
        {
        }

        /// <summary>
        /// 表示条件で列を隠すかを判定します（SetHiddenColumns から呼ばれます）。既定では隠しません。
        /// </summary>
        /// <param name="key">列のキー。</param>
        /// <returns>隠す場合は true。</returns>
        protected virtual bool IsHiddenColumn(string key)
        {
            return false;
        }

        /// <summary>
        /// 今できる行操作を求めます。行が表す一覧がないかアクティブな行がなければ何もできず、
        /// 複数の行を選んでいればコピーと削除だけ、先頭の行は上へ、最後の行は下へ移せません。
        /// </summary>
        /// <returns>今できる行操作の集合。</returns>
        protected virtual EnabledOperationType GetEnabledOperation()
        {
            var index = this.ActiveRowIndex;
            // Without a list or an active row, no operation is enabled.
            if (this.Items == null || index < 0)
            {
                return EnabledOperationType.None;
            }

            var operation = EnabledOperationType.Copy;
            // Uses the same row set as Remove, so selected cells in several rows count as a
            // multi-row selection.
            if (this.GetSelectedRowIndexes().Count > 1)
            {
                operation &= ~EnabledOperationType.WithoutCopy;
            }

            if (index == 0)
            {
                // The up group alone: the run from "up" less the run from "down".
                operation &= ~(EnabledOperationType.WithoutCopyAndInsert & ~EnabledOperationType.WithoutCopyAndInsertAndUp);
            }

            // A single-row list is both first and last, so both the up and the down restrictions
            // apply.
            if (index == this.Items.Count - 1)
            {
                operation &= ~EnabledOperationType.WithoutCopyAndInsertAndUp;
            }

            return operation;
        }

        /// <summary>
        /// 今できる行操作を GridOperation イベントで知らせます。
        /// </summary>
        protected void RaiseGridOperation()
        {
            // Reporting is skipped while code fills or removes rows, because current-cell and
            // selection events fire in the middle of the update; each caller reports once
            // afterwards.
            if (this._loading)
            {
                return;
            }

            this.OnGridOperation(new GridOperationEventArgs(this.GetEnabledOperation()));
        }

        /// <summary>
        /// GridOperation イベントを発生させます。
        /// </summary>
        /// <param name="e">イベントデータ。</param>
        protected virtual void OnGridOperation(GridOperationEventArgs e)
        {
            this.GridOperation?.Invoke(this, e);
        }

        /// <summary>
        /// Edited イベントを発生させます。
        /// </summary>
        /// <param name="e">イベントデータ。</param>
        protected virtual void OnEdited(EventArgs e)
        {
            this.Edited?.Invoke(this, e);
        }

        /// <summary>
        /// 要素を一覧と行の同じ位置に加え、最初に加えた行をアクティブにします。
        /// </summary>
        /// <param name="index">加える位置。</param>
        /// <param name="items">加える要素。</param>
        private void InsertItems(int index, IList<object> items)
        {
            // Called only for its null check, which throws before anything changes.
            this.RequireItems();
            // The row-count check comes before any change, so a refused add leaves the list and
            // the grid as they were.
            this.ValidateRowCount(items.Count);
            this.EndEditing();
            this._loading = true;
            try
            {
                // Element i goes to index + i in both the list and the grid, keeping their order;
                // two copies inserted at index 3 land at 3 and 4.
                for (var i = 0; i < items.Count; i++)
                {
                    this.Items.Insert(index + i, items[i]);
                    this.InsertRow(index + i, items[i]);
                }
            }
            finally
            {
                this._loading = false;
            }

            this.ActivateRow(index);
            // OnRowsChanged runs once the rows are in place, so renumbering sees the final order;
            // Edited and the operation state follow it.
            this.OnRowsChanged();
            this.OnEdited(EventArgs.Empty);
            this.RaiseGridOperation();
        }

        /// <summary>
        /// 行が表す一覧を取得します。
        /// </summary>
        /// <returns>行が表す一覧。</returns>
        /// <exception cref="InvalidOperationException">まだ SetItems で一覧を渡していない場合。</exception>
        private IList RequireItems()
        {
            if (this.Items == null)
            {
                throw new InvalidOperationException(this.GetType().Name + " shows no list yet.");
            }

            return this.Items;
        }

        /// <summary>
        /// アクティブな行の要素を前後に移し、移した行をアクティブにします。
        /// </summary>
        /// <param name="offset">-1 なら前へ、1 なら後ろへ。</param>
        private void MoveActiveRow(int offset)
        {
            var index = this.ActiveRowIndex;
            var target = index + offset;
            // A target outside 0 to Count - 1 means the first row moving up or the last row moving
            // down, which does nothing.
            if (this.Items == null || index < 0 || target < 0 || target >= this.Items.Count)
            {
                return;
            }

            this.EndEditing();
            // The elements are swapped in the list, and then each row's Tag is reset to match its
            // position.
            var item = this.Items[index];
            this.Items[index] = this.Items[target];
            this.Items[target] = item;

            var rows = ((DataGridView)this.Grid).Rows;
            rows[index].Tag = this.Items[index];
            rows[target].Tag = this.Items[target];
            // RefreshRow refills both rows from their new elements and reruns InitializeRow, since
            // row state can depend on the element.
            this.RefreshRow(index);
            this.RefreshRow(target);

            this.ActivateRow(target);
            this.OnRowsChanged();
            this.OnEdited(EventArgs.Empty);
            this.RaiseGridOperation();
        }

        /// <summary>
        /// 行を加えて要素の値を入れます。
        /// </summary>
        /// <param name="index">加える位置。</param>
        /// <param name="item">行が表す要素。</param>
        private void InsertRow(int index, object item)
        {
            var rows = ((DataGridView)this.Grid).Rows;
            // An empty row is inserted at the index, and its Tag is set before filling so that
            // InitializeRow receives the element.
            rows.Insert(index, 1);
            var row = rows[index];
            row.Tag = item;
            this.FillRow(row, item);
            this.InitializeRow(this.Grid.Rows[index], item);
        }

        /// <summary>
        /// 要素のプロパティの値を行のセルに入れます。入力欄の列は、値の型をプロパティの型に合わせます。
        /// </summary>
        /// <param name="row">行。</param>
        /// <param name="item">行が表す要素。</param>
        private void FillRow(DataGridViewRow row, object item)
        {
            foreach (DataGridViewColumn column in this.Grid.Columns)
            {
                // Columns without a DataPropertyName, or naming a property the element lacks, are
                // left empty.
                var property = GetProperty(item, column);
                if (property == null)
                {
                    continue;
                }

                // An untyped text column takes the type of the property it meets first, so the
                // grid parses input to that type and a bad entry raises DataError. Once that type
                // is set, later rows do not change it.
                if (column is DataGridViewTextBoxColumn && (column.ValueType == null || column.ValueType == typeof(object)))
                {
                    column.ValueType = property.PropertyType;
                }

                // Every caller has _loading set while this runs, so CellValueChanged ignores these
                // writes.
                row.Cells[column.Index].Value = property.GetValue(item);
            }
        }

        /// <summary>
        /// 選択されているセルの行（なければアクティブな行）の位置を求めます。
        /// </summary>
        /// <returns>行の位置。</returns>
        private List<int> GetSelectedRowIndexes()
        {
            // Rows of selected cells and fully selected rows are merged, negative indexes dropped
            // and duplicates removed; cells in rows 1, 1 and 3 give [1, 3].
            var indexes = this.Grid.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex)
                .Concat(this.Grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index))
                .Where(i => i >= 0)
                .Distinct()
                .ToList();
            // With no selection, the active row alone is used; with neither, the result is empty.
            if (indexes.Count == 0 && this.ActiveRowIndex >= 0)
            {
                indexes.Add(this.ActiveRowIndex);
            }

            return indexes;
        }

        /// <summary>
        /// 行の、今の列（隠れていれば最初の表示列）のセルをアクティブにします。
        /// </summary>
        /// <param name="index">行の位置。範囲外なら何もしません。</param>
        private void ActivateRow(int index)
        {
            var rows = ((DataGridView)this.Grid).Rows;
            // Out-of-range indexes and hidden rows are ignored, so the -1 that follows removing
            // the last row does nothing.
            if (index < 0 || index >= rows.Count || !rows[index].Visible)
            {
                return;
            }

            var current = this.Grid.CurrentCell;
            // The current column is kept if it is visible, otherwise the first visible column is
            // used; with no visible column, nothing is activated.
            var column = current != null && this.Grid.Columns[current.ColumnIndex].Visible
                ? this.Grid.Columns[current.ColumnIndex]
                : this.Grid.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
            if (column == null)
            {
                return;
            }

            // Selection is cleared first so that later operations act only on the new current row.
            this.Grid.ClearSelection();
            this.Grid.CurrentCell = rows[index].Cells[column.Index];
        }

        /// <summary>
        /// 編集中のセルがあれば入力を確定します（確定できなければ取り消します）。
        /// </summary>
        private void EndEditing()
        {
            // A failed EndEdit means the input could not be committed; cancelling drops it so the
            // grid leaves edit mode before the rows change.
            if (this.Grid.IsCurrentCellInEditMode && !this.Grid.EndEdit())
            {
                this.Grid.CancelEdit();
            }
        }

        /// <summary>
        /// 利用者がセルの値を変えたら、要素のプロパティへ書き戻して Edited を発生させます。
        /// </summary>
        private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Writes made under _loading, and header cells with negative indexes, are not written
            // back.
            if (this._loading || e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            var row = ((DataGridView)this.Grid).Rows[e.RowIndex];
            var column = this.Grid.Columns[e.ColumnIndex];
            var property = GetProperty(row.Tag, column);
            // Read-only properties are skipped, but OnCellValueChanged and Edited still fire.
            if (property != null && !property.IsReadOnly)
            {
                // The cell value is converted to the property's type before SetValue.
                property.SetValue(row.Tag, ConvertValue(row.Cells[e.ColumnIndex].Value, property.PropertyType));
            }

            this.OnCellValueChanged(this.Grid.Rows[e.RowIndex], column.Name, row.Tag);
            this.OnEdited(EventArgs.Empty);
        }

        /// <summary>
        /// チェック ボックスやコンボ ボックスのセルは、選んだ時点で値を確定します。
        /// </summary>
        private void Grid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Text cells commit when editing ends, while other cells commit on every change, so a
            // combo choice is written back as soon as it is picked.
            if (this.Grid.IsCurrentCellDirty && !(this.Grid.CurrentCell is DataGridViewTextBoxCell))
            {
                this.Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// 列の型に変換できない入力は、セルにエラーを表示して編集中のままにします。
        /// </summary>
        private void Grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // This suppresses the grid's own exception for the error.
            e.ThrowException = false;
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            // Cancel keeps the cell in edit mode, which ValidateEditMode then reports.
            e.Cancel = true;
            // Only the most recent error cell is remembered, and CellEndEdit clears its mark.
            this._dataErrorCell = this.Grid[e.ColumnIndex, e.RowIndex];
            this._dataErrorCell.ErrorText = "入力した値の形式が正しくありません。";
        }

        /// <summary>
        /// 編集を終えたら、変換できない入力のエラー表示を消します。
        /// </summary>
        private void Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (this._dataErrorCell != null)
            {
                this._dataErrorCell.ErrorText = string.Empty;
                this._dataErrorCell = null;
            }
        }

        /// <summary>
        /// 列の DataPropertyName が指す要素のプロパティを取得します。
        /// </summary>
        /// <returns>プロパティ。列にプロパティ名がないか要素にそのプロパティがなければ null。</returns>
        private static PropertyDescriptor GetProperty(object item, DataGridViewColumn column)
        {
            if (item == null || string.IsNullOrEmpty(column.DataPropertyName))
            {
                return null;
            }

            // The indexer returns null when the element has no property with that name.
            return TypeDescriptor.GetProperties(item)[column.DataPropertyName];
        }

        /// <summary>
        /// セルの値をプロパティの型に変換します。空の値は、文字列なら空文字列、値型なら既定値です。
        /// </summary>
        /// <param name="value">セルの値。</param>
        /// <param name="type">プロパティの型。</param>
        /// <returns>変換した値。</returns>
        private static object ConvertValue(object value, Type type)
        {
            // Nullable types convert through their underlying type, so int? converts as int.
            var target = Nullable.GetUnderlyingType(type) ?? type;
            // Empty text counts as empty only when the target is not a string; for a string
            // target, empty text passes through as a value.
            if (value == null || value == DBNull.Value || (value is string text && text.Length == 0 && target != typeof(string)))
            {
                if (type == typeof(string))
                {
                    return string.Empty;
                }

                // Non-nullable value types get their default, such as 0 for int; reference and
                // nullable types get null.
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            }

            // Values already of the target type are returned unchanged.
            if (target.IsInstanceOfType(value))
            {
                return value;
            }

            if (target.IsEnum)
            {
                // Enums accept either a name or an underlying number; an unknown name makes
                // Enum.Parse throw.
                return value is string name ? Enum.Parse(target, name) : Enum.ToObject(target, value);
            }

            // Other values convert with the current culture, so number formats such as decimal
            // separators follow the user's locale.
            return Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
        }

        #endregion
    }
}
