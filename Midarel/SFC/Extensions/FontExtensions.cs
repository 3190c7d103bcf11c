/*
 * Builds resized copies of a Font that keep its family, style, unit and GDI settings.
 */
using System.Drawing;

namespace Midarel.SFC.Extensions
{
	public static class FontExtensions
	{
		public static Font ChangeSise(this Font self, float size)
		{
			return new Font(self.FontFamily, size, self.Style, self.Unit, self.GdiCharSet, self.GdiVerticalFont);
		}

		public static Font AddSize(this Font self, float size)
		{
			// size is a delta, so size 9 plus 2 gives a new Font of size 11.
			return self.ChangeSise(self.Size + size);
		}
	}
}
