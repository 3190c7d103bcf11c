/*
 * Stores project-wide language, destination and the per-destination customer settings that are
 * written to XML. Frequency and Customer are not serialized themselves. They read and write the
 * CountryCustomerEntity chosen for SFC.Country.Current, so their values reach the XML only through
 * CustomerSettings.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Midarel.SFC.Manager;

namespace Midarel.SFC.Entity
{
    /// <summary>
    /// プロジェクト設定
    /// </summary>
    public class ProjectEntity
    {
        /// <summary>
        /// 言語取得又は設定をします。
        /// </summary>
        public string Language { get; set; } = "en";
        /// <summary>
        /// 商品仕向
        /// </summary>
        /// <returns></returns>
        public CountryTypes Country { get; set; }
        /// <summary>
        /// 周波数
        /// </summary>
        /// <returns></returns>
        [XmlIgnore]
        public int Frequency
        {
            get { return this.CurrentCountryCustomer.Frequency; }
            set { this.CurrentCountryCustomer.Frequency = value; }
        }
        /// <summary>
        /// 顧客指定取得、又は設定をします。
        /// </summary>
        /// <returns>顧客指定</returns>
        /// <remarks></remarks>
        [XmlIgnore]
        public string Customer
        {
            get { return this.CurrentCountryCustomer.Customer; }
            set { this.CurrentCountryCustomer.Customer = value; }
        }
        /// <summary>
        /// 商品仕向、顧客指定の設定のリストを取得します。
        /// </summary>
        [XmlArray("Histories")]
        [XmlArrayItem("History", typeof(HistoryEntity))]
        public HistoryCollection HistoryCollection { get; } = new HistoryCollection();
        /// <summary>
        /// 商品仕向、顧客指定の設定のリストを取得します。
        /// </summary>
        [XmlArrayItem("Setting", typeof(CountryCustomerEntity))]
        public List<CountryCustomerEntity> CustomerSettings { get; } = new List<CountryCustomerEntity>();

        /// <summary>
        /// Cache for CurrentCountryCustomer. Once filled, it is kept for the life of the instance,
        /// even if SFC.Country.Current later differs.
        /// </summary>
        private CountryCustomerEntity _currentCountryCustomer;

        /// <summary>
        /// 現在の商品仕向、顧客指定の設定情報を取得します。
        /// </summary>
        [XmlIgnore]
        private CountryCustomerEntity CurrentCountryCustomer
        {
            get
            {
                // Looks up the entry by SFC.Country.Current, not by this object's Country
                // property, and reuses the cached entry if one was already found.
                this._currentCountryCustomer = this._currentCountryCustomer ?? this.CustomerSettings.Find(x => x.Country == SFC.Country.Current);
                if (this._currentCountryCustomer != null)
                {
                    return this._currentCountryCustomer;
                }
                // When no entry exists for the current country, the default customer from the
                // country settings is taken and appended to CustomerSettings. It is then saved
                // with the project, and later reads return this same object.
                CountrySettingManager countrySettingManager = new CountrySettingManager();
                this._currentCountryCustomer = countrySettingManager.GetCountrySetting().DefaultCustomer;
                this.CustomerSettings.Add(this._currentCountryCustomer);
                return this._currentCountryCustomer;
            }
        }
    }
}
