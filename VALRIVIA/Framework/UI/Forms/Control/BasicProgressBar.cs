using System.Drawing;
using System.Windows.Forms;

namespace VALRIVIA.Framework.UI.Forms.Control {
	/// <summary>
	/// プログレスバー
	/// </summary>
	[ToolboxBitmap(typeof(ProgressBar))]
	public class BasicProgressBar : ProgressBar, IControl {
		/// <summary>
		/// BasicProgressBar クラスの新しいインスタンスを初期化します。
		/// </summary>
		public BasicProgressBar() {
		}
	}
}
