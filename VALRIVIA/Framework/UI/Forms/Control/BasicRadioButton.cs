using System.Drawing;
using System.Windows.Forms;

namespace VALRIVIA.Framework.UI.Forms.Control {
	/// <summary>
	/// ラジオボタン
	/// </summary>
	[ToolboxBitmap(typeof(RadioButton))]
	public class BasicRadioButton : RadioButton, IControl {
		/// <summary>
		/// BasicRadioButton クラスの新しいインスタンスを初期化します。
		/// </summary>
		public BasicRadioButton() {
		}
	}
}
