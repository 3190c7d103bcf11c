using System;

namespace Midarel.SFC.Extensions
{
    public static class DoubleExtensions
    {
		/// <summary>
		/// 指定の最大値を超えた場合は、最大値に統一する
		/// </summary>
		/// <param name="self"></param>
		/// <param name="max"></param>
		/// <returns></returns>
		public static double WithInUpper(this double self, double max)
		{
			return self > max ? max : self;
		}

		/// <summary>
		/// 指定の最小値を超えた場合は、最小値に統一する
		/// </summary>
		/// <param name="self"></param>
		/// <param name="min"></param>
		/// <returns></returns>
		public static double WithInLower(this double self, double min)
		{
			return self < min ? min : self;
		}

		/// <summary>
		/// 指定の範囲に納める
		/// </summary>
		/// <param name="self"></param>
		/// <param name="max"></param>
		/// <param name="min"></param>
		/// <returns></returns>
		public static double WithIn(this double self, double max, double min)
		{
			// Max is applied first, so when min exceeds max the result is min.
			return self.WithInUpper(max).WithInLower(min);
		}

		public static int DecimalLength(this double self)
		{
			// Invariant culture keeps "." as the separator, e.g. 1.250 gives "1.25" and length 2;
			// values printed in exponent form are not counted correctly.
			var s = self.ToString(System.Globalization.CultureInfo.InvariantCulture).TrimEnd('0');
			var index = s.IndexOf('.');
			return index > -1 ? s.Substring(index + 1).Length : 0;
		}

		public static int IntegerLength(this double self)
		{
			// A negative value counts its minus sign, e.g. -12.7 gives 3.
			return Math.Truncate(self).ToString().Length;
		}

		/// <summary>
		/// 小数点以下第n位で四捨五入する
		/// </summary>
		/// <param name="self"></param>
		/// <param name="digits"></param>
		/// <returns></returns>
        public static double RoundHalf(this double self, int digits = 0)
        {
            // Midpoints go away from zero, e.g. 2.5 to 3 and -2.5 to -3, unlike the default
            // banker's rounding.
            return Math.Round(self, digits,MidpointRounding.AwayFromZero);
        }

		/// <summary>
		/// 小数点以下第n位で JIS 丸め（JIS Z 8401 規則A、偶数丸め）する
		/// </summary>
		/// <param name="self"></param>
		/// <param name="digits"></param>
		/// <returns></returns>
		public static double RoundJis(this double self, int digits)
		{
			// A midpoint goes to the even neighbour, e.g. 2.5 to 2 and 3.5 to 4.
			return Math.Round(self, digits, MidpointRounding.ToEven);
		}
    }
}
