using Midarel.Entity;
using Midarel.SFC.Extensions;

namespace Midarel.SFC.Entity
{
	/// <summary>
	/// One field from a text file, with its line position and optional format.
	/// </summary>
	public class TextFileField
	{
		/// <summary>
		/// 行Index
		/// </summary>
		public int LineIndex { get; set; }
		/// <summary>
		/// フィールド
		/// </summary>
		public string Field { get; set; }
		/// <summary>
		/// フォーマット
		/// </summary>
		public FormatEntity Format { get; set; }
		/// <summary>
		/// フォーマットがあるか
		/// </summary>
		public bool HasFormat => Format != null;
		/// <summary>
		/// 項目が一致するか
		/// </summary>
		/// <param name="key">項目</param>
		/// <returns></returns>
		public bool IsSameColumn(string key)
		{
			// Format must be set (check HasFormat first) or this throws.
			return Format.Column.IsKeyword(key);
		}
		/// <summary>
		/// 値が一致（キーワード）か
		/// </summary>
		/// <param name="key">値</param>
		/// <returns></returns>
		public bool IsSameValue(string key)
		{
			// Ignores case. Also requires Format to be set.
			return Format.Value.IsKeyword(key);
		}
		/// <summary>
		/// 文字列が指定したキーで始まっているかを比較(IgnoreCase)
		/// </summary>
		/// <param name="key">キーワード文字列</param>
		/// <returns>文字列がキーワードで始まっていたらTrue、そうでないならFalse</returns>
		public bool IsStartValue(string key)
		{
			// Checks the start only, ignoring case. Format must be set.
			return Format.Value.IsKeyStart(key);
		}
	}
}
