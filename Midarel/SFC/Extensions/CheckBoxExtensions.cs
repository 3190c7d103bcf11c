#region using

using System.Windows.Forms;

#endregion

// ReSharper disable once CheckNamespace
namespace Midarel.SFC.Extensions
{
	/// <summary>
	/// 拡張メソッドをチェック入力に追加
	/// </summary>
	public static class CheckBoxExtensions
	{
		/// <summary>
		/// 有効的な値か
		/// ディセーブル時、アンチェックなら常にFalse
		/// </summary>
		/// <param name="self">チェック入力</param>
		/// <returns>非アクティブであるまたはチェックが入っていないならFalse、アクティブかつチェックが入っているならTrueを返す</returns>
		public static bool ValidChecked(this CheckBox self)
		{
			// A disabled box counts as unchecked even when its Checked is true.
			return self.Enabled && self.Checked;
		}
	}
}
