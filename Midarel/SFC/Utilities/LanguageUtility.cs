/*
 * Compares two language identifiers by their primary part only, the text before the first hyphen
 * or underscore, ignoring case. A missing argument is rejected with ArgumentException.
 */
using VALRIVIA.Framework.Util;
using System;

namespace Midarel.SFC.Utilities
{
    /// <summary>
    /// 言語ユーティリティ
    /// </summary>
    public static class LanguageUtility
    {
        /// <summary>
        /// 言語識別子を比較
        /// Culture名を前方一致比較
        /// </summary>
        /// <param name="x">比較元の言語識別子</param>
        /// <param name="y">比較対象の言語識別子</param>
        /// <returns>比較結果</returns>
        public static bool CompareLanguageCode(string x, string y)
        {
            if (!StringUtils.HasText(x))
            {
                throw new ArgumentException($"比較元の言語識別氏が指定されていません。", nameof(x));
            }
            if (!StringUtils.HasText(y))
            {
                throw new ArgumentException($"比較元の言語識別氏が指定されていません。", nameof(y));
            }

            return string.Equals(ToCompareCode(x), ToCompareCode(y), StringComparison.InvariantCultureIgnoreCase);
        }
        private static string ToCompareCode(string source)
        {
            // en-US and EN_gb both reduce to en and compare equal; an input made only of
            // separators leaves no entries, so [0] throws.
            return source.Split(new[] { "-", "_" }, StringSplitOptions.RemoveEmptyEntries)[0];
        }
    }
}
