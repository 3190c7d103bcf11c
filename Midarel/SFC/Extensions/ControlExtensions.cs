/*
 * WinForms helpers that run an action on a control's UI thread, center a control horizontally
 * within a given width, and widen a control to fit its text.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace Midarel.SFC.Extensions
{
	/// <summary>
	/// コントロール拡張メソッド
	/// </summary>
	public static class ControlExtensions
	{
		/// <summary>
		/// 安全にスレッドに渡します
		/// </summary>
		/// <param name="self">コントロール</param>
		/// <param name="action">実行コード</param>
		public static void SafeInvoke(this Control self, Action action)
		{

			if (self.InvokeRequired)
			{
				// Invoke blocks until the delegate runs on the control's thread, and there the
				// re-entered SafeInvoke finds InvokeRequired false and runs the action directly.
				self.Invoke(new MethodInvoker(() => self.SafeInvoke(action)));
			}
			else
			{
				action();
			}
		}

		/// <summary>
		/// 指定左右の中央位置に表示するためのX座標を指定する
		/// </summary>
		/// <param name="self">コントロール</param>
		/// <param name="parentWidth">幅</param>
		public static void SetCenterPositionX(this Control self, int parentWidth)
		{
			// Example: parentWidth 300 and Width 100 give X = 150 - 50 = 100, and Y is kept.
			self.Location = new Point(Convert.ToInt32(parentWidth / 2.0 - self.Width / 2.0), self.Location.Y);
		}

		/// <summary>
		/// 表示名から横幅を設定する
		/// </summary>
		/// <param name="self"></param>
		public static void UpdateWidthFromText(this Control self, int margin = 8, bool canUnderWidth = false)
		{
			var measureText = TextRenderer.MeasureText(self.CreateGraphics(), self.Text, self.Font);
			// Unless canUnderWidth is set, the current Width acts as a floor, so the control only
			// grows.
			var minWidth = canUnderWidth ? 1 : self.Width;
			// Example: text 60 pixels wide with margin 8 gives 76.
			self.Width = Math.Max(minWidth, measureText.Width + (margin * 2));
		}
	}
}
