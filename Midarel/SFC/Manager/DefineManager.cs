/*
 * Fills default contact entries and level names in a Settings object from comma-separated text
 * files. Values come from GetParameter, which flattens every non-comment line of a file into one
 * list. GetGroupNamePath picks the group-name file by language. SetDefine fills contacts first and
 * then group names, each only where no value is present yet. SetZoneName can overwrite existing
 * names, and CheckZoneName reports whether the current names match the file.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Midarel.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Utilities;

namespace Midarel.SFC.Manager
{
    using File = System.IO.File;

    /// <summary>MBマスターの定義の管理を行うクラス。</summary>
    public class DefineManager
    {
        /// <summary>ファイルの文字コードを取得、または設定します。</summary>
        /// <value><seealso cref="Encoding"/> -文字コード。</value>
        /// <remarks>既定値は"utf-8"です。</remarks>
        public Encoding Encoding { get; set; } = Encoding.GetEncoding("utf-8");

        /// <summary>文字列の開始を判定するコメント区切りを取得、または設定します。</summary>
        /// <value><seealso cref="string"/> -コメント区切り文字。</value>
        public string CommentKeyword { get; set; } = ";";

        /// <summary>行のデータの区切り文字を取得、または設定します。</summary>
        /// <value><seealso cref="char"/> -区切文字。</value>
        public char Separator { get; set; } = ',';

        /// <summary>設備の定義を設定する。</summary>
        /// <param name="settings">設定値の集まり。</param>
        public void SetDefine(Settings settings)
        {
            SetContact(settings);
            SetGroupName(settings);
        }

        /// <summary>
        /// With update set to true, every covered level name is replaced by the file value; with
        /// false, only empty names are filled.
        /// </summary>
        public void SetZoneName(Settings settings, bool update)
        {
            SetGroupName(settings, update);
        }

        /// <summary>
        /// Compares the first N level names with the file values. N is the smaller of the file's
        /// entry count and either the level count (touch-screen series) or the contact count (other
        /// series). Returns true when all of them match, which includes the case where no file is
        /// found and N is zero.
        /// </summary>
        public bool CheckZoneName(Settings settings)
        {
            var path = GetGroupNamePath(settings);
            var format = GetParameter(path);
            var min = System.Math.Min(settings.IsTouchScreenSeries() ?
                settings.LevelSetting.Levels.Length :
                settings.SystemSetting.Contacts.Length, format.Length);
            for (var i = 0; i <= min - 1; i++)
            {
                if (settings.LevelSetting[i].Name != format[i]) return false;
            }

            return true;
        }


        /// <summary>連絡先の既定値を設定する。</summary>
        /// <param name="settings">設定情報。</param>
        private void SetContact(Settings settings)
        {
            //一つでも存在したら、既定値を設定しない。
            foreach (var c in settings.SystemSetting.Contacts)
            {
                if (!string.IsNullOrEmpty(c)) return;
            }

            var path = FileUtility.GetAppSettingPath("Contact");
            var format = GetParameter(path);
            // Copies file values into contact slots in order, stopping at whichever list is
            // shorter. For example, 3 slots and 5 values fill all 3 slots, and the last 2 values
            // are not used.
            var min = System.Math.Min(settings.SystemSetting.Contacts.Length, format.Length);
            for (var i = 0; i <= min - 1; i++)
            {
                settings.SystemSetting.Contacts[i] = format[i];
            }
        }

        /// <summary>UPの名称の既定値を設定する。</summary>
        /// <param name="settings">設定情報。</param>
        private void SetGroupName(Settings settings)
        {
            SetGroupName(settings, false);
        }

        private void SetGroupName(Settings settings, bool update)
        {
            var path = GetGroupNamePath(settings);
            var format = GetParameter(path);
            // 扱う項目が少ないほうでループする
            var min = System.Math.Min(settings.IsTouchScreenSeries() ?
                settings.LevelSetting.Levels.Length :
                settings.SystemSetting.Contacts.Length, format.Length);
            for (var i = 0; i <= min - 1; i++)
            {
                var l = settings.LevelSetting[i];
                if (!update && !string.IsNullOrEmpty(l.Name)) continue;
                l.Name = format[i];
            }
        }

        /// <summary>パラメータを取得する。</summary>
        /// <param name="filePath">ファイルパス。</param>
        /// <returns>取得したパラメータの配列。</returns>
        private string[] GetParameter(string filePath)
        {
            var resultList = new List<string>();
            if (File.Exists(filePath))
            {
                using (var sr = new StreamReader(filePath, Encoding))
                {
                    while (!sr.EndOfStream)
                    {
                        var s = sr.ReadLine();
                        // Fields from all lines are appended in order, so the line "a,b" followed
                        // by the line "c" gives [a, b, c]. A missing file gives an empty array.
                        if (s.StartsWith(CommentKeyword) || string.IsNullOrEmpty(s)) continue;
                        resultList.AddRange(s.Split(Separator));
                    }
                }
            }

            return resultList.ToArray();
        }

        /// <summary>
        ///     UP名のファイルパスを取得します。
        ///     拡張言語未対応機種の場合は、日本語名。
        /// </summary>
        /// <param name="settings">設定情報。</param>
        /// <returns>取得したパス。</returns>
        private string GetGroupNamePath(Settings settings)
        {
            // The language code is split on '-' and '_', and each part is put into the GroupName
            // path pattern; the first file that exists is used. For "en-US", the "en" path is
            // tried before the "US" path. If no file exists, null is returned, and GetParameter
            // then finds no values, so no names change.
            return ((settings.IsTouchScreenSeries()
                    ? settings.SystemSetting.DisplayLanguage
                    : settings.SystemSetting.CodeFileLanguage.ToUpperInvariant()).
                Split('-', '_')
                .Select(l => string.Format(FileUtility.GetAppSettingPath("GroupName"), l))).
                FirstOrDefault(p => File.Exists(p));
        }
    }
}
