using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VALRIVIA.Framework.UI.Forms.Control {
	/// <summary>
	/// リストビューの基底クラスです。
	/// SaveColumnWidth が true のとき、PositionManager が列の幅を保存・復元します。
	/// </summary>
	[ToolboxBitmap(typeof(ListView))]
	public abstract class AbstractListView : ListView, IControl {
		private bool _saveColumnWidth = false;

		/// <summary>
		/// 列の幅を PositionManager で保存・復元するかどうかを取得または設定します。
		/// </summary>
		[Category("フレームワーク拡張")]
		[Description("列の幅を PositionManager で保存・復元するかどうかを取得または設定します。")]
		[DefaultValue(false)]
		public bool SaveColumnWidth {
			get {
				return this._saveColumnWidth;
			}
			set {
				this._saveColumnWidth = value;
			}
		}
	}
}
