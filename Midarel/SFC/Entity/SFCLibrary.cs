/*
 * Exposes one controller model's settings by combining its CorrespondenceModel with the
 * system-wide BmsEntity. Most properties read the model's DefaultSetting directly. The file
 * extension, template path, address path, indoor model list and indoor maximum fall back to the
 * BmsEntity value when the model leaves them unset. Comma- and semicolon-separated setting strings
 * are split when read, and the two language lists are cached after their first successful split.
 * SystemModelNameCollection picks the SystemModelNameEntity for the current country, and that
 * entity's CorrespondenceModels are queried by system type and number.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.Generic;
using Midarel.SFC.Extensions;

namespace Midarel.SFC.Entity
{
    public class SystemModelDefault
    {
        /// <summary>
        /// Per-model source for identity and DefaultSetting values.
        /// </summary>
        private readonly CorrespondenceModel _model;
        /// <summary>
        /// System-wide source for encoding, network defaults and fallback values.
        /// </summary>
        private readonly Midarel.Entity.BmsEntity _bms;
        /// <summary>
        /// Lazily filled from DefaultSetting.Language. It stays null while that setting is empty.
        /// </summary>
        private List<string> _supportedLanguages = null;
        /// <summary>
        /// Lazily filled from DisplayLanguage. If that is empty, it may hold the same list instance
        /// as the language cache.
        /// </summary>
        private List<string> _supportedDisplayLanguages = null;

        public SystemModelDefault(CorrespondenceModel model, Midarel.Entity.BmsEntity bms)
        {
            this._model = model;
            this._bms = bms;
        }

        public SystemTypes SystemType { get { return this._model.SystemType; } }
        public ServerTypes ServerType { get { return this._model.TargetServerType; } }
        public int ModelNo { get { return this._model.No; } }
        public string ModelName { get { return this._model.ModelName; } }
        public int Update { get { return this._model.Update; } }
        public bool SecretOnly { get { return this._model.SecretOnly; } }
        public string SoftwareVersion { get { return this._model.SoftwareVersion; } }
        public string WebVersion { get { return this._model.WebVersion; } }
        public int DefaultTimeoutFTP { get { return this._model.DefaultTimeoutFTP; } }
        public int DefaultTimeoutTelnet { get { return this._model.DefaultTimeoutTelnet; } }

        public System.Text.Encoding Encoding { get { return this._bms.Encoding; } }
        public string SystemCharset { get { return this._bms.SystemCharset; } }
        /// <summary>
        /// Falls back only when the model value is null. An empty string is returned as is, unlike
        /// the path properties below, which also treat empty as unset.
        /// </summary>
        public string FileExtension { get { return this._model.DefaultSetting.FileExtension ?? this._bms.FileExtension; } }
        public string ExclusionString { get { return this._bms.ExclusionString; } }
        public string TemplateFilePath
        {
            get
            {
                if (!string.IsNullOrEmpty(this._model.DefaultSetting.TemplateFilePath))
                    return this._model.DefaultSetting.TemplateFilePath;
                return this._bms.TemplateFilePath;
            }
        }
        public string AddressFilePath
        {
            get
            {
                if (!string.IsNullOrEmpty(this._model.DefaultSetting.AddressFilePath))
                    return this._model.DefaultSetting.AddressFilePath;
                return this._bms.AddressFilePath;
            }
        }
        public string AddressSheetName { get { return this._model.DefaultSetting.AddressSheetName; } }

        public CountryTypes CountryType { get { return this._bms.CountryType; } }
        public string DefaultIpAddress { get { return this._bms.DefaultIpAddress; } }
        /// <summary>
        /// AsReadOnly wraps the BmsEntity list rather than copying it, so later changes to that
        /// list show through.
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<string> DefaultAddress { get { return this._bms.DefaultAddress.AsReadOnly(); } }
        public string DefaultNetMask { get { return this._bms.DefaultNetMask; } }
        public string DefaultGateway { get { return this._bms.DefaultGateway; } }
        public int DefaultSmtpPort { get { return this._bms.DefaultSmtpPort; } }
        public int DefaultPop3Port { get { return this._bms.DefaultPop3Port; } }

        public System.Collections.ObjectModel.ReadOnlyCollection<UnitTypes> ConnectableOutdoorUnit { get { return this._bms.ConnectableOutdoorUnit.AsReadOnly(); } }
        public System.Collections.ObjectModel.ReadOnlyCollection<ModelTypes> ConnectableIndoorModel
        {
            get
            {
                // An empty model list means the model does not restrict indoor types, so the
                // BmsEntity list applies.
                if (!this._model.DefaultSetting.ConnectableIndoorModel.Any())
                    return this._bms.ConnectableIndoorModel.AsReadOnly();
                return this._model.DefaultSetting.ConnectableIndoorModel.AsReadOnly();
            }
        }
        public bool AllowSettingGraph { get { return this._model.DefaultSetting.AllowSettingGraph; } }
        public bool AllowGroupingPulseChannel { get { return this._model.DefaultSetting.AllowGroupingPulseChannel; } }
        public bool NeedWebReboot { get { return this._model.DefaultSetting.NeedWebReboot; } }
        public bool NeedInitializeDateFormatAndStartWeek { get { return this._model.DefaultSetting.NeedInitializeDateFormatAndStartWeek; } }
        /// <summary>
        /// True only for "Enabled" in any letter case. MailSettingAvailable is true for any
        /// non-empty value.
        /// </summary>
        public bool MailSettingEnabled { get { return string.Equals(this._model.DefaultSetting.MailSetting, "Enabled", StringComparison.InvariantCultureIgnoreCase); } }
        public bool MailSettingAvailable { get { return !string.IsNullOrEmpty(this._model.DefaultSetting.MailSetting); } }
        /// <summary>
        /// Counts non-empty comma-separated entries and needs at least two. For example, "A,B"
        /// gives 2 and returns true, while "A" or "A,," gives 1 and returns false.
        /// </summary>
        public bool IsSupportedMulthSendAuthentication { get { return this._model.DefaultSetting.SupportAuthentication.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Length > 1; } }
        public bool IsSupportedSmtpConnectionSecurity { get { return this._model.DefaultSetting.SupportedSmtpConnectionSecurity; } }

        /// <summary>
        /// True once Language yields at least one non-empty entry.
        /// </summary>
        public bool AllowChangingLanguage { get { return this.SupportedLanguages.Any() == true; } }

        private List<string> SupportedLanguages
        {
            get
            {
                // Returns the cached list after the first non-empty split.
                if (this._supportedLanguages != null)
                    return this._supportedLanguages;

                // An empty setting returns a fresh empty list on each call and caches nothing.
                if (string.IsNullOrEmpty(this._model.DefaultSetting.Language))
                    return new List<string>();

                // For example, "ja,en" becomes ["ja", "en"]. Empty entries from ",," are dropped.
                var l = this._model.DefaultSetting.Language.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                this._supportedLanguages = new List<string>(l);

                return this._supportedLanguages;
            }
        }

        private List<string> SupportedDisplayLanguages
        {
            get
            {
                if (this._supportedDisplayLanguages != null)
                    return this._supportedDisplayLanguages;

                // Without its own setting, the display list reuses the language list. That
                // includes an empty list, which is then cached here.
                if (string.IsNullOrEmpty(this._model.DefaultSetting.DisplayLanguage))
                    this._supportedDisplayLanguages = this.SupportedLanguages;
                else
                {
                    var l = this._model.DefaultSetting.DisplayLanguage.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                    this._supportedDisplayLanguages = new List<string>(l);
                }
                return this._supportedDisplayLanguages;
            }
        }
        public string AdditionalUploadFileExtensions { get { return this._model.DefaultSetting.AdditionalUploadFileExtensions; } }
        public bool AllowSelectingOverwrite { get { return this._model.DefaultSetting.Overwrite; } }
        /// <summary>
        /// True if Convertion has any of the three Source flags set.
        /// </summary>
        public bool AllowConvertionAsSource { get { return (new[] { ConvertionUses.Source, ConvertionUses.Source2, ConvertionUses.Source3 }).Any(x => this._model.DefaultSetting.Convertion.HasFlag(x)); } }
        public bool AllowDualSetPointSchedule { get { return this._model.DefaultSetting.AllowDualSetPointSchedule; } }
        public bool AllowDecimalSeparator { get { return this._model.DefaultSetting.AllowDecimalSeparator; } }
        public bool CorrectSummerTime { get { return this._model.DefaultSetting.CorrectSummerTime; } }
        /// <summary>
        /// Reads the same setting as SupportT2cLink.
        /// </summary>
        public bool AllowExtensionPulseRange { get { return this._model.DefaultSetting.SupportT2cLink; } }

        public int MaxSummerTime { get { return this._model.DefaultSetting.MaxSummerTime; } }

        public bool AllowControlObjectVentilationMode { get { return this._model.DefaultSetting.AllowControlObjectVentilationMode; } }
        public bool AllowControlObjectVentilationCapacity { get { return this._model.DefaultSetting.AllowControlObjectVentilationCapacity; } }
        public bool AllowControlObjectVentilationOperation { get { return this._model.DefaultSetting.AllowControlObjectVentilationOperation; } }

        public string LocalIDMaskPattern { get { return this._model.DefaultSetting.LocalIDMaskPattern; } }
        public string DefaultLocalID { get { return this._model.DefaultSetting.DefaultLocalID; } }
        public int MaximumAllOutdoorCount { get { return this._model.DefaultSetting.MaximumAllOutdoorCount; } }
        /// <summary>
        /// A null model value falls back to the BMS indoor maximum.
        /// </summary>
        public int MaximumAllIndoors { get { return this._model.DefaultSetting.MaximumAllIndoors ?? this._bms.MaximumIndoorCount; } }
        public int MaximumZoneNames { get { return this._model.DefaultSetting.MaximumZoneNames; } }
        public bool TogetherRemoteMonitoring { get { return this._model.DefaultSetting.TogetherRemoteMonitoring; } }

        public bool TogetherRemoteMonitoringType { get { return this._model.DefaultSetting.TogetherRemoteMonitoringType; } }
        public bool DetailSettingMode { get { return this._model.DefaultSetting.DetailSettingMode; } }
        public bool AllowMiddleEastESMA { get { return this._model.DefaultSetting.AllowMiddleEastESMA; } }
        public bool AllowRefrigerantLeakage { get { return this._model.DefaultSetting.AllowRefrigerantLeakage; } }
        public bool AllowSimpleSettingMode { get { return this._model.DefaultSetting.AllowSimpleSettingMode; } }
        public bool HideNumberOfIndoor { get { return this._model.DefaultSetting.HideNumberOfIndoor; } }
        public bool HideNumberOfRelayInterface { get { return this._model.DefaultSetting.HideNumberOfRelayInterface; } }
        public bool HideBackLightSaveCount { get { return this._model.DefaultSetting.HideBackLightSaveCount; } }
        public bool HideCodeFileLanguage { get { return this._model.DefaultSetting.HideCodeFileLanguage; } }
        public bool DisplayGroupNameHeader { get { return this._model.DefaultSetting.DisplayGroupNameHeader; } }
        /// <summary>
        /// True when at least one link setting string is present. GetLantaliaLinkSetting indexes
        /// that list.
        /// </summary>
        public bool LantaliaLinkSettingAvailable { get { return this._model.DefaultSetting.LantaliaLinkSettings.Any(); } }
        public bool DisableCentralAddress { get { return this._model.DefaultSetting.DisableCentralAddress; } }

        /// <summary>個別オブジェクト名の0番目空欄 ReplaceOperationObjectを使用する際に使う機能</summary>
        public int BeginObjectID { get { return this._model.DefaultSetting.BeginObjectID; } }
        /// <summary>イベントトランスを設定するときに最大件数を決める機能</summary>
        public int EventAddress { get { return this._model.DefaultSetting.EventAddress; } }
        /// <summary>イベントトランスを設定するときにイベントトランスを含めての件数を決める機能</summary>
        public int EventTrans { get { return this._model.DefaultSetting.EventTrans; } }
        /// <summary>初期化時の「外部機器送信」の最大数を決める機能</summary>
        public int MaxForeignDevice { get { return this._model.DefaultSetting.MaxForeignDevice; } }
        public int MaxPartnerIpAddress { get { return this._model.DefaultSetting.MaxPartnerIpAddress; } }
        public string UploadableAdditionalFile { get { return this._model.DefaultSetting.UploadableAdditionalFile; } }
        public bool AuthenticationGroupBoxDisabled { get { return this._model.DefaultSetting.AuthenticationGroupBoxDisabled; } }
        /// <summary>グラフ制御(グラフ表示温度範囲設定)</summary>
        public bool HasGraphDisplayTemperature { get { return !string.IsNullOrEmpty(this._model.DefaultSetting.GraphDisplayTemperature); } }
        /// <summary>
        /// Reads field 0 of GraphDisplayTemperature. The four properties read fields 0 to 3, so
        /// "0,40,32,104" gives Celsius 0 to 40 and Fahrenheit 32 to 104. Check
        /// HasGraphDisplayTemperature first, because an empty or short string makes the parse
        /// throw.
        /// </summary>
        public int CelciusGraphDisplayMinimum { get { return this.GetGraphDisplayTemperature(0); } }
        public int CelciusGraphDisplayMaximum { get { return this.GetGraphDisplayTemperature(1); } }
        public int FahrenheitGraphDisplayMinimum { get { return this.GetGraphDisplayTemperature(2); } }
        public int FahrenheitGraphDisplayMaximum { get { return this.GetGraphDisplayTemperature(3); } }
        public bool RequiredCentralAddress { get { return this._model.DefaultSetting.RequiredCentralAddress; } }
        public bool HideLevelSetting { get { return this._model.DefaultSetting.HideLevelSetting; } }
        public bool HideReportSettings { get { return this._model.DefaultSetting.HideReportSettings; } }
        public bool AllowPeakcutSettings { get { return this._model.DefaultSetting.AllowPeakcutSettings; } }
        public bool SupportT2cLink { get { return this._model.DefaultSetting.SupportT2cLink; } }
        public bool AllowConnectedDeviceList { get { return this._model.DefaultSetting.AllowConnectedDeviceList; } }
        public bool AllowCentralID { get { return this._model.DefaultSetting.AllowCentralID; } }
        public bool AllowControlObjectExtension { get { return this._model.DefaultSetting.AllowControlObjectExtension; } }
        public bool AllowNewSettingFileFormat { get { return this._model.DefaultSetting.AllowNewSettingFileFormat; } }
        /// <summary>禁止リクエスト関連の「要求動作」「機能ストップ（NG）」「リクエスト（NG）」等の機能の有無</summary>
        public bool AllowProhibitRequest { get { return this._model.DefaultSetting.AllowProhibitRequest; } }
        /// <summary>新BNIFフラグ</summary>
        public bool AllowNewBoradBNIF { get { return this._model.DefaultSetting.AllowNewBoradBNIF; } }
        /// <summary>標準表示BACnetツール項目表示線表示フラグ</summary>
        public bool EnableBACnetToolMenuForNormalMode { get { return this._model.DefaultSetting.EnableBACnetToolMenuForNormalMode; } }
        public bool AllowWhohasServiceEnabled { get { return this._model.DefaultSetting.AllowWhohasServiceEnabled; } }
        /// <summary>USBログ機能</summary>
        public bool AllowUsbOutput { get { return this._model.DefaultSetting.AllowUsbOutput; } }
        /// <summary>他系統の室内機を登録可能か</summary>
        public bool AllowOtherLineIndoorFamily { get { return this._model.DefaultSetting.AllowOtherLineIndoorFamily; } }
        /// <summary>SC、CL設定グリッドの「連系除霜」の有無</summary>
        public bool AllowDisplayOfSettingGridConnectedDefrost { get { return this._model.DefaultSetting.AllowDisplayOfSettingGridConnectedDefrost; } }
        /// <summary>目標需要値（グラフ、CSV、瞬時値）機能があるか</summary>
        public bool AllowDetailedDemandValue { get { return this._model.DefaultSetting.AllowDetailedDemandValue; } }
        /// <summary>(最大3個)二次冷温水温度設定の有無を切り替え</summary>
        public bool AllowDualSetpointSetting { get { return this._model.DefaultSetting.AllowDualSetpointSetting; } }
        /// <summary>デバイスオブジェクト名取得・設定機能搭載の有無を切り替えられる</summary>
        public bool AllowDeviceObjectNameSetting { get { return this._model.DefaultSetting.AllowDeviceObjectNameSetting; } }
        /// <summary>エネルギーモニタユニットグラフ(拡張表示)機能があるか</summary>
        public bool AllowEnergymonitorUnitgraphExtendDisplaySetting { get { return this._model.DefaultSetting.AllowEnergymonitorUnitgraphExtendDisplaySetting; } }
        /// <summary>初期化を押したときにLayoutファイルを削除させるか否か</summary>
        public bool ShouldDeleteLayoutFile { get { return this._model.DefaultSetting.ShouldDeleteLayoutFile; } }
        /// <summary>初期化を押したときにTrendファイルを削除させるか否か</summary>
        public bool ShouldDeleteTrendFile { get { return this._model.DefaultSetting.ShouldDeleteTrendFile; } }
        /// <summary>トレンドグラフ機能の有無</summary>
        public bool TrendFileEnabled { get { return this._model.DefaultSetting.TrendFileEnabled; } }
        /// <summary>BACnetメニュー項目の有効/無効の切り替え</summary>
        public bool BACnetToolStripMenuEnabled { get { return this._model.DefaultSetting.BACnetToolStripMenuEnabled; } }
        /// <summary>レイアウトファイルの有無</summary>
        public bool LayoutFileEnabled { get { return this._model.DefaultSetting.LayoutFileEnabled; } }
        /// <summary>座標ファイルの有無</summary>
        public bool PositionFileEnabled { get { return this._model.DefaultSetting.PositionFileEnabled; } }
        /// <summary>探索ログ サーバーからログファイル</summary>
        public bool SearchObjectLogDownloadEnabled { get { return this._model.DefaultSetting.SearchObjectLogDownloadEnabled; } }
        /// <summary>削除確認ダイアログの表示切り替え</summary>
        public bool UseWarningDialogDeleteCheckBox { get { return this._model.DefaultSetting.UseWarningDialogDeleteCheckBox; } }
        /// <summary>ファームウェアアップグレード：使用不可</summary>
        public bool UpgradeDisabled { get { return this._model.DefaultSetting.UpgradeDisabled; } }
        /// <summary>リストア：使用不可</summary>
        public bool RestoreDisabled { get { return this._model.DefaultSetting.RestoreDisabled; } }
        public bool DownloadEnabled { get { return this._model.DefaultSetting.DownloadEnabled; } }
        /// <summary>コントローラ内データの初期化 （使用不可）</summary>
        public bool InitializeGroupBoxDisabled { get { return this._model.DefaultSetting.InitializeGroupBoxDisabled; } }
        /// <summary>アイコンファイルの有無</summary>
        public bool IconCheckBoxEnabled { get { return this._model.DefaultSetting.IconCheckBoxEnabled; } }
        /// <summary>IP アドレス等設定を非選択にする</summary>
        public bool IpAddressNetworkBoxDisabled { get { return this._model.DefaultSetting.IpAddressNetworkBoxDisabled; } }
        /// <summary>帳票ファイルを使用しない</summary>
        public bool ReportFileDisabled { get { return this._model.DefaultSetting.ReportFileDisabled; } }
        /// <summary>CE,RE,NEのコントラーにおいて、TCLinkチェックボックスを表示させて管理対象室内機のパラメータファイルのアップロードを可能にする</summary>
        public bool UploadLantaliaLinkParameterFile { get { return this._model.DefaultSetting.UploadLantaliaLinkParameterFile; } }
        public bool AllowUpgradeOtherPattern { get { return this._model.DefaultSetting.AllowUpgradeOtherPattern; } }
        /// <summary>ログファイル：ログファイル削除</summary>
        public bool DeleteLogFileEnabled { get { return this._model.DefaultSetting.DeleteLogFileEnabled; } }
        /// <summary>OSアップデート結果ファイル：ダウンロード</summary>
        public bool OSUpdateResultFileDownloadEnabled { get { return this._model.DefaultSetting.OSUpdateResultFileDownloadEnabled; } }
        /// <summary>ログファイル：ソフトウエアバージョン全て取得</summary>
        public bool ShowSoftwareVersionEnabled { get { return this._model.DefaultSetting.ShowSoftwareVersionEnabled; } }
        /// <summary>データ管理ツールからのOSアップデート</summary>
        public bool OSUpdateEnabled { get { return this._model.DefaultSetting.OSUpdateEnabled; } }
        /// <summary>データ管理ツール使用の可不可</summary>
        public bool AllowDataManagementTool { get { return this._model.DefaultSetting.AllowDataManagementTool; } }
        /// <summary>過去にアップロードされたことのないSDTファイルのアップロード制限を解除可能であるかのフラグ</summary>
        public bool AllowForceInitialize { get { return this._model.DefaultSetting.AllowForceInitialize; } }

        /// <summary>
        /// These delegate to SystemTypes extension methods, which define each series grouping.
        /// </summary>
        public bool IsCompliantSeries { get { return this.SystemType.IsCompliantSeries(); } }
        public bool IsSmartManagerSeries { get { return this.SystemType.IsSmartManagerSeries(); } }
        public bool IsCompliant { get { return this.SystemType.IsCompliant(); } }
        public bool IsSmartBmsManager { get { return this.SystemType.IsSmartBmsManager(); } }
        public bool IsSeemasSeries { get { return this.SystemType.IsSeemasSeries(); } }
        public bool IsSeemasII { get { return this.SystemType.IsSeemasII(); } }
        public bool IsTouchScreenSeries { get { return this.SystemType.IsTouchScreenSeries(); } }
        public bool Is512TouchScreen { get { return this.SystemType.Is512TouchScreen(); } }
        public bool Is128TouchScreen { get { return this.SystemType.Is128TouchScreen(); } }
        public bool IsBACnet { get { return this.SystemType.IsBACnet(); } }
        /// <summary>
        /// Requires both a BACnet system type and a BNIF server type.
        /// </summary>
        public bool IsBNIF { get { return (this.SystemType.IsBACnet() && this.ServerType.IsBNIF()); } }
        public bool IsBACLocalServer { get { return this.SystemType.IsBACnet() && this.ServerType.IsLocalServer(); } }
        public bool IsRemoteMonitor { get { return this.SystemType.IsRemoteMonitor(); } }
        public bool IsChillerRemote { get { return this.SystemType.IsChillerRemote(); } }
        public bool IsMultiRemote { get { return this.SystemType.IsMultiRemote(); } }
        public bool IsSDCI { get { return this.SystemType.IsSDCI(); } }
        public bool AllowConnectAirToWater { get { return this.ConnectableIndoorModel.Contains(ModelTypes.AirToWaterHeatPump); } }
        /// <summary>
        /// Combines the static North America country check with the model's extension flag.
        /// </summary>
        public bool AllowControlObjectExtensionWithoutNorthAmerica { get { return (!Country.IsNorthAmerica && this._model.DefaultSetting.AllowControlObjectExtension); } }

        /// <summary>
        /// Matching is delegated to LanguageUtility.CompareLanguageCode for each configured code.
        /// An empty language setting always gives false.
        /// </summary>
        public bool IsSupportedLanguage(string languageCode)
        {
            return this.SupportedLanguages.Exists(source => Midarel.SFC.Utilities.LanguageUtility.CompareLanguageCode(source, languageCode));
        }
        /// <summary>
        /// Uses the display list, which mirrors the language list when DisplayLanguage is unset.
        /// </summary>
        public bool IsSupportedDisplayLanguage(string languageCode)
        {
            return this.SupportedDisplayLanguages.Exists(source => Midarel.SFC.Utilities.LanguageUtility.CompareLanguageCode(source, languageCode));
        }
        public bool IsUploadableAdditionalFile(bool isSecretMode)
        {
            // A "SecretOnly" setting, in any letter case, blocks uploads outside secret mode.
            if (string.Equals(this._model.DefaultSetting.UploadableAdditionalFile, "SecretOnly", StringComparison.InvariantCultureIgnoreCase) && !isSecretMode)
                return false;

            // Otherwise uploads are possible whenever extensions are configured.
            return !string.IsNullOrEmpty(this.AdditionalUploadFileExtensions);
        }
        public bool IsAppendableFiles(string targetFilePath)
        {
            // GetExtension includes the dot, for example ".CSV" for "data.CSV".
            var targetExtension = System.IO.Path.GetExtension(targetFilePath);

            return Array.Exists
            (
                Array.ConvertAll(this.AdditionalUploadFileExtensions.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries), ext => ext.Replace("*", "")),
                ext => ext.Equals(targetExtension, StringComparison.InvariantCultureIgnoreCase)
            );
        }
        public bool IsConnectionSSL(ConnectionMethodType connectionMethod)
        {
            // For each enum value, masks the model's SSL flags with it and returns true when the
            // masked bits equal connectionMethod exactly. For example, with UseConnectionSSL = A|B
            // and connectionMethod A, the pass for A yields A and returns true.
            foreach (ConnectionMethodType flag in Enum.GetValues(typeof(ConnectionMethodType)))
            {
                if ((this._model.UseConnectionSSL & flag) == connectionMethod) return true;
            }
            return false;
        }
        public bool IsMultiAddressSearch()
        {
            // Multi-address search is enabled only by "Multi" in any letter case.
            return string.Equals(this._model.DefaultSetting.SupportIpAddressSearch, "Multi", StringComparison.InvariantCultureIgnoreCase);
        }
        public bool IsFullBackupEnabled(bool isSecretMode)
        {
            // Always enables full backup. SecretOnly enables it only when isSecretMode is true,
            // and any other value disables it.
            return this._model.DefaultSetting.FullBackupEnabled == ValidType.Always || (this._model.DefaultSetting.FullBackupEnabled == ValidType.SecretOnly && isSecretMode);
        }
        public bool HasConnectableOutdoorFlags(UnitTypes target)
        {
            foreach (UnitTypes flag in this.ConnectableOutdoorUnit)
            {
                // A match needs every bit of a listed flag in target. For example, list [X] and
                // target X|Y gives true, while target Y alone gives false.
                if ((target & flag) == flag) return true;
            }
            return false;
        }
        public string GetTemplateFullPath()
        {
            // Path.Combine returns TemplateFilePath unchanged when it is rooted. A relative path
            // resolves under the application folder.
            return System.IO.Path.Combine(VALRIVIA.Framework.Util.AppUtils.GetAppPath(), this.TemplateFilePath);
        }
        public string GetAddressFullPath()
        {
            // Resolves the address file the same way as the template path.
            return System.IO.Path.Combine(VALRIVIA.Framework.Util.AppUtils.GetAppPath(), this.AddressFilePath);
        }
        public Midarel.Entity.LantaliaLinkSettingEntity GetLantaliaLinkSetting(GroupSettingType type)
        {
            // The enum value is used as a list index. An index past the end yields null.
            if (this._model.DefaultSetting.LantaliaLinkSettings.Count <= (int)type)
                return null;

            var s = this._model.DefaultSetting.LantaliaLinkSettings[(int)type].Split(',');

            // Exactly nine comma-separated fields are required, otherwise the result is null. A
            // non-numeric field makes int.Parse throw instead.
            if (s.Length != 9)
                return null;

            // The field order is fixed: error count, resend count, prohibited time, four command
            // intervals and a judge time, then the prohibit type as its enum number.
            return new Midarel.Entity.LantaliaLinkSettingEntity
            {
                CommunicationErrorCount = int.Parse(s[0]),
                ResendCount = int.Parse(s[1]),
                TransmissionProhibitedTime = int.Parse(s[2]),
                IndoorCommand1Interval = int.Parse(s[3]),
                IndoorCommand1ContinuousInterval = int.Parse(s[4]),
                IndoorCommand2ContinuousInterval = int.Parse(s[5]),
                OutdoorSendableJudgeTime = int.Parse(s[6]),
                OutdoorCommand1ContinuousInterval = int.Parse(s[7]),
                TransmissionProhibitSetting = (TransmissionProhibitTypes)int.Parse(s[8])
            };
        }
        /// <summary>
        /// An equal update counts as newer. For example, Update 5 with lastest 5 gives true, and
        /// IsLegacyUpdate gives false.
        /// </summary>
        public bool IsNewerUpdate(int lastest) { return this.Update >= lastest; }
        public bool IsLegacyUpdate(int lastest) { return !IsNewerUpdate(lastest); }
        /// <summary>
        /// Seeds a Settings object with the model's system type, server type, model number and
        /// country. Other fields stay at the defaults Settings gives them.
        /// </summary>
        public Midarel.Entity.Settings MakeBaseSettings()
        {
            var setting = new Midarel.Entity.Settings(this.SystemType);

            setting.ServerType = this.ServerType;
            setting.SystemModelNo = this.ModelNo;
            setting.CountryType = this.CountryType;

            return setting;
        }

        /// <summary>
        /// Casts the number straight to ModelTypes, then checks it against the effective indoor
        /// list, including the BMS fallback.
        /// </summary>
        public bool AllowConnectIndoorType(int modelTypeNo) { return AllowConnectIndoorType((ModelTypes)modelTypeNo); }
        public bool AllowConnectIndoorType(ModelTypes modelType) { return this.ConnectableIndoorModel.Contains(modelType); }

        #region PrivateMethod

        /// <summary>
        /// Splits the comma-separated temperature string and parses the field at index. Too few
        /// fields throw rather than returning a default.
        /// </summary>
        private int GetGraphDisplayTemperature(int index) { return int.Parse(this._model.DefaultSetting.GraphDisplayTemperature.Split(',')[index]); }

        #endregion
    }

    /// <summary>
    /// システムモデル情報の一覧を表します。
    /// 設定ファイルSystemModels.xmlからScriptTemplateXmlSerializer.LoadSystemModels()で設定されます。
    /// </summary>
    public class SystemModelNameCollection
    {
        /// <summary>
        /// Returns the first entry for Country.Current, or null when no entry has that country.
        /// </summary>
        public SystemModelNameEntity GetSystemModelNameEntity() => Items.FirstOrDefault(s => s.Country == Country.Current);
        public List<SystemModelNameEntity> Items { get; } = new List<SystemModelNameEntity>();
    }

    /// <summary>
    /// SystemModels.xmlに基づいて、一件ごとの情報を保持するクラスです。
    /// また、クラスが持つプロパティは、xmlの要素（タグ）に対応しており、
    /// 値は、タグの値が設定されます。
    /// </summary>
    public class SystemModelNameEntity
    {
        /// <summary>
        /// Serialized as an XML attribute rather than a child element.
        /// </summary>
        [XmlAttribute]
        public CountryTypes Country { get; set; }

        /// <summary>
        /// Each array item is serialized as a CorrespondenceModel element.
        /// </summary>
        [XmlArrayItem(typeof(CorrespondenceModel))]
        public CorrespondenceModelCollection CorrespondenceModels { get; }

        public SystemModelNameEntity()
        {
            // Starts with country value 0 and an empty model collection, so CorrespondenceModels
            // is never null after construction.
            Country = (CountryTypes)0;
            CorrespondenceModels = new CorrespondenceModelCollection();
        }

        /// <summary>
        /// システムタイプと次元を指定して対応機種モデルを取得します。（除外しないモデル）
        /// </summary>
        public CorrespondenceModel GetCorrespondenceModel(SystemTypes systemType, int no)
        {
            return CorrespondenceModels.GetCorrespondenceModel(systemType, no, false);
        }

        /// <summary>
        /// 指定して対応機種モデルを取得します。（除外するモデル）
        /// </summary>
        public CorrespondenceModel GetCorrespondenceModelWithIgnore(SystemTypes systemType, int no)
        {
            return CorrespondenceModels.GetCorrespondenceModel(systemType, no, true);
        }

        /// <summary>
        /// システムタイプを指定して対応機種モデルのコレクションを取得します。（除外しないモデル）
        /// </summary>
        public CorrespondenceModelCollection GetCorrespondenceModelCollection(SystemTypes systemType, bool isSecret)
        {
            // Passes isSecret through and passes false as the last argument, matching the other
            // lookups that keep excluded models out.
            return CorrespondenceModels.GetCorrespondenceModelCollectionWithSecret(systemType, isSecret, false);
        }

        /// <summary>
        /// システムタイプを指定して対応機種モデルのコレクションを取得します。（除外するモデルを含める）
        /// </summary>
        public CorrespondenceModelCollection GetForceAllCorrespondenceModels(SystemTypes systemType)
        {
            // Passes true, so models the other lookups filter out are included.
            return CorrespondenceModels.GetCorrespondenceModelCollection(systemType, true);
        }

        ///<summary>
        /// システムタイプを指定してデフォルトモデルを取得します。
        ///<para>システムタイプが違っても、モデルが複数の場合は先頭を取得する</para></summary>
        public CorrespondenceModel GetDefaultModel(SystemTypes systemType)
        {
            // Delegates to the collection's default-model lookup with no secret or exclusion
            // argument.
            return CorrespondenceModels.GetDefaultModel(systemType);
        }
    }

    /// <summary>
    /// One supported-function entry per system type. System is an XML attribute, while Name and
    /// SupportFunction serialize as elements by XmlSerializer's default.
    /// </summary>
    public class SystemSettingEntity
    {
        [XmlAttribute]
        public SystemTypes System { get; set; }
        public string Name { get; set; }
        public FunctionTypes SupportFunction { get; set; }
    }
}
