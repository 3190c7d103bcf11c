/*
 * Displays pulse-check results, one row per pulse input, with only the pulse-unit column editable.
 * The list comes from the caller through SetValue(list), not from the settings. After a pulse-unit
 * edit, OnCellValueChanged refreshes that row so its values are read again from the item.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Midarel.SFC.Entity;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// パルスチェックの結果（パルス入力ごとのパルス値と電力量）を表示するグリッド ビューです。
    /// 編集できるのはパルス 1 つあたりの電力量（Wh）だけで、電力量の列はその値から計算し直します。
    /// </summary>
    public class PulseCheckGridView : AbstractGridView
    {
        /// <summary>
        /// 列を作ってグリッド ビューを初期化します（パルスチェックは設定を扱わないので、ここで初期化します）。
        /// </summary>
        public PulseCheckGridView()
        {
            // Called from the constructor, so the columns exist before any SetValue call.
            this.Initialize(null, null, null);
        }

        /// <summary>
        /// パルスチェックの結果を行にして表示します。
        /// </summary>
        /// <param name="pulseCheckList">パルスチェックの結果。</param>
        public void SetValue(List<PulseCheckEntity> pulseCheckList)
        {
            // The caller's list is bound as given; nothing here copies or filters it.
            this.SetItems(pulseCheckList);
        }

        /// <summary>
        /// 表示している結果の値を読み直して表示します。
        /// </summary>
        public override void SetValue()
        {
            // Rebinds the current Items, so values changed in the items since the last bind are
            // shown.
            this.SetItems(this.Items);
        }

        /// <summary>
        /// 番号、I/F、チャンネル、パルス単位と、パルス値・電力量（開始、現在、計数）の列を作ります。
        /// </summary>
        protected override void InitializeColumns()
        {
            this.AddColumn("No", "No", 40);
            this.AddColumn("InterfaceNo", "I/F", 40);
            this.AddColumn("ChannelNo", "Ch", 40);
            this.AddColumn("ConstantPulse", "パルス単位(Wh)", 100);
            this.AddColumn("PulseStartValue", "開始パルス", 90);
            this.AddColumn("PulsePresentValue", "現在パルス", 90);
            this.AddColumn("PulseCountValue", "パルス計数", 90);
            this.AddColumn("PowerStartValue", "開始電力量(Wh)", 110);
            this.AddColumn("PowerPresentValue", "現在電力量(Wh)", 110);
            this.AddColumn("PowerCountValue", "電力量計数(Wh)", 110);

            // Every column except ConstantPulse is made activate-only. Its cells can be selected
            // but not edited.
            foreach (DataGridViewColumn column in this.Grid.Columns)
            {
                if (column.Name != "ConstantPulse")
                {
                    this.Grid.GetColumn(column.Name).CellActivation = Activation.ActivateOnly;
                }
            }
        }

        /// <summary>
        /// パルス単位を変えたら、その行の電力量を計算し直して表示します。
        /// </summary>
        /// <param name="row">行。</param>
        /// <param name="key">列のキー。</param>
        /// <param name="item">行が表す結果。</param>
        protected override void OnCellValueChanged(UltraGridRow row, string key, object item)
        {
            // The key is not checked. Only ConstantPulse can be edited, so any change that reaches
            // here comes from that column. The whole row is refreshed, not single cells.
            this.RefreshRow(row.Index);
        }

        /// <summary>
        /// 結果のプロパティを表示する列を加えます。
        /// </summary>
        /// <param name="name">列のキー（結果のプロパティ名）。</param>
        /// <param name="headerText">列の見出し。</param>
        /// <param name="width">列の幅。</param>
        private void AddColumn(string name, string headerText, int width)
        {
            // Name and DataPropertyName are the same, so each key must match a property name of
            // the bound item.
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = name, DataPropertyName = name, HeaderText = headerText, Width = width });
        }
    }
}
