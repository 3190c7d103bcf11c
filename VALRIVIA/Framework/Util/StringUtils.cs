/*
 * Tests whether a string has visible text or contains any forbidden character, and splits
 * separated data whose fields may be wrapped in quote strings, much like CSV. The methods are
 * independent and keep no state.
 */
using System.Collections.Generic;
using System.Text;

namespace VALRIVIA.Framework.Util
{
    /// <summary>
    /// 文字列のユーティリティ静的クラスです。
    /// </summary>
    public static class StringUtils
    {
        /// <summary>
        /// 文字列が空白以外の文字を含むかどうかを判定します。
        /// </summary>
        /// <param name="value">判定する文字列</param>
        /// <returns>空白以外の文字を含む場合は true</returns>
        public static bool HasText(string value)
        {
            return !string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// 引用符の外にある区切り文字で文字列を分割します。引用符は取り除きます。
        /// </summary>
        /// <param name="data">分割する文字列</param>
        /// <param name="separator">区切り文字</param>
        /// <param name="quote">引用符</param>
        /// <returns>分割した文字列の配列</returns>
        public static string[] SplitData(string data, string separator, string quote)
        {
            // The input is scanned once. At each position a quote is checked first, then a
            // separator (only outside quotes), and otherwise one character is copied. For example,
            // a,"b,c",d with separator , and quote " gives a, b,c and d.
            List<string> items = new List<string>();
            StringBuilder item = new StringBuilder();
            bool quoted = false;
            int index = 0;

            while (index < data.Length)
            {
                if (!string.IsNullOrEmpty(quote) && string.CompareOrdinal(data, index, quote, 0, quote.Length) == 0)
                {
                    // 引用符の中で引用符が 2 つ続く場合は、引用符そのものを表します。
                    if (quoted && string.CompareOrdinal(data, index + quote.Length, quote, 0, quote.Length) == 0)
                    {
                        // For example, "a""b" gives a"b.
                        item.Append(quote);
                        index += quote.Length * 2;
                        continue;
                    }
                    // If a quote is never closed, quoted stays true to the end, so every later
                    // separator is kept as text.
                    quoted = !quoted;
                    index += quote.Length;
                }
                else if (!quoted && string.CompareOrdinal(data, index, separator, 0, separator.Length) == 0)
                {
                    items.Add(item.ToString());
                    item.Length = 0;
                    index += separator.Length;
                }
                else
                {
                    item.Append(data[index]);
                    index++;
                }
            }
            // The last field is always added, so an empty input yields one empty item and a
            // trailing separator yields an empty last item.
            items.Add(item.ToString());

            return items.ToArray();
        }

        /// <summary>
        /// 文字列が除外文字のいずれかを含むかどうかを判定します。
        /// </summary>
        /// <param name="exclusionCharacters">除外文字を並べた文字列</param>
        /// <param name="value">判定する文字列</param>
        /// <returns>除外文字を含む場合は true</returns>
        public static bool HasExclusionCharacter(string exclusionCharacters, string value)
        {
            if (string.IsNullOrEmpty(exclusionCharacters) || string.IsNullOrEmpty(value))
            {
                return false;
            }
            // Each character of exclusionCharacters is tested separately, so "<>" flags "a<b" but
            // not "ab".
            return value.IndexOfAny(exclusionCharacters.ToCharArray()) >= 0;
        }
    }
}
