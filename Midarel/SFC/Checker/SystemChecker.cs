/*
 * Validates the shown rows of the system grid. The display language and code file language are
 * checked only when the system defaults allow the language to be changed. The temperature unit
 * must be one of the two values, Celsius or Fahrenheit, that the current system type supplies.
 * Each failure goes through Fail with M1805 and the column key.
 */
using System.Collections.Generic;
using Midarel.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.UI.Forms.Control;
using VALRIVIA.Framework.Util;

namespace Midarel.SFC.Checker
{
    /// <summary>
    /// システム全体の設定（システムのグリッドの行の SystemSetting）の入力を検査するクラスです。
    /// </summary>
    /// <remarks>
    /// 共通の規則に加えて、表示言語とコードファイル言語が機種の対応する言語であること（機種が言語を選べる場合）、
    /// 温度単位がシステムの摂氏か華氏であることを検査します。
    /// </remarks>
    public class SystemChecker : AbstractChecker<SystemGridView, SystemSetting>
    {
        /// <summary>
        /// 検査するシステムのグリッドと設定を指定して初期化します。
        /// </summary>
        /// <param name="view">システムのグリッド ビュー。</param>
        /// <param name="settings">設定。</param>
        public SystemChecker(SystemGridView view, Settings settings)
            : base(view, settings)
        {
        }

        /// <summary>
        /// 言語と温度単位を検査します。
        /// </summary>
        /// <param name="rows">表示されている行の位置と要素。</param>
        protected override void CheckRows(IList<KeyValuePair<int, SystemSetting>> rows)
        {
            var systemDefault = this.SystemDefault;
            var systemType = this.Settings.SystemType;
            foreach (var row in rows)
            {
                var setting = row.Value;
                // A null SystemDefault skips both language checks.
                if (systemDefault != null && systemDefault.AllowChangingLanguage)
                {
                    // The language fails when it is blank or not supported. The HasText test comes
                    // first, so blank text is never passed to IsSupportedDisplayLanguage.
                    if (this.IsShown("DisplayLanguage") && !(StringUtils.HasText(setting.DisplayLanguage) && systemDefault.IsSupportedDisplayLanguage(setting.DisplayLanguage)))
                    {
                        this.Fail(MessageID.M1805, "DisplayLanguage", row.Key);
                    }

                    if (this.IsShown("CodeFileLanguage") && !(StringUtils.HasText(setting.CodeFileLanguage) && systemDefault.IsSupportedLanguage(setting.CodeFileLanguage)))
                    {
                        this.Fail(MessageID.M1805, "CodeFileLanguage", row.Key);
                    }
                }

                // Both accepted values are read from the system type for each row, so any other
                // value fails when the column is shown.
                if (this.IsShown("TemperatureUnit")
                    && setting.TemperatureUnit != systemType.GetCelsius() && setting.TemperatureUnit != systemType.GetFahrenheit())
                {
                    this.Fail(MessageID.M1805, "TemperatureUnit", row.Key);
                }
            }
        }
    }
}
