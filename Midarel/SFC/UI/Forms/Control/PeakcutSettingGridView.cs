/*
 * Binds the single peak-cut setting as one row, with a measurement-time column and four
 * energy-threshold columns. SetValue binds the row and then calls RefreshEnabledColumns, which
 * turns editing on or off for all columns together; the window can also call it directly.
 * ValidateGrid checks values only when peak-cut is in use. It reports the first bad cell by column
 * index on row 0, which is the only row.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Midarel.Entity;
using Midarel.SFC.Extensions;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// ピークカット（室外デマンド監視）の設定（設定の PeakCutSetting）を 1 行で表示・編集するグリッド ビューです。
    /// 計測時間と水準 1～4 の電力量のしきい値を編集します。ピークカットをデマンドと連動させる設定のときだけ編集できます。
    /// </summary>
    public class PeakcutSettingGridView : AbstractGridView
    {
        /// <summary>
        /// デマンド値の最大値（kW）
        /// </summary>
        private const int MaxThreshold = 9999;

        /// <summary>
        /// 水準のしきい値の列のキー（水準の順）
        /// </summary>
        private static readonly string[] ThresholdKeys = { "ElectricEnergyThreshold1", "ElectricEnergyThreshold2", "ElectricEnergyThreshold3", "ElectricEnergyThreshold4" };

        /// <summary>
        /// 設定のピークカットの設定を 1 行にして表示し、列の編集可否を決め直します。
        /// </summary>
        public override void SetValue()
        {
            // The list wraps the settings' own object rather than a copy.
            this.SetItems(new List<PeakCutSetting> { this.Settings.PeakCutSetting });
            // Enabled state is worked out again after every bind, so it follows the current system
            // setting each time values are reloaded.
            this.RefreshEnabledColumns();
        }

        /// <summary>
        /// ピークカットをデマンドと連動させる設定なら列を編集可に、そうでなければ無効にします。
        /// </summary>
        public void RefreshEnabledColumns()
        {
            var enabled = this.Settings.SystemSetting.UsePeakCutSettings();
            foreach (DataGridViewColumn column in this.Grid.Columns)
            {
                // Every column follows the same flag, including measurement time; no column is
                // treated differently.
                this.Grid.GetColumn(column.Name).SetEnabled(enabled);
            }
        }

        /// <summary>
        /// 編集中の入力を確定してから、ピークカットを使う設定なら入力を検査します。
        /// 計測時間は 1 以上で、入力した水準のしきい値は水準の順に大きくします。
        /// </summary>
        /// <exception cref="InadequateInputGridException">正しくない入力があった場合。</exception>
        public override void ValidateGrid()
        {
            // Runs first so the value still being typed is committed. Without it, the checks below
            // would read the value from before the current edit.
            base.ValidateGrid();
            if (!this.Settings.SystemSetting.UsePeakCutSettings())
            {
                return;
            }

            var setting = this.Settings.PeakCutSetting;
            // Zero counts as not entered, since the column minimum is 0. Any value of 1 or more
            // passes.
            if (setting.MeasurementTime <= 0)
            {
                throw new InadequateInputGridException("計測時間を入力してください。", this.Grid, this.Grid.Columns["MeasurementTime"].Index, 0);
            }

            var thresholds = new[] { setting.ElectricEnergyThreshold1, setting.ElectricEnergyThreshold2, setting.ElectricEnergyThreshold3, setting.ElectricEnergyThreshold4 };
            // Starting at 0 means the first entered threshold must be positive. A negative value
            // fails because it is not greater than the previous level.
            var previous = 0;
            for (var i = 0; i < thresholds.Length; i++)
            {
                // Zero marks an unused level. It is skipped and does not update previous, so later
                // levels are compared with the last entered one.
                if (thresholds[i] == 0)
                {
                    continue;
                }

                // Example: 100, 0, 150, 120 passes levels 1 to 3 and fails at level 4, because 120
                // is not greater than 150. Equal values also fail.
                if (thresholds[i] <= previous)
                {
                    // ThresholdKeys is in the same order as the thresholds array, so index i names
                    // the column for level i+1.
                    throw new InadequateInputGridException("水準" + (i + 1) + "の値は、それより前の水準の値より大きくしてください。", this.Grid, this.Grid.Columns[ThresholdKeys[i]].Index, 0);
                }

                previous = thresholds[i];
            }
        }

        /// <summary>
        /// 計測時間と水準 1～4 の列を作ります。
        /// </summary>
        protected override void InitializeColumns()
        {
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "MeasurementTime", DataPropertyName = "MeasurementTime", HeaderText = "計測時間", Width = 100 });
            for (var i = 0; i < ThresholdKeys.Length; i++)
            {
                this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = ThresholdKeys[i], DataPropertyName = ThresholdKeys[i], HeaderText = "水準" + (i + 1), Width = 100 });
                this.Grid.GetColumn(ThresholdKeys[i]).SetMaxValueInt(MaxThreshold);
            }

            // Only measurement time gets a lower limit here. The threshold columns were given only
            // an upper limit in the loop.
            this.Grid.GetColumn("MeasurementTime").MinValue = 0;
        }
    }
}
