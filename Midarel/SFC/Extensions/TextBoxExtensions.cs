/*
 * Reports whether a TextBox holds any text, using TextLength.
 */
#region using

using System.Windows.Forms;

#endregion

// ReSharper disable once CheckNamespace
namespace Midarel.SFC.Extensions
{
	public static class TextBoxExtensions
	{
		public static bool HasText(this TextBox self)
		{
			return self.TextLength > 0;
		}
	}
}
