using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace VALRIVIA.Framework.Util
{
    /// <summary>
    /// 数値のユーティリティ静的クラスです。
    /// </summary>
    public static class NumberUtils
    {
        /// <summary>
        /// 文字列が整数の数字（符号を含む）だけからなるかどうかを判定します。空文字列は false です。
        /// </summary>
        /// <param name="value">判定する文字列</param>
        /// <returns>数字の場合は true</returns>
        public static bool IsNumeric(string value)
        {
            return value != null && Regex.IsMatch(value, @"^[+-]?[0-9]+$");
        }

        /// <summary>
        /// 整数を 2 進数の文字列に変換します。
        /// </summary>
        /// <param name="value">整数</param>
        /// <returns>2 進数の文字列</returns>
        public static string IntegerToBinString(int value)
        {
            return Convert.ToString(value, 2);
        }

        /// <summary>
        /// 16 進数の文字列（"0x" は省略可）を整数に変換します。変換できない場合は 0 です。
        /// </summary>
        /// <param name="value">16 進数の文字列</param>
        /// <returns>整数</returns>
        public static int HexStringToInteger(string value)
        {
            string hex = (value ?? string.Empty).Trim();
            if (hex.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                hex = hex.Substring(2);
            }
            int result;
            int.TryParse(hex, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out result);
            return result;
        }
    }
}
