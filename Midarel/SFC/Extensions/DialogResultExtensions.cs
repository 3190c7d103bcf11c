using System.Windows.Forms;

namespace Midarel.SFC.Extensions
{
	/// <summary>
	/// Shorthand comparisons for dialog results; each checks exactly one value.
	/// </summary>
	public static class DialogResultExtensions
	{
		/// <summary>
		/// 引数の示す値はOKか
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>		
		public static bool IsOK(this DialogResult self)
		{
			return self == DialogResult.OK;
		}
		
		/// <summary>
		/// 引数の示す値はCancelか
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		public static bool IsCancel(this DialogResult self)
		{
			return self == DialogResult.Cancel;
		}
		
		/// <summary>
		/// 引数の示す値はYesか
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		public static bool IsYes(this DialogResult self)
		{
			return self == DialogResult.Yes;
		}
		
		/// <summary>
		/// 引数の示す値はNoか
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		public static bool IsNo(this DialogResult self)
		{
			return self == DialogResult.No;
		}
	}
}
