using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VALRIVIA.Framework.UI.Forms.Control {
	/// <summary>
	/// データ バインドできるツールストリップ ボタンです。
	/// DataBindings で Enabled などのプロパティを他のオブジェクトのプロパティに連動させられます。
	/// </summary>
	[ToolboxBitmap(typeof(ToolStripButton))]
	public class BindableToolStripButton : ToolStripButton, IBindableComponent {
		private ControlBindingsCollection _dataBindings;
		private BindingContext _bindingContext;

		/// <summary>
		/// この項目のデータ バインドのコレクションを取得します。
		/// </summary>
		[Category("データ")]
		[Description("この項目のデータ バインドのコレクションを取得します。")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ControlBindingsCollection DataBindings {
			get {
				if (this._dataBindings == null) {
					this._dataBindings = new ControlBindingsCollection(this);
				}
				return this._dataBindings;
			}
		}

		/// <summary>
		/// データ バインドに使う BindingContext を取得または設定します。
		/// 設定されていない場合は、この項目専用の BindingContext を作成して使います。
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BindingContext BindingContext {
			get {
				// A tool strip item has no parent control to inherit a context from, and a binding
				// whose component has no context never becomes active.
				if (this._bindingContext == null) {
					this._bindingContext = new BindingContext();
				}
				return this._bindingContext;
			}
			set {
				if (this._bindingContext != value) {
					this._bindingContext = value;

					// Rebinds every binding to the new context.
					if (this._dataBindings != null) {
						for (int i = 0; i < this._dataBindings.Count; i++) {
							BindingContext.UpdateBinding(value, this._dataBindings[i]);
						}
					}
				}
			}
		}

		/// <summary>
		/// BindableToolStripButton クラスの新しいインスタンスを初期化します。
		/// </summary>
		public BindableToolStripButton() {
		}

		/// <summary>
		/// 使用しているリソースを解放します。データ バインドも解除します。
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && this._dataBindings != null) {
				this._dataBindings.Clear();
			}
			base.Dispose(disposing);
		}
	}
}
