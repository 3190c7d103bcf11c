using System.Drawing;
using System.Windows.Forms;

namespace VALRIVIA.Framework.UI.Forms.Control {
	/// <summary>
	/// パネル
	/// </summary>
	[ToolboxBitmap(typeof(Panel))]
	public class BasicPanel : Panel, IControl {
		/// <summary>
		/// BasicPanel クラスの新しいインスタンスを初期化します。
		/// </summary>
		public BasicPanel() {
		}
	}
}
