/*
 * Turns the capability flags of a control mode entity into the numbers that selection lists need.
 * Each *StatusCount method returns the position of the highest set flag in a fixed order, not the
 * number of flags set. Each *TextIndex method then gives 0 for a position beyond that count, 2 for
 * a set flag and 1 for a cleared flag. A null entity gives 0 throughout.
 */
using Midarel.Entity;

namespace Midarel.SFC.Extensions
{
	public static class ControlModeEntityExtensions
	{
		/// <summary>
		/// 空調運転モードの数を求める
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		public static int ModeStatusCount(this ControlModeEntity self)
		{
			if (self == null)
			{
				return 0;
			}

			if (self.ModeAuto)
			{
				return 5;
			}
			else if (self.ModeDry)
			{
				return 4;
			}
			else if (self.ModeFan)
			{
				return 3;
			}
			else if (self.ModeCool)
			{
				return 2;
			}
			else if (self.ModeHeat)
			{
				return 1;
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// 変更可能な空調運転モードがあるか
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		public static bool HasMode(this ControlModeEntity self)
		{
			// True whenever any of the five mode flags is set; a null entity gives false.
			return self.ModeStatusCount() > 0;
		}

		/// <summary>
		/// モードのテキストインデックスを求める
		/// </summary>
		/// <param name="self"></param>
		/// <param name="no"></param>
		/// <returns></returns>
		public static int ModeTextIndex(this ControlModeEntity self, int no)
		{
			if (self == null)
			{
				return 0;
			}

			if (self.ModeStatusCount() < no)
			{
				return 0;
			}

			bool value;
			switch (no)
			{
				case 5:
					value = self.ModeAuto;
					break;
				case 4:
					value = self.ModeDry;
					break;
				case 3:
					value = self.ModeFan;
					break;
				case 2:
					value = self.ModeCool;
					break;
				case 1:
					value = self.ModeHeat;
					break;
				default:
					value = false;
					break;
			}

			return value ? 2 : 1;
		}

		/// <summary>
		/// 空調風量の数を求める
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		public static int AirCapacityStatusCount(this ControlModeEntity self)
		{
			if (self == null)
			{
				return 0;
			}

			if (self.AirCapacityLP)
			{
				return 8;
			}
			else if (self.AirCapacityHP)
			{
				return 7;
			}
			else if (self.AirCapacityL)
			{
				return 5;
			}
			else if (self.AirCapacityH)
			{
				return 4;
			}
			else if (self.AirCapacityHH)
			{
				return 3;
			}
			else if (self.AirCapacityAuto)
			{
				return 2;
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// 風量のテキストインデックスを求める
		/// </summary>
		/// <param name="self"></param>
		/// <param name="no"></param>
		/// <returns></returns>
		public static int AirCapacityTextIndex(this ControlModeEntity self, int no)
		{
			if (self == null)
			{
				return 0;
			}

			if (self.AirCapacityStatusCount() < no)
			{
				return 0;
			}

			bool value;
			// A position with no flag, such as 6, falls to the default and yields 1 when the count
			// allows it.
			switch (no)
			{
				case 8:
					value = self.AirCapacityLP;
					break;
				case 7:
					value = self.AirCapacityHP;
					break;
				case 5:
					value = self.AirCapacityL;
					break;
				case 4:
					value = self.AirCapacityH;
					break;
				case 3:
					value = self.AirCapacityHH;
					break;
				case 2:
					value = self.AirCapacityAuto;
					break;
				default:
					value = false;
					break;
			}

			return value ? 2 : 1;
		}

		/// <summary>
		/// 換気運転モードの数を求める
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		public static int VentilationModeStatusCount(this ControlModeEntity self, bool isMonitor = true)
		{
			if (self == null)
			{
				return 0;
			}

			if (isMonitor && self.VentilationModeNight)
			{
				return 5;
			}
			else if (isMonitor && self.VentilationMode24H)
			{
				return 4;
			}
			else if (self.VentilationModeAuto)
			{
				return 3;
			}
			else if (self.VentilationModeHeat)
			{
				return 2;
			}
			else if (self.VentilationModeNormal)
			{
				return 1;
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// 換気運転モードのテキストインデックスを求める
		/// </summary>
		/// <param name="self"></param>
		/// <param name="no"></param>
		/// <returns></returns>
		public static int VentilationModeTextIndex(this ControlModeEntity self, int no)
		{
			if (self == null)
			{
				return 0;
			}

			// The text index always counts with the monitor flags included, whatever a caller
			// passed to the count.
			if (self.VentilationModeStatusCount(true) < no)
			{
				return 0;
			}

			bool value;
			switch (no)
			{
				case 5:
					value = self.VentilationModeNight;
					break;
				case 4:
					value = self.VentilationMode24H;
					break;
				case 3:
					value = self.VentilationModeAuto;
					break;
				case 2:
					value = self.VentilationModeHeat;
					break;
				case 1:
					value = self.VentilationModeNormal;
					break;
				default:
					value = false;
					break;
			}

			return value ? 2 : 1;
		}

		/// <summary>
		/// 換気風量の数を求める
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		public static int VentilationCapacityStatusCount(this ControlModeEntity self)
		{
			if (self == null)
			{
				return 0;
			}

			if (self.VentilationCapacityU)
			{
				return 3;
			}
			else if (self.VentilationCapacityL)
			{
				return 2;
			}
			else if (self.VentilationCapacityH)
			{
				return 1;
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// 換気風量のテキストインデックスを求める
		/// </summary>
		/// <param name="self"></param>
		/// <param name="no"></param>
		/// <returns></returns>
		public static int VentilationCapacityTextIndex(this ControlModeEntity self, int no)
		{
			if (self == null)
			{
				return 0;
			}

			if (self.VentilationCapacityStatusCount() < no)
			{
				return 0;
			}

			bool value;
			switch (no)
			{
				case 3:
					value = self.VentilationCapacityU;
					break;
				case 2:
					value = self.VentilationCapacityL;
					break;
				case 1:
					value = self.VentilationCapacityH;
					break;
				default:
					value = false;
					break;
			}

			return value ? 2 : 1;
		}

		/// <summary>
		/// 温度ボタンの 「最高温度」 と 「最低温度」 から、平均温度を算出する
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		public static int CalculateTemperatureAverage(this ControlModeEntity self)
		{
			// Integer division truncates toward zero; for example, 29 and 18 give 23.
			return (self.TemperatureMAX + self.TemperatureMIN) / 2;
		}
	}
}
