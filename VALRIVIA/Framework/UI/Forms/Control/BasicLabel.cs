using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VALRIVIA.Framework.Globalization.Formatter;

namespace VALRIVIA.Framework.UI.Forms.Control {
	/// <summary>
	/// ラベル
	/// Value を CustomFormatter で整形して表示し、無効の間は DisabledBackColor・DisabledForeColor で描きます。
	/// </summary>
	[ToolboxBitmap(typeof(Label))]
	public class BasicLabel : Label, IControl {
		private CustomFormatter _customFormatter = new CustomFormatter();
		private string _value;
		private Color _disabledBackColor = Color.Empty;
		private Color _disabledForeColor = Color.Empty;

		/// <summary>
		/// Value を表示用に整形する書式を取得または設定します。
		/// </summary>
		[Category("フレームワーク拡張")]
		[Description("Value を表示用に整形する書式を取得または設定します。")]
		public CustomFormatter CustomFormatter {
			get {
				return this._customFormatter;
			}
			set {
				this._customFormatter = value ?? new CustomFormatter();

				// The designer sets the formatter before the value; a value set earlier is shown again
				// through the new formatter.
				if (this._value != null) {
					this.ShowValue();
				}
			}
		}

		/// <summary>
		/// 表示する値を取得または設定します。設定すると CustomFormatter で整形した文字列が Text になります。
		/// </summary>
		[Category("フレームワーク拡張")]
		[Description("表示する値を取得または設定します。")]
		[DefaultValue(null)]
		public string Value {
			get {
				return this._value;
			}
			set {
				this._value = value;
				this.ShowValue();
			}
		}

		/// <summary>
		/// 無効の間の背景色を取得または設定します。Color.Empty の場合は通常の背景色です。
		/// </summary>
		[Category("フレームワーク拡張")]
		[Description("無効の間の背景色を取得または設定します。")]
		[DefaultValue(typeof(Color), "")]
		public Color DisabledBackColor {
			get {
				return this._disabledBackColor;
			}
			set {
				this._disabledBackColor = value;
				if (!this.Enabled) {
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// 無効の間の文字色を取得または設定します。Color.Empty の場合は標準の無効表示です。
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
				if (!this.Enabled) {
					this.Invalidate();
				}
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
		/// BasicLabel クラスの新しいインスタンスを初期化します。
		/// </summary>
		public BasicLabel() {
		}

		/// <summary>
		/// Value を整形して Text に表示します。
		/// </summary>
		private void ShowValue() {
			this.Text = this._customFormatter.Format(this._value);
		}

		/// <summary>
		/// 有効状態が変わったら配色を描き直します。
		/// </summary>
		protected override void OnEnabledChanged(System.EventArgs e) {
			base.OnEnabledChanged(e);
			this.Invalidate();
		}

		/// <summary>
		/// 無効で DisabledForeColor が指定されている場合は、その色で文字を描きます。
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) {

			if (this.Enabled || this._disabledForeColor.IsEmpty || this.Image != null) {
				base.OnPaint(e);
				return;
			}

			// The stock label draws disabled text etched in gray; this draws it flat in the
			// chosen colour, with the same alignment and text options.
			Rectangle bounds = new Rectangle(
				this.Padding.Left,
				this.Padding.Top,
				this.ClientSize.Width - this.Padding.Horizontal,
				this.ClientSize.Height - this.Padding.Vertical);

			TextRenderer.DrawText(e.Graphics, this.Text, this.Font, bounds, this._disabledForeColor, this.GetTextFormatFlags());
		}

		/// <summary>
		/// TextAlign などのプロパティに合う文字描画の指定を返します。
		/// </summary>
		private TextFormatFlags GetTextFormatFlags() {

			TextFormatFlags flags = TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl;

			switch (this.TextAlign) {
				case ContentAlignment.TopLeft:
					flags |= TextFormatFlags.Top | TextFormatFlags.Left;
					break;
				case ContentAlignment.TopCenter:
					flags |= TextFormatFlags.Top | TextFormatFlags.HorizontalCenter;
					break;
				case ContentAlignment.TopRight:
					flags |= TextFormatFlags.Top | TextFormatFlags.Right;
					break;
				case ContentAlignment.MiddleLeft:
					flags |= TextFormatFlags.VerticalCenter | TextFormatFlags.Left;
					break;
				case ContentAlignment.MiddleCenter:
					flags |= TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter;
					break;
				case ContentAlignment.MiddleRight:
					flags |= TextFormatFlags.VerticalCenter | TextFormatFlags.Right;
					break;
				case ContentAlignment.BottomLeft:
					flags |= TextFormatFlags.Bottom | TextFormatFlags.Left;
					break;
				case ContentAlignment.BottomCenter:
					flags |= TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter;
					break;
				case ContentAlignment.BottomRight:
					flags |= TextFormatFlags.Bottom | TextFormatFlags.Right;
					break;
			}

			if (this.AutoEllipsis) {
				flags |= TextFormatFlags.EndEllipsis;
			}

			if (!this.UseMnemonic) {
				flags |= TextFormatFlags.NoPrefix;
			}

			if (this.RightToLeft == RightToLeft.Yes) {
				flags |= TextFormatFlags.RightToLeft;
			}

			return flags;
		}
	}
}
