/*
 * Binds the setting's Priorites list directly as rows, one per control target. The target column
 * is read-only and the priority column is capped at MaxPriority. Edits go straight into the bound
 * entries.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Midarel.SFC.Extensions;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// 制御通信（BACnet）の制御対象ごとの優先度（設定の ControlCommunicationSetting.Priorites）を表示・編集するグリッド ビューです。
    /// 行は制御対象ごとに決まっていて、優先度（0～16、0 は優先度なし）だけを編集します。
    /// </summary>
    public class ControlPriorityGridView : AbstractGridView
    {
        /// <summary>
        /// 優先度の最大値（BACnet の優先度配列の大きさ）
        /// </summary>
        private const int MaxPriority = 16;

        /// <summary>
        /// 制御対象の列（編集不可）と優先度の列を作ります。
        /// </summary>
        protected override void InitializeColumns()
        {
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Objects", DataPropertyName = "Objects", HeaderText = "制御対象", Width = 240 });
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Priority", DataPropertyName = "Priority", HeaderText = "優先度", Width = 80 });

            // ActivateOnly lets the target cell be selected but not edited.
            this.Grid.GetColumn("Objects").CellActivation = Activation.ActivateOnly;
            this.Grid.GetColumn("Priority").SetMaxValueInt(MaxPriority);
        }

        /// <summary>
        /// 設定の制御対象ごとの優先度を行にして表示します。
        /// </summary>
        public override void SetValue()
        {
            // The list is bound as it is, so its rows and their order come from whatever built
            // Priorites.
            this.SetItems(this.Settings.ControlCommunicationSetting.Priorites);
        }
    }
}
