/*
 * Keeps one process-wide language key, starting as "en", which AppUtility uses as a folder name
 * and in version text.
 */
using Midarel.SFC;

namespace Midarel.SFC
{
    public class Language
    {
        private static readonly string KeyEnglish = "en";
        private static readonly string KeyJapanese = "ja";
        public static string Current { get; set; } = KeyEnglish;
        public static void SetEnglish() => Current = KeyEnglish;
        public static void SetJapanese() => Current = KeyJapanese;
    }
}
