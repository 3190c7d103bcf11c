/*
 * Helpers for an Infragistics UltraGridCell that read its value as a type with a fallback, and
 * read or set its edit state.
 */
using Infragistics.Win.UltraWinGrid;

namespace Midarel.SFC.Extensions
{
	public static class UltraGridCellExtensions
	{
		public static T GetValue<T>(this UltraGridCell self, T defaultValue = default(T))
		{
			// A null Value or a Value of another type returns defaultValue instead of failing on
			// the cast.
			if (!(self.Value is T))
			{
				return defaultValue;
			}

			return (T)self.Value;
		}

		public static bool IsAllowEdit(this UltraGridCell self)
		{
			// These checks read ActivationResolved, while SetEnabled writes the cell's own
			// Activation.
			return self.ActivationResolved == Activation.AllowEdit;
		}

		public static bool IsDisabled(this UltraGridCell self)
		{
			return self.ActivationResolved == Activation.Disabled;
		}

		public static void SetEnabled(this UltraGridCell self, bool enabled)
		{
			self.Activation = enabled ? Activation.AllowEdit : Activation.Disabled;
		}
	}
}
