/*
 * Adjusts Settings before it is written to a file.
 */
using Midarel.Json.Entity;
using System;

namespace Midarel.SFC.Extensions
{
    public static class JsonSettingsExtensions
    {
        /// <summary>
        /// 特定の拡張温度ユニットが有効か
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        public static bool IsSpecialTemperatureUnit(this Settings self)
        {
            // True for every system type except VRFConsole.
            return self.SystemType != Json.SystemTypes.VRFConsole;
        }

        /// <summary>
        /// ファイル保存時の項目別措置
        /// </summary>
        /// <param name="self"></param>
        public static void OptimizeSettingCommonWrite(this Settings self)
        {
            if (self.IsSpecialTemperatureUnit())
            {
                // Fahrenheit is saved as Both, and any other unit is saved as Celsius.
                self.SystemSetting.TemperatureUnit = self.SystemSetting.TemperatureUnit == Json.TemperatureUnits.Fahrenheit ? Json.TemperatureUnits.Both : Json.TemperatureUnits.Celsius;
            }
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            // Stamps the file with the application's product name followed by the executing
            // assembly's version.
            self.ProductName = $"{System.Windows.Forms.Application.ProductName} {assembly?.GetName().Version}";
        }
    }
}
