/*
 * Lists outdoor unit capacities from one of two equipment catalogs for a model-picking screen,
 * filtered by unit type flags, a model-name substring and a combination unit count. The
 * four-argument SetValue stores the filter in fields and then calls the parameterless SetValue.
 * That overload rebuilds the list and tries to reselect the earlier selection by unit type and
 * number. The grid is read-only and allows only one full row to be selected. A double-click raises
 * CellDoubleClick with the capacity, and SelectedCapacity returns the active one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Midarel.Entity;
using Midarel.SFC.Entity;
using VALRIVIA.Framework.UI.Forms.Control;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// 室外機の型式選択で、選べる室外機の能力（機種情報の <see cref="OutdoorCapacity"/>）を一覧にするグリッド ビューです。
    /// ユニット種別、型式名の検索文字列、組合せ台数で絞り込み、選んだ行の能力を SelectedCapacity で返します。
    /// </summary>
    public class OutdoorSelectModelGridView : AbstractGridView
    {
        #region Fields

        /// <summary>
        /// 一覧にするユニット種別（複数のフラグを含められる）
        /// </summary>
        private UnitTypes _unitType;

        /// <summary>
        /// 容量設定の機種情報から選ぶか（false ならレガシーの機種情報）
        /// </summary>
        private bool _useCapacityEquipments;

        /// <summary>
        /// 型式名に含む文字列（空なら絞り込まない）
        /// </summary>
        private string _searchText = string.Empty;

        /// <summary>
        /// 組合せ台数（0 なら絞り込まない）
        /// </summary>
        private int _countOfCombinationUnit;

        #endregion

        #region Constructor

        /// <summary>
        /// 室外機の型式選択のグリッド ビューを初期化します。行単位で 1 行だけ選び、編集はさせません。
        /// </summary>
        public OutdoorSelectModelGridView()
        {
            this.Grid.ReadOnly = true;
            this.Grid.MultiSelect = false;
            this.Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Only the double-click is forwarded; a single click just moves the active row.
            this.Grid.CellDoubleClick += this.Grid_CellDoubleClick;
        }

        #endregion

        #region Events

        /// <summary>
        /// 行がダブルクリックされたときに、その行の能力（<see cref="OutdoorCapacity"/>）を持って発生します。
        /// </summary>
        public event EventHandler<GridDataEventArgs> CellDoubleClick;

        #endregion

        #region Properties

        /// <summary>
        /// 選んでいる（アクティブな）行の能力を取得します。なければ null です。
        /// </summary>
        public OutdoorCapacity SelectedCapacity
        {
            get
            {
                var index = this.ActiveRowIndex;
                // The direct cast relies on Items holding only OutdoorCapacity objects, which
                // SetValue ensures by filling it with a capacity list.
                return this.Items != null && index >= 0 ? (OutdoorCapacity)this.Items[index] : null;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// 機種情報を持つパラメータとメッセージ管理を受け取り、列を作ります。
        /// </summary>
        /// <param name="parameter">共通パラメータ（機種情報）。</param>
        /// <param name="messageManager">メッセージ管理。</param>
        public void Initialize(Parameter parameter, MessageManager messageManager)
        {
            // No settings are passed, because this list needs only the equipment catalogs from the
            // parameter.
            this.Initialize(messageManager, parameter, null);
        }

        /// <summary>
        /// 今の条件で能力を一覧にし直します。選んでいた能力が一覧に残れば、その行を選び直します。
        /// </summary>
        public override void SetValue()
        {
            // Taken before SetItems replaces the rows, because afterwards the active index refers
            // to the new list.
            var selected = this.SelectedCapacity;
            var equipment = this._useCapacityEquipments ? this.Parameter.CapacityEquipments : this.Parameter.LegacyEquipments;
            // Groups with No of 0 or less are skipped, and each group's No is tested as a flag.
            // With a filter of A|B, a group whose No is A passes. A zero filter, the default
            // before the four-argument SetValue, passes nothing, because HasFlag of a nonzero flag
            // on 0 is false. A null catalog shows an empty list instead of failing.
            var capacities = equipment == null
                ? new List<OutdoorCapacity>()
                : equipment.Outdoor
                    .Where(m => m.No > 0 && this._unitType.HasFlag((UnitTypes)m.No))
                    .SelectMany(m => m.Capacity)
                    .Where(this.Matches)
                    .ToList();
            this.SetItems(capacities);
            // If the earlier selection was filtered out, or nothing was selected, no row is chosen
            // here.
            this.SetActiveRow(selected);
        }

        /// <summary>
        /// 条件を指定して能力を一覧にします。
        /// </summary>
        /// <param name="unitType">一覧にするユニット種別（複数のフラグを含められる）。</param>
        /// <param name="useCapacityEquipments">容量設定の機種情報から選ぶなら true、レガシーの機種情報から選ぶなら false。</param>
        /// <param name="searchText">型式名に含む文字列（大文字と小文字は区別しない、空なら絞り込まない）。</param>
        /// <param name="countOfCombinationUnit">組合せ台数（組合せのない機種は 1 台、0 なら絞り込まない）。</param>
        public void SetValue(UnitTypes unitType, bool useCapacityEquipments, string searchText, int countOfCombinationUnit)
        {
            this._unitType = unitType;
            this._useCapacityEquipments = useCapacityEquipments;
            // A null search text becomes empty, so Matches can read Length without checking for
            // null.
            this._searchText = searchText ?? string.Empty;
            this._countOfCombinationUnit = countOfCombinationUnit;
            this.SetValue();
        }

        /// <summary>
        /// 指定した能力（同じユニット種別と能力No）の行を選びます。一覧になければ何もしません。
        /// </summary>
        /// <param name="capacity">選ぶ能力。null なら何もしません。</param>
        public void SetActiveRow(OutdoorCapacity capacity)
        {
            if (capacity == null || this.Items == null)
            {
                return;
            }

            for (var i = 0; i < this.Items.Count; i++)
            {
                var item = (OutdoorCapacity)this.Items[i];
                // The first row with the same No and UnitType wins; comparing both keeps equal
                // numbers from different unit types apart.
                if (item.No == capacity.No && item.UnitType == capacity.UnitType)
                {
                    // With full-row selection, activating the row's first cell is enough.
                    this.Grid.ActiveCell = this.Grid.Rows[i].Cells[0];
                    return;
                }
            }
        }

        /// <summary>
        /// 列を作ります（型式、能力ランク、馬力、冷房能力、暖房能力、最大接続台数）。
        /// </summary>
        protected override void InitializeColumns()
        {
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Name", DataPropertyName = "Name", HeaderText = "型式", Width = 180 });
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "CapacityRank", DataPropertyName = "CapacityRank", HeaderText = "能力ランク", Width = 80 });
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "HorsePower", DataPropertyName = "HorsePower", HeaderText = "馬力", Width = 60 });
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "CoolingCapacity", DataPropertyName = "CoolingCapacity", HeaderText = "冷房能力", Width = 80 });
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "HeatingCapacity", DataPropertyName = "HeatingCapacity", HeaderText = "暖房能力", Width = 80 });
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "MaxConnection", DataPropertyName = "MaxConnection", HeaderText = "最大接続台数", Width = 90 });
        }

        /// <summary>
        /// CellDoubleClick イベントを発生させます。
        /// </summary>
        /// <param name="e">イベントデータ。</param>
        protected virtual void OnCellDoubleClick(GridDataEventArgs e)
        {
            this.CellDoubleClick?.Invoke(this, e);
        }

        /// <summary>
        /// 能力が検索文字列と組合せ台数の条件に合うかを判定します。
        /// </summary>
        private bool Matches(OutdoorCapacity capacity)
        {
            // This is an ordinal, case-insensitive substring test. A null name counts as empty, so
            // it fails any non-empty search.
            if (this._searchText.Length > 0 && (capacity.Name ?? string.Empty).IndexOf(this._searchText, StringComparison.OrdinalIgnoreCase) < 0)
            {
                return false;
            }

            // A model without a combination counts as one unit.
            var units = capacity.CombinedModel == null || capacity.CombinedModel.Count == 0 ? 1 : capacity.CombinedModel.Count;
            // For example, a filter of 2 keeps a capacity with two combined models and drops one
            // with none, which counts as 1; a filter of 0 or below keeps all of them.
            return this._countOfCombinationUnit <= 0 || units == this._countOfCombinationUnit;
        }

        /// <summary>
        /// 行がダブルクリックされたら CellDoubleClick を発生させます。
        /// </summary>
        private void Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Skips header double-clicks (RowIndex -1) and any index past the end of the item
            // list.
            if (e.RowIndex >= 0 && this.Items != null && e.RowIndex < this.Items.Count)
            {
                this.OnCellDoubleClick(new GridDataEventArgs(this.Items[e.RowIndex]));
            }
        }

        #endregion
    }
}
