using System;
using System.ComponentModel;
using System.Globalization;

namespace VALRIVIA.Framework.Globalization.Formatter {
	/// <summary>
	/// 書式パターンに従ってコントロールの値を表示用の文字列に整形します。
	/// 書式パターンが空の場合は値をそのまま文字列にします。
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class CustomFormatter {
		private string _formatPattern = string.Empty;

		/// <summary>
		/// 書式パターンを取得または設定します。
		/// "{0:N0}" のような複合書式、または "N0"・"yyyy/MM/dd" のような書式指定文字列を指定します。
		/// </summary>
		[Category("フレームワーク拡張")]
		[Description("書式パターンを取得または設定します。")]
		[DefaultValue("")]
		public string FormatPattern {
			get {
				return this._formatPattern;
			}
			set {
				this._formatPattern = value ?? string.Empty;
			}
		}

		/// <summary>
		/// CustomFormatter クラスの新しいインスタンスを初期化します。
		/// </summary>
		public CustomFormatter() {
		}

		/// <summary>
		/// 値を書式パターンに従って整形した文字列を返します。
		/// </summary>
		/// <param name="value">整形する値</param>
		/// <returns>整形した文字列。value が null の場合は空文字列</returns>
		public string Format(object value) {

			if (value == null) {
				return string.Empty;
			}

			string text = Convert.ToString(value, CultureInfo.CurrentCulture);

			if (this._formatPattern.Length == 0) {
				return text;
			}

			try {
				// A pattern holding a placeholder is a composite format; anything else is a format
				// string for the value itself.
				if (this._formatPattern.IndexOf("{0", StringComparison.Ordinal) >= 0) {
					return string.Format(CultureInfo.CurrentCulture, this._formatPattern, this.ToFormattable(value));
				}

				IFormattable formattable = this.ToFormattable(value) as IFormattable;

				if (formattable != null) {
					return formattable.ToString(this._formatPattern, CultureInfo.CurrentCulture);
				}
			}
			catch (FormatException) {
				// A pattern that does not fit the value leaves the value unformatted.
			}

			return text;
		}

		/// <summary>
		/// 文字列の値を、数値または日時として読める場合はその型に変換します。
		/// </summary>
		private object ToFormattable(object value) {

			string text = value as string;

			if (text == null) {
				return value;
			}

			decimal number;

			if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out number)) {
				return number;
			}

			DateTime date;

			if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date)) {
				return date;
			}

			return text;
		}
	}
}
