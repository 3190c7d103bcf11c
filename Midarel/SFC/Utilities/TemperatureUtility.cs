/*
 * Supplies the temperature range a graph shows, selected by the touch-panel unit chosen on the
 * settings screen. Each public method rejects ExcludingWbcCelsius and then maps the unit through
 * ToComparisonUnit, whose result picks the Celsius or Fahrenheit limits in its switch. When a
 * SystemModelDefault is passed and its HasGraphDisplayTemperature is set, its limits replace the
 * built-in constants.
 */
using System;
using Midarel.SFC.Entity;

namespace Midarel.SFC.Utilities
{
    /// <summary>SFC温度関連ユーティリティ。</summary>
    public static class TemperatureUtility
    {
        /// <summary>摂氏のグラフ表示下限 (-10 ℃)。</summary>
        private const int CelciusGraphDisplayMinimum = -10;

        /// <summary>摂氏のグラフ表示上限 (40 ℃)。</summary>
        private const int CelciusGraphDisplayMaximum = 40;

        /// <summary>華氏のグラフ表示下限 (10 ℉)。</summary>
        private const int FahrenheitGraphDisplayMinimum = 10;

        /// <summary>華氏のグラフ表示上限 (110 ℉)。</summary>
        private const int FahrenheitGraphDisplayMaximum = 110;

        /// <summary>
        /// 設定画面で選択したタッチパネルの単位による、グラフ表示時の温度の下限を取得する。
        /// </summary>
        /// <param name="temperatureUnit">設定画面で選択しているタッチパネルの温度単位。</param>
        /// <returns></returns>
        public static int GetGraphDisplayMinimum(TemperatureUnits temperatureUnit, SystemModelDefault systemDefault = null)
        {
            // StudioConfig の温度単位が ExcludingWbcCelsius になることは無いので無視する。
            if (temperatureUnit == TemperatureUnits.ExcludingWbcCelsius)
            {
                throw new NotSupportedException("ExcludingWbcCelsius を使用する場合の温度単位のみサポートしています。");
            }

            // ToComparisonUnit maps Celsius to Fahrenheit, so the Fahrenheit case returns the
            // Celsius limit; with no system default, a Celsius setting yields -10. A Fahrenheit
            // setting maps to ExcludingWbcCelsius and yields 10. Any other unit throws
            // ArgumentException inside ToComparisonUnit before the switch is reached.
            switch (ToComparisonUnit(temperatureUnit))
            {
                case TemperatureUnits.Fahrenheit:
                    if (systemDefault != null && systemDefault.HasGraphDisplayTemperature)
                    {
                        return systemDefault.CelciusGraphDisplayMinimum;
                    }
                    return CelciusGraphDisplayMinimum;
                case TemperatureUnits.ExcludingWbcCelsius:
                    if (systemDefault != null && systemDefault.HasGraphDisplayTemperature)
                    {
                        return systemDefault.FahrenheitGraphDisplayMinimum;
                    }
                    return FahrenheitGraphDisplayMinimum;
                default:
                    return 0x0;
            }
        }

        /// <summary>
        /// 設定画面で選択したタッチパネルの単位による、グラフ表示時の温度の上限を取得する。
        /// </summary>
        /// <param name="temperatureUnit">設定画面で選択しているタッチパネルの温度単位。</param>
        /// <returns></returns>
        public static int GetGraphDisplayMaximum(TemperatureUnits temperatureUnit, SystemModelDefault systemDefault = null)
        {
            // StudioConfig の温度単位が ExcludingWbcCelsius になることは無いので無視する。
            if (temperatureUnit == TemperatureUnits.ExcludingWbcCelsius)
            {
                throw new NotSupportedException("ExcludingWbcCelsius を使用する場合の温度単位のみサポートしています。");
            }

            // Uses the same mapping as the minimum: a Celsius setting returns 40 or the system
            // default's Celsius maximum, and a Fahrenheit setting returns 110 or the default's
            // Fahrenheit maximum.
            switch (ToComparisonUnit(temperatureUnit))
            {
                case TemperatureUnits.Fahrenheit:
                    if (systemDefault != null && systemDefault.HasGraphDisplayTemperature)
                    {
                        return systemDefault.CelciusGraphDisplayMaximum;
                    }
                    return CelciusGraphDisplayMaximum;
                case TemperatureUnits.ExcludingWbcCelsius:
                    if (systemDefault != null && systemDefault.HasGraphDisplayTemperature)
                    {
                        return systemDefault.FahrenheitGraphDisplayMaximum;
                    }
                    return FahrenheitGraphDisplayMaximum;
                default:
                    return 0x0;
            }
        }

        /// <summary>
        /// 温度単位を比較可能な単位に変換する。変換元に ExcludingWbcCelsius は存在しない。
        /// </summary>
        /// <param name="settingsUnit">変換元となる温度単位。</param>
        /// <returns>比較可能な単位になっている変換後の値。</returns>
        private static TemperatureUnits ToComparisonUnit(TemperatureUnits settingsUnit)
        {
            // Moves each setting unit onto a different enum member: Celsius becomes Fahrenheit and
            // Fahrenheit becomes ExcludingWbcCelsius. The callers' case labels therefore name the
            // mapped unit, while each label must return the limits of the original setting unit.
            // Any other input throws.
            switch (settingsUnit)
            {
                case TemperatureUnits.Celsius:
                    return TemperatureUnits.Fahrenheit;
                case TemperatureUnits.Fahrenheit:
                    return TemperatureUnits.ExcludingWbcCelsius;
                default:
                    throw new ArgumentException("比較に対応していない温度単位です。", nameof(settingsUnit));
            }
        }
    }
}
