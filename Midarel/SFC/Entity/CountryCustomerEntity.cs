using System.Xml.Serialization;

namespace Midarel.SFC.Entity
{
    /// <summary>
    /// 地区情報定義
    /// </summary>
    public class CountryCustomerEntity
    {
        /// <summary>
        /// 地区種別
        /// </summary>
        [XmlAttribute]
        public CountryTypes Country { get; set; }

        /// <summary>
        /// 商流区分
        /// </summary>
        [XmlAttribute]
        public int Frequency { get; set; }

        /// <summary>
        /// 納入先コード
        /// </summary>
        [XmlAttribute]
        public string Customer { get; set; }
    }
}
