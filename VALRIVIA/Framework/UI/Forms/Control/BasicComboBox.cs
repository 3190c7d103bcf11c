using System.Drawing;
using System.Windows.Forms;

namespace VALRIVIA.Framework.UI.Forms.Control {
	/// <summary>
	/// コンボボックス
	/// </summary>
	[ToolboxBitmap(typeof(ComboBox))]
	public class BasicComboBox : ComboBox, IControl {
		/// <summary>
		/// BasicComboBox クラスの新しいインスタンスを初期化します。
		/// </summary>
		public BasicComboBox() {
		}
	}
}
