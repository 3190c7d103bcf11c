/*
 * Supplies the demand alarm grid with outdoor units through three identifying columns, the units
 * from Settings.OutdoorSettings, each unit's DemandAlarmSetting and a fixed list of choices. The
 * choices are a capacity upper-limit rate or no control. Unlike the indoor grid, the choice list
 * is the same for every system.
 */
using System.Collections.Generic;
using System.Linq;
using Midarel.Entity;
using VALRIVIA.Framework.Globalization.Localizer;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// 室外機ごとに、デマンドのチャンネルごとのデマンド警報時の制御モード（能力の上限率、設定の室外機の DemandAlarmSetting）を表示・編集するグリッド ビューです。
    /// </summary>
    public class DemandOutdoorGridView : AbstractDemandAlarmGridView<OutdoorSetting>
    {
        /// <summary>
        /// 室外機の列（編集不可）を作ります。デマンドの列は SetValue で作ります。
        /// </summary>
        protected override void InitializeColumns()
        {
            this.AddColumn("LocalSerialNo", "No.", x => x.LocalSerialNo);
            this.AddColumn("UnitName", "名称", x => x.UnitName);
            this.AddColumn("ModelName", "形名", x => x.ModelName);
        }

        /// <summary>
        /// 設定の室外機を取得します。
        /// </summary>
        /// <returns>室外機の一覧。</returns>
        protected override List<OutdoorSetting> GetUnits()
        {
            // ToList gives the base a new list, so adding or removing entries in it leaves
            // OutdoorSettings unchanged, while the unit objects themselves are the same instances.
            return this.Settings.OutdoorSettings.ToList();
        }

        /// <summary>
        /// 室外機のデマンド警報の設定を取得します。
        /// </summary>
        /// <param name="unit">室外機。</param>
        /// <returns>デマンド警報の設定。</returns>
        protected override DemandAlarmCollection GetDemandAlarms(OutdoorSetting unit)
        {
            return unit.DemandAlarmSetting;
        }

        /// <summary>
        /// 室外機側の制御モード（DemandOutdoorTypes：制御しない、能力の上限率）の選択肢を取得します。
        /// </summary>
        /// <returns>制御モードの選択肢。</returns>
        protected override List<ResourceItem> GetChoices()
        {
            // Each item pairs a label with a DemandOutdoorTypes integer. The percentage labels are
            // upper-limit rates, and None means no control.
            return new List<ResourceItem>
            {
                new ResourceItem("なし", (int)DemandOutdoorTypes.None),
                new ResourceItem("0%", (int)DemandOutdoorTypes.DemandRate0),
                new ResourceItem("60%", (int)DemandOutdoorTypes.DemandRate60),
                new ResourceItem("70%", (int)DemandOutdoorTypes.DemandRate70),
                new ResourceItem("80%", (int)DemandOutdoorTypes.DemandRate80),
                new ResourceItem("90%", (int)DemandOutdoorTypes.DemandRate90),
            };
        }
    }
}
