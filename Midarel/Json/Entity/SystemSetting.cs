using System;
using System.ComponentModel;
using Midarel.Extensions;

namespace Midarel.Json.Entity
{
    /// <summary>
    /// システム設定
    /// </summary>
    public class SystemSetting : ICloneable
    {

        #region プロパティ

        /// <summary>
        /// ビル名称 プロパティ
        /// </summary>
        public string BuildingName { get; set; } = string.Empty;

        /// <summary>
        /// システム名称 プロパティ
        /// </summary>
        [DefaultValue("")]
        public string SystemName { get; set; } = string.Empty;

        /// <summary>
        /// コントローラ番号 プロパティ
        /// </summary>
        [DefaultValue(0)]
        public ControllerNoTypes ControllerNo { get; set; }

        /// <summary>
        /// コントローラID プロパティ
        /// </summary>
        [DefaultValue("")]
        public string ControllerID { get; set; } = string.Empty;

        /// <summary>
        /// サーバ種類 プロパティ
        /// </summary>
        [DefaultValue(Permissions.NotAllowed)]
        public Permissions IntegrationServer { get; set; }

        /// <summary>
        /// 設定情報 プロパティ
        /// </summary>
        public DateTime DailyReport { get; set; } = DateTime.Parse("2000/01/01 00:00");

        /// <summary>
        /// 言語 プロパティ
        /// </summary>
        [DefaultValue("")]
        public string DisplayLanguage { get; set; } = string.Empty;

        /// <summary>
        /// 運用コード言語 プロパティ
        /// </summary>
        [DefaultValue("")]
        public string CodeFileLanguage { get; set; } = string.Empty;

        /// <summary>
        /// ゲートウェイ接続数 プロパティ
        /// </summary>
        [DefaultValue(0)]
        public int GatewayCount { get; set; }

        /// <summary>
        /// ローカルサーバ接続数 プロパティ
        /// </summary>
        [DefaultValue(0)]
        public int LocalServerCount { get; set; }

        /// <summary>
        /// 監視用リモートコンピュータ数 プロパティ
        /// </summary>
        [DefaultValue(0)]
        public int RemoteWatchServerCount { get; set; }

        /// <summary>
        /// 設定情報再起動日時 プロパティ
        /// </summary>
        public DateTime WebRebootTime { get; set; } = DateTime.Parse("2000/01/01 00:00");

        /// <summary>
        /// ローカルID プロパティ
        /// </summary>
        [DefaultValue("")]
        public string LocalID { get; set; } = string.Empty;

        /// <summary>
        /// 連絡先 プロパティ
        /// </summary>
        public string[] Contacts { get; set; } = { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };

        /// <summary>
        /// コントローラ内蔵I/O プロパティ
        /// </summary>
        [DefaultValue(Permissions.NotAllowed)]
        public Permissions ControllerBuiltInIO { get; set; }

        /// <summary>
        /// I/Oキット数 プロパティ
        /// </summary>
        [DefaultValue(0)]
        public int IOKitCount { get; set; } = 0;

        /// <summary>
        /// 室内機台数 プロパティ
        /// </summary>
        [DefaultValue(0)]
        public int IndoorUnitCount { get; set; } = 0;

        /// <summary>
        /// 月報(オプション設定) プロパティ
        /// </summary>
        [DefaultValue(0)]
        public int MonthlyReport { get; set; } = 0;

        /// <summary>
        /// 連動ロック設定 プロパティ
        /// </summary>
        [DefaultValue(CentralizedControlTypes.NotAllowed)]
        public CentralizedControlTypes LinkageLockCentralizedControl { get; set; }

        /// <summary>
        /// 日時表示形式 プロパティ
        /// </summary>
        [DefaultValue(DateTimeFormats.None)]
        public DateTimeFormats DateTimeFormat { get; set; }

        /// <summary>
        /// 週始まり プロパティ
        /// </summary>
        [DefaultValue(FirstDayOfWeeks.None)]
        public FirstDayOfWeeks FirstDayOfWeek { get; set; }

        /// <summary>
        /// スケジュール運転 プロパティ
        /// </summary>
        [DefaultValue(CentralizedControlTypes.NotAllowed)]
        public CentralizedControlTypes ScheduleOperationCentralizedControl { get; set; }

        /// <summary>
        /// スケジュール設定単位 プロパティ
        /// </summary>
        [DefaultValue(ScheduleSettingUnits.Area)]
        public ScheduleSettingUnits ScheduleSettingUnit { get; set; }

        /// <summary>
        /// 簡易設定モード プロパティ
        /// </summary>
        [DefaultValue(Permissions.NotAllowed)]
        public Permissions SimpleSettingMode { get; set; }

        /// <summary>
        /// TCコンのグループ設定 プロパティ
        /// </summary>
        /// <remarks>TCコン128台対応に伴い有効化</remarks>
        [DefaultValue(GroupSettingType.Header)]
        public GroupSettingType TouchController128GroupSetting { get; set; }

        /// <summary>
        /// 電力量のモニタリング プロパティ
        /// </summary>
        [DefaultValue(EnergyMonitorings.Void)]
        public EnergyMonitorings EnergyMonitoring { get; set; }

        /// <summary>
        /// パルス定数 プロパティ
        /// </summary>
        [DefaultValue(Permissions.NotAllowed)]
        public Permissions PulseConstants { get; set; }

        /// <summary>
        /// 区分 プロパティ
        /// </summary>
        [DefaultValue(DivideTypes.IncludingHeater)]
        public DivideTypes DivideType { get; set; }

        /// <summary>
        /// 請求書の金額 プロパティ
        /// </summary>
        [DefaultValue(Permissions.NotAllowed)]
        public Permissions ReportByBill { get; set; }

        /// <summary>
        /// フィルタサインビュー プロパティ
        /// </summary>
        [DefaultValue(Permissions.NotAllowed)]
        public Permissions FilterSignView { get; set; }

        /// <summary>
        /// 全館表示モード プロパティ
        /// </summary>
        [DefaultValue(WholeBuildingDisplayModes.Block)]
        public WholeBuildingDisplayModes WholeBuildingDisplayMode { get; set; }

        /// <summary>
        /// ブロック表示ボタン数 プロパティ
        /// </summary>
        [DefaultValue(0)]
        public int NumberOfBlockDisplayButtons { get; set; }

        /// <summary>
        /// テナント表示ボタン数 プロパティ
        /// </summary>
        [DefaultValue(0)]
        public int NumberOfTenantDisplayButtons { get; set; }

        /// <summary>
        /// エリア表示ボタン数 プロパティ
        /// </summary>
        [DefaultValue(0)]
        public int NumberOfAreaDisplayButtons { get; set; }

        /// <summary>
        /// リモコングループ室内機表示ボタン数 プロパティ
        /// </summary>
        [DefaultValue(0)]
        public int NumberOfRCGroupIndoorDisplayButtons { get; set; }

        /// <summary>
        /// バックライト節約カウント プロパティ
        /// </summary>
        [DefaultValue(0)]
        public int BackLightSaveCount { get; set; }

        /// <summary>
        /// 温度間隔 プロパティ
        /// </summary>
        [DefaultValue(0)]
        public TemperatureIntervals TemperatureInterval { get; set; }

        /// <summary>
        /// 温度単位 プロパティ
        /// </summary>
        [DefaultValue(TemperatureUnits.ExcludingWbcCelsius)]
        public TemperatureUnits TemperatureUnit { get; set; }

        /// <summary>
        /// 温度グラフ表示最小値 プロパティ
        /// </summary>
        [DefaultValue(0)]
        public int TemperatureGraphDisplayMinimum { get; set; }

        /// <summary>
        /// 温度グラフ表示最大値 プロパティ
        /// </summary>
        [DefaultValue(0)]
        public int TemperatureGraphDisplayMaximum { get; set; }

        /// <summary>
        /// 電力量モニタのユニットグラフ拡張表示設定 プロパティ
        /// </summary>
        [DefaultValue(ViewSetting.NotDisplay)]
        public ViewSetting EnergymonitorUnitgraphExtendDisplaySetting { get; set; }

        /// <summary>
        /// 推定EER/COP表示範囲設定 プロパティ
        /// </summary>
        [DefaultValue(DisplayScope.ODU)]
        public DisplayScope EstimatedEerCopDisplayScopeSetting { get; set; }

        /// <summary>
        /// 信号論理 プロパティ
        /// </summary>
        [DefaultValue(Permissions.NotAllowed)]
        public Permissions SignalLogic { get; set; }

        /// <summary>
        /// 火災警報時の処理 プロパティ
        /// </summary>
        [DefaultValue(ProcessFunction.NormalStop)]
        public ProcessFunction ProcessFireAlarm { get; set; }

        /// <summary>
        /// 停電時の処理 プロパティ
        /// </summary>
        [DefaultValue(ProcessFunction.NormalStop)]
        public ProcessFunction ProcessPowerOutage { get; set; }

        /// <summary>
        /// 自家発電時の処理 プロパティ
        /// </summary>
        [DefaultValue(ProcessFunction.NormalStop)]
        public ProcessFunction ProcessPrivatePowerGeneration { get; set; }

        /// <summary>
        /// セキュリティ時の処理 プロパティ
        /// </summary>
        [DefaultValue(ProcessFunction.NormalStop)]
        public ProcessFunction ProcessSecurity { get; set; }

        /// <summary>
        /// 一般時の処理 プロパティ
        /// </summary>
        [DefaultValue(ProcessFunction.NormalStop)]
        public ProcessFunction ProcessGeneral { get; set; }

        /// <summary>
        /// デマンド時の処理 プロパティ
        /// </summary>
        [DefaultValue(ProcessFunction.NormalStop)]
        public ProcessFunction ProcessDemand { get; set; }

        /// <summary>
        /// 火災警報からの復帰方法 プロパティ
        /// </summary>
        [DefaultValue(ReturnMethod.ReturnDirection)]
        public ReturnMethod ReturnMethodFireAlarm { get; set; }

        /// <summary>
        /// 停電からの復帰方法 プロパティ
        /// </summary>
        [DefaultValue(ReturnMethod.ReturnDirection)]
        public ReturnMethod ReturnMethodPowerOutage { get; set; }

        /// <summary>
        /// 優先度配列検出 プロパティ
        /// </summary>
        [DefaultValue(0)]
        public int PriorityArrayDetect { get; set; }

        /// <summary>
        /// イベント優先度 プロパティ
        /// </summary>
        [DefaultValue(0)]
        public int EventPriority { get; set; }

        /// <summary>
        /// PC交互通信 プロパティ
        /// </summary>
        [DefaultValue(Permissions.NotAllowed)]
        public Permissions TogetherSmartManager { get; set; }

        /// <summary>
        /// TCコン交互通信 プロパティ
        /// </summary>
        [DefaultValue(Permissions.NotAllowed)]
        public Permissions TogetherTouchController { get; set; }

        /// <summary>
        /// 遠隔監視装置交互通信 プロパティ
        /// </summary>
        [DefaultValue(Permissions.NotAllowed)]
        public Permissions TogetherRemoteMonitoring { get; set; }

        /// <summary>
        /// 遠隔監視装置交互通信種別 プロパティ
        /// </summary>
        [DefaultValue(TogetherSystemType.None)]
        public TogetherSystemType TogetherRemoteMonitoringType { get; set; }

        /// <summary>
        /// クリエイトスケジュール プロパティ
        /// </summary>
        [DefaultValue(Permissions.NotAllowed)]
        public Permissions AllowedSchedule { get; set; }

        /// <summary>
        /// クリエイトカレンダー プロパティ
        /// </summary>
        [DefaultValue(Permissions.NotAllowed)]
        public Permissions AllowedCalendar { get; set; }

        /// <summary>
        /// トレンドログ読込範囲 プロパティ
        /// </summary>
        [DefaultValue(Permissions.NotAllowed)]
        public Permissions AllowedTrendLogReadRange { get; set; }

        /// <summary>
        /// 積算値のリモート上書き プロパティ
        /// </summary>
        [DefaultValue(Permissions.NotAllowed)]
        public Permissions AllowedAccumulator { get; set; }

        /// <summary>
        /// BACnet値監視（COV） プロパティ
        /// </summary>
        [DefaultValue(Permissions.NotAllowed)]
        public Permissions AllowedSubscribeCOV { get; set; }

        /// <summary>
        /// コマンド不成立通知 プロパティ
        /// </summary>
        [DefaultValue(Permissions.NotAllowed)]
        public Permissions AllowedCommandFailuerNotice { get; set; }

        /// <summary>
        /// デフォルトの現在値 プロパティ
        /// </summary>
        [DefaultValue(false)]
        public bool DefaultPresentValue { get; set; }

        /// <summary>
        /// サマータイム補正 プロパティ
        /// </summary>
        /// <remarks>
        /// 0：補正無し
        /// 1：補正あり（自動）
        /// 3：補正あり（手動）
        /// </remarks>
        [DefaultValue(0)]
        public int CorrectSummerTime { get; set; }

        /// <summary>
        /// サマータイム プロパティ
        /// </summary>
        [DefaultValue(Permissions.NotAllowed)]
        public Permissions AllowedSummerTime { get; set; }

        /// <summary>
        /// グループ（TCSNET20/21）制限解除 プロパティ
        /// </summary>
        [DefaultValue(Permissions.NotAllowed)]
        public Permissions AssignAllFlapInGroup { get; set; }

        /// <summary>
        /// データベースのデータをリセット プロパティ
        /// </summary>
        [DefaultValue(Permissions.NotAllowed)]
        public Permissions MemoryRefresh { get; set; }

        /// <summary>
        /// 冷房/暖房のスイッチモード プロパティ
        /// </summary>
        [DefaultValue(StartModeTypes.Cold)]
        public StartModeTypes SwitchStartMode { get; set; }

        /// <summary>
        /// 集中SCAN時の計算アドレス指定 プロパティ
        /// </summary>
        [DefaultValue(CentralAddressTypes.Unit)]
        public CentralAddressTypes SwitchCentralAddress { get; set; }

        /// <summary>
        /// 接続工事で使用する室内機associations取得コマンド プロパティ
        /// </summary>
        [DefaultValue(IndoorConnectionCommandTypes.Command81)]
        public IndoorConnectionCommandTypes SwitchCommandIndoorConnection { get; set; }

        /// <summary>
        /// 外部出力 プロパティ
        /// </summary>
        [DefaultValue(AllowedOutputTypes.NotAllowed)]
        public AllowedOutputTypes AllowedOutputAlertHistory { get; set; }

        /// <summary>
        /// 風量５速 プロパティ
        /// </summary>
        [DefaultValue(false)]
        public bool EnabledWindVelocity5Speed { get; set; }

        /// <summary>
        /// 詳細設定モード プロパティ
        /// </summary>
        [DefaultValue(SettingModeType.Simple)]
        public SettingModeType DetailSettingMode { get; set; }

        /// <summary>
        /// 接続地域情報プロパティ プロパティ
        /// </summary>
        [DefaultValue(SiteRegionType.Europe)]
        public SiteRegionType ConnectionSiteRegion { get; set; }

        /// <summary>
        /// 既存のクラウド使用状態 プロパティ
        /// </summary>
        [DefaultValue(UsageCloudType.ExistCloud)]
        public UsageCloudType UsageCloud { get; set; }

        /// <summary>
        /// 強制設定スケジュール プロパティ
        /// </summary>
        [DefaultValue(Permissions.NotAllowed)]
        public Permissions AllowedDualSetPointSchedule { get; set; }

        /// <summary>
        /// 小数点／カンマ プロパティ
        /// </summary>
        [DefaultValue(DecimalSeparator.Period)]
        public DecimalSeparator DecimalSeparator { get; set; }

        /// <summary>
        /// 機能／ESMA プロパティ
        /// </summary>
        [DefaultValue(Permissions.NotAllowed)]
        public Permissions AllowedMiddleEastESMA { get; set; }

        /// <summary>
        /// ピークカット（測定条件） プロパティ
        /// </summary>
        [DefaultValue(PeakcutConditionType.None)]
        public PeakcutConditionType PowerPeakcutCondition { get; set; }

        /// <summary>
        /// ピークカット（測定値） プロパティ
        /// </summary>
        [DefaultValue(PowerMeasurementType.None)]
        public PowerMeasurementType PowerPeakcutMeasurement { get; set; }

        /// <summary>
        /// 接続工事画面の接続室内機一覧のディフロスト表示 プロパティ
        /// </summary>
        [DefaultValue(Visibility.Hidden)]
        public Visibility DisplayOfSettingGridConnectedDefrost { get; set; }

        /// <summary>
        /// 冷媒流入検知機能 プロパティ
        /// </summary>
        [DefaultValue(Permissions.NotAllowed)]
        public Permissions AllowedRefrigerantLeakage { get; set; }

        /// <summary>
        /// 演算対象 プロパティ
        /// </summary>
        public MultiTenantUnitChargeType CalcTargetMultiTenantSetting { get; set; }

        /// <summary>
        /// セントラルID プロパティ
        /// </summary>
        [DefaultValue(CentralIDType.None)]
        public CentralIDType CentralID { get; set; }

        /// <summary>
        /// 検針日 プロパティ
        /// </summary>
        public MonthlyMeterReadingCollection MonthlyMeterReadings { get; set; } = default(MonthlyMeterReadingCollection);

        #endregion

        #region 公開メソッド

        /// <summary>
        /// シリアライズを使ったDeepCopy(複製)したオブジェクトを作成する
        /// </summary>
        /// <returns>複製されたオブジェクト</returns>
        public SystemSetting Clone()
        {
            // The copy gets its own Contacts array, which starts with 10 empty entries, and its
            // own MonthlyMeterReadings, which start as null. Writes to the copy's contacts
            // therefore do not show up here. The DailyReport and WebRebootTime values are copied
            // as they are. Their 2000/01/01 initial value is parsed with the current culture, so
            // it only comes into play for an instance that is created fresh.
            return this.CloneableClone<SystemSetting>();
        }

        #endregion

        #region ICloneableメンバ

        /// <summary>
        /// Both Clone entry points share one helper, so callers through ICloneable get the same
        /// deep copy.
        /// </summary>
        object ICloneable.Clone()
        {
            // The result is a SystemSetting boxed as object. Cast it back before use.
            return this.CloneableClone<SystemSetting>();
        }

        #endregion

    }
}
