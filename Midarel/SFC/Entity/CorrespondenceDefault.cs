/*
 * Holds the default option values for one supported model, which CorrespondenceModel exposes
 * through its DefaultSetting property. There is no behaviour here, only public read/write
 * properties. XmlSerializer reads and writes each property as a child element named after it, and
 * XmlArrayItem attributes set the names of the list items. A value missing from the XML keeps its
 * initializer: most strings start empty, bools false, ints zero, and MaxSummerTime 180.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Midarel.SFC.Entity
{
    /// <summary>
    /// 共通部分
    /// </summary>
    public class CorrespondenceDefault
    {
        /// <summary>
        /// FileExtension has no initializer, so unlike most string members below it stays null
        /// until it is set.
        /// </summary>
        public string FileExtension { get; set; }

        /// <summary>
        /// Written as a ConnectableIndoorModel element with one Model child per entry. It has no
        /// initializer, so it stays null until assigned or deserialized, unlike
        /// LantaliaLinkSettings.
        /// </summary>
        [XmlArrayItem("Model", typeof(ModelTypes))]
        public List<ModelTypes> ConnectableIndoorModel { get; set; }

        public MenuDisplayType ImportMenuType { get; set; }

        public MenuDisplayType AddressSearchMenuType { get; set; }

        /// <summary>
        /// Starts as an empty list, so readers can enumerate it even before any value is assigned.
        /// Each entry is written as a Setting element.
        /// </summary>
        [XmlArrayItem("Setting", typeof(string))]
        public List<string> LantaliaLinkSettings { get; set; } = new List<string>();

        public bool AllowSettingGraph { get; set; }

        public bool AllowGroupingPulseChannel { get; set; }

        public bool NeedWebReboot { get; set; }

        public bool SupportedSmtpConnectionSecurity { get; set; }

        public bool Overwrite { get; set; }

        public ConvertionUses Convertion { get; set; }

        /// <summary>
        /// SupportIpAddressSearch is a string rather than a flag, and stays empty unless the XML
        /// supplies text.
        /// </summary>
        public string SupportIpAddressSearch { get; set; } = string.Empty;

        public bool AllowDualSetPointSchedule { get; set; }

        public string GraphDisplayTemperature { get; set; } = string.Empty;

        public bool AllowDecimalSeparator { get; set; }

        public bool CorrectSummerTime { get; set; }

        /// <summary>
        /// This is the only non-zero numeric default in the class. The value 180 remains whenever
        /// the XML omits MaxSummerTime.
        /// </summary>
        public int MaxSummerTime { get; set; } = 180;

        public bool AllowControlObjectVentilationMode { get; set; }

        public bool AllowControlObjectVentilationCapacity { get; set; }

        public bool AllowControlObjectVentilationOperation { get; set; }

        /// <summary>制御対象機器に対して想定される制御モデル。</summary>
        public AllowControlModels EnableControlModels { get; set; }

        /// <summary>接続できる室外機上限台数。</summary>
        public int MaximumAllOutdoorCount { get; set; }

        /// <summary>接続できる室内機上限台数。</summary>
        public int? MaximumAllIndoors { get; set; }

        /// <summary>ゾーン名最大登録数。</summary>
        public int MaximumZoneNames { get; set; }

        /// <summary>
        /// 見える化（遠隔監視）を同一構成に対してまとめて設定したいかどうか
        /// </summary>
        public bool TogetherRemoteMonitoring { get; set; }

        /// <summary>
        /// 見える化（遠隔監視）を同一構成に対してまとめて設定したい時の種別
        /// </summary>
        public bool TogetherRemoteMonitoringType { get; set; }

        /// <summary>
        /// LocalIDMaskPattern and DefaultLocalID are stored exactly as given. Nothing in this class
        /// checks one against the other.
        /// </summary>
        public string LocalIDMaskPattern { get; set; } = string.Empty;

        public string DefaultLocalID { get; set; } = string.Empty;

        /// <summary>設定表示モードで詳細モードを使用するか</summary>
        public bool DetailSettingMode { get; set; }

        /// <summary>
        /// ESMAの警戒区域チェックを行うか
        /// </summary>
        public bool AllowMiddleEastESMA { get; set; }

        /// <summary>
        /// 冷媒漏れ検出のための接続室内機台数を取得するかどうか
        /// </summary>
        public bool AllowRefrigerantLeakage { get; set; }

        /// <summary>
        /// シンプル設定表示モードで詳細モードを使用するか
        /// </summary>
        public bool AllowSimpleSettingMode { get; set; }

        public bool HideNumberOfIndoor { get; set; }

        public bool HideNumberOfRelayInterface { get; set; }

        public bool HideBackLightSaveCount { get; set; }

        public bool HideCodeFileLanguage { get; set; }

        public bool DisplayGroupNameHeader { get; set; }

        public bool NeedInitializeDateFormatAndStartWeek { get; set; }

        public bool DisableCentralAddress { get; set; }

        public bool HideLevelSetting { get; set; }

        public bool HideReportSettings { get; set; }

        public bool AllowPeakcutSettings { get; set; }

        public bool SupportT2cLink { get; set; }

        public bool AllowConnectedDeviceList { get; set; }

        /// <summary>
        /// BeginObjectID, EventAddress, EventTrans, MaxForeignDevice and MaxPartnerIpAddress
        /// default to zero. Nothing in this class checks their range.
        /// </summary>
        public int BeginObjectID { get; set; }

        public int EventAddress { get; set; }

        public int EventTrans { get; set; }

        public int MaxForeignDevice { get; set; }

        public int MaxPartnerIpAddress { get; set; }

        /// <summary>
        /// AddressFilePath and AddressSheetName are plain strings. Nothing here checks that the
        /// path exists.
        /// </summary>
        public string AddressFilePath { get; set; } = string.Empty;

        public string AddressSheetName { get; set; } = string.Empty;

        public bool AuthenticationGroupBoxDisabled { get; set; }

        public bool RequiredCentralAddress { get; set; }

        public bool AllowCentralID { get; set; }

        public bool AllowControlObjectExtension { get; set; }

        public bool AllowNewSettingFileFormat { get; set; }

        public bool AllowProhibitRequest { get; set; }

        public bool AllowNewBoradBNIF { get; set; }

        public bool EnableBACnetToolMenuForNormalMode { get; set; }

        public bool AllowWhohasServiceEnabled { get; set; }

        public string TemplateFilePath { get; set; } = string.Empty;

        public bool AllowUsbOutput { get; set; }

        public string Language { get; set; } = string.Empty;

        public string DisplayLanguage { get; set; } = string.Empty;

        public bool AllowOtherLineIndoorFamily { get; set; }

        public string MailSetting { get; set; } = string.Empty;

        public bool AllowDisplayOfSettingGridConnectedDefrost { get; set; }

        public bool AllowDetailedDemandValue { get; set; }

        public string SupportAuthentication { get; set; } = string.Empty;

        public bool AllowDualSetpointSetting { get; set; }

        public bool AllowDeviceObjectNameSetting { get; set; }

        public bool AllowEnergymonitorUnitgraphExtendDisplaySetting { get; set; }

        public bool ShouldDeleteLayoutFile { get; set; }

        public bool ShouldDeleteTrendFile { get; set; }

        public bool TrendFileEnabled { get; set; }

        public bool BACnetToolStripMenuEnabled { get; set; }

        public bool LayoutFileEnabled { get; set; }

        public bool PositionFileEnabled { get; set; }

        public bool SearchObjectLogDownloadEnabled { get; set; }

        public bool UseWarningDialogDeleteCheckBox { get; set; }

        /// <summary>
        /// AdditionalUploadFileExtensions and UploadableAdditionalFile are single strings, not
        /// lists, and this class does not split them into parts.
        /// </summary>
        public string AdditionalUploadFileExtensions { get; set; } = string.Empty;

        public string UploadableAdditionalFile { get; set; } = string.Empty;

        /// <summary>
        /// Unlike the neighbouring switches, FullBackupEnabled is a ValidType enum rather than a
        /// bool. Its default is that enum's zero value, not false.
        /// </summary>
        public ValidType FullBackupEnabled { get; set; }

        public bool UpgradeDisabled { get; set; }

        public bool RestoreDisabled { get; set; }

        public bool DownloadEnabled { get; set; }

        public bool InitializeGroupBoxDisabled { get; set; }

        public bool IconCheckBoxEnabled { get; set; }

        public bool IpAddressNetworkBoxDisabled { get; set; }

        public bool ReportFileDisabled { get; set; }

        public bool UploadLantaliaLinkParameterFile { get; set; }

        public bool AllowUpgradeOtherPattern { get; set; }

        public bool DeleteLogFileEnabled { get; set; }

        public bool OSUpdateResultFileDownloadEnabled { get; set; }

        public bool ShowSoftwareVersionEnabled { get; set; }

        public bool OSUpdateEnabled { get; set; }

        public bool AllowDataManagementTool { get; set; }

        public bool AllowForceInitialize { get; set; }

    }
}
