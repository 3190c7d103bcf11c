/*
 * Edits the control-mode flags and set-temperature range of each indoor unit, showing every indoor
 * unit except air-to-water heat pumps. _fahrenheit records which unit the stored ranges are in.
 * Initialize sets it from the settings. UpdateTemperatureSettings converts every indoor unit's
 * range when the settings' unit differs from it, then records the new unit and redraws. The
 * settings' unit must already be changed when UpdateTemperatureSettings is called.
 */
using System;
using System.Linq;
using Midarel.Entity;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;
using VALRIVIA.Framework.UI.Forms.Control;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// 室内機ごとの空調制御モード（設定の室内機の ControlLink.Mode）を表示・編集するグリッド ビューです。
    /// 行は空気－水ヒートポンプ以外の室内機で、運転モード・風量・換気の設定可否と設定温度の調整範囲を編集します。
    /// </summary>
    public class ControlModeGridView : AbstractAccessorGridView<IndoorSetting>
    {
        /// <summary>
        /// 設定温度の調整範囲が今どちらの単位の値か（華氏なら true）
        /// </summary>
        private bool _fahrenheit;

        /// <summary>
        /// 使う設定を受け取り、設定温度の調整範囲の今の単位を覚えます。
        /// </summary>
        /// <param name="messageManager">メッセージ管理。</param>
        /// <param name="parameter">共通パラメータ。</param>
        /// <param name="settings">表示・編集する設定。</param>
        public override void Initialize(MessageManager messageManager, Parameter parameter, Settings settings)
        {
            base.Initialize(messageManager, parameter, settings);
            // Read after base.Initialize from the same settings, and treated as the unit the
            // stored ranges are in.
            this._fahrenheit = IsFahrenheit(settings);
        }

        /// <summary>
        /// 空気－水ヒートポンプ以外の室内機を行にして表示します。
        /// </summary>
        public override void SetValue()
        {
            // ToList gives the grid a fixed set of rows; calling SetValue again picks up added or
            // removed units.
            this.SetItems(this.Settings.GetIndoors().Where(x => !x.IsAirToWaterHeatPump()).ToList());
        }

        /// <summary>
        /// 温度単位が変わったとき、室内機の設定温度の調整範囲を新しい単位の値に換算して表示し直します。
        /// 調整範囲のない（上限・下限とも 0 の）室内機はそのままです。
        /// </summary>
        public void UpdateTemperatureSettings()
        {
            var fahrenheit = IsFahrenheit(this.Settings);
            // Comparing with the remembered unit means a second call with no unit change converts
            // nothing.
            if (fahrenheit == this._fahrenheit)
            {
                return;
            }

            // Every indoor unit is converted, including the air-to-water heat pumps this grid does
            // not show.
            foreach (var mode in this.Settings.GetIndoors().Select(x => x.ControlLink.Mode))
            {
                // A 0/0 range stays at 0 instead of becoming 32 °F, or −18 °C from (0 − 32) × 5 /
                // 9.
                if (mode.TemperatureMAX == 0 && mode.TemperatureMIN == 0)
                {
                    continue;
                }

                mode.TemperatureMAX = ConvertTemperature(mode.TemperatureMAX, fahrenheit);
                mode.TemperatureMIN = ConvertTemperature(mode.TemperatureMIN, fahrenheit);
            }

            // Recorded after converting, so the next call compares against the unit the values are
            // in now; SetValue then redraws the converted numbers.
            this._fahrenheit = fahrenheit;
            this.SetValue();
        }

        /// <summary>
        /// 室内機の列（編集不可）と、制御モードの設定可否・設定温度の調整範囲の列を作ります。
        /// </summary>
        protected override void InitializeColumns()
        {
            // These three columns have no setter, so they are display only.
            this.AddColumn("LocalSerialNo", "No.", x => x.LocalSerialNo);
            this.AddColumn("UnitName", "名称", x => x.UnitName);
            this.AddColumn("ModelName", "形名", x => x.ModelName);

            // Each flag column reads and writes the indoor unit's ControlLink.Mode directly, so an
            // edit changes the settings at once.
            this.AddColumn("ModeHeat", "暖房", x => x.ControlLink.Mode.ModeHeat, (x, v) => x.ControlLink.Mode.ModeHeat = v);
            this.AddColumn("ModeCool", "冷房", x => x.ControlLink.Mode.ModeCool, (x, v) => x.ControlLink.Mode.ModeCool = v);
            this.AddColumn("ModeDry", "除湿", x => x.ControlLink.Mode.ModeDry, (x, v) => x.ControlLink.Mode.ModeDry = v);
            this.AddColumn("ModeFan", "送風", x => x.ControlLink.Mode.ModeFan, (x, v) => x.ControlLink.Mode.ModeFan = v);
            this.AddColumn("ModeAuto", "自動", x => x.ControlLink.Mode.ModeAuto, (x, v) => x.ControlLink.Mode.ModeAuto = v);
            this.AddColumn("AirCapacityAuto", "風量 自動", x => x.ControlLink.Mode.AirCapacityAuto, (x, v) => x.ControlLink.Mode.AirCapacityAuto = v);
            this.AddColumn("AirCapacityHH", "風量 HH", x => x.ControlLink.Mode.AirCapacityHH, (x, v) => x.ControlLink.Mode.AirCapacityHH = v);
            this.AddColumn("AirCapacityH", "風量 H", x => x.ControlLink.Mode.AirCapacityH, (x, v) => x.ControlLink.Mode.AirCapacityH = v);
            this.AddColumn("AirCapacityL", "風量 L", x => x.ControlLink.Mode.AirCapacityL, (x, v) => x.ControlLink.Mode.AirCapacityL = v);
            this.AddColumn("AirCapacityHP", "風量 HP", x => x.ControlLink.Mode.AirCapacityHP, (x, v) => x.ControlLink.Mode.AirCapacityHP = v);
            this.AddColumn("AirCapacityLP", "風量 LP", x => x.ControlLink.Mode.AirCapacityLP, (x, v) => x.ControlLink.Mode.AirCapacityLP = v);
            this.AddColumn("VentilationStatus", "換気状態", x => x.ControlLink.Mode.VentilationStatus, (x, v) => x.ControlLink.Mode.VentilationStatus = v);
            this.AddColumn("VentilationModeNormal", "常時換気", x => x.ControlLink.Mode.VentilationModeNormal, (x, v) => x.ControlLink.Mode.VentilationModeNormal = v);
            this.AddColumn("VentilationModeHeat", "暖房時換気", x => x.ControlLink.Mode.VentilationModeHeat, (x, v) => x.ControlLink.Mode.VentilationModeHeat = v);
            this.AddColumn("VentilationModeAuto", "自動換気", x => x.ControlLink.Mode.VentilationModeAuto, (x, v) => x.ControlLink.Mode.VentilationModeAuto = v);
            this.AddColumn("VentilationMode24H", "24時間換気", x => x.ControlLink.Mode.VentilationMode24H, (x, v) => x.ControlLink.Mode.VentilationMode24H = v);
            this.AddColumn("VentilationModeNight", "夜間換気", x => x.ControlLink.Mode.VentilationModeNight, (x, v) => x.ControlLink.Mode.VentilationModeNight = v);
            this.AddColumn("VentilationCapacityH", "換気風量 H", x => x.ControlLink.Mode.VentilationCapacityH, (x, v) => x.ControlLink.Mode.VentilationCapacityH = v);
            this.AddColumn("VentilationCapacityL", "換気風量 L", x => x.ControlLink.Mode.VentilationCapacityL, (x, v) => x.ControlLink.Mode.VentilationCapacityL = v);
            this.AddColumn("VentilationCapacityU", "換気風量 U", x => x.ControlLink.Mode.VentilationCapacityU, (x, v) => x.ControlLink.Mode.VentilationCapacityU = v);
            // Entered in the settings' current unit; UpdateTemperatureSettings keeps these values
            // in step when that unit changes.
            this.AddColumn("TemperatureMAX", "設定温度 上限", x => x.ControlLink.Mode.TemperatureMAX, (x, v) => x.ControlLink.Mode.TemperatureMAX = v);
            this.AddColumn("TemperatureMIN", "設定温度 下限", x => x.ControlLink.Mode.TemperatureMIN, (x, v) => x.ControlLink.Mode.TemperatureMIN = v);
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
            // For example, 25 °C gives 25 × 9 / 5 + 32 = 77 °F, and 77 °F gives (77 − 32) × 5 / 9
            // = 25 °C; 26 °C gives 78.8, which rounds to 79.
            var converted = toFahrenheit ? value * 9.0 / 5.0 + 32.0 : (value - 32.0) * 5.0 / 9.0;
            // The value is rounded to a whole degree, with halves going away from zero, before the
            // cast to int.
            return (int)Math.Round(converted, MidpointRounding.AwayFromZero);
        }
    }
}
