/*
 * Resizes a ComboBox to fit text measured in its own font, plus a fixed allowance for the
 * drop-down arrow.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using VALRIVIA.Framework.Globalization.Localizer;
using VALRIVIA.Framework.UI.Forms;
using Midarel.Entity;

namespace Midarel.SFC.Extensions
{
	public static class ComboBoxExtensions
	{
		public static void SetWidthInnerMaxText(this ComboBox self, int widthArrow = 20)
		{
			// Only a List<ResourceItem> data source is measured, and any other source leaves Width
			// unchanged.
			if (!(self.DataSource is List<ResourceItem> list))
			{
				return;
			}
			// Width becomes the widest Content text plus widthArrow, and an empty list makes Max
			// throw.
			self.Width = list.Max(x => TextRenderer.MeasureText(x.Content.ToString(), self.Font).Width) + widthArrow;
		}

		public static void SetWidthMaxText(this ComboBox self, string maxText, int widthArrow = 20)
		{
			// Example: text 80 pixels wide with the default widthArrow gives Width 100.
			self.Width = TextRenderer.MeasureText(maxText, self.Font).Width + widthArrow;
		}
	}
}
