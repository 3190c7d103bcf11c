using System.Drawing;
using System.Windows.Forms;

namespace VALRIVIA.Framework.UI.Forms.Control {
	/// <summary>
	/// グループボックス
	/// </summary>
	[ToolboxBitmap(typeof(GroupBox))]
	public class BasicGroupBox : GroupBox, IControl {
		/// <summary>
		/// BasicGroupBox クラスの新しいインスタンスを初期化します。
		/// </summary>
		public BasicGroupBox() {
		}
	}
}
