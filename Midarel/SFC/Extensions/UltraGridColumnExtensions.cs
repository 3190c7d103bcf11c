/*
 * Helpers for an Infragistics UltraGridColumn that set its cells' edit state and limit numeric
 * input through MinValue, MaxValue and an input mask.
 */
using Infragistics.Win.UltraWinGrid;

namespace Midarel.SFC.Extensions
{
	public static class UltraGridColumnExtensions
	{
		public static bool IsAllowEdit(this UltraGridColumn self)
		{
			return self.CellActivation == Activation.AllowEdit;
		}

		public static bool IsDisabled(this UltraGridColumn self)
		{
			return self.CellActivation == Activation.Disabled;
		}

		public static void SetEnabled(this UltraGridColumn self, bool enabled)
		{
			// The column is switched only between AllowEdit and Disabled.
			self.CellActivation = enabled ? Activation.AllowEdit : Activation.Disabled;
		}

		public static void SetMaxValueInt(this UltraGridColumn self, int maxValue)
		{
			self.MaxValue = maxValue;
			// The mask has one digit placeholder 'n' per digit of maxValue, so 250 gives "nnn".
			self.MaskInput = string.Empty.PadRight(maxValue.ToString().Length, 'n');
		}

		/// <summary>
		/// 最大値、最低値の入力制御
		/// </summary>
		/// <param name="self"></param>
		/// <param name="minValue"></param>
		/// <param name="maxValue"></param>
		public static void SetInputRange(this UltraGridColumn self, double minValue, double maxValue)
		{
			self.MinValue = minValue;
			self.MaxValue = maxValue;
			// Integer digits in the mask come from maxValue and decimal digits from minValue,
			// through IntegerLength and DecimalLength.
			self.MaskInput = $"{{double:{maxValue.IntegerLength()}.{minValue.DecimalLength()}}}";
		}
	}
}
