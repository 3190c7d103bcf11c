using System.Collections.Generic;
using System.Xml.Serialization;

namespace Midarel.SFC.Entity
{
    /// <summary>
    /// 仕様地域、システム別対応情報
    /// </summary>
    public class CountrySettingEntity
    {
        /// <summary>
        /// 地域情報
        /// </summary>
        [XmlAttribute]
        public CountryTypes Country { get; set; }

        /// <summary>
        /// 地域仕向け情報
        /// </summary>
        public CountryCustomerEntity DefaultCustomer { get; set; }

        /// <summary>
        /// 仕向け選択機能の表示可否
        /// </summary>
        public bool AllowSelectCustomer { get; set; }

        /// <summary>
        /// システム一覧
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem("SystemSetting", typeof(SystemSettingEntity))]
        public List<SystemSettingEntity> SystemSettings { get; } = new List<SystemSettingEntity>();

        /// <summary>
        /// サポートしている仕向け機能一覧
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem("Customer", typeof(string))]
        public List<string> SupportCustomers { get; } = new List<string>();
    }
}
