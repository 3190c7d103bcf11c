using System.Drawing;
using System.Windows.Forms;

namespace VALRIVIA.Framework.UI.Forms.Control {
	/// <summary>
	/// タブコントロール
	/// </summary>
	[ToolboxBitmap(typeof(TabControl))]
	public class BasicTabControl : TabControl, IControl {
		/// <summary>
		/// BasicTabControl クラスの新しいインスタンスを初期化します。
		/// </summary>
		public BasicTabControl() {
		}
	}
}
