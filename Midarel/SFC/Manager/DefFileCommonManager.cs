/*
 * Checks a directory of DEF files against named templates from the inherited Templates collection.
 * Each method takes a template's FileName as a file name or search pattern inside the given
 * directory and its Footer value as a line-start key or an expected number, reading lines in the
 * template's encoding. The boolean checks return false when the templates they need are missing.
 */
using System.IO;
using System.Linq;
using Midarel.Entity;
using Midarel.Manager;
using Midarel.SFC.Extensions;
using Midarel.SFC.Utilities;

namespace Midarel.SFC.Manager
{
    /// <summary>
    /// DEFファイルに対する共通処理
    /// </summary>
    public class DefFileCommonManager : AbstractTemplateManager
    {
        /// <summary>
        /// IOファイルからIPアドレスを取得する
        /// </summary>
        /// <param name="directory"></param>
        /// <returns></returns>
        public string GetAddressFromInterface(string directory)
        {
            var template = Templates.GetSortedTemplate("ReadInterfaces");
            var format = template.GetTemplateValue(FormatAreas.Footer);

            // Only the first line starting with the Footer key is used; FirstOrDefault gives null
            // when no line matches.
            var line = System.IO.File.ReadLines(Path.Combine(directory, template.FileName), template.GetEncoding()).FirstOrDefault(l => l.IsKeyStart(format));

            // The text after the key is taken as the address; the check below returns null when
            // this yields nothing.
            var address = line.GetOrDefault(l =>  line.Substring(format.Length));
            if (address == null)
            {
                return null;
            }

            int i = address.IndexOf("/");
            if (i < 0)
            {
                return address;
            }
            return address.Substring(0, i);
        }
        /// <summary>
        /// Data取得を含む正しいデータかチェックを行う。
        /// </summary>
        /// <param name="directory"></param>
        /// <returns></returns>
        public bool ExistDataColumnLength(string directory)
        {
            var template = Templates.GetSortedTemplate("AnalyzeColumnLength");
            if (template == null)
            {
                return false;
            }

            // If the Footer is not a number, TryParse leaves length at 0.
            int.TryParse(template.GetTemplateValue(FormatAreas.Footer), out var length);
            // Each line is split on any of the separator characters and only the widest line
            // counts, e.g. with separator "," a widest line "a,b,c" gives 3, so a Footer of "3"
            // returns true.
            var analyzeLength = System.IO.File.ReadLines(Path.Combine(directory, template.FileName), template.GetEncoding()).Select(l => l.Split(template.Separator.ToCharArray()).Length).MaxOrDefault(x => x);

            return analyzeLength == length;
        }

        /// <summary>
        /// *ResidentialRac*ファイルの存在チェック
        /// </summary>
        /// <param name="directory"></param>
        /// <returns></returns>
        public bool ExistResidentialRacFile(string directory)
        {
            var template = Templates.GetSortedTemplate("ExistResidentialRac");
            if (template == null)
            {
                return false;
            }

            // FileName is used as a search pattern, so it may match several files; one match is
            // enough.
            return Directory.GetFiles(directory, template.FileName).Any();
        }

        /// <summary>
        /// AutoSetpointの定義を含むファイルが存在するか
        /// </summary>
        /// <param name="directory"></param>
        /// <returns></returns>
        public bool ExistAutoSetpoint(string directory)
        {
            // Either template may be missing; the check fails only when both are.
            var multiTemplate = Templates.GetSortedTemplate("ExistMultiAutoSetpoint");
            var customTemplate = Templates.GetSortedTemplate("ExistCustomAutoSetpoint");

            if (multiTemplate == null && customTemplate == null)
            {
                return false;
            }

            string multiFormat = multiTemplate?.GetTemplateValue(FormatAreas.Footer);
            string customFormat = customTemplate?.GetTemplateValue(FormatAreas.Footer);

            var multiFile = multiTemplate == null ? null : Directory.GetFiles(directory, multiTemplate.FileName).FirstOrDefault();
            var customFile = customTemplate == null ? null : Directory.GetFiles(directory, customTemplate.FileName).FirstOrDefault();

            // The multi file takes precedence: once it exists, the result depends on it alone and
            // the custom file is never read.
            if (multiFile != null)
            {
                // Only the first file matching the pattern is searched for a line starting with
                // the Footer key.
                var line = System.IO.File.ReadLines(multiFile, multiTemplate.GetEncoding()).FirstOrDefault(l => l.IsKeyStart(multiFormat));
                if (line != null)
                {
                    return true;
                }

                return false;
            }

            if (customFile != null)
            {
                var line = System.IO.File.ReadLines(customFile, customTemplate.GetEncoding()).FirstOrDefault(l => l.IsKeyStart(customFormat));
                if (line != null)
                {
                    return true;
                }

                return false;
            }
            // Neither pattern matched a file in the directory.
            return false;
        }
    }
}
