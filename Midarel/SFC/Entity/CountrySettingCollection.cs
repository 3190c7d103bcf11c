/*
 * Holds per-country setting entries and answers queries for the entry that matches
 * Country.Current. Both system queries start from GetCountrySetting, which returns null when no
 * entry matches, so they require a matching entry to exist.
 */
using System.Collections.Generic;
using System.Linq;
using Midarel.SFC.Extensions;

namespace Midarel.SFC.Entity
{
    /// <summary>
    /// 地域情報の設定コレクション
    /// </summary>
    public class CountrySettingCollection
    {
        /// <summary>
        /// 地域情報設定アイテム一覧
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem("CountrySetting", typeof(CountrySettingEntity))]
        public List<CountrySettingEntity> Items { get; } = new List<CountrySettingEntity>();

        /// <summary>
        /// 現在選択している地域情報の設定を取得
        /// </summary>
        /// <returns></returns>
        public CountrySettingEntity GetCountrySetting()
        {
            return this.Items.FirstOrDefault(x => x.Country == Country.Current);
        }

        /// <summary>
        /// 選択可能なシステム情報の一覧を取得します。
        /// </summary>
        /// <param name="targetFunction">対象機能。</param>
        /// <returns>抽出した選択可能システム情報。</returns>
        public System.Collections.Generic.IEnumerable<SystemSettingEntity> GetSelectableSystemList(FunctionTypes targetFunction)
        {
            // Enum.HasFlag keeps a system only if every bit of targetFunction is set in its
            // SupportFunction. The filter is deferred, so it runs only when the result is
            // enumerated.
            return this.GetCountrySetting().SystemSettings
                .Where(s => s.SupportFunction.HasFlag(targetFunction));
        }

        /// <summary>
        /// システム名を判定する
        /// </summary>
        /// <param name="system">システム種別</param>
        /// <returns>システム名</returns>
        public string GetSystemName(SystemTypes system)
        {
            // The system argument is passed to the predicate as its state value instead of being
            // captured in the lambda.
            return this.GetCountrySetting().SystemSettings
                .FirstOrDefault((x, state) => x.System == state, system)
                .GetOrDefault(x => x.Name, null);
        }
    }
}
