using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using VALRIVIA.Framework.Globalization.Formatter;

namespace VALRIVIA.Framework.UI.Forms.Control {
	/// <summary>
	/// テキストボックス
	/// MaxLength をバイト数で数える指定、フォーカス時の全選択、無効の間の配色、既定値と書式を持ちます。
	/// </summary>
	[ToolboxBitmap(typeof(TextBox))]
	public class BasicTextBox : TextBox, IControl {
		private const int WM_PASTE = 0x0302;

		/// <summary>
		/// Byte lengths are counted in UTF-8, as the application counts them everywhere else.
		/// </summary>
		private static readonly Encoding ByteEncoding = Encoding.UTF8;

		private CustomFormatter _customFormatter = new CustomFormatter();
		private string _defaultValue = string.Empty;
		private Color _disabledBackColor = SystemColors.Control;
		private Color _disabledForeColor = Color.Empty;
		private bool _highlightText = false;
		private LengthUnit _maxLengthUnit = LengthUnit.Char;

		/// <summary>
		/// Set when focus came with a mouse button down: the click that follows places the caret,
		/// so the text is selected on mouse up instead.
		/// </summary>
		private bool _selectAllOnMouseUp = false;

		/// <summary>
		/// フォーカスを離れるときに Text を整形する書式を取得または設定します。書式パターンが空の場合は整形しません。
		/// </summary>
		[Category("フレームワーク拡張")]
		[Description("フォーカスを離れるときに Text を整形する書式を取得または設定します。")]
		public CustomFormatter CustomFormatter {
			get {
				return this._customFormatter;
			}
			set {
				this._customFormatter = value ?? new CustomFormatter();
			}
		}

		/// <summary>
		/// 既定値を取得または設定します。空のままフォーカスを離れたときと ResetText で Text になります。
		/// </summary>
		[Category("フレームワーク拡張")]
		[Description("既定値を取得または設定します。")]
		[DefaultValue("")]
		public string DefaultValue {
			get {
				return this._defaultValue;
			}
			set {
				this._defaultValue = value ?? string.Empty;
			}
		}

		/// <summary>
		/// 無効の間の背景色を取得または設定します。Color.Empty の場合は通常の背景色です。
		/// </summary>
		[Category("フレームワーク拡張")]
		[Description("無効の間の背景色を取得または設定します。")]
		[DefaultValue(typeof(Color), "Control")]
		public Color DisabledBackColor {
			get {
				return this._disabledBackColor;
			}
			set {
				this._disabledBackColor = value;
				this.RefreshDisabledColors();
			}
		}

		/// <summary>
		/// 無効の間の文字色を取得または設定します。Color.Empty の場合は通常の文字色です。
		/// </summary>
		[Category("フレームワーク拡張")]
		[Description("無効の間の文字色を取得または設定します。")]
		[DefaultValue(typeof(Color), "")]
		public Color DisabledForeColor {
			get {
				return this._disabledForeColor;
			}
			set {
				this._disabledForeColor = value;
				this.RefreshDisabledColors();
			}
		}

		/// <summary>
		/// フォーカスを受け取ったときに文字列全体を選択するかどうかを取得または設定します。
		/// </summary>
		[Category("フレームワーク拡張")]
		[Description("フォーカスを受け取ったときに文字列全体を選択するかどうかを取得または設定します。")]
		[DefaultValue(false)]
		public bool HighlightText {
			get {
				return this._highlightText;
			}
			set {
				this._highlightText = value;
			}
		}

		/// <summary>
		/// MaxLength を数える単位を取得または設定します。Byte の場合は UTF-8 のバイト数で制限します。
		/// </summary>
		[Category("フレームワーク拡張")]
		[Description("MaxLength を数える単位を取得または設定します。")]
		[DefaultValue(LengthUnit.Char)]
		public LengthUnit MaxLengthUnit {
			get {
				return this._maxLengthUnit;
			}
			set {
				this._maxLengthUnit = value;
			}
		}

		/// <summary>
		/// 背景色を取得または設定します。無効の間は DisabledBackColor (空でなければ) を返します。
		/// </summary>
		public override Color BackColor {
			get {
				if (!this.Enabled && !this._disabledBackColor.IsEmpty) {
					return this._disabledBackColor;
				}
				return base.BackColor;
			}
			set {
				base.BackColor = value;
			}
		}

		/// <summary>
		/// 文字色を取得または設定します。無効の間は DisabledForeColor (空でなければ) を返します。
		/// </summary>
		public override Color ForeColor {
			get {
				if (!this.Enabled && !this._disabledForeColor.IsEmpty) {
					return this._disabledForeColor;
				}
				return base.ForeColor;
			}
			set {
				base.ForeColor = value;
			}
		}

		/// <summary>
		/// BasicTextBox クラスの新しいインスタンスを初期化します。
		/// </summary>
		public BasicTextBox() {
		}

		/// <summary>
		/// Text を DefaultValue に戻します。
		/// </summary>
		public override void ResetText() {
			this.Text = this._defaultValue;
		}

		/// <summary>
		/// 文字列を挿入した結果がバイト数の上限に収まるかどうかを判定します。
		/// </summary>
		/// <param name="insertText">選択範囲と置き換える文字列</param>
		/// <returns>収まる場合、または上限がない場合は true</returns>
		private bool FitsByteLimit(string insertText) {

			if (this._maxLengthUnit != LengthUnit.Byte || this.MaxLength <= 0) {
				return true;
			}

			return this.GetRemainingBytes() >= ByteEncoding.GetByteCount(insertText);
		}

		/// <summary>
		/// 選択範囲を除いた文字列に、あと何バイト入るかを返します。
		/// </summary>
		private int GetRemainingBytes() {
			string rest = this.Text.Remove(this.SelectionStart, this.SelectionLength);
			return this.MaxLength - ByteEncoding.GetByteCount(rest);
		}

		/// <summary>
		/// 文字列の先頭から、指定したバイト数に収まる部分を返します。サロゲート ペアは分けません。
		/// </summary>
		private static string TakeBytes(string text, int maxBytes) {

			int length = 0;
			int bytes = 0;

			while (length < text.Length) {
				int step = (char.IsHighSurrogate(text[length]) && length + 1 < text.Length) ? 2 : 1;
				int size = ByteEncoding.GetByteCount(text.Substring(length, step));

				if (bytes + size > maxBytes) {
					break;
				}

				bytes += size;
				length += step;
			}

			return text.Substring(0, length);
		}

		/// <summary>
		/// 無効の間の配色を反映します。
		/// </summary>
		private void RefreshDisabledColors() {
			if (!this.Enabled) {
				// Raising the change events drops the cached brushes, so the native edit box is
				// painted with the colours now returned by BackColor and ForeColor.
				this.OnBackColorChanged(EventArgs.Empty);
				this.OnForeColorChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// 有効状態の変更を配色に反映します。
		/// </summary>
		protected override void OnEnabledChanged(EventArgs e) {
			base.OnEnabledChanged(e);

			if (!this._disabledBackColor.IsEmpty) {
				this.OnBackColorChanged(EventArgs.Empty);
			}

			if (!this._disabledForeColor.IsEmpty) {
				this.OnForeColorChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// バイト数の上限を超える文字の入力を拒否します。
		/// </summary>
		protected override void OnKeyPress(KeyPressEventArgs e) {

			if (!char.IsControl(e.KeyChar) && !this.FitsByteLimit(e.KeyChar.ToString())) {
				e.Handled = true;
			}

			base.OnKeyPress(e);
		}

		/// <summary>
		/// HighlightText が true の場合、フォーカスを受け取ったときに全体を選択します。
		/// </summary>
		protected override void OnGotFocus(EventArgs e) {

			base.OnGotFocus(e);

			if (this._highlightText) {
				if (System.Windows.Forms.Control.MouseButtons == MouseButtons.None) {
					this.SelectAll();
				}
				else {
					this._selectAllOnMouseUp = true;
				}
			}
		}

		/// <summary>
		/// クリックでフォーカスを受け取った場合、範囲を選択していなければ全体を選択します。
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e) {

			if (this._selectAllOnMouseUp) {
				this._selectAllOnMouseUp = false;

				// A drag that selected part of the text keeps that selection.
				if (this.SelectionLength == 0) {
					this.SelectAll();
				}
			}

			base.OnMouseUp(e);
		}

		/// <summary>
		/// フォーカスを離れるときに、空なら DefaultValue を入れ、書式パターンがあれば整形します。
		/// </summary>
		protected override void OnLeave(EventArgs e) {

			this._selectAllOnMouseUp = false;

			if (!this.ReadOnly) {
				if (this.TextLength == 0 && this._defaultValue.Length > 0) {
					this.Text = this._defaultValue;
				}

				if (this.TextLength > 0 && this._customFormatter.FormatPattern.Length > 0) {
					string formatted = this._customFormatter.Format(this.Text);
					if (formatted != this.Text) {
						this.Text = formatted;
					}
				}
			}

			base.OnLeave(e);
		}

		/// <summary>
		/// 貼り付けでは、バイト数の上限に収まる部分だけを貼り付けます。
		/// </summary>
		protected override void WndProc(ref Message m) {

			if (m.Msg == WM_PASTE && !this.ReadOnly && this._maxLengthUnit == LengthUnit.Byte && this.MaxLength > 0) {

				string text = Clipboard.ContainsText() ? Clipboard.GetText() : string.Empty;

				// A single-line box takes the clipboard text up to its first line break.
				if (!this.Multiline) {
					int lineEnd = text.IndexOfAny(new char[] { '\r', '\n' });
					if (lineEnd >= 0) {
						text = text.Substring(0, lineEnd);
					}
				}

				this.SelectedText = TakeBytes(text, Math.Max(0, this.GetRemainingBytes()));
				return;
			}

			base.WndProc(ref m);
		}
	}
}
