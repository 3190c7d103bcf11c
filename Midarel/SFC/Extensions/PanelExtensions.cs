#region using

using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

#endregion

// ReSharper disable once CheckNamespace
namespace Midarel.SFC.Extensions
{
	/// <summary>
	/// パネル拡張メソッド
	/// </summary>
	public static class PanelExtensions
	{
		/// <summary>
		/// コントロールを取得する
		/// </summary>
		/// <typeparam name="T">コントロールの型</typeparam>
		/// <param name="self">パネル</param>
		public static IEnumerable<T> GetControls<T>(this Panel self) where T : class
		{
			// Only direct children are returned, not nested controls. The result is evaluated
			// lazily.
			return self.Controls.OfType<T>();
		}
	}
}
