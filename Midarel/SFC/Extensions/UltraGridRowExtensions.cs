/*
 * Helpers for an Infragistics UltraGridRow that read a cell by column key as a type with a
 * fallback, and read or set the row's Activation.
 */
using Infragistics.Win.UltraWinGrid;

namespace Midarel.SFC.Extensions
{
	public static class UltraGridRowExtensions
	{
		public static T GetValue<T>(this UltraGridRow self, string columnKey, T defaultValue = default(T))
		{
			var value = self.Cells[columnKey].Value;
			// A null value or a value of another type returns defaultValue instead of failing on
			// the cast.
			if (!(value is T))
			{
				return defaultValue;
			}

			return (T)value;
		}

		public static bool IsAllowEdit(this UltraGridRow self)
		{
			return self.Activation == Activation.AllowEdit;
		}

		public static bool IsDisabled(this UltraGridRow self)
		{
			return self.Activation == Activation.Disabled;
		}

		public static void SetEnabled(this UltraGridRow self, bool enabled)
		{
			self.Activation = enabled ? Activation.AllowEdit : Activation.Disabled;
		}
	}
}
