/*
 * Lists the settings' air-to-water heat pump indoor units as rows and binds each column to a
 * getter and setter on the unit's ControlLink.AtwMode through AddColumn. Initialize records the
 * temperature unit in effect, and UpdateTemperatureSettings compares it with the settings' current
 * unit, converts every temperature bound once when it changed, then rebuilds the rows. The
 * water-temperature and room-temperature columns are two views of one exclusive choice, and
 * switching it through SetWaterTempControl resets the zone setting ranges to defaults and redraws
 * that row.
 */
using System;
using System.Linq;
using Midarel.Entity;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Utilities;
using VALRIVIA.Framework.UI.Forms.Control;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// 空気－水ヒートポンプの室内機ごとの制御モード（設定の室内機の ControlLink.AtwMode）を表示・編集するグリッド ビューです。
    /// 運転モード・ゾーンと貯湯槽の使用・制御方式（水温か室温か）・温度の調整範囲・オプション機能を編集します。
    /// </summary>
    public class AtwControlModeGridView : AbstractAccessorGridView<IndoorSetting>
    {
        /// <summary>
        /// 温度の調整範囲が今どちらの単位の値か（華氏なら true）
        /// </summary>
        private bool _fahrenheit;

        /// <summary>
        /// 使う設定を受け取り、温度の調整範囲の今の単位を覚えます。
        /// </summary>
        /// <param name="messageManager">メッセージ管理。</param>
        /// <param name="parameter">共通パラメータ。</param>
        /// <param name="settings">表示・編集する設定。</param>
        public override void Initialize(MessageManager messageManager, Parameter parameter, Settings settings)
        {
            base.Initialize(messageManager, parameter, settings);
            // The unit is read from the same settings after base initialization; it is the
            // baseline that UpdateTemperatureSettings compares against.
            this._fahrenheit = IsFahrenheit(settings);
        }

        /// <summary>
        /// 空気－水ヒートポンプの室内機を行にして表示します。
        /// </summary>
        public override void SetValue()
        {
            // Only units for which IsAirToWaterHeatPump is true become rows; this runs again after
            // a unit conversion to rebuild them.
            this.SetItems(this.Settings.GetIndoors().Where(x => x.IsAirToWaterHeatPump()).ToList());
        }

        /// <summary>
        /// 温度単位が変わったとき、空気－水ヒートポンプの室内機の温度の調整範囲を新しい単位の値に換算して表示し直します。
        /// 制御モードを一度も設定していない（既定値のままの）室内機はそのままです。
        /// </summary>
        public void UpdateTemperatureSettings()
        {
            var fahrenheit = IsFahrenheit(this.Settings);
            // An unchanged unit means no conversion, so calling this repeatedly never converts the
            // values twice.
            if (fahrenheit == this._fahrenheit)
            {
                return;
            }

            // A freshly constructed entity serves as the default state; units whose mode Equals it
            // are skipped and keep their values.
            var unset = new AtwControlModeEntity();
            foreach (var indoor in this.Settings.GetIndoors().Where(x => x.IsAirToWaterHeatPump()))
            {
                var mode = indoor.ControlLink.AtwMode;
                if (mode.Equals(unset))
                {
                    continue;
                }

                // Each bound is converted on its own and rounded. Example to Fahrenheit: 25 → 25 ×
                // 9 / 5 + 32 = 77; back: (77 − 32) × 5 / 9 = 25.
                Func<int, int> convert = value => ConvertTemperature(value, fahrenheit);
                mode.Zone1HeatingTempSettingMAX = convert(mode.Zone1HeatingTempSettingMAX);
                mode.Zone1HeatingTempSettingMIN = convert(mode.Zone1HeatingTempSettingMIN);
                mode.Zone2HeatingTempSettingMAX = convert(mode.Zone2HeatingTempSettingMAX);
                mode.Zone2HeatingTempSettingMIN = convert(mode.Zone2HeatingTempSettingMIN);
                mode.Zone1CoolingTempSettingMAX = convert(mode.Zone1CoolingTempSettingMAX);
                mode.Zone1CoolingTempSettingMIN = convert(mode.Zone1CoolingTempSettingMIN);
                mode.Zone2CoolingTempSettingMAX = convert(mode.Zone2CoolingTempSettingMAX);
                mode.Zone2CoolingTempSettingMIN = convert(mode.Zone2CoolingTempSettingMIN);
                mode.HotWaterTempSettingMAX = convert(mode.HotWaterTempSettingMAX);
                mode.HotWaterTempSettingMIN = convert(mode.HotWaterTempSettingMIN);
                mode.Zone1ControlTempMAX = convert(mode.Zone1ControlTempMAX);
                mode.Zone1ControlTempMIN = convert(mode.Zone1ControlTempMIN);
                mode.Zone2ControlTempMAX = convert(mode.Zone2ControlTempMAX);
                mode.Zone2ControlTempMIN = convert(mode.Zone2ControlTempMIN);
                mode.HotWaterControlTempMAX = convert(mode.HotWaterControlTempMAX);
                mode.HotWaterControlTempMIN = convert(mode.HotWaterControlTempMIN);
            }

            // The new unit is stored only after all conversions, then SetValue rebuilds the rows
            // to show the converted values.
            this._fahrenheit = fahrenheit;
            this.SetValue();
        }

        /// <summary>
        /// 室内機の列（編集不可）と、制御モードの列を作ります。
        /// </summary>
        protected override void InitializeColumns()
        {
            // Columns given only a getter are the read-only unit details.
            this.AddColumn("LocalSerialNo", "No.", x => x.LocalSerialNo);
            this.AddColumn("UnitName", "名称", x => x.UnitName);
            this.AddColumn("ModelName", "形名", x => x.ModelName);

            this.AddColumn("ModeHeat", "暖房", x => x.ControlLink.AtwMode.ModeHeat, (x, v) => x.ControlLink.AtwMode.ModeHeat = v);
            this.AddColumn("ModeCool", "冷房", x => x.ControlLink.AtwMode.ModeCool, (x, v) => x.ControlLink.AtwMode.ModeCool = v);
            this.AddColumn("UseZone1", "ゾーン1", x => x.ControlLink.AtwMode.UseZone1, (x, v) => x.ControlLink.AtwMode.UseZone1 = v);
            this.AddColumn("UseZone2", "ゾーン2", x => x.ControlLink.AtwMode.UseZone2, (x, v) => x.ControlLink.AtwMode.UseZone2 = v);
            this.AddColumn("UseHotWater", "貯湯槽", x => x.ControlLink.AtwMode.UseHotWater, (x, v) => x.ControlLink.AtwMode.UseHotWater = v);
            // Both control-method columns write through SetWaterTempControl; unchecking room
            // temperature passes !v and so selects water temperature, keeping exactly one of the
            // two flags on.
            this.AddColumn("ModeWaterTemp", "水温制御", x => x.ControlLink.AtwMode.ModeWaterTemp, (x, v) => this.SetWaterTempControl(x, v));
            this.AddColumn("ModeRoomTemp", "室温制御", x => x.ControlLink.AtwMode.ModeRoomTemp, (x, v) => this.SetWaterTempControl(x, !v));
            this.AddColumn("Zone1HeatingTempSettingMAX", "ゾーン1 暖房設定温度 上限", x => x.ControlLink.AtwMode.Zone1HeatingTempSettingMAX, (x, v) => x.ControlLink.AtwMode.Zone1HeatingTempSettingMAX = v);
            this.AddColumn("Zone1HeatingTempSettingMIN", "ゾーン1 暖房設定温度 下限", x => x.ControlLink.AtwMode.Zone1HeatingTempSettingMIN, (x, v) => x.ControlLink.AtwMode.Zone1HeatingTempSettingMIN = v);
            this.AddColumn("Zone2HeatingTempSettingMAX", "ゾーン2 暖房設定温度 上限", x => x.ControlLink.AtwMode.Zone2HeatingTempSettingMAX, (x, v) => x.ControlLink.AtwMode.Zone2HeatingTempSettingMAX = v);
            this.AddColumn("Zone2HeatingTempSettingMIN", "ゾーン2 暖房設定温度 下限", x => x.ControlLink.AtwMode.Zone2HeatingTempSettingMIN, (x, v) => x.ControlLink.AtwMode.Zone2HeatingTempSettingMIN = v);
            this.AddColumn("Zone1CoolingTempSettingMAX", "ゾーン1 冷房設定温度 上限", x => x.ControlLink.AtwMode.Zone1CoolingTempSettingMAX, (x, v) => x.ControlLink.AtwMode.Zone1CoolingTempSettingMAX = v);
            this.AddColumn("Zone1CoolingTempSettingMIN", "ゾーン1 冷房設定温度 下限", x => x.ControlLink.AtwMode.Zone1CoolingTempSettingMIN, (x, v) => x.ControlLink.AtwMode.Zone1CoolingTempSettingMIN = v);
            this.AddColumn("Zone2CoolingTempSettingMAX", "ゾーン2 冷房設定温度 上限", x => x.ControlLink.AtwMode.Zone2CoolingTempSettingMAX, (x, v) => x.ControlLink.AtwMode.Zone2CoolingTempSettingMAX = v);
            this.AddColumn("Zone2CoolingTempSettingMIN", "ゾーン2 冷房設定温度 下限", x => x.ControlLink.AtwMode.Zone2CoolingTempSettingMIN, (x, v) => x.ControlLink.AtwMode.Zone2CoolingTempSettingMIN = v);
            this.AddColumn("HotWaterTempSettingMAX", "貯湯槽設定温度 上限", x => x.ControlLink.AtwMode.HotWaterTempSettingMAX, (x, v) => x.ControlLink.AtwMode.HotWaterTempSettingMAX = v);
            this.AddColumn("HotWaterTempSettingMIN", "貯湯槽設定温度 下限", x => x.ControlLink.AtwMode.HotWaterTempSettingMIN, (x, v) => x.ControlLink.AtwMode.HotWaterTempSettingMIN = v);
            this.AddColumn("Zone1ControlTempMAX", "ゾーン1 制御温度 上限", x => x.ControlLink.AtwMode.Zone1ControlTempMAX, (x, v) => x.ControlLink.AtwMode.Zone1ControlTempMAX = v);
            this.AddColumn("Zone1ControlTempMIN", "ゾーン1 制御温度 下限", x => x.ControlLink.AtwMode.Zone1ControlTempMIN, (x, v) => x.ControlLink.AtwMode.Zone1ControlTempMIN = v);
            this.AddColumn("Zone2ControlTempMAX", "ゾーン2 制御温度 上限", x => x.ControlLink.AtwMode.Zone2ControlTempMAX, (x, v) => x.ControlLink.AtwMode.Zone2ControlTempMAX = v);
            this.AddColumn("Zone2ControlTempMIN", "ゾーン2 制御温度 下限", x => x.ControlLink.AtwMode.Zone2ControlTempMIN, (x, v) => x.ControlLink.AtwMode.Zone2ControlTempMIN = v);
            this.AddColumn("HotWaterControlTempMAX", "貯湯槽制御温度 上限", x => x.ControlLink.AtwMode.HotWaterControlTempMAX, (x, v) => x.ControlLink.AtwMode.HotWaterControlTempMAX = v);
            this.AddColumn("HotWaterControlTempMIN", "貯湯槽制御温度 下限", x => x.ControlLink.AtwMode.HotWaterControlTempMIN, (x, v) => x.ControlLink.AtwMode.HotWaterControlTempMIN = v);
            this.AddColumn("OptionAutoTemp", "自動温度制御", x => x.ControlLink.AtwMode.OptionAutoTemp, (x, v) => x.ControlLink.AtwMode.OptionAutoTemp = v);
            this.AddColumn("OptionNightSetback", "ナイトセットバック", x => x.ControlLink.AtwMode.OptionNightSetback, (x, v) => x.ControlLink.AtwMode.OptionNightSetback = v);
            this.AddColumn("OptionFrostProtection", "凍結防止", x => x.ControlLink.AtwMode.OptionFrostProtection, (x, v) => x.ControlLink.AtwMode.OptionFrostProtection = v);
            this.AddColumn("OptionAntiBacteria", "抗菌", x => x.ControlLink.AtwMode.OptionAntiBacteria, (x, v) => x.ControlLink.AtwMode.OptionAntiBacteria = v);
        }

        /// <summary>
        /// 制御方式（水温制御か室温制御のどちらか一方）を変えます。変わったら、ゾーンの設定温度の調整範囲をその方式の既定値にして行を表示し直します。
        /// </summary>
        /// <param name="indoor">室内機。</param>
        /// <param name="waterTemp">水温制御にするなら true、室温制御にするなら false。</param>
        private void SetWaterTempControl(IndoorSetting indoor, bool waterTemp)
        {
            var mode = indoor.ControlLink.AtwMode;
            // Nothing changes if the requested method is already the exclusive state.
            if (mode.ModeWaterTemp == waterTemp && mode.ModeRoomTemp == !waterTemp)
            {
                return;
            }

            // Defaults come from InitializeAtwControlModeEntity for this unit, the current
            // temperature unit and the chosen method. Only the method flags and the zone heating
            // and cooling setting ranges are copied, so hot-water ranges, control temperatures and
            // options keep their values.
            var defaults = SettingUtility.InitializeAtwControlModeEntity(indoor, this.Settings.SystemSetting.TemperatureUnit, waterTemp);
            mode.ModeWaterTemp = defaults.ModeWaterTemp;
            mode.ModeRoomTemp = defaults.ModeRoomTemp;
            mode.Zone1HeatingTempSettingMAX = defaults.Zone1HeatingTempSettingMAX;
            mode.Zone1HeatingTempSettingMIN = defaults.Zone1HeatingTempSettingMIN;
            mode.Zone2HeatingTempSettingMAX = defaults.Zone2HeatingTempSettingMAX;
            mode.Zone2HeatingTempSettingMIN = defaults.Zone2HeatingTempSettingMIN;
            mode.Zone1CoolingTempSettingMAX = defaults.Zone1CoolingTempSettingMAX;
            mode.Zone1CoolingTempSettingMIN = defaults.Zone1CoolingTempSettingMIN;
            mode.Zone2CoolingTempSettingMAX = defaults.Zone2CoolingTempSettingMAX;
            mode.Zone2CoolingTempSettingMIN = defaults.Zone2CoolingTempSettingMIN;

            // Only this unit's row is redrawn, so its other range cells show the new defaults; the
            // position comes from IndexOf on Items.
            this.RefreshRow(this.Items.IndexOf(indoor));
        }

        /// <summary>
        /// 設定の温度単位が華氏かを判定します。
        /// </summary>
        private static bool IsFahrenheit(Settings settings)
        {
            return settings.SystemSetting.TemperatureUnit == TemperatureUnits.Fahrenheit;
        }

        /// <summary>
        /// 温度を摂氏から華氏へ（toFahrenheit が false なら華氏から摂氏へ）換算し、整数に丸めます。
        /// </summary>
        private static int ConvertTemperature(int value, bool toFahrenheit)
        {
            // The arithmetic runs in double before rounding. Example: 10 °F → (10 − 32) × 5 / 9 =
            // −12.2 → −12; 30 °C → 86.
            var converted = toFahrenheit ? value * 9.0 / 5.0 + 32.0 : (value - 32.0) * 5.0 / 9.0;
            // AwayFromZero rounds halves outward, 2.5 → 3 and −2.5 → −3, unlike the default
            // rounding to even.
            return (int)Math.Round(converted, MidpointRounding.AwayFromZero);
        }
    }
}
