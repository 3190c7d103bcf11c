#region using

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using VALRIVIA.Framework.Util;

#endregion

// ReSharper disable once CheckNamespace
namespace Midarel.SFC.Extensions
{
	/// <summary>
	/// 拡張メソッドを文字列に追加
	/// </summary>
	public static class StringExtensions
	{
		/// <summary>
		/// 除外対象の文字が含まれているかを確認します
		/// </summary>
		/// <param name="self">確認対象の文字列</param>
		/// <param name="exclusionChars">除外対象の文字の配列</param>
		/// <param name="exclusionChar">一致した文字列の最初の1文字</param>
		/// <returns>含まれていたらTrue、含まれていなければFalse</returns>
		public static bool HasExclusionChar(this string self, char[] exclusionChars, out char exclusionChar)
		{
			// Finds the earliest position holding any listed character. It returns -1 when there
			// is none.
			var index = self.IndexOfAny(exclusionChars);
			var result = index > -1;
			// The out value is '\0' when no listed character is found.
			exclusionChar = result ? self[index] : '\0';

			return result;
		}

		/// <summary>
		/// 文字列の最後の文字が0から9までの数値であるかを判定
		/// </summary>
		/// <param name="self">確認対象の文字列</param>
		/// <returns></returns>
		public static bool IsNumericLastChar(this string self)
		{
			// The string must not be empty, or Substring throws.
			return NumberUtils.IsNumeric(self.Substring(self.Length - 1, 1));
		}

		/// <summary>
		/// 文字列のバイト数取得
		/// </summary>
		/// <param name="self">算出元文字列</param>
		/// <returns>バイト数</returns>
		public static int ByteLength(this string self)
		{
			// Counts UTF-8 bytes, not characters. For example, "aあ" is 4 bytes.
			return Encoding.UTF8.GetByteCount(self);
		}

		/// <summary>
		/// 最大バイト数の長さに調整した文字列
		/// </summary>
		/// <param name="self">対象文字列</param>
		/// <param name="maxByte">最大バイト数</param>
		/// <returns>コメント最大値以下に調整された文字列</returns>
		public static string AdjustMaxByte(this string self, int maxByte)
		{
			// A limit of 0 or less means no limit, and the text is returned unchanged.
			if (maxByte < 1) { return self; }
			var str = self;
			var byteCount = Encoding.UTF8.GetByteCount(str);
			// One character is removed from the end each pass until the UTF-8 size fits. For
			// example, "あいう" (9 bytes) with a limit of 7 becomes "あい" (6 bytes).
			while (maxByte < byteCount)
			{
				str = str.Substring(0, str.Length - 1);
				byteCount = Encoding.UTF8.GetByteCount(str);
			}
			return str;
		}

		/// <summary>
		/// ','で分割
		/// </summary>
		/// <param name="self">分割対象文字列</param>
		/// <returns>分割した文字列の配列</returns>
		public static string[] SplitComma(this string self)
		{
			// Empty fields are kept. For example, "a,,b" gives three items.
			return self.Split(',');
		}

		/// <summary>
		/// ';'で分割
		/// </summary>
		/// <param name="self">分割対象文字列</param>
		/// <returns>分割した文字列の配列</returns>
		public static string[] SplitSemicolon(this string self)
		{
			// Empty fields are kept, the same as with SplitComma.
			return self.Split(';');
		}

		/// <summary>
		/// 設定ファイルのパスを変更する
		/// </summary>
		/// <param name="self">設定ファイルの絶対パス</param>
		/// <returns></returns>
		public static string ChangeToDirectorySeparator(this string self)
		{
			// Turns a stored '/' path into the local separator form.
			return self.Replace('/', Path.DirectorySeparatorChar);
		}

		/// <summary>
		/// 設定ファイルのパスを変更する
		/// </summary>
		/// <param name="self">設定ファイルの絶対パス</param>
		/// <returns></returns>
		public static string ChangeFromDirectorySeparator(this string self)
		{
			// The reverse of ChangeToDirectorySeparator, giving '/' separators for storage.
			return self.Replace(Path.DirectorySeparatorChar, '/');
		}

		public static T GetEnum<T>(this string self, bool throwException = true) where T : struct
		{

			// The match ignores case. Enum.TryParse also accepts numeric strings, even ones that
			// match no defined member.
			if (!Enum.TryParse(self, true, out T result))
			{
				// With throwException false, failure returns default(T), the member with value 0.
				return throwException ? throw new ArgumentException("該当する列挙がありません。[" + self + "]") : default(T);
			}
			return result;
		}

		/// <summary>
		/// 配列の指定したインデックスに指定した文字列があるか
		/// </summary>
		/// <param name="self">文字列配列</param>
		/// <param name="key">キーワード文字列</param>
		/// <param name="index">インデックス</param>
		/// <returns>指定したインデックスに指定したキーワードが一致しているならTrue、そうでないならFalse</returns>
		public static bool HasKeyword(this string[] self, string key, int index)
		{
			// A null array, or an index past the end, gives false instead of throwing.
			if (self == null) { return false; }

			// 指定した要素が存在するか

			if (self.Length <= index) { return false; }
			// A negative index still throws here, because only the upper bound is checked.
			return IsKeyword(self[index], key);
		}

		/// <summary>
		/// 配列の中に指定した文字列があるか
		/// </summary>
		/// <param name="self">文字列配列</param>
		/// <param name="key">キーワード文字列</param>
		/// <returns>配列の中に指定したキーワードが一致しているならTrue、そうでないならFalse</returns>
		public static bool HasKeyword(this string[] self, string key)
		{
			if (self == null) { return false; }

			// True if any element equals the key, ignoring case.
			return self.Any(x => IsKeyword(x, key));
		}

		/// <summary>
		/// 配列の指定したインデックスに指定した文字列が含まれているか
		/// </summary>
		/// <param name="self">文字列配列</param>
		/// <param name="key">キーワード文字列</param>
		/// <param name="index">インデックス</param>
		/// <returns>配列の指定したインデックスに指定したキーワードが先頭にあるならTrue、そうでないならFalse</returns>
		public static bool HasKeyStart(this string[] self, string key, int index)
		{
			if (self == null) { return false; }

			// 指定した要素が存在するか

			if (self.Length <= index) { return false; }
			// Only the start of the element is compared, ignoring case.
			return IsKeyStart(self[index], key);
		}

		/// <summary>
		/// 配列の指定したインデックスに指定した文字列が含まれているか
		/// </summary>
		/// <param name="self">文字列配列</param>
		/// <param name="key">キーワード文字列</param>
		/// <param name="index">インデックス</param>
		/// <returns>配列の指定したインデックスに指定したキーワードが末尾にあるならTrue、そうでないならFalse</returns>
		public static bool HasKeyEnd(this string[] self, string key, int index)
		{
			if (self == null) { return false; }

			// 指定した要素が存在するか

			if (self.Length <= index) { return false; }
			// Only the end of the element is compared, ignoring case.
			return IsKeyEnd(self[index], key);
		}

		/// <summary>
		/// 配列の中に指定した文字列が含まれているか
		/// </summary>
		/// <param name="self">文字列配列</param>
		/// <param name="key">キーワード文字列</param>
		/// <returns>配列の中に指定したキーワードが先頭にあるならTrue、そうでないならFalse</returns>
		public static bool HasKeyStartAny(this string[] self, string key)
		{
			if (self == null) { return false; }

			// True if any element starts with the key.
			return self.Any(x => IsKeyStart(x, key));
		}

		/// <summary>
		/// 配列の中に指定した文字列が含まれているか
		/// </summary>
		/// <param name="self">文字列配列</param>
		/// <param name="key">キーワード文字列</param>
		/// <returns>配列の中に指定したキーワードが末尾にあるならTrue、そうでないならFalse</returns>
		public static bool HasKeyEndAny(this string[] self, string key)
		{
			if (self == null) { return false; }

			// True if any element ends with the key.
			return self.Any(x => IsKeyEnd(x, key));
		}

		/// <summary>
		/// 指定したキーと一致するかを比較(IgnoreCase)
		/// </summary>
		/// <param name="self">文字列</param>
		/// <param name="key">キーワード文字列</param>
		/// <returns>指定したキーワードとIgnoreCaseで一致していたらTrue、そうでないならFalse</returns>
		public static bool IsKeyword(this string self, string key)
		{
			// Ordinal comparison ignoring case, so it does not depend on the culture. A null self
			// is false even when key is null.
			return self != null && self.Equals(key, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// 指定したキーと一致するかを比較(IgnoreCase)
		/// </summary>
		/// <param name="self">文字列</param>
		/// <param name="keys">キーワード文字列</param>
		/// <returns>指定したキーワードとIgnoreCaseで一致していたらTrue、そうでないならFalse</returns>
		public static bool IsKeyword(this string self, IReadOnlyList<string> keys)
		{
			// True if self equals any entry in the list, ignoring case.
			return self != null && keys.Any(x => self.Equals(x, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// 複数の文字列を順に指定したキーと一致するかを比較(IgnoreCase)
		/// </summary>
		/// <param name="self">文字列</param>
		/// <param name="keys">キーワード文字列</param>
		/// <returns>指定したキーワードとIgnoreCaseで一致していたらTrue、そうでないならFalse</returns>
		public static bool IsKeywords(this string self, params string[] keys)
		{
			// Same as the list overload but takes the keys as params.
			return self != null && keys.Any(x => self.Equals(x, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// 文字列が指定したキーで始まっているかを比較(IgnoreCase)
		/// </summary>
		/// <param name="self">文字列</param>
		/// <param name="key">キーワード文字列</param>
		/// <returns>文字列がキーワードで始まっていたらTrue、そうでないならFalse</returns>
		public static bool IsKeyStart(this string self, string key)
		{
			// A null self gives false.
			return self != null && self.StartsWith(key, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// 文字列が指定したキーで終わっているかを比較(IgnoreCase)
		/// </summary>
		/// <param name="self">文字列</param>
		/// <param name="key">キーワード文字列</param>
		/// <returns>文字列がキーワードで終わっていたらTrue、そうでないならFalse</returns>
		public static bool IsKeyEnd(this string self, string key)
		{
			// A null self gives false.
			return self != null && self.EndsWith(key, StringComparison.OrdinalIgnoreCase);
		}


		/// <summary>
		/// 文字列が指定したキーを含んでいるかを比較(IgnoreCase)
		/// </summary>
		/// <param name="self">文字列</param>
		/// <param name="key">キーワード文字列</param>
		/// <returns>文字列がキーワードを含んでいたらTrue、そうでないならFalse</returns>
		public static bool HasKeyIndexOf(this string self, string key)
		{
			// The key can appear anywhere in the text. A null self gives false.
			return self != null && self.IndexOf(key, StringComparison.OrdinalIgnoreCase) > -1;
		}

		/// <summary>
		/// 空ではない文字列か
		/// </summary>
		/// <param name="self">文字列</param>
		/// <param name="checkWhiteSpace">空白も含んで判定するか</param>
		/// <returns>空ではない文字列ならTrue、そうでないならFalse</returns>
		public static bool IsNotEmpty(this string self, bool checkWhiteSpace = false)
		{
			if (self == null)
			{
				return false;
			}
			// By default, text made only of whitespace counts as not empty.
			if (!checkWhiteSpace)
			{
				return !string.IsNullOrEmpty(self);
			}
			return !string.IsNullOrWhiteSpace(self);
		}

		/// <summary>
		/// 指定したキーと一致するかを比較
		/// </summary>
		/// <param name="self">文字列</param>
		/// <param name="key">キーワード文字列</param>
		/// <returns>指定したキーワードと一致していたらTrue、そうでないならFalse</returns>
		public static bool IsMatch(this string self, string key)
		{
			// Case-sensitive ordinal match, unlike IsKeyword.
			return self != null && self.Equals(key, StringComparison.Ordinal);
		}
	}
}
