/*
 * Keeps a getter and an optional setter per column key, so derived grid views can show values that
 * are not plain properties of the row item. AddColumn and AddComboColumn create the column,
 * register its functions and set whether its cells can be edited. InitializeRow and RefreshColumn
 * push item values into cells while _filling is set. OnCellValueChanged converts an edited cell
 * through ConvertValue, writes it back and then calls OnValueEdited. While _filling is set,
 * cell-change callbacks and the Edited event are suppressed, so filling cells from the item never
 * writes back to it and never reports an edit.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using VALRIVIA.Framework.Globalization.Localizer;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// 列ごとの値の読み書きを関数で決めるグリッド ビューの基底クラスです。
    /// </summary>
    /// <remarks>
    /// 行の要素の入れ子のプロパティ（室内機の制御モードなど）や、設定から作る列（チャンネルごとの列など）を表示・編集します。
    /// 列の値は行の値を入れるたびに読み直し、利用者が変えたセルの値だけを要素へ書き戻します。
    /// </remarks>
    /// <typeparam name="TItem">行が表す要素の型。</typeparam>
    public abstract class AbstractAccessorGridView<TItem> : AbstractGridView
        where TItem : class
    {
        #region Fields

        /// <summary>
        /// 列のキーごとの値の読み出し
        /// </summary>
        private readonly Dictionary<string, Func<TItem, object>> _getters = new Dictionary<string, Func<TItem, object>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// 列のキーごとの値の書き込み（編集できる列だけ）
        /// </summary>
        private readonly Dictionary<string, Action<TItem, object>> _setters = new Dictionary<string, Action<TItem, object>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// 要素の値をセルに入れている最中か（その間のセルの変更は書き戻さない）
        /// </summary>
        private bool _filling;

        #endregion

        #region Constructor

        /// <summary>
        /// グリッド ビューを初期化します。
        /// </summary>
        protected AbstractAccessorGridView()
        {
            // Subscribed once per instance, so combo columns added later by AddComboColumn get
            // their display text without extra wiring.
            this.Grid.CellFormatting += this.Grid_CellFormatting;
        }

        #endregion

        #region Methods

        /// <summary>
        /// 値を関数で読み書きする列を加えます。bool の列はチェック ボックス、それ以外は入力欄です。
        /// </summary>
        /// <typeparam name="TValue">列の値の型。</typeparam>
        /// <param name="key">列のキー。</param>
        /// <param name="caption">列の見出し。</param>
        /// <param name="getter">要素から値を読む関数。</param>
        /// <param name="setter">要素へ値を書く関数。null なら編集できない列です。</param>
        /// <returns>加えた列。</returns>
        protected UltraGridColumn AddColumn<TValue>(string key, string caption, Func<TItem, TValue> getter, Action<TItem, TValue> setter = null)
        {
            // The column class depends only on the compile-time TValue: bool gets a check box,
            // while bool? and every other type get a text box.
            DataGridViewColumn column = typeof(TValue) == typeof(bool)
                ? new DataGridViewCheckBoxColumn()
                : new DataGridViewTextBoxColumn();
            return this.AddColumn(column, key, caption, getter, setter);
        }

        /// <summary>
        /// 値を選択肢から選ぶ、値を関数で読み書きする列を加えます。
        /// </summary>
        /// <typeparam name="TValue">列の値の型。</typeparam>
        /// <param name="key">列のキー。</param>
        /// <param name="caption">列の見出し。</param>
        /// <param name="choices">選択肢（Content を表示し、Value を値にします）。</param>
        /// <param name="getter">要素から値を読む関数。</param>
        /// <param name="setter">要素へ値を書く関数。null なら編集できない列です。</param>
        /// <returns>加えた列。</returns>
        protected UltraGridColumn AddComboColumn<TValue>(string key, string caption, IEnumerable<ResourceItem> choices, Func<TItem, TValue> getter, Action<TItem, TValue> setter = null)
        {
            // choices is copied into a List because Grid_CellFormatting only handles a DataSource
            // of type List<ResourceItem>; the sequence is enumerated once, here.
            var column = new DataGridViewComboBoxColumn
            {
                DataSource = choices.ToList(),
                DisplayMember = "Content",
                ValueMember = "Value",
                DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton,
            };
            return this.AddColumn(column, key, caption, getter, setter);
        }

        /// <summary>
        /// 列を取り除きます。ない場合は何もしません。
        /// </summary>
        /// <param name="key">列のキー。</param>
        protected void RemoveColumn(string key)
        {
            // Names are compared ignoring case, matching the OrdinalIgnoreCase dictionaries, so a
            // key that differs only in case still removes the same column.
            var column = this.Grid.Columns.Cast<DataGridViewColumn>()
                .FirstOrDefault(c => string.Equals(c.Name, key, StringComparison.OrdinalIgnoreCase));
            if (column != null)
            {
                this.Grid.Columns.Remove(column);
            }

            // The functions are dropped even when no column was found, so a later AddColumn with
            // the same key starts fresh.
            this._getters.Remove(key);
            this._setters.Remove(key);
        }

        /// <summary>
        /// 関数で読む列の、すべての行のセルに要素の値を入れ直します（ほかの列の編集で要素の値が変わったときに使います）。
        /// </summary>
        /// <param name="key">列のキー。</param>
        protected void RefreshColumn(string key)
        {
            // The dictionary indexer throws KeyNotFoundException for a key never registered
            // through AddColumn or AddComboColumn.
            var getter = this._getters[key];
            // Set before writing any cell, so the resulting change callbacks neither call the
            // setter nor raise Edited; the finally block clears it even if a getter throws.
            this._filling = true;
            try
            {
                foreach (DataGridViewRow row in ((DataGridView)this.Grid).Rows)
                {
                    // Each row's Tag must hold its TItem; a Tag of another type makes the cast
                    // throw.
                    row.Cells[key].Value = getter((TItem)row.Tag);
                }
            }
            finally
            {
                this._filling = false;
            }
        }

        /// <summary>
        /// 行の値を入れたあと、関数で読む列のセルに要素の値を入れます。
        /// </summary>
        /// <param name="row">行。</param>
        /// <param name="item">行が表す要素。</param>
        protected override void InitializeRow(UltraGridRow row, object item)
        {
            var gridRow = ((DataGridView)this.Grid).Rows[row.Index];
            this._filling = true;
            try
            {
                // Every registered getter runs, including read-only columns, so all accessor
                // columns show the item's current values after each fill.
                foreach (var getter in this._getters)
                {
                    gridRow.Cells[getter.Key].Value = getter.Value((TItem)item);
                }
            }
            finally
            {
                this._filling = false;
            }
        }

        /// <summary>
        /// 利用者が変えた、関数で書く列のセルの値を要素へ書き戻し、OnValueEdited を呼びます。要素の値をセルに入れているときは何もしません。
        /// </summary>
        /// <param name="row">行。</param>
        /// <param name="key">列のキー。</param>
        /// <param name="item">行が表す要素。</param>
        protected sealed override void OnCellValueChanged(UltraGridRow row, string key, object item)
        {
            // Changes made by InitializeRow or RefreshColumn stop here, before any setter or
            // OnValueEdited runs.
            if (this._filling)
            {
                return;
            }

            // Columns without a setter skip the write-back but still reach OnValueEdited.
            if (this._setters.TryGetValue(key, out var setter))
            {
                var cell = ((DataGridView)this.Grid).Rows[row.Index].Cells[key];
                // The raw cell value is converted to the column's ValueType before the setter
                // casts it to TValue; for example, the text "12" in an int column becomes 12.
                setter((TItem)item, ConvertValue(cell.Value, cell.OwningColumn.ValueType));
            }

            // Runs after the write-back, so an override already sees the updated item; because
            // this method is sealed, derived classes react through OnValueEdited.
            this.OnValueEdited(row, key, (TItem)item);
        }

        /// <summary>
        /// 利用者の編集が要素へ書き戻された後に呼ばれます。ビューはその列に応じて表示を変えます。
        /// </summary>
        /// <param name="row">行。</param>
        /// <param name="key">列のキー。</param>
        /// <param name="item">行が表す要素。</param>
        protected virtual void OnValueEdited(UltraGridRow row, string key, TItem item)
        {
        }

        /// <summary>
        /// 要素の値をセルに入れている間は Edited を発生させません。
        /// </summary>
        /// <param name="e">イベントデータ。</param>
        protected override void OnEdited(EventArgs e)
        {
            if (!this._filling)
            {
                base.OnEdited(e);
            }
        }

        /// <summary>
        /// 選択肢から選ぶ列のセルには、値の選択肢の表示（Content）を表示します。
        /// </summary>
        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // A negative ColumnIndex is the row header; columns that are not combo columns, or
            // whose DataSource is not a List<ResourceItem>, keep the default formatting.
            if (e.ColumnIndex < 0 || !(this.Grid.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn column) || !(column.DataSource is List<ResourceItem> choices))
            {
                return;
            }

            // Equals(object, object) compares boxed values, so an enum value matches the choice
            // holding the same value; with no match, the cell shows its raw value.
            var choice = choices.FirstOrDefault(x => Equals(x.Value, e.Value));
            if (choice != null)
            {
                e.Value = Convert.ToString(choice.Content, CultureInfo.CurrentCulture);
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// 列を加え、値の読み書きの関数を覚えます。
        /// </summary>
        private UltraGridColumn AddColumn<TValue>(DataGridViewColumn column, string key, string caption, Func<TItem, TValue> getter, Action<TItem, TValue> setter)
        {
            column.Name = key;
            column.HeaderText = caption;
            column.ValueType = typeof(TValue);
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Grid.Columns.Add(column);

            // The typed functions are wrapped as object-based delegates so one dictionary can hold
            // columns of any TValue; registering an existing key replaces its functions.
            this._getters[key] = item => getter(item);
            if (setter != null)
            {
                // The cast relies on ConvertValue having produced a TValue; for an empty cell it
                // returns the type's default rather than null for non-nullable value types.
                this._setters[key] = (item, value) => setter(item, (TValue)value);
            }

            var gridColumn = this.Grid.GetColumn(key);
            // With a setter the cells are editable; without one they can be selected but not
            // edited.
            gridColumn.CellActivation = setter != null ? Activation.AllowEdit : Activation.ActivateOnly;
            return gridColumn;
        }

        /// <summary>
        /// セルの値を列の値の型に変換します。空の値は、文字列なら空文字列、値型なら既定値、null 許容型なら null です。
        /// </summary>
        private static object ConvertValue(object value, Type type)
        {
            // target strips Nullable, so int? is treated as int in the checks below, while type
            // keeps the nullability for the empty case.
            var target = Nullable.GetUnderlyingType(type) ?? type;
            // Null, DBNull and, for non-string targets, an empty string all count as empty.
            if (value == null || value == DBNull.Value || (value is string text && text.Length == 0 && target != typeof(string)))
            {
                if (type == typeof(string))
                {
                    return string.Empty;
                }

                // For example, int gives 0, int? gives null, and a reference type gives null.
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            }

            // A value that already has the target type, such as a bool from a check box, is
            // returned unchanged.
            if (target.IsInstanceOfType(value))
            {
                return value;
            }

            if (target.IsEnum)
            {
                // A string is parsed by enum member name, case-sensitively; a number is mapped to
                // the member with that underlying value.
                return value is string name ? Enum.Parse(target, name) : Enum.ToObject(target, value);
            }

            // All other values go through Convert.ChangeType using the current culture, so the
            // decimal separator of that culture applies; text that cannot be converted throws.
            return Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
        }

        #endregion
    }
}
