/*
 * Looks up message texts by number in a ResourceCollection and shows them in a message box,
 * optionally owned by a form. Each shorter Show overload fills in one default (OK button, no icon,
 * first button as default) and forwards, ending in the four-argument version, which fetches the
 * text through GetMessage. GetMessage with arguments formats that same text with string.Format.
 */
using System.Windows.Forms;
using System.ComponentModel;
using VALRIVIA.Framework.Globalization.Localizer;

namespace VALRIVIA.Framework.UI.Forms.Control {
	/// <summary>
	/// メッセージボックスの表示を管理するクラスを表します。
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class MessageManager {
		private Form _owner;
		private ResourceCollection _resource;

		/// <summary> 
		/// リソースファイルを取得または設定します。
		/// </summary>
		public ResourceCollection Resource {
			get {
				return this._resource;
			}
			set {
				this._resource = value;
				if (this._resource != null) {
					// The collection is sorted each time it is assigned here; the constructor
					// stores its argument as given, without this sort.
					this._resource.Sort();
				}
			}
		}

		/// <summary>
		/// MessageManager クラスの新しいインスタンスを初期化します。
		/// </summary>
		public MessageManager()
			: this(null, null) {
		}

		/// <summary>
		/// MessageManager クラスの新しいインスタンスを初期化します。
		/// </summary>
		public MessageManager(Form owner)
			: this(owner, null) {
		}

		/// <summary>
		/// MessageManager クラスの新しいインスタンスを初期化します。
		/// </summary>
		public MessageManager(Form owner, ResourceCollection resource) {
			this._owner = owner;
			this._resource = resource;
		}

		/// <summary>
		/// 指定した メッセージ戻り値を表示します。
		/// </summary>
		public DialogResult Show(int no) {
			return this.Show(no, MessageBoxButtons.OK);
		}

		/// <summary>
		/// 指定した メッセージ戻り値を表示します。
		/// </summary>
		public DialogResult Show(int no, MessageBoxButtons buttons) {
			return this.Show(no, buttons, MessageBoxIcon.None);
		}

		/// <summary>
		/// 指定した メッセージ戻り値を表示します。
		/// </summary>
		public DialogResult Show(int no, MessageBoxButtons buttons, MessageBoxIcon icon) {
			return this.Show(no, buttons, icon, MessageBoxDefaultButton.Button1);
		}

		/// <summary>
		/// 指定した メッセージ戻り値を表示します。
		/// </summary>
		public DialogResult Show(int no, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) {

			// An unknown number or a null Resource gives an empty string, and the box is still
			// shown with no text.
			string message = this.GetMessage(no);

			DialogResult dr;

			if (this._owner != null) {
				// The owner form's title is reused as the caption, and the box is owned by that
				// form.
				dr = MessageBox.Show(this._owner, message, this._owner.Text, buttons, icon, defaultButton);
			}
			else {
				dr = MessageBox.Show(message, string.Empty, buttons, icon, defaultButton);
			}

			return dr;
		}

		/// <summary>
		/// 指定した メッセージの文字列を取得します。
		/// </summary>
		public string GetMessage(int no) {

			string message = string.Empty;

			if (this.Resource != null) {
				ResourceEntity entity = this.Resource.GetResourceEntity(new ResourceEntity(no));

				if (entity != null) {
					message = entity.Text;
				}
			}

			return message;
		}

		/// <summary>
		/// 指定した メッセージの文字列を取得します。
		/// </summary>
		public string GetMessage(int no, params object[] args) {
			string message = string.Empty;

			string format = this.GetMessage(no);

			// With no text found, the arguments are ignored and Format is not called; otherwise
			// the text's placeholders must match args or string.Format throws FormatException.
			if (!string.IsNullOrEmpty(format)) {
				message = string.Format(format, args);
			}

			return message;
		}
	}

}
