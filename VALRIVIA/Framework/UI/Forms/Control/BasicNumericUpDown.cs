using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using VALRIVIA.Framework.Globalization.Formatter;

namespace VALRIVIA.Framework.UI.Forms.Control {
	/// <summary>
	/// 数値入力ボックス
	/// 入力できる文字を正規表現で絞り、PageUp・PageDown で PageIncrement ずつ増減し、値を CustomFormatter で表示します。
	/// </summary>
	[ToolboxBitmap(typeof(NumericUpDown))]
	public class BasicNumericUpDown : NumericUpDown, IControl {
		private CustomFormatter _customFormatter = new CustomFormatter();
		private string _possiblePattern = string.Empty;
		private Regex _possibleRegex = null;
		private decimal _pageIncrement = 10m;

		/// <summary>
		/// 値を表示用に整形する書式を取得または設定します。書式パターンが空の場合は標準の表示です。
		/// </summary>
		[Category("フレームワーク拡張")]
		[Description("値を表示用に整形する書式を取得または設定します。")]
		public CustomFormatter CustomFormatter {
			get {
				return this._customFormatter;
			}
			set {
				this._customFormatter = value ?? new CustomFormatter();
				this.UpdateEditText();
			}
		}

		/// <summary>
		/// 入力できる文字を表す正規表現 (例: "[0-9]") を取得または設定します。空の場合は NumericUpDown 標準の判定だけです。
		/// </summary>
		[Category("フレームワーク拡張")]
		[Description("入力できる文字を表す正規表現を取得または設定します。")]
		[DefaultValue("")]
		public string PossiblePattern {
			get {
				return this._possiblePattern;
			}
			set {
				this._possiblePattern = value ?? string.Empty;
				this._possibleRegex = (this._possiblePattern.Length > 0) ? new Regex(this._possiblePattern) : null;
			}
		}

		/// <summary>
		/// PageUp・PageDown キーで増減する量を取得または設定します。
		/// </summary>
		[Category("フレームワーク拡張")]
		[Description("PageUp・PageDown キーで増減する量を取得または設定します。")]
		[DefaultValue(typeof(decimal), "10")]
		public decimal PageIncrement {
			get {
				return this._pageIncrement;
			}
			set {
				if (value < 0m) {
					throw new ArgumentOutOfRangeException("value", value, "PageIncrement には 0 以上の値を指定してください。");
				}
				this._pageIncrement = value;
			}
		}

		/// <summary>
		/// BasicNumericUpDown クラスの新しいインスタンスを初期化します。
		/// </summary>
		public BasicNumericUpDown() {
			// Mono docks the text box over the whole box; docking the spinner first keeps right-aligned numbers clear of it.
			this.Controls[0].SendToBack();
		}

		/// <summary>
		/// PossiblePattern に合わない文字の入力を拒否します。
		/// </summary>
		protected override void OnTextBoxKeyPress(object source, KeyPressEventArgs e) {

			if (this._possibleRegex != null && !char.IsControl(e.KeyChar) && !this._possibleRegex.IsMatch(e.KeyChar.ToString())) {
				e.Handled = true;
				return;
			}

			base.OnTextBoxKeyPress(source, e);
		}

		/// <summary>
		/// PageUp・PageDown キーで PageIncrement ずつ増減します (最小値・最大値で止まります)。
		/// </summary>
		protected override void OnTextBoxKeyDown(object source, KeyEventArgs e) {

			base.OnTextBoxKeyDown(source, e);

			if (e.Handled || e.Modifiers != Keys.None || (e.KeyCode != Keys.PageUp && e.KeyCode != Keys.PageDown)) {
				return;
			}

			// Reading Value first commits any text typed so far.
			decimal value = this.Value;

			if (e.KeyCode == Keys.PageUp) {
				value = Math.Min(this.Maximum, value + this._pageIncrement);
			}
			else {
				value = Math.Max(this.Minimum, value - this._pageIncrement);
			}

			this.Value = value;
			e.Handled = true;
		}

		/// <summary>
		/// 書式パターンがある場合は、値を CustomFormatter で整形して表示します。
		/// </summary>
		protected override void UpdateEditText() {

			if (this._customFormatter == null || this._customFormatter.FormatPattern.Length == 0) {
				base.UpdateEditText();
				return;
			}

			// ChangingText tells the base class that this text change is not a user edit.
			this.ChangingText = true;
			this.Text = this._customFormatter.Format(this.Value);
		}

		/// <summary>
		/// 書式パターンがある場合は、整形された表示からも数値を読み取って値にします。
		/// </summary>
		protected override void ValidateEditText() {

			if (this._customFormatter == null || this._customFormatter.FormatPattern.Length == 0) {
				base.ValidateEditText();
				return;
			}

			if (this.UserEdit) {

				decimal value;

				if (TryParseNumber(this.Text, out value)) {
					this.Value = Math.Max(this.Minimum, Math.Min(this.Maximum, value));
				}

				this.UserEdit = false;
			}

			this.UpdateEditText();
		}

		/// <summary>
		/// 整形された文字列から数値を読み取ります。通貨記号や単位などの数字以外の文字は無視します。
		/// </summary>
		private static bool TryParseNumber(string text, out decimal value) {

			if (decimal.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out value)) {
				return true;
			}

			NumberFormatInfo format = NumberFormatInfo.CurrentInfo;
			string pattern = string.Format("-?[0-9{0}]+(?:{1}[0-9]+)?",
				Regex.Escape(format.NumberGroupSeparator), Regex.Escape(format.NumberDecimalSeparator));
			Match match = Regex.Match(text ?? string.Empty, pattern);

			return match.Success && decimal.TryParse(match.Value, NumberStyles.Number, CultureInfo.CurrentCulture, out value);
		}
	}
}
