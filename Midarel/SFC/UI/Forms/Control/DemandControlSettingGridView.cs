/*
 * Wraps the single DemandControlSetting in a one-item list so that it shows as one row, with every
 * column's getter and setter reading and writing that same object. Numeric columns get only the
 * bounds set here: rates up to MaxRate, power values up to MaxPower, times up to MaxTime, and
 * pulse weight at least 1. The TimeSynchronization chosen here also decides whether the pulse view
 * requires a synchronising pulse.
 */
using System.Collections.Generic;
using Midarel.Entity;
using Midarel.SFC.Extensions;
using VALRIVIA.Framework.Globalization.Localizer;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// 需要制御（SEE-MAS II）のデマンド監視動作データ（設定の DemandControlSetting）を 1 行で表示・編集するグリッド ビューです。
    /// </summary>
    public class DemandControlSettingGridView : AbstractAccessorGridView<DemandControlSetting>
    {
        /// <summary>
        /// 電力使用率の最大値（%）
        /// </summary>
        private const int MaxRate = 100;

        /// <summary>
        /// デマンド値の最大値（kW）
        /// </summary>
        private const int MaxPower = 9999;

        /// <summary>
        /// 時刻の最大値（1 日の最後）
        /// </summary>
        private const int MaxTime = 1439;

        /// <summary>
        /// 設定のデマンド監視動作データを 1 行にして表示します。
        /// </summary>
        public override void SetValue()
        {
            // The list holds the setting object itself, so an edit in the row changes
            // DemandControlSetting directly.
            this.SetItems(new List<DemandControlSetting> { this.Settings.DemandControlSetting });
        }

        /// <summary>
        /// デマンド監視動作データの列を作ります。
        /// </summary>
        protected override void InitializeColumns()
        {
            // SetMaxValueInt gives only an upper bound; no lower limit is set on the rates here.
            this.AddColumn("AirConditionerElectricityRate", "エアコン電力使用率（%）", x => x.AirConditionerElectricityRate, (x, v) => x.AirConditionerElectricityRate = v).SetMaxValueInt(MaxRate);
            this.AddColumn("StartControlElectricityRate", "制御開始電力使用率（%）", x => x.StartControlElectricityRate, (x, v) => x.StartControlElectricityRate = v).SetMaxValueInt(MaxRate);
            // The combo stores the enum value of the chosen item; ExternalPulse makes the
            // synchronising pulse required in the pulse interface view.
            this.AddComboColumn(
                "TimeSynchronization",
                "時刻同期方法",
                new[]
                {
                    new ResourceItem("内部クロック", TimeSynchronizationMethod.InternalClock),
                    new ResourceItem("外部パルス", TimeSynchronizationMethod.ExternalPulse),
                    new ResourceItem("自動", TimeSynchronizationMethod.Automatic),
                },
                x => x.TimeSynchronization,
                (x, v) => x.TimeSynchronization = v);
            // Pulse weight has a lower bound of 1 and no upper bound.
            this.AddColumn("PulseWeight", "パルスの重み（kWh/パルス）", x => x.PulseWeight, (x, v) => x.PulseWeight = v).MinValue = 1;
            // Each target value is bounded on its own by MaxPower.
            this.AddColumn("PowerTarget", "目標値（kW）", x => x.PowerTarget, (x, v) => x.PowerTarget = v).SetMaxValueInt(MaxPower);
            this.AddColumn("PowerCutOff", "遮断目標値（kW）", x => x.PowerCutOff, (x, v) => x.PowerCutOff = v).SetMaxValueInt(MaxPower);
            this.AddColumn("PowerNightCutOff", "ナイト遮断目標値（kW）", x => x.PowerNightCutOff, (x, v) => x.PowerNightCutOff = v).SetMaxValueInt(MaxPower);
            this.AddColumn("PowerOther", "その他目標値（kW）", x => x.PowerOther, (x, v) => x.PowerOther = v).SetMaxValueInt(MaxPower);
            this.AddColumn("PowerNightOther", "ナイトその他目標値（kW）", x => x.PowerNightOther, (x, v) => x.PowerNightOther = v).SetMaxValueInt(MaxPower);
            // MaxTime is 1439, which is 23 × 60 + 59, the last minute of a day when times count
            // minutes from midnight; on that count, 540 would be 9:00.
            this.AddColumn("PowerControlStartTime", "制御開始時刻", x => x.PowerControlStartTime, (x, v) => x.PowerControlStartTime = v).SetMaxValueInt(MaxTime);
            this.AddColumn("PowerControlNightStartTime", "ナイト制御開始時刻", x => x.PowerControlNightStartTime, (x, v) => x.PowerControlNightStartTime = v).SetMaxValueInt(MaxTime);
            this.AddColumn("PowerControlEndTime", "制御終了時刻", x => x.PowerControlEndTime, (x, v) => x.PowerControlEndTime = v).SetMaxValueInt(MaxTime);
            this.AddComboColumn(
                "PowerControlType",
                "負荷制御方法",
                new[]
                {
                    new ResourceItem("なし", DemandControlPowerControlType.None),
                    new ResourceItem("対象時間あり", DemandControlPowerControlType.ValidTime),
                    new ResourceItem("対象電力あり", DemandControlPowerControlType.ValidPower),
                    new ResourceItem("常時制御", DemandControlPowerControlType.ValidAlways),
                },
                x => x.PowerControlType,
                (x, v) => x.PowerControlType = v);
            // Checked stores Allowed and unchecked stores NotAllowed.
            this.AddColumn("AllowedCutOffLevel", "強制遮断の手動操作", x => x.AllowedCutOffLevel == Permissions.Allowed, (x, v) => x.AllowedCutOffLevel = v ? Permissions.Allowed : Permissions.NotAllowed);
        }
    }
}
