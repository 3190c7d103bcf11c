namespace VALRIVIA.Framework.UI.Forms.Control {
	/// <summary>
	/// テキストの最大長 (MaxLength) を数える単位を表します。
	/// </summary>
	public enum LengthUnit {
		/// <summary>
		/// 文字数で数えます。
		/// </summary>
		Char = 0,

		/// <summary>
		/// バイト数 (UTF-8) で数えます。
		/// </summary>
		Byte = 1,
	}
}
