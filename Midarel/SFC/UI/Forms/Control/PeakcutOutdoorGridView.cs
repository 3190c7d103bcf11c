/*
 * Shows one row per outdoor unit from the settings and lets the user edit its four peak-cut demand
 * levels; number, name and model are shown for reference. Each level column reads through ToCell
 * and writes through a setter that turns an empty cell back into NoThreshold, so a stored -1 shows
 * as blank and a blank cell stores -1.
 */
using System.Linq;
using Midarel.Entity;
using Midarel.SFC.Extensions;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// 室外機ごとのピークカットのデマンド値（設定の室外機の PeakCutDemand）を表示・編集するグリッド ビューです。
    /// 水準 1～4 のデマンド値を編集し、空欄は設定なし（-1）です。
    /// </summary>
    public class PeakcutOutdoorGridView : AbstractAccessorGridView<OutdoorSetting>
    {
        /// <summary>
        /// デマンド値の最大値（kW）
        /// </summary>
        private const int MaxThreshold = 9999;

        /// <summary>
        /// 設定なしのデマンド値
        /// </summary>
        private const int NoThreshold = -1;

        /// <summary>
        /// 設定の室外機を行にして表示します。
        /// </summary>
        public override void SetValue()
        {
            // ToList builds a new list, but it holds the settings' own unit objects.
            this.SetItems(this.Settings.OutdoorSettings.ToList());
        }

        /// <summary>
        /// 室外機の列（編集不可）と水準 1～4 のデマンド値の列を作ります。
        /// </summary>
        protected override void InitializeColumns()
        {
            this.AddColumn("LocalSerialNo", "No.", x => x.LocalSerialNo);
            this.AddColumn("UnitName", "名称", x => x.UnitName);
            this.AddColumn("ModelName", "形名", x => x.ModelName);
            // Clearing the cell gives null, which the setter stores as -1. Entering 500 stores 500
            // and reads back as 500. SetMaxValueInt caps the column at 9999.
            this.AddColumn("DemandThreshold1", "水準1", x => ToCell(x.PeakCutDemand.DemandThreshold1), (x, v) => x.PeakCutDemand.DemandThreshold1 = v ?? NoThreshold).SetMaxValueInt(MaxThreshold);
            this.AddColumn("DemandThreshold2", "水準2", x => ToCell(x.PeakCutDemand.DemandThreshold2), (x, v) => x.PeakCutDemand.DemandThreshold2 = v ?? NoThreshold).SetMaxValueInt(MaxThreshold);
            this.AddColumn("DemandThreshold3", "水準3", x => ToCell(x.PeakCutDemand.DemandThreshold3), (x, v) => x.PeakCutDemand.DemandThreshold3 = v ?? NoThreshold).SetMaxValueInt(MaxThreshold);
            this.AddColumn("DemandThreshold4", "水準4", x => ToCell(x.PeakCutDemand.DemandThreshold4), (x, v) => x.PeakCutDemand.DemandThreshold4 = v ?? NoThreshold).SetMaxValueInt(MaxThreshold);
        }

        /// <summary>
        /// デマンド値をセルの値にします。設定なしは空欄です。
        /// </summary>
        private static int? ToCell(int threshold)
        {
            // Only exactly -1 becomes blank. Any other value, including 0 or another negative
            // number, is shown as it is.
            return threshold == NoThreshold ? null : threshold;
        }
    }
}
