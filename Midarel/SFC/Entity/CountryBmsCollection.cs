/*
 * Picks the BMS list for the current country. Returns the BmsCollection of the first item whose
 * Country equals Country.Current, or null when no item matches or Items is empty.
 */
using System.Collections.Generic;
using Midarel.Entity;

namespace Midarel.SFC.Entity
{
    /// <summary>
    /// 仕向別BMS設定リスト
    /// </summary>
    public class CountryBmsCollection
    {
        /// <summary>
        /// 国種別毎に別れたBMSリスト
        /// </summary>
        public List<CountryBmsEntity> Items { get; } = new List<CountryBmsEntity>();

        /// <summary>
        /// 現在スキャンしているBMSリストを取得する
        /// </summary>
        /// <returns></returns>
        public BmsCollection GetBmsCollection()
        {
            foreach (var item in this.Items)
            {
                if (item.Country == Country.Current)
                {
                    return item.BmsCollection;
                }
            }

            return null;
        }
    }
}
