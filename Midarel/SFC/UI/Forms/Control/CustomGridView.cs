/*
 * Lists the setting's Options as key and value rows, binding the collection directly so that value
 * edits land in the setting while keys stay fixed.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// その他の設定（設定の Options のキーと値の組）を 1 組 1 行で表示し、値を編集するグリッド ビューです。キーは編集できません。
    /// </summary>
    public class CustomGridView : AbstractGridView
    {
        /// <summary>
        /// キー（編集不可）と値の列を作ります。
        /// </summary>
        protected override void InitializeColumns()
        {
            // DataPropertyName binds these columns to the Key and Value properties of each Options
            // entry.
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Key", DataPropertyName = "Key", HeaderText = "キー", Width = 200 });
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Value", DataPropertyName = "Value", HeaderText = "値", Width = 300 });

            // ActivateOnly leaves the key cell selectable but not editable, so a row's key cannot
            // be changed here.
            this.Grid.GetColumn("Key").CellActivation = Activation.ActivateOnly;
        }

        /// <summary>
        /// 設定のキーと値の組を行にして表示します。
        /// </summary>
        public override void SetValue()
        {
            this.SetItems(this.Settings.Options);
        }
    }
}
