/*
 * Shows one row per indoor unit with its No., name and floor, tenant and area names, beside the
 * demand columns the base class builds. It supplies the base with the units, each unit's
 * DemandAlarmSetting and the indoor control modes that can be chosen. One shared key-to-type table
 * drives the zone-name columns: it is used to create them and to decide which are hidden. A key
 * added to that table therefore gets a column, a caption and a hide rule together.
 * UpdateZoneNameColumnHeaders re-reads captions and hidden state from the current Settings after
 * the columns already exist.
 */
using System.Collections.Generic;
using Midarel.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Utilities;
using VALRIVIA.Framework.Globalization.Localizer;
using VALRIVIA.Framework.UI.Forms.Control;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// 室内機ごとに、デマンドのチャンネルごとのデマンド警報時の制御モード（設定の室内機の DemandAlarmSetting）を表示・編集するグリッド ビューです。
    /// 室内機の列には、室内機のゾーン名称（フロア・テナント・エリア）を表示します（見出しはレベル設定の名称、名称を使わないシステムでは隠します）。
    /// </summary>
    public class DemandIndoorGridView : AbstractDemandAlarmGridView<IndoorSetting>
    {
        /// <summary>
        /// ゾーン名称の列のキーと種類
        /// </summary>
        private static readonly Dictionary<string, ZoneNameItems> ZoneNameColumns = new Dictionary<string, ZoneNameItems>
        {
            { "FloorNo", ZoneNameItems.Floor },
            { "TenantNo", ZoneNameItems.Tenant },
            { "AreaNo", ZoneNameItems.Area },
        };

        /// <summary>
        /// ゾーン名称の列の見出しをレベル設定の名称にし、名称を使わない種類の列を隠します。
        /// </summary>
        public void UpdateZoneNameColumnHeaders()
        {
            // Captions are rebuilt from the current Settings on each call, so a changed level name
            // takes effect without recreating the columns.
            foreach (var pair in ZoneNameColumns)
            {
                this.Grid.GetColumn(pair.Key).Header.Caption = AbstractUnitGridView.GetZoneNameCaption(this.Settings, pair.Value);
            }

            // This runs after the captions are set, so hidden state is re-evaluated through
            // IsHiddenColumn against the same Settings.
            this.SetHiddenColumns();
        }

        /// <summary>
        /// 室内機の列とゾーン名称の列（編集不可）を作ります。デマンドの列は SetValue で作ります。
        /// </summary>
        protected override void InitializeColumns()
        {
            this.AddColumn("LocalSerialNo", "No.", x => x.LocalSerialNo);
            this.AddColumn("UnitName", "名称", x => x.UnitName);
            foreach (var pair in ZoneNameColumns)
            {
                // Each column's getter keeps its own copy of the zone type. The lambda reads
                // this.Settings when a cell is read, so names follow the current settings rather
                // than the settings at creation.
                var type = pair.Value;
                this.AddColumn(pair.Key, AbstractUnitGridView.GetZoneNameCaption(this.Settings, type), x => this.Settings.GetZoneNames(type).GetZoneName(x.GetZoneNameNo(type)));
            }
        }

        /// <summary>
        /// 名称を使わない種類（そのシステムで登録できる数が 0）のゾーン名称の列を隠します。
        /// </summary>
        /// <param name="key">列のキー。</param>
        /// <returns>隠す場合は true。</returns>
        protected override bool IsHiddenColumn(string key)
        {
            // Keys outside the zone table, such as LocalSerialNo, UnitName and the demand columns,
            // make TryGetValue fail and are never hidden here. A zone column is hidden only when
            // its type allows zero names; for example, a system that allows no tenant names hides
            // TenantNo.
            return ZoneNameColumns.TryGetValue(key, out var type) && ConstUtility.GetMaxZoneName(this.Settings, type) == 0;
        }

        /// <summary>
        /// 設定の室内機を、ゾーンの階層をたどった順に取得します。
        /// </summary>
        /// <returns>室内機の一覧。</returns>
        protected override List<IndoorSetting> GetUnits()
        {
            return this.Settings.GetIndoors();
        }

        /// <summary>
        /// 室内機のデマンド警報の設定を取得します。
        /// </summary>
        /// <param name="unit">室内機。</param>
        /// <returns>デマンド警報の設定。</returns>
        protected override DemandAlarmCollection GetDemandAlarms(IndoorSetting unit)
        {
            return unit.DemandAlarmSetting;
        }

        /// <summary>
        /// 室内機側の制御モード（DemandIndoorTypes）の選択肢を、システムで使えるものに絞って取得します。
        /// </summary>
        /// <returns>制御モードの選択肢。</returns>
        protected override List<ResourceItem> GetChoices()
        {
            // Each value is the DemandIndoorTypes integer, so a cell stores the enum's numeric
            // value and shows the Japanese label.
            var choices = new List<ResourceItem>
            {
                new ResourceItem("なし", (int)DemandIndoorTypes.None),
                new ResourceItem("停止", (int)DemandIndoorTypes.DemandStop),
                new ResourceItem("省エネ（大）", (int)DemandIndoorTypes.MaxSave),
                new ResourceItem("省エネ（中）", (int)DemandIndoorTypes.HalfSave),
                new ResourceItem("省エネ（小）", (int)DemandIndoorTypes.MinSave),
                new ResourceItem("中間以下の省エネ", (int)DemandIndoorTypes.BelowMid),
                new ResourceItem("サーモOFF", (int)DemandIndoorTypes.ThermoOff),
                new ResourceItem("サーモOFF（10秒）", (int)DemandIndoorTypes.ThermoOff10sec),
                new ResourceItem("サーモOFF（20秒）", (int)DemandIndoorTypes.ThermoOff20sec),
                new ResourceItem("サーモOFF（30秒）", (int)DemandIndoorTypes.ThermoOff30sec),
                new ResourceItem("サーモOFF（60秒）", (int)DemandIndoorTypes.ThermoOff60sec),
                new ResourceItem("送風", (int)DemandIndoorTypes.SendAir),
                new ResourceItem("室内機停止及びリモコン運転禁止", (int)DemandIndoorTypes.StopAndDisableRemoteRun),
                new ResourceItem("室内機送風及びリモコン運転モード禁止", (int)DemandIndoorTypes.FlowAndDisableRemoteMode),
                new ResourceItem("運転禁止", (int)DemandIndoorTypes.RunForbid),
                new ResourceItem("GEA 温度", (int)DemandIndoorTypes.GEATemperature),
                new ResourceItem("能力", (int)DemandIndoorTypes.Capacity),
                new ResourceItem("エアコン電力使用率", (int)DemandIndoorTypes.AirconRate),
            };

            // The narrowing rule per system lives on the combo-box helper, so it is applied through a
            // combo box that is never shown.
            using (var combo = new BasicComboBox())
            {
                // The combo box only carries the list: the helper narrows its DataSource for the
                // current system, and the resulting list is still usable after the using block
                // disposes the combo.
                combo.DataSource = choices;
                SettingUtility.ChangeDemandIndoorComboBox(this.Settings, combo);
                // The cast requires the helper to leave a List<ResourceItem> as DataSource; any
                // other type throws InvalidCastException.
                return (List<ResourceItem>)combo.DataSource;
            }
        }
    }
}
