/*
 * Shows one row per indoor unit from GetIndoors, with read-only identity and capacity columns and
 * editable demand-control columns bound through getter and setter pairs on DemandControlIndoor.
 * When equipment information is present, SetValue first passes every unit through
 * InitializeDemandControlIndoorEntity and then binds the list; without it the units are shown as
 * stored. Boolean columns stand for Permissions values, and combo columns store enum values.
 */
using Midarel.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Utilities;
using VALRIVIA.Framework.Globalization.Localizer;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// 需要制御（SEE-MAS II）の室内機ごとの設定（設定の室内機の DemandControlIndoor）を表示・編集するグリッド ビューです。
    /// 制御の対象・温度の制限・快適度・遮断レベルを編集し、能力（機種情報から求める）を表示します。
    /// </summary>
    public class DemandControlIndoorGridView : AbstractAccessorGridView<IndoorSetting>
    {
        /// <summary>
        /// 室内機を行にして表示します。機種情報があれば、まだ設定していない室内機に既定値を入れ、能力を機種に合わせます。
        /// </summary>
        public override void SetValue()
        {
            var indoors = this.Settings.GetIndoors();
            // Parameter or its EquipmentEntity may be null; then no unit is initialised and the
            // capacities stay as stored.
            var equipment = this.Parameter?.EquipmentEntity;
            if (equipment != null)
            {
                // This runs for every unit on every call, so how much of the earlier values is
                // kept is decided inside InitializeDemandControlIndoorEntity.
                indoors.ForEach(x => SettingUtility.InitializeDemandControlIndoorEntity(x, equipment));
            }

            this.SetItems(indoors);
        }

        /// <summary>
        /// 室内機の列と能力の列（編集不可）と、需要制御の設定の列を作ります。
        /// </summary>
        protected override void InitializeColumns()
        {
            // Columns given only a getter are read-only.
            this.AddColumn("LocalSerialNo", "No.", x => x.LocalSerialNo);
            this.AddColumn("UnitName", "名称", x => x.UnitName);
            this.AddColumn("ModelName", "形名", x => x.ModelName);
            // Checked maps to Allowed and unchecked to NotAllowed, for both target columns.
            this.AddColumn("TargetFunction", "対象機能", x => x.DemandControlIndoor.TargetFunction == Permissions.Allowed, (x, v) => x.DemandControlIndoor.TargetFunction = v ? Permissions.Allowed : Permissions.NotAllowed);
            this.AddColumn("TargetControl", "対象制御", x => x.DemandControlIndoor.TargetControl == Permissions.Allowed, (x, v) => x.DemandControlIndoor.TargetControl = v ? Permissions.Allowed : Permissions.NotAllowed);
            // This view sets no bounds on the temperature columns.
            this.AddColumn("MinLimitTemperatureForCoolingAndDry", "冷房・除湿 制限温度（下限）", x => x.DemandControlIndoor.MinLimitTemperatureForCoolingAndDry, (x, v) => x.DemandControlIndoor.MinLimitTemperatureForCoolingAndDry = v);
            this.AddColumn("MaxLimitTemperatureForHeating", "暖房 制限温度（上限）", x => x.DemandControlIndoor.MaxLimitTemperatureForHeating, (x, v) => x.DemandControlIndoor.MaxLimitTemperatureForHeating = v);
            // Each ResourceItem pairs a label with the enum value that is stored when it is
            // chosen.
            this.AddComboColumn(
                "ComfortType",
                "快適度",
                new[] { new ResourceItem("通常", DemandControlComfortType.Normal), new ResourceItem("快適", DemandControlComfortType.Comfort) },
                x => x.DemandControlIndoor.ComfortType,
                (x, v) => x.DemandControlIndoor.ComfortType = v);
            this.AddColumn("MaxLimitIntakeTemperatureForCooling", "冷房 吸込み制限温度（上限）", x => x.DemandControlIndoor.MaxLimitIntakeTemperatureForCooling, (x, v) => x.DemandControlIndoor.MaxLimitIntakeTemperatureForCooling = v);
            this.AddColumn("MinLimitIntakeTemperatureForHeating", "暖房 吸込み制限温度（下限）", x => x.DemandControlIndoor.MinLimitIntakeTemperatureForHeating, (x, v) => x.DemandControlIndoor.MinLimitIntakeTemperatureForHeating = v);
            this.AddComboColumn(
                "CutOffLevel",
                "遮断レベル",
                new[]
                {
                    new ResourceItem("対象外", DemandControlCutOffLevel.None),
                    new ResourceItem("レベル1", DemandControlCutOffLevel.Level1),
                    new ResourceItem("レベル2", DemandControlCutOffLevel.Level2),
                },
                x => x.DemandControlIndoor.CutOffLevel,
                (x, v) => x.DemandControlIndoor.CutOffLevel = v);
            // Capacities are only displayed; they change only when SetValue runs with equipment
            // information.
            this.AddColumn("CoolingCapacity", "冷房能力", x => x.DemandControlIndoor.CoolingCapacity);
            this.AddColumn("HeatingCapacity", "暖房能力", x => x.DemandControlIndoor.HeatingCapacity);
        }
    }
}
