/*
 * Groups four lists of zone name entries, for floors, tenants, areas and monthly-report tenants,
 * into one object for XML serialization. Each list is written under its own plural wrapper element
 * with singular item elements, and the constructor gives all four an empty list.
 */
using System.Xml.Serialization;

namespace Midarel.Entity
{
    /// <summary>
    /// ゾーン設定
    /// フロア
    /// テナント
    /// エリア
    /// のゾーン名を保有します。
    /// </summary>
    public class ZoneNameSetting
    {
        private ZoneNameCollection _floorNames;
        private ZoneNameCollection _tenantNames;
        private ZoneNameCollection _areaNames;
        /// <summary>
        /// Backs MonthlyReportTenants, so it is written as MonthlyReportTenants holding
        /// MonthlyReportTenant elements.
        /// </summary>
        private ZoneNameCollection _monthlyReportTenantSettings;

        /// <summary>
        /// フロア名の配列を取得または設定します。
        /// </summary>
        [XmlArrayItem("FloorName", typeof(ZoneNameEntity)),
        XmlArray("FloorNames")]
        public ZoneNameCollection FloorNames
        {
            // Written as FloorNames with one FloorName element per entry; TenantNames and
            // AreaNames follow the same shape.
            get { return _floorNames; }
            set { _floorNames = value; }
        }

        /// <summary>
        /// テナント名の配列を取得または設定します。
        /// </summary>
        [XmlArrayItem("TenantName", typeof(ZoneNameEntity)),
        XmlArray("TenantNames")]
        public ZoneNameCollection TenantNames
        {
            get { return _tenantNames; }
            set { _tenantNames = value; }
        }

        /// <summary>
        /// エリア名の配列を取得または設定します。
        /// </summary>
        [XmlArrayItem("AreaName", typeof(ZoneNameEntity)),
        XmlArray("AreaNames")]
        public ZoneNameCollection AreaNames
        {
            get { return _areaNames; }
            set { _areaNames = value; }
        }

        [XmlArrayItem("MonthlyReportTenant", typeof(ZoneNameEntity)),
        XmlArray("MonthlyReportTenants")]
        public ZoneNameCollection MonthlyReportTenants
        {
            get { return _monthlyReportTenantSettings; }
            set { _monthlyReportTenantSettings = value; }
        }



        /// <summary>
        /// Empty lists here keep the four properties non-null until a setter replaces them.
        /// </summary>
        public ZoneNameSetting()
        {
            _floorNames = new ZoneNameCollection();
            _tenantNames = new ZoneNameCollection();
            _areaNames = new ZoneNameCollection();
            _monthlyReportTenantSettings = new ZoneNameCollection();
        }
    }

}
