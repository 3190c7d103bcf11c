using Midarel.Entity;

namespace Midarel.SFC.Extensions
{
    /// <summary>
    /// フォーマットエンティティに対して拡張メソッドを定義します。
    /// </summary>
    public static class FormatEntityExtensions
    {
        #region public methods

        /// <summary>
        /// 指定した <paramref name="self"/> から、<paramref name="separator"/> 文字単位で区切った値一覧を取得します。
        /// </summary>
        /// <param name="self">対象の <see cref="FormatEntity"/> を指定します。</param>
        /// <param name="separator">区切り文字を指定します。既定値は ',' です。</param>
        /// <returns><see cref="string"/> の配列を返します。</returns>
        public static string[] Values(this FormatEntity self, char separator = ',')
        {
            // Split keeps empty entries, so "a,,b" gives three items with an empty middle one, and
            // an empty Value gives a single empty string rather than an empty array.
            return self.Value.Split(separator);
        }

        /// <inheritdoc cref="Values(FormatEntity, char)"/>
        public static string[] Values(this FormatEntity self, char[] separators)
        {
            // Any one of the given characters splits the value, so with ',' and ';' the text
            // "a,b;c" gives three items.
            return self.Value.Split(separators);
        }

        #endregion
    }
}
