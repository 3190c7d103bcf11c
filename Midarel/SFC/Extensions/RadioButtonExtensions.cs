using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Midarel.SFC.Extensions
{
	/// <summary>
	/// RadioButtonExtensionMethods の概要の説明です
	/// </summary>
	public static class RadioButtonExtensions
	{
		/// <summary>
		/// 有効な状態で選択中か
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		public static bool ValidChecked(this RadioButton self)
		{
			// A disabled button counts as unselected even if checked.
			return self.Enabled && self.Checked;
		}
	}
}
