using System.Xml.Serialization;
using Midarel.Entity;

namespace Midarel.SFC.Entity
{
    /// <summary>
    /// 国毎のBMSリスト
    /// </summary>
    public class CountryBmsEntity
    {
        /// <summary>
        /// 国情報
        /// </summary>
        [XmlAttribute]
        public CountryTypes Country { get; set; }

        /// <summary>
        /// BMSデータリスト
        /// </summary>
        public BmsCollection BmsCollection { get; set; } = new BmsCollection();
    }
}
