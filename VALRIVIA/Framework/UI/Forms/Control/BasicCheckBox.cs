using System.Drawing;
using System.Windows.Forms;

namespace VALRIVIA.Framework.UI.Forms.Control {
	/// <summary>
	/// チェックボックス
	/// </summary>
	[ToolboxBitmap(typeof(CheckBox))]
	public class BasicCheckBox : CheckBox, IControl {
		/// <summary>
		/// BasicCheckBox クラスの新しいインスタンスを初期化します。
		/// </summary>
		public BasicCheckBox() {
		}
	}
}
