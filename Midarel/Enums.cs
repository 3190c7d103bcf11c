 #pragma warning disable 1591
namespace Midarel {

	/// <summary>
	/// No member is 0, so default(DxfFormats) is not a named value. The two members are distinct
	/// bits, but the type has no Flags attribute.
	/// </summary>
	public enum DxfFormats {
		/// <summary>
		/// 既定の大きさまで
		/// </summary>
		DefaultLimit = 512,
		/// <summary>
		/// Version 14 以降の形式にする
		/// </summary>
		Version14 = 1024,
	}
	/// <summary>
	/// All is Piping | Wiring (1 | 2 = 3). A new line type needs its own bit, and All must be
	/// widened to include it.
	/// </summary>
	[System.Flags]
	public enum OutputLineTypes {
		None = 0,
		Piping = 1,
		Wiring = 2,
		All = 3,
	}

	/// <summary>
	/// NotDisplay is 0 and so the default. ViewSetting and Visibility use the same 0 = hidden, 1 =
	/// shown order, so a cast between the three keeps the meaning.
	/// </summary>
	public enum ListDisplays {
		/// <summary>
		/// 表示しない
		/// </summary>
		NotDisplay,
		/// <summary>
		/// 表示する
		/// </summary>
		Display,
	}

	/// <summary>
	/// Negative is 0, so an unset logic reads as negative.
	/// </summary>
	public enum SignalLogics {
		/// <summary>
		/// 負論理
		/// </summary>
		Negative,
		/// <summary>
		/// 正論理
		/// </summary>
		Positive,
	}

	public enum Visibility {
		/// <summary>
		/// 表示しない
		/// </summary>
		Hidden = 0,

		/// <summary>
		/// 表示する
		/// </summary>
		Visible = 1
	}

	/// <summary>
	/// Each unit type is one bit, so a set of types is held as an OR, e.g. SMMS | SHRM = 6.
	/// CapacityRank is the highest bit used (32768); a new member takes the next power of two,
	/// 65536.
	/// </summary>
	[System.Flags]
	public enum UnitTypes : long {
       None = 0,
       MiniSMMS = 1,
       SMMS = 2,
       SHRM = 4,
       DI_SDI = 8,
       SMMSI = 16,
       SingleAce = 32,
       Ice = 64,
       Update = 128,
       Other = 256,
       SHRMI = 512,
       SMMSE = 1024,
       SHRME = 2048,
       MiniSMMSE = 4096,
       SMMS7 = 8192,
       SMMSU = 16384,
       CapacityRank = 32768,
       SBM = 65536,

       // 基底型は long。17～30 ビットは室外機機種 No（int）にもなる系統、32 ビット以上は能力の区分フラグに使う。
       // 31 ビットは Midarel.Json.UnitTypes.Fresh が使うので空けておく。

       /// <summary>マルチ</summary>
       MULTI = 1 << 17,

       /// <summary>PURY ST</summary>
       PURY_ST = 1 << 18,

       /// <summary>PURY SGD</summary>
       PURY_SGD = 1 << 19,

       /// <summary>PURY PAC</summary>
       PURY_PAC = 1 << 20,

       /// <summary>外気処理</summary>
       FRESH_TANK = 1 << 21,

       /// <summary>CHP 0502</summary>
       CHP_0502 = 1 << 22,

       /// <summary>THC</summary>
       THC = 1 << 23,

       /// <summary>ZRF 系統</summary>
       ZRF系統 = 1 << 24,

       /// <summary>UR 系統</summary>
       UR系統 = 1 << 25,

       /// <summary>ATW 系統</summary>
       ATW系統 = 1 << 26,

       /// <summary>ZMV 系統</summary>
       ZMV系統 = 1 << 27,

       /// <summary>YMM 系統</summary>
       YMM系統 = 1 << 28,

       /// <summary>VRF 単連</summary>
       VRF単連 = 1 << 29,

       /// <summary>ビル用マルチ単連</summary>
       ビル用マルチ単連 = 1 << 30,

       /// <summary>室内機</summary>
       Indoor = 1L << 32,

       /// <summary>室外機</summary>
       Outdoor = 1L << 33,

       /// <summary>空調機器を従えられる汎用機種</summary>
       General = 1L << 34,

       /// <summary>接続禁止</summary>
       Prohibit = 1L << 35,

       /// <summary>住宅用ルームエアコン</summary>
       Residential_RAC = 1L << 36,

       /// <summary>住宅用ルームインデックス</summary>
       Residential_RoomIndex = 1L << 37,

       /// <summary>室内機・室外機のどちらでも</summary>
       Either = Indoor | Outdoor,

       /// <summary>
       /// 外部接続ユニット（能力ファイルの室外機を機種の別なく選ぶときの種別）。0～30 ビットすべての組合せなので、
       /// 機種 No として int に収まり、フラグとしては int に収まるすべての室外機機種を含む。保存値がこの組合せを取ることはない。
       /// </summary>
       ExternalUnit = int.MaxValue
    }

	/// <summary>
	/// サーバー
	/// </summary>
	public enum ServerTypes {

		/// <summary>
		/// 未定義
		/// </summary>
		None = 0,

		/// <summary>
		/// Web SuperVisor
		/// </summary>
		WebServer = 1,

		/// <summary>
		/// WSS-iシリーズ
		/// </summary>
		MasterServer = 2,

		/// <summary>
		/// ゲートウェイ
		/// </summary>
		Gateway = 3,

		/// <summary>
		/// BMS-LSV4E and BMS-STBN05E
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("BMS-LSV4E and BMS-STBN05E")]
		Lsv4e = 4,

		/// <summary>
		/// BMS-LSV6E and BMS-STBN06E
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("BMS-LSV6E and BMS-STBN06E")]
		Lsv6e = 5,

		/// <summary>
		/// BMS-STBN10
		/// </summary>
		Stbn10 = 6,

		/// <summary>
		/// Stbn08e
		/// </summary>
		Stbn08e = 7,

		/// <summary>
		/// Stbn09ul
		/// </summary>
		Stbn09ul = 8,

		/// <summary>
		/// Stbn10e
		/// </summary>
		Stbn10e = 9,

		TouchScreenTypeCT = 10,

		/// <summary>
		/// Stbn10ul
		/// </summary>
		Stbn10ul = 11,

		/// <summary>
		/// BMS-IFBN640TL
		/// </summary>
		Ifbn640tl = 12,

		/// <summary>
		/// 備品（BMS-VALVE-U01など）
		/// </summary>
		ProductGap = 13,

		/// <summary>
		/// BMS-LSV10
		/// </summary>
		Lsv10bn11 = 14,

		Lsv10rm12 = 15,

		/// <summary>
		/// Values run from 0 to 18 without gaps; a new server type takes 19.
		/// </summary>
		TouchScreenTypeCT128 = 16,

		/// <summary>
		/// BMS-IFBN1280U
		/// </summary>
		Ifbn1280U = 17,

		/// <summary>
		/// BMS-IFRM1281U
		/// </summary>
		Ifbn1281U = 18,

		/// <summary>BACnet インターフェース（BNIF）</summary>
		BNIF = 19,

		/// <summary>BACnet インターフェース 2（BNIF2）</summary>
		BNIF2 = 20,

		/// <summary>BACnet インターフェース（Logan）</summary>
		BNIF_Logan = 21,

		/// <summary>ローカルサーバー</summary>
		LocalServer = 22
	}

	/// <summary>
	/// 系統選択
	/// </summary>
	public enum SystemSelection {
		/// <summary>
		/// 未定義
		/// </summary>
		None,

		/// <summary>
		/// ウィザード
		/// </summary>
		Wizaed,

		/// <summary>
		/// 配管接続
		/// </summary>
		Piping,

		/// <summary>
		/// 簡易設定
		/// </summary>
		Quick,

		/// <summary>
		/// 詳細設定
		/// </summary>
		Design
	}

	/// <summary>
	/// ExistCloud is 0 and therefore the default.
	/// </summary>
	public enum UsageCloudType {
		/// <summary>
		/// クラウドから読み込む
		/// </summary>
		ExistCloud,

		/// <summary>
		/// ローカルへ保存した情報を読み込む
		/// </summary>
		OnlyLocal
	}

	/// <summary>
	/// Values are plain codes, not bits. IndoorOutdoor is 4, whereas Indoor | OutdoorDemand is 2 |
	/// 3 = 3, which is OutdoorDemand.
	/// </summary>
	public enum TransmissionProhibitTypes {
		/// <summary>
		/// 制限なし
		/// </summary>
		None = 0,

		/// <summary>
		/// デマンド
		/// </summary>
		Demand = 1,

		/// <summary>
		/// 室内機
		/// </summary>
		Indoor = 2,

		/// <summary>
		/// 室外機デマンド
		/// </summary>
		OutdoorDemand = 3,

		/// <summary>
		/// 室内・室外機
		/// </summary>
		IndoorOutdoor = 4,
	}

	public enum CountryTypes {
		/// <summary>
		/// その他
		/// </summary>
		Other = 0,

		/// <summary>
		/// 日本
		/// </summary>
		Japan = 1,

		/// <summary>
		/// 北米
		/// </summary>
		NorthAmerica = 2,

		/// <summary>
		/// Carrier
		/// </summary>
		Carrier = 3,

		/// <summary>ENLUX</summary>
		ENLUX = 4
	}

	/// <summary>
	/// NotApplicable is 0 and therefore the default.
	/// </summary>
	public enum TallyClassifications {

		NotApplicable = 0,
		Union = 1, // 全館
		Tenant = 2, // テナント
	}

	/// <summary>
	/// 制限要求ボタンの区分
	/// </summary>
	public enum ProhibitRequestTypes {
		None = 0,
		Enable = 1,
		Disable = 2,
		PartiallyDisable = 3,

		/// <summary>一時停止</summary>
		TemporaryShutdown = 4
	}

	/// <summary>
	/// There is no "none" member, so default(LantaliaLinkType) is Legacy.
	/// </summary>
	public enum LantaliaLinkType {
		/// <summary>
		/// Legacy系
		/// </summary>
		Legacy = 0,
		/// <summary>
		/// 標準Link系
		/// </summary>
		Standard = 1
	}

	/// <summary>
	/// Numbers here are one higher than in LantaliaLinkType, because 0 is taken by None: Legacy is 1
	/// here and 0 there, Standard is 2 here and 1 there. A direct cast from LantaliaLinkType turns
	/// Legacy (0) into None.
	/// </summary>
	public enum LantaliaLinkDecisionType {
		None = 0,
		Legacy = 1,
		Standard = 2
	}

	/// <summary>
	/// リモコン
	/// </summary>
	public enum RemoteControlType {
		/// <summary>
		/// 未定義
		/// </summary>
		NoEquipment = 0,
		/// <summary>
		/// Legacy Link
		/// </summary>
		LegacyLink = 1,
		/// <summary>
		/// 標準Link
		/// </summary>
		StandardLink = 2
	}
	/// <summary>
	/// The Value attribute carries the step; the member number does not: ZeroPointFive is 2 while
	/// its step is 0.5. No member is 0, so default(TemperatureIntervals) names no step.
	/// </summary>
	public enum TemperatureIntervals {

		/// <summary>
		/// 1刻み
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(1d)]
		One = 1,

		/// <summary>
		/// 0.5刻み
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(0.5)]
		ZeroPointFive = 2
	}


	/// <summary>
	/// 時刻同期方式
	/// </summary>
	public enum TimeSynchronizationMethod {

		/// <summary>
		/// 内部クロック使用
		/// </summary>
		InternalClock = 0,

		/// <summary>
		/// 外部パルス使用
		/// </summary>
		ExternalPulse,

		/// <summary>自動</summary>
		Automatic = 2
	}
	/// <summary>
	/// Values are implicit, 0 to 4 in declaration order. Reordering or inserting members changes
	/// the number of every member after the change.
	/// </summary>
	public enum Prohibited {
		Fixed,
		DailyReport,
		BackupDB,
		CFRam,
		CopyLogFile

	}


	/// <summary>
	/// 日報区分
	/// </summary>
	public enum ReportType {
		/// <summary>
		/// 使用不可
		/// </summary>
		None = 0,
		/// <summary>
		/// 日報
		/// </summary>
		Daily = 1,
		/// <summary>
		/// 月報
		/// </summary>
		Monthly = 2
	}
	/// <summary>
	/// デバイスインスタンス番号方式
	/// </summary>
	public enum DeviceInstanceNumberTypes {
		/// <summary>
		/// 未使用
		/// </summary>
		None = -1,
		/// <summary>
		/// MACアドレス下位2byte
		/// </summary>
		Low1byte = 0,
		/// <summary>
		/// IPアドレス下位2byte
		/// </summary>
		Low2byte = 1,
		/// <summary>
		/// ユーザー設定
		/// </summary>
		UserSetting = 2
	}
	/// <summary>
	/// プロトコルバージョン選択
	/// </summary>
	public enum ProtocolVersionType {
		/// <summary>
		/// 2012年度版
		/// </summary>
		BACnet2012 = 0,
		/// <summary>
		/// 2004年度版
		/// </summary>
		BACnet2004 = 1
	}

	/// <summary>
	/// COV送信先選択
	/// </summary>
	public enum CovSendAddressTypes {
		/// <summary>
		/// 未定義
		/// </summary>
		None = -1,
		/// <summary>
		/// 同一セグメントブロードキャスト先
		/// </summary>
		SameSegmentBroadcast = 0,
		/// <summary>
		/// 全体ブロードキャスト先
		/// </summary>
		GlobalBroadcast = 1,
		/// <summary>
		/// 同一セグメントユニキャスト先
		/// </summary>
		SameSegmentUnicast = 2,
		/// <summary>
		/// 他セグメントユニキャスト先
		/// </summary>
		OtherSegmentUnicast = 3
	}

	/// <summary>
	/// COV送信有無
	/// </summary>
	public enum CovTransmissionMethodTypes {
		/// <summary>
		/// 未定義
		/// </summary>
		None = -1,
		/// <summary>
		/// 送信しない
		/// </summary>
		NotUse = 0,
		/// <summary>
		/// 送信する
		/// </summary>
		Use = 1
	}

	/// <summary>
	/// 通信モード
	/// </summary>
	public enum TogetherSystemType {

		/// <summary>
		/// なし
		/// </summary>
		None = 0,

		/// <summary>
		/// ｼﾘｰｽﾞIを許可
		/// </summary>
		AllowedOnlySeriesI = 1,

		/// <summary>
		/// 許可
		/// </summary>
		Allowed = 2,

	}

	/// <summary>
	/// Header is 0 and therefore the default.
	/// </summary>
	public enum GroupSettingType {

		/// <summary>
		/// ヘッダ
		/// </summary>
		Header = 0,

		/// <summary>
		/// 従属G内フォロワ
		/// </summary>
		Follower = 1
	}

	/// <summary>
	/// 熱量単位
	/// </summary>
	public enum PowerUnits {
		/// <summary>
		/// 馬力
		/// </summary>
		Horsepower = 0,
		/// <summary>
		/// ＲＴ
		/// </summary>
		Ton = 1
	}

	/// <summary>
	/// Options are bits and may be combined, e.g. Duct | Heater = 5. HasFlag(None) is true for
	/// every value, so test for no option with == None.
	/// </summary>
	[System.Flags]
	public enum ModelOptions {
		None = 0,
		Duct = 1,
		Pmv = 2,
		Heater = 4
	}
	public enum LengthUnits {
		/// <summary>
		/// メートル
		/// </summary>
		Meter = 0,
		/// <summary>
		/// フィート
		/// </summary>
		Feet = 1
	}

	/// <summary>
	/// SecurityLayer and MailServerConnectionSecurity share the numbers 1 and 2 with different
	/// meanings (2 is Tls here and StartTls there), so a cast between them changes the mode.
	/// </summary>
	public enum SecurityLayer {
		/// <summary>
		/// ﾌﾟﾚｰﾝﾃｷｽﾄ（通信暗号化なし）
		/// </summary>
		None = 0,
		/// <summary>
		/// SSL
		/// </summary>
		Ssl = 1,
		/// <summary>
		/// TLSv1
		/// </summary>
		Tls = 2
	}

	/// <summary>
	/// 送信時サーバー認証方法
	/// </summary>
	public enum SendAuthenticationMethod {
		/// <summary>
		/// 認証不要
		/// </summary>
		None = 0,
		/// <summary>
		/// POP before SMTP
		/// </summary>
		PopBeforeSmtp = 1,
		/// <summary>
		/// SMTP認証
		/// </summary>
		SmtpAuthentication = 2
	}
	public enum MailServerConnectionSecurity {
		/// <summary>
		/// なし
		/// </summary>
		None = 0,
		/// <summary>
		/// SSL/TLS
		/// </summary>
		SslOrTls = 1,
		/// <summary>
		/// STARTTLS
		/// </summary>
		StartTls = 2
	}
	public enum PopAuthenticationMethod {
		/// <summary>
		/// なし
		/// </summary>
		None = 0,
		/// <summary>
		/// APOP
		/// </summary>
		Apop = 1
	}

	public enum SmtpAuthenticationMethod {
		/// <summary>
		/// 認証不要
		/// </summary>
		None = 0,
		/// <summary>
		/// 自動
		/// </summary>
		Auto = 1,
		/// <summary>
		/// CRAM-MD5
		/// </summary>
		CramMD5 = 2,
		/// <summary>
		/// GSSAPI
		/// </summary>
		GssApi = 3,
		/// <summary>
		/// LOGIN
		/// </summary>
		Login = 4,
		/// <summary>
		/// NTLM
		/// </summary>
		Ntlm = 5,
		/// <summary>
		/// PLAIN
		/// </summary>
		Plain = 6
	}

	/// <summary>
	/// 並び方向
	/// </summary>
	public enum SortDirection {
		/// <summary>
		/// 昇順
		/// </summary>
		Ascending = 0,
		/// <summary>
		/// 降順
		/// </summary>
		Descending = 1
	}

	/// <summary>
	/// The type has no Flags attribute, but Both = 3 = Left | Right. So (value &amp; Left) != 0
	/// holds for both Left and Both, and likewise for Right.
	/// </summary>
	public enum TrimmingTypes {
		None = 0,
		Left = 1,
		Right = 2,
		Both = 3
	}

	public enum DecimalSeparator {
		Period = 0,
		Comma = 1
	}

	public enum EnergyMonitorings {

		Void = 0,

		VoidWithCapacityDemand = 1,

		VoidWithOperationHours = 2,

		/// <summary>馬力比例で計上</summary>
		HorsePower = 3
	}

	/// <summary>
	/// 機器選定モード
	/// </summary>
	public enum IndoorSelectionMode {

		/// <summary>
		/// 標準
		/// </summary>
		Normal = 0,

		/// <summary>
		/// 全熱交給気側選定の為特別に処理
		/// </summary>
		FAIntake = 1,

		/// <summary>
		/// Dx
		/// </summary>
		DxIF0to10 = 2
	}

	/// <summary>
	/// Each PatternN has the value N; None = 0 means no pattern is chosen.
	/// </summary>
	public enum DateTimeFormats {
		None = 0,
		Pattern1 = 1,
		Pattern2 = 2,
		Pattern3 = 3,
		Pattern4 = 4,
		Pattern5 = 5,
		Pattern6 = 6,
		Pattern7 = 7,
		Pattern8 = 8,
		Pattern9 = 9
	}

	/// <summary>
	/// シーズン開始曜日
	/// </summary>
	public enum FirstDayOfWeeks {

		/// <summary>
		/// 指定なし
		/// </summary>
		None = 0,

		/// <summary>
		/// 日曜日
		/// </summary>
		Sunday = 1,

		/// <summary>
		/// 月曜日
		/// </summary>
		Monday = 2
	}

	/// <summary>
	/// Each level's value equals its level number; an unset value is None.
	/// </summary>
	public enum DemandControlCutOffLevel {

		/// <summary>
		/// デマンド監視対象外（シーズンＯＦＦ含む）
		/// </summary>
		None = 0,

		/// <summary>
		/// レベル１
		/// </summary>
		Level1 = 1,

		/// <summary>
		/// レベル２
		/// </summary>
		Level2 = 2
	}

	/// <summary>
	/// Values equal the kit number; there is no 0 member, so the default is not a named value.
	/// </summary>
	public enum IOKitChannelCountTypes {

		/// <summary>
		/// IOKit1
		/// </summary>
		IOKit1 = 1,

		/// <summary>
		/// IOKit2
		/// </summary>
		IOKit2 = 2
	}

	/// <summary>
	/// 起動モード
	/// </summary>
	public enum StartModeTypes {

		/// <summary>
		/// 通常起動（ｺｰﾙﾄﾞ･ｽﾀｰﾄ）
		/// </summary>
		Cold = 0,

		/// <summary>
		/// ウォーム起動（前回終了地点から継続）
		/// </summary>
		Warm = 1,

		/// <summary>リーダー起動</summary>
		Leader = 2
	}

	/// <summary>
	/// Each member's value equals its number. No member is 0, so default(ControllerNoTypes) names
	/// no controller, and Enum.IsDefined returns false for it.
	/// </summary>
	public enum ControllerNoTypes {

		No1 = 1,

		No2 = 2,

		No3 = 3,

		No4 = 4,

		No5 = 5
	}

	/// <summary>
	/// 制御対象機器
	/// </summary>
	public enum ControlObjects {

		/// <summary>
		/// 運転制御
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BO)]
		Maneuvering = 0,
		/// <summary>
		/// 運転状態把握
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BI)]
		ManeuveringState = 1,
		/// <summary>
		/// 異常状態把握
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BI)]
		Alarm = 2,
		/// <summary>
		/// 運転モード制御
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.MO)]
		Mode = 3,
		/// <summary>
		/// 運転モード把握
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.MI)]
		ModeRefer = 4,
		/// <summary>
		/// 風量切替制御
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.MO)]
		AirCapacity = 5,
		/// <summary>
		/// 風量切替把握
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.MI)]
		AirCapacityRefer = 6,
		/// <summary>
		/// 風向制御
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.MO)]
		AirDirection = 7,
		/// <summary>
		/// 風向把握
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.MI)]
		AirDirectionRefer = 8,
		/// <summary>
		/// 禁止操作設定制御
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.MO)]
		ProhibitedOperation = 9,
		/// <summary>
		/// 禁止操作設定情報収得
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.MI)]
		ProhibitedOperationRefer = 10,
		/// <summary>
		/// フィルターサインリセット
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BO)]
		FilterSignReset = 11,
		/// <summary>
		/// フィルター点灯状態把握
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BI)]
		FilterSign = 12,
		/// <summary>
		/// 設定温度制御
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AO)]
		TemperatureSetting = 13,
		/// <summary>
		/// 設定温度状態把握
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		TemperatureSettingRefer = 14,
		/// <summary>
		/// 吸込み温度計測値把握
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AirTemperature = 15,
		/// <summary>
		/// 本体異常把握DIO
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BI)]
		CommunicationErrorDIO = 16,
		/// <summary>
		/// 夜間低騒音状態把握
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BI)]
		NightLowNoiseRefer = 17,
		/// <summary>
		/// 本体異常把握Object
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BI)]
		CommunicationErrorObject = 18,
		/// <summary>
		/// 換気モード把握
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.MI)]
		VentilationModeRefer = 19,
		/// <summary>
		/// 換気モード制御
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.MO)]
		VentilationMode = 20,
		/// <summary>
		/// 換気風量把握
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.MI)]
		VentilationCapacityRefer = 21,
		/// <summary>
		/// 換気風量制御
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.MO)]
		VentilationCapacity = 22,
		/// <summary>
		/// 換気運転制御の状態把握
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BI)]
		VentilationOperationRefer = 23,
		/// <summary>
		/// 換気運転制御
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BO)]
		VentilationOperation = 24,
		/// <summary>
		/// 設備要求量把握
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.MI)]
		FacilityRequest = 25,
		/// <summary>
		/// 室内ｻｰﾓｽﾀｯﾄｵﾝ（加湿器）把握
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BI)]
		IndoorThermoStatus = 26,
		/// <summary>
		/// 省エネ率設定
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.MO)]
		SaveOperationRate = 27,
		/// <summary>
		/// 省エネ率設定状態把握
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.MI)]
		SaveOperationRateStatus = 28,
		/// <summary>
		/// チェックコード
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.MI)]
		CheckCode = 29,

		/// <summary>
		/// 室内ユニット冷暖房／停止ＯＮ／ＯＦＦ指令
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BO)]
		AtwZoneOnOff,
		/// <summary>
		/// 室内ユニット冷暖房／停止状態
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BI)]
		AtwZoneOnOffStatus,
		/// <summary>
		/// 給湯ユニット給湯／停止ＯＮ／ＯＦＦ指令
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BO)]
		AtwHotWaterOnOff,
		/// <summary>
		/// 給湯ユニット給湯／停止状態
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BI)]
		AtwHotWaterOnOffStatus,
		/// <summary>
		/// 冷暖房１設定温度
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AO)]
		AtwZone1TempSetting,
		/// <summary>
		/// 冷暖房１設定温度状態
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AtwZone1TempSettingStatus,
		/// <summary>
		/// 冷暖房２設定温度
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AO)]
		AtwZone2TempSetting,
		/// <summary>
		/// 冷暖房２設定温度状態
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AtwZone2TempSettingStatus,
		/// <summary>
		/// 給湯設定温度
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AO)]
		AtwHotWaterTempSetting,
		/// <summary>
		/// 給湯設定温度状態
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AtwHotWaterTempSettingStatus,
		/// <summary>
		/// 冷暖房１制御温度計測値
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AtwZone1ControlTemp,
		/// <summary>
		/// 冷暖房２制御温度計測値
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AtwZone2ControlTemp,
		/// <summary>
		/// 給湯制御温度計測値
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AtwHotWaterControlTemp,
		/// <summary>
		/// 曜日／時刻ｽｹｼﾞｭｰﾙによる自動運転設定
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BO)]
		AtwAutoTemp,
		/// <summary>
		/// 曜日／時刻ｽｹｼﾞｭｰﾙによる自動運転設定状態
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BI)]
		AtwAutoTempStatus,
		/// <summary>
		/// ナイトセットバック制御設定
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BO)]
		AtwNightSetback,
		/// <summary>
		/// ナイトセットバック制御設定状態
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BI)]
		AtwNightSetbackStatus,
		/// <summary>
		/// 凍結防止制御設定
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BO)]
		AtwFrostProtection,
		/// <summary>
		/// 凍結防止制御設定状態
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BI)]
		AtwFrostProtectionStatus,
		/// <summary>
		/// 消毒制御設定
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BO)]
		AtwAntiBacteria,
		/// <summary>
		/// 消毒制御設定状態
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BI)]
		AtwAntiBacteriaStatus,

		/// <summary>
		/// 通知コード１
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.MI)]
		NoticeCode1,
		/// <summary>
		/// 通知コード２
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.MI)]
		NoticeCode2,
		/// <summary>
		/// 通知コード３
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.MI)]
		NoticeCode3,
		/// <summary>
		/// 通知コード４
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.MI)]
		NoticeCode4,
		/// <summary>
		/// 通知コード５
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.MI)]
		NoticeCode5,
		/// <summary>
		/// RACﾋﾟｭｱﾌｨﾙﾀ状態
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BI)]
		RacPureFilterStatus,
		/// <summary>
		/// RAC室内機ハイパワー制御
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BO)]
		RacHiPower,
		/// <summary>
		/// RAC室内機ﾊｲﾊﾟﾜｰ状態
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BI)]
		RacHiPowerStatus,
		/// <summary>
		/// RAC室内機ECO制御
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BO)]
		RacEco,
		/// <summary>
		/// RAC室内機ECO状態
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BI)]
		RacEcoStatus,
		/// <summary>
		/// RAC室内機静音（FCU）制御
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BO)]
		RacQuietFcu,
		/// <summary>
		/// RAC室内機静音（FCU）状態
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BI)]
		RacQuietFcuStatus,
		/// <summary>
		/// RAC静音（CDU）制御
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BO)]
		RacSilenceCdu,
		/// <summary>
		/// RAC静音（CDU）状態
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BI)]
		RacSilenceCduStatus,
		/// <summary>
		/// 冷房自動設定温度制御
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AO)]
		AutoCoolSetpointControl,
		/// <summary>
		/// 冷房自動設定温度
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AutoCoolSetpoint,
		/// <summary>
		/// 暖房自動設定温度制御
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AO)]
		AutoHeatSetpointControl,
		/// <summary>
		/// 暖房自動設定温度
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AutoHeatSetpoint,

		/// <summary>アナログ入力 1</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AnalogInput1 = 69,

		/// <summary>アナログ入力 2</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AnalogInput2 = 70,

		/// <summary>アナログ入力 3</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AnalogInput3 = 71,

		/// <summary>アナログ入力 4</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AnalogInput4 = 72,

		/// <summary>アナログ入力 5</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AnalogInput5 = 73,

		/// <summary>アナログ入力 12</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AnalogInput12 = 74,

		/// <summary>アナログ入力 13</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AnalogInput13 = 75,

		/// <summary>アナログ入力 14</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AnalogInput14 = 76,

		/// <summary>アナログ入力 15</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AnalogInput15 = 77,

		/// <summary>アナログ入力 16</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AnalogInput16 = 78,

		/// <summary>アナログ入力 17</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AnalogInput17 = 79,

		/// <summary>アナログ入力 22</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AnalogInput22 = 80,

		/// <summary>アナログ入力 23</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AnalogInput23 = 81,

		/// <summary>アナログ入力 24</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AnalogInput24 = 82,

		/// <summary>アナログ入力 25</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AnalogInput25 = 83,

		/// <summary>アナログ入力 26</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AnalogInput26 = 84,

		/// <summary>アナログ入力 27</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AnalogInput27 = 85,

		/// <summary>アナログ入力 28</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AnalogInput28 = 86,

		/// <summary>アナログ入力 29</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AnalogInput29 = 87,

		/// <summary>アナログ入力 1 指令</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AnalogInput1Order = 88,

		/// <summary>アナログ入力 2 指令</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AnalogInput2Order = 89,

		/// <summary>アナログ入力 3 指令</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AnalogInput3Order = 90,

		/// <summary>アナログ入力 4 指令</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AnalogInput4Order = 91,

		/// <summary>アナログ入力 2 出力</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AnalogInput2O = 92,

		/// <summary>アナログ入力 2 出力状態</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AnalogInput2OStatus = 93,

		/// <summary>アナログ入力 集中番号</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AI)]
		AnalogInputCentralizedNumber = 94,

		/// <summary>アナログ出力 I/O</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AO)]
		AnalogOutputIO = 95,

		/// <summary>アナログ出力 センサー</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AO)]
		AnalogOutputSensor = 96,

		/// <summary>アナログ出力 設定温度</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AO)]
		AnalogOutputSetTemp = 97,

		/// <summary>アナログ出力 設定温度状態</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AO)]
		AnalogOutputSetTempStatus = 98,

		/// <summary>アナログ出力 風量</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AO)]
		AnalogOutputSetFanCapacity = 99,

		/// <summary>アナログ出力 風量状態</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AO)]
		AnalogOutputSetFanCapacityStatus = 100,

		/// <summary>アナログ出力 換気温度</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AO)]
		AnalogOutputSetVentilationTemp = 101,

		/// <summary>アナログ出力 換気温度状態</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AO)]
		AnalogOutputSetVentilationTempStatus = 102,

		/// <summary>アナログ出力 換気風量</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AO)]
		AnalogOutputSetVentilationCapacity = 103,

		/// <summary>アナログ出力 換気風量状態</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.AO)]
		AnalogOutputSetVentilationCapacityStatus = 104,

		/// <summary>バイナリ出力 1</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BO)]
		BinaryOutput1 = 105,

		/// <summary>バイナリ出力 2</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BO)]
		BinaryOutput2 = 106,

		/// <summary>バイナリ出力 3</summary>
		[VALRIVIA.Framework.Attribute.Value(ControlObjectTypes.BO)]
		BinaryOutput3 = 107
	}

	/// <summary>
	/// ﾃﾞﾏﾝﾄﾞ制御（空調）における快適度選択
	/// </summary>
	public enum DemandControlComfortType {
		/// <summary>
		/// 通常
		/// </summary>
		Normal = 0,

		/// <summary>
		/// 快適
		/// </summary>
		Comfort = 1
	}

	public enum ModelCapacityType {
		/// <summary>
		/// 標準機種
		/// </summary>
		Standard = 0,
		/// <summary>
		/// 容量追加機種
		/// </summary>
		User = 1,
		/// <summary>
		/// 総合（標準＋容量追－その他）
		/// </summary>
		General = 2,
		/// <summary>
		/// 容量追加機種対応容量
		/// </summary>
		Capacity = 3
	}

	/// <summary>
	/// Values are codes from 0 to 26, not bits; 22 exists only because OperationOutput takes it
	/// implicitly.
	/// </summary>
	public enum IOFunctions {

		None = 0,

		FireAlarm = 1,

		DoorLock = 2,

		FaultSignal = 3,

		PowerMeter = 4,

		Demand = 5,

		ExternalDevice = 6,

		PowerOutage = 7,

		Security = 8,

		PrivatePowerGeneration = 9,

		General = 10,

		DemandControlWarning = 11,

		DemandControlCaution = 12,

		DemandControlCutOff = 13,

		DemandControlLimit = 14,

		PowerMeterForTrade = 15,

		SynchronizingPulse = 16,

		Stoppage = 17,

		Operation = 18,

		DeviceOperationMonitoring = 19,

		DeviceAlarmMonitoring = 20,

		UnitAlarmOutput = 21,

		/// <summary>
		/// OperationOutput has no value of its own, so it takes 22 from UnitAlarmOutput. A member
		/// inserted above it without a value would also take 22 and push OperationOutput to 23, the
		/// same number as SystemAlarmOutput. The compiler accepts duplicate enum values without a
		/// warning, so ToString could then return either name.
		/// </summary>
		OperationOutput,

		SystemAlarmOutput = 23,

		RefrigerantLeakageOutput = 24,

		DeviceOperationOutput = 25,

		DeviceProhibitedHandOutput = 26,

		/// <summary>故障出力</summary>
		MalfunctionOut = 27,

		/// <summary>警報</summary>
		Alert = 28,

		/// <summary>簡易スイッチ</summary>
		SimpleSwitch = 29,

		/// <summary>高機能温度センサー</summary>
		HighClassTempSensor = 30,

		/// <summary>ブースターポンプ出力</summary>
		BoosterPumpOut = 31,

		/// <summary>ジョッキーポンプ出力</summary>
		JockyPumpOut = 32,

		/// <summary>ローテーション切替出力</summary>
		RotationTransferOut = 33,

		/// <summary>給水出力</summary>
		SupplyOut = 34,

		/// <summary>デジタルデマンド 1</summary>
		DigitalDemandScthne1 = 35,

		/// <summary>デジタルデマンド 2</summary>
		DigitalDemandScthne2 = 36,

		/// <summary>デジタルデマンド 3</summary>
		DigitalDemandScthne3 = 37,

		/// <summary>デジタルデマンド 4</summary>
		DigitalDemandScthne4 = 38,

		/// <summary>単一パルスのデマンド制御</summary>
		F_SinglePulseDemandControl = 39,

		/// <summary>複数パルスのデマンド制御</summary>
		F_MultiplePulseDemandControl = 40,

		/// <summary>電力</summary>
		Electric = 41,

		/// <summary>デマンド制御</summary>
		DemandControl = 42,

		/// <summary>DiO 入力</summary>
		DiO_DiO = 43
	}

	public enum CustomTypes {

		None = 0,

		DI = 1,

		SDI = 2
	}

	/// <summary>
	/// Values are single bits (1, 2, 4, 8) although the type has no Flags attribute. A combination
	/// such as Single | Twin is 3, which has no name, so ToString returns "3".
	/// </summary>
	public enum CustomCombinations {

		None = 0,

		Single = 1,

		Twin = 2,

		Triple = 4,

		DoubleTwin = 8
	}

	public enum ObjectTypes {

		File,

		Table
	}

	/// <summary>
	/// 室内機製品分類
	/// </summary>
	public enum ModelTypes {
		/// <summary>
		/// 分類無し
		/// </summary>
		None = 0,
		/// <summary>
		/// 天カセ４方向
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("4-way Air Discharge Cassette")]
		FourWay = 1,
		/// <summary>
		/// 天カセ４方向 小型
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("Compact 4-way Air Discharge Cassette Type")]
		FourWayCompact = 2,
		/// <summary>
		/// 天カセ２方向
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("2-way Air discharge Cassette type")]
		TwoWay = 3,
		/// <summary>
		/// 天カセ１方向
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("1-way Air discharge Cassette type")]
		OneWay = 4,
		/// <summary>
		/// 天井埋込ダクト標準機種
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("Concealed Duct Standard Type")]
		ConcealedDuct = 5,
		/// <summary>
		/// 天井埋込ダクト高静圧機種
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("Concealed Duct High Static Pressure Type")]
		ConcealedDuctHSP = 6,
		/// <summary>
		/// 天井埋込ダクト薄型機種
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("Slim Duct Type")]
		SlimDuct = 7,
		/// <summary>
		/// 壁掛けタイプ
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("Under Ceiling Type")]
		UnderCeiling = 8,
		/// <summary>
		/// 壁掛けタイプ（１Ｆ）
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("High Wall Type (1series)")]
		HighWall1 = 9,
		/// <summary>
		/// 壁掛けタイプ（２Ｆ）
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("High Wall Type (2series)")]
		HighWall2 = 10,
		/// <summary>
		/// 床置きタイプ（カウンター内）
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("Floor Standing Cabinet Type")]
		FSCabinet = 11,
		/// <summary>
		/// 床置きタイプ（埋込）（機器内置）
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("Floor Standing Concealed Type")]
		FSConcealed = 12,
		/// <summary>
		/// 床置きタイプ
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("Floor Standing Type")]
		FloorStanding = 13,
		/// <summary>
		/// 全熱交給気側
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("Fresh Air Intake Indoor Unit")]
		FAIntake = 14,
		/// <summary>
		/// 天カセ１方向 小型
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("天カセ1方向 小型")]
		OneWayCompact = 15,
		/// <summary>
		/// 床置大容量直吹
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("床置大容量直吹")]
		FSDirect = 16,
		/// <summary>
		/// 床置大容量ダクト
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("床置大容量ダクト")]
		FSDuct = 17,
		/// <summary>
		/// This member and the other undocumented ones carry their text only in the Value
		/// attribute.
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("厨房用天吊")]
		UCKitchen = 18,
		[VALRIVIA.Framework.Attribute.Value("設備用パッケージ")]
		EquipmentPackage = 19,
		/// <summary>
		/// 汎用機器
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("汎用機器")]
		GeneralPurpose = 20,
		/// <summary>
		/// 全熱交換ユニット　単体系統または全熱交系統用全熱交換器
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("全熱交換機")]
		HeatExchange = 21,
		/// <summary>
		/// ホテルカスタム
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("ホテルカスタム")]
		HotelCustom = 22,
		/// <summary>
		/// 壁掛けタイプ（３Ｆ）
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("High Wall Type (3series)")]
		HighWall3 = 23,
		/// <summary>
		/// 全熱交換ユニット　ＤＦ専用
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("直膨コイル付全熱交換ユニット")]
		DirectExpansion = 24,
		[VALRIVIA.Framework.Attribute.Value("コンソールタイプ")]
		ConsoleType = 25,
		/// <summary>
		/// デジタルI/Oインターフェースユニット　BMS-IFMBDIOB18AU
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("デジタルIOインターフェース")]
		DigitalIO = 26,
		[VALRIVIA.Framework.Attribute.Value("Hot Water Module")]
		HotWaterModule = 27,
		[VALRIVIA.Framework.Attribute.Value("Vertical Duct")]
		VerticalDuct = 28,
		[VALRIVIA.Framework.Attribute.Value("Dx-Interface RA control type")]
		DxIFRA = 29,
		/// <summary>
		/// IndoorSelectionMode also has DxIF0to10 and FAIntake, as 2 and 1; here they are 30 and
		/// 14, so a cast between the two enums does not keep the model.
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("Dx-Interface 0-10V type")]
		DxIF0to10 = 30,
		[VALRIVIA.Framework.Attribute.Value("Vertical Air Handling Unit")]
		VerticalAHU = 31,
		[VALRIVIA.Framework.Attribute.Value("ERV Control Interface")]
		ErvControlIF = 32,
		[VALRIVIA.Framework.Attribute.Value("Super Slim Duct Type")]
		SuperSlimDuct = 33,
		/// <summary>
		/// ルーフトップ
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("Rooftop")]
		Rooftop = 34,
		/// <summary>
		/// Air to Water Heat Pump 
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("Air To Water Heat Pump")]
		AirToWaterHeatPump = 35,
		/// <summary>
		/// Ac-Interface (RAC)
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("RAC Interface")]
		RAC = 36,
		[VALRIVIA.Framework.Attribute.Value("Dx-Interface TF type")]
		DxIfTF = 37,
		[VALRIVIA.Framework.Attribute.Value("Dx-Interface")]
		DxInterface = 38,
		/// <summary>
		/// UnitTypes also has a CapacityRank, but there it is the bit 32768; the two numbers are
		/// unrelated.
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("CapacityRank")]
		CapacityRank = 39,
		[VALRIVIA.Framework.Attribute.Value("Outdoor Capacity")]
		OutdoorCapacity = 40,
		[VALRIVIA.Framework.Attribute.Value("RAC Interface (RAC)")]
		RAC_Rac = 41,
		/// <summary>
		/// Values run from 0 to 42 without gaps; a new model added here takes 43.
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("VRF Device")]
		VRF_Device = 42,

		/// <summary>BUS</summary>
		BUS = 43,

		/// <summary>天カセ 4 方向 M</summary>
		CASSETTE_4WAY_M = 44,

		/// <summary>ルームエアコン（共通）</summary>
		CommonRAC = 45,

		/// <summary>ルームエアコン（住宅用）</summary>
		ResidentialRAC = 46,

		/// <summary>DE コイルアダプタ</summary>
		DE_Coil_Adapter = 47,

		/// <summary>直膨コイル DDC</summary>
		DXCoilDDC = 48,

		/// <summary>ダンパー</summary>
		Damper = 49,

		/// <summary>設備機器</summary>
		Facility = 50,

		/// <summary>汎用（外部）</summary>
		GenericExternal = 51,

		/// <summary>汎用（消費電力）</summary>
		GenericPowerConsumption = 52,

		/// <summary>汎用ユニット 1</summary>
		GenericUnit1 = 53,

		/// <summary>汎用ユニット 3</summary>
		GenericUnit3 = 54,

		/// <summary>汎用ユニット 6</summary>
		GenericUnit6 = 55,

		/// <summary>汎用ユニット 7</summary>
		GenericUnit7 = 56,

		/// <summary>汎用ユニット 8</summary>
		GenericUnit8 = 57,

		/// <summary>汎用ユニット 9</summary>
		GenericUnit9 = 58,

		/// <summary>汎用ユニット 10</summary>
		GenericUnit10 = 59,

		/// <summary>汎用ユニット 11</summary>
		GenericUnit11 = 60,

		/// <summary>汎用インターフェース</summary>
		Generic_Interface = 61,

		/// <summary>汎用ゾーン制御</summary>
		Generic_ZoneControl = 62,

		/// <summary>高静圧壁掛</summary>
		Hi_SP_WALL = 63,

		/// <summary>室内機</summary>
		Indoor = 64,

		/// <summary>室内機 PCR/バイオ</summary>
		IndoorPCRBio = 65,

		/// <summary>旧温水</summary>
		LegacyHotWater = 66,

		/// <summary>外気処理 内部風量 2</summary>
		OA_PROCESSING_INNER_AIRFLOW_2 = 67,

		/// <summary>外気処理 内部風量 3</summary>
		OA_PROCESSING_INNER_AIRFLOW_3 = 68,

		/// <summary>外気処理 内部風量 4</summary>
		OA_PROCESSING_INNER_AIRFLOW_4 = 69,

		/// <summary>外気処理 外部風量 2</summary>
		OA_PROCESSING_OUTER_AIRFLOW_2 = 70,

		/// <summary>外気処理 業務用特殊</summary>
		OA_PROCESSING_SPECIAL_COMMERCIAL = 71,

		/// <summary>PURF010 Zubadan3</summary>
		PURF010Zubadan3 = 72,

		/// <summary>PUXF010 Zubadan3</summary>
		PUXF010Zubadan3 = 73,

		/// <summary>パッケージ</summary>
		Package = 74,

		/// <summary>処理ユニット</summary>
		ProcessingUnit = 75,

		/// <summary>RXYK</summary>
		RXYK = 76
	}

	/// <summary>
	/// Charge is 0, so an unset value means charging applies; None (1) has to be set explicitly.
	/// </summary>
	public enum MultiTenantUnitChargeType {

		/// <summary>
		/// 課金発生
		/// </summary>
		Charge = 0,

		/// <summary>
		/// 課金無し
		/// </summary>
		None = 1
	}

	/// <summary>
	/// Void is 0 and therefore the default.
	/// </summary>
	public enum WhohasService {

		Void = 0,

		Valid = 1
	}

	public enum ViewSetting {
		/// <summary>
		/// 表示しない
		/// </summary>
		NotDisplay,

		/// <summary>
		/// 表示する
		/// </summary>
		Display
	}

	/// <summary>
	/// Values equal the number of phases, so 2 is unused; Three is 3.
	/// </summary>
	public enum PhaseSystem {
		None = 0,
		Single = 1,
		Three = 3
	}

	/// <summary>
	/// 建物全体の表示モード
	/// </summary>
	public enum WholeBuildingDisplayModes {
		/// <summary>
		/// ブロック表示
		/// </summary>
		Block = 0,
		/// <summary>
		/// テナント表示
		/// </summary>
		Tenant = 1,

		/// <summary>
		/// 面積率階層ｸﾞﾙｰﾌﾟの表示
		/// </summary>
		Area = 2,

		/// <summary>
		/// 行先毎ｸﾞﾙｰﾌﾟの表示
		/// </summary>
		NumberOfRCGroupIndoor = 3
	}

	/// <summary>
	/// ｽｹｼﾞｭｰﾙ記録の単位
	/// </summary>
	public enum ScheduleSettingUnits {

		/// <summary>
		/// 面積率階層ｸﾞﾙｰﾌﾟ
		/// </summary>
		Area = 0,

		/// <summary>
		/// 行先毎ｸﾞﾙｰﾌﾟ
		/// </summary>
		NumberOfRCGroupIndoor
	}

	/// <summary>
	/// 機器構成表示範囲
	/// </summary>
	public enum DisplayScope {
		/// <summary>
		/// 室外のみ
		/// </summary>
		ODU = 0,
		/// <summary>
		/// 室外・室内まで表示
		/// </summary>
		ODUandIDU = 1
	}

	/// <summary>
	/// 管径の単位
	/// </summary>
	public enum DiameterUnits {
		/// <summary>
		/// mm
		/// </summary>
		Millimeter = 0,
		/// <summary>
		/// inch
		/// </summary>
		Inch = 1
	}

	public enum PowerMeasurementType {

		/// <summary>
		/// なし
		/// </summary>
		None = 0,

		/// <summary>
		/// 電力計
		/// </summary>
		PowerMeter = 1,

		/// <summary>
		/// 概算
		/// </summary>
		EstimationPower = 2
	}

	public enum DivideTypes {
		/// <summary>
		/// ヒーター付き
		/// </summary>
		IncludingHeater = 0,
		/// <summary>
		/// Ｈｐ比例
		/// </summary>
		ProportionalPower = 1,
		/// <summary>
		/// 均等
		/// </summary>
		Equality = 2,
		/// <summary>
		/// ヒーター無し
		/// </summary>
		NotIncludingHeater = 3,

		/// <summary>分割しない</summary>
		None = 4,

		/// <summary>1 台（分割なし）</summary>
		One = 5,

		/// <summary>指定能力で均等</summary>
		SpecifiedCapacityEquality = 6
	}

	/// <summary>
	/// 等式の名称
	/// </summary>
	public enum EquationTypes {

		/// <summary>
		/// 空白
		/// </summary>
		None = 0,

		/// <summary>
		/// 冷房等式
		/// </summary>
		A1 = 1,

		/// <summary>
		/// 冷房熱回収等式
		/// </summary>
		A2 = 2,

		/// <summary>
		/// 冷房冷却等式
		/// </summary>
		A3 = 3,

		/// <summary>
		/// 冷房等式
		/// </summary>
		A4 = 4,

		/// <summary>
		/// 冷房等式
		/// </summary>
		A5 = 5,

		/// <summary>
		/// 暖房等式
		/// </summary>
		B1 = 6,

		/// <summary>
		/// 暖房等式
		/// </summary>
		B2 = 7,

		/// <summary>
		/// 暖房等式
		/// </summary>
		B3 = 8,

		/// <summary>
		/// 暖房等式
		/// </summary>
		B4 = 9,

		/// <summary>
		/// 暖房等式
		/// </summary>
		B5 = 10,

		/// <summary>
		/// 冷房施錠等式
		/// </summary>
		C1 = 11,

		/// <summary>
		/// 冷房熱回収施錠等式
		/// </summary>
		C2 = 12,

		/// <summary>
		/// 冷房冷却施錠等式
		/// </summary>
		C3 = 13,

		/// <summary>
		/// 冷房施錠等式
		/// </summary>
		C4 = 14,

		/// <summary>
		/// 冷房施錠等式
		/// </summary>
		C5 = 15,

		/// <summary>
		/// 暖房施錠等式
		/// </summary>
		D1 = 16,

		/// <summary>
		/// 暖房施錠等式
		/// </summary>
		D2 = 17,

		/// <summary>
		/// 暖房施錠等式
		/// </summary>
		D3 = 18,

		/// <summary>
		/// 暖房施錠等式
		/// </summary>
		D4 = 19,

		/// <summary>
		/// 暖房施錠等式
		/// </summary>
		D5 = 20,

		/// <summary>
		/// ﾀﾝｸ熱等式
		/// </summary>
		E = 21,

		/// <summary>
		/// エラー時のX
		/// </summary>
		X = 22,

		/// <summary>
		/// エラー時のY
		/// </summary>
		Y = 23,

		/// <summary>
		/// エラー時のZ
		/// </summary>
		Z = 24,
	}

	/// <summary>
	/// 重量単位
	/// </summary>
	public enum GravityUnits {
		/// <summary>
		/// ｋｇ単位
		/// </summary>
		Kg = 0,
		/// <summary>
		/// ポンド
		/// </summary>
		Lbs = 1
	}

	/// <summary>
	/// Operations are bits, so several can be requested in one value, e.g. UnZip | Convert = 6. The
	/// value carries no order among them.
	/// </summary>
	[System.Flags]
	public enum FileOperation {
		None = 0,
		/// <summary>圧縮</summary>
		Zip = 1,
		/// <summary>展開</summary>
		UnZip = 2,
		Convert = 4,
		Delete = 8,
		Check = 16,
		Move = 32,
		Rename = 64
	}

	/// <summary>
	/// 温度単位
	/// </summary>
	public enum TemperatureUnits {

		/// <summary>
		/// 摂氏（WBC以外場面で使用）
		/// </summary>
		ExcludingWbcCelsius = 0,
		/// <summary>
		/// 摂氏
		/// </summary>
		Celsius = 1,
		/// <summary>
		/// 華氏
		/// </summary>
		Fahrenheit = 2
	}

	/// <summary>
	/// NormalStop is 0 and therefore the default.
	/// </summary>
	public enum ProcessFunction {
		/// <summary>
		/// 通常停止
		/// </summary>
		NormalStop = 0,
		ProhibitedOperation = 1,
		DisasterStop = 2
	}

	/// <summary>
	/// None is -1, so default(IndoorCountTypes) is Both (0), and an unset field reads as Both
	/// rather than None.
	/// </summary>
	public enum IndoorCountTypes {

		/// <summary>
		/// なし
		/// </summary>
		None = -1,

		/// <summary>
		/// 両方
		/// </summary>
		Both = 0,

		/// <summary>
		/// 親機のみ
		/// </summary>
		ParentOnly = 1
	}

	/// <summary>
	/// 運転方式
	/// </summary>
	public enum Scheduling {

		/// <summary>
		/// 無効
		/// </summary>
		None = -1,

		/// <summary>
		/// 日替わり
		/// </summary>
		Daily = 0,

		/// <summary>
		/// 週単位
		/// </summary>
		Weekly = 1,

		/// <summary>
		/// 月単位
		/// </summary>
		Monthly = 2
	}

	public enum OperatorType {

		/// <summary>
		/// 「かつ」(AND)
		/// </summary>
		And = 0,

		/// <summary>
		/// 「または」(OR)
		/// </summary>
		Or = 1
	}

	/// <summary>
	/// デマンド制御（電力）形態選択
	/// </summary>
	public enum DemandControlPowerControlType {
		/// <summary>
		/// なし
		/// </summary>
		None = 0,
		/// <summary>
		/// 対象時間あり
		/// </summary>
		ValidTime = 1,
		/// <summary>
		/// 対象電力あり
		/// </summary>
		ValidPower = 2,
		/// <summary>
		/// 常時制御
		/// </summary>
		ValidAlways = 3
	}

	/// <summary>
	/// ピークカット（空調）使用条件選択
	/// </summary>
	public enum PeakcutConditionType {
		/// <summary>
		/// 関係なし
		/// </summary>
		None = 0,
		/// <summary>
		/// 電力のしきい値(設定値以上/以下)
		/// </summary>
		ThresholdPower = 1,
		/// <summary>
		/// ﾃﾞﾏﾝﾄﾞと連動
		/// </summary>
		DemandInterlock = 2
	}

	public enum SystemTypes {

		/// <summary>
		/// None is -1 so that TouchScreen, which has no value, starts at 0. The touch screen
		/// members then run 0 to 3 (TouchScreen128 is 3).
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("")]
		None = -1,

		[VALRIVIA.Framework.Attribute.Value("Touch Screen Controller")]
		TouchScreen,

        [VALRIVIA.Framework.Attribute.Value("Touch Screen Controller 0 Series")]
        TouchScreen0Series,

        [VALRIVIA.Framework.Attribute.Value("Touch Screen Controller 1 Series")]
        TouchScreen1Series,

        /// <summary>
		/// 128
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("Touch Screen Controller BMS-CT128x Series")]
		TouchScreen128,

		/// <summary>
		/// Each product family starts on a multiple of ten: touch screen 0–3, Compliant 10–12,
		/// Seemas 13–14, web 20, BACnet 30–35, then 40, 50, 60 and 70. Members without a value
		/// count up from the last explicit one.
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("Compliant Manager")]
		Compliant = 10,

        [VALRIVIA.Framework.Attribute.Value("Compliant Manager 0 Series")]
        Compliant0Series,

        [VALRIVIA.Framework.Attribute.Value("Compliant Manager 1 Series")]
        Compliant1Series,

		/// <summary>
		/// Seemas is fixed at 13, directly after Compliant1Series (12). A new Compliant member
		/// added without a value would also be 13 and silently share Seemas's number.
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("Seemas")]
		Seemas = 13,

		[VALRIVIA.Framework.Attribute.Value("Seemas II")]
		SeemasII,

		[VALRIVIA.Framework.Attribute.Value("Web Based Controller")]
		WebBased = 20,

		/// <summary>
		/// BACnet
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("BACnet")]
		BACnet = 30,

		/// <summary>
		/// BACnetGateway
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("BACnet GW")]
		BACnetGW,

		/// <summary>
		/// BACnet Icont
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("BACnet Icont")]
		BACnetIcont,

		/// <summary>
		/// BACnetAAC
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("BACnet AAC")]
		BACnetAAC,

		/// <summary>
		/// ChillerRemote and MultiRemote continue the BACnet run as 34 and 35. Members added after
		/// them take 36 to 39 before reaching LonWorks at 40.
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("Chiller Remote")]
		ChillerRemote,

		[VALRIVIA.Framework.Attribute.Value("Multi Remote")]
		MultiRemote,

		[VALRIVIA.Framework.Attribute.Value("LonWorks")]
		LonWorks = 40,

		[VALRIVIA.Framework.Attribute.Value("Modbus")]
		Modbus = 50,

		[VALRIVIA.Framework.Attribute.Value("IVuInterface")]
		IVuInterface = 60,

		/// <summary>
		/// WIFiコントロールインターフェクス
		/// </summary>
		[VALRIVIA.Framework.Attribute.Value("WiFi Control Interface")]
		WifiControl = 70,

		/// <summary>
		/// 全システム共通（入力制限値ファイルの一括設定の行）。実在のシステムと重ならない負の値を取る。
		/// </summary>
		Default = -2,

		/// <summary>VdLcc</summary>
		VdLcc = 100,

		/// <summary>VdLcc JG</summary>
		VdLccJg = 101,

		/// <summary>G3</summary>
		G3 = 110,

		/// <summary>G3 Mg</summary>
		G3Mg = 111,

		/// <summary>シングルスプリット</summary>
		SingleSplit = 112,

		/// <summary>マルチスプリット</summary>
		MultiSplit = 113,

		/// <summary>Smart BMS Manager</summary>
		SmartBmsManager = 114,

		/// <summary>LANTALIA（IIS 付き）</summary>
		LANTALIA_WithIIS = 115,

		/// <summary>TS2</summary>
		TS2 = 120,

		/// <summary>BNIF</summary>
		BNIF = 130,

		/// <summary>BNIF2</summary>
		BNIF2 = 131,

		/// <summary>BNIF 小型アダプタ</summary>
		BNIFRMCS = 132,

		/// <summary>一発くん小型アダプタ</summary>
		CCTLRMCSMALL = 141,

		/// <summary>PCR/バイオ</summary>
		BC = 142,

		/// <summary>PCR/バイオ小型アダプタ</summary>
		BCRMCS = 143,

		/// <summary>ファンコイルユニット</summary>
		FCU = 144,

		/// <summary>DiO128</summary>
		DiO = 145,

		/// <summary>冷凍機コントローラ</summary>
		CCR = 146,

		/// <summary>工事店ソフト</summary>
		ManFAS = 150,

		/// <summary>工事店ソフト（アダプタ）</summary>
		AdapterManFAS = 151,

		/// <summary>工事店ソフト（アダプタ 2）</summary>
		AdapterManFAS2 = 152,

		/// <summary>eWebFas</summary>
		eWebFas = 153,

		/// <summary>デマンド制御</summary>
		DemandControl = 154,

		/// <summary>Gms0MA</summary>
		Gms0MA = 155,

		/// <summary>G-SDCI</summary>
		SDCI = 160,

		/// <summary>エコタッチスクリーン（バージョンのキーは AMTC_*）</summary>
		EcoTScr = 180,

		/// <summary>EMT タッチスクリーン（バージョンのキーは AMTC_*）</summary>
		EmtSCT = 181,

		/// <summary>冷凍機（バージョンのキーは SIRM、MACS、SystemManager）</summary>
		Chiller = 182,

		/// <summary>VRF TCP（バージョンのキーは冷凍機と同じ）</summary>
		VrfTcp = 183,

		// 300～: 機器と通信する画面（アップロード、初期化ツール）が分岐に使うシステム（保存値と重ならない番号）
		/// <summary>DIDO（BNIF のときは 2 番目の既定アドレスを使う）</summary>
		DIDO = 300,

		/// <summary>VMS（アドレスは機密モードでだけ変えられる）</summary>
		VMS = 301,

		/// <summary>マルチ VMS（アドレスは機密モードでだけ変えられる）</summary>
		MultiVMS = 302,

		/// <summary>QPIC（アドレスはサーバー設定の 1 台目）</summary>
		QPIC = 303,

		/// <summary>集中コントローラ端子台（アドレスはコントローラ設定）</summary>
		集中コントローラ端子台 = 304,

		/// <summary>集中コントローラ本体（アドレスはコントローラ設定）</summary>
		集中コントローラ本体 = 305,

		/// <summary>0 線精算（アドレスはコンプライアント設定）</summary>
		_0Wire_settlement = 306,

		/// <summary>1 線精算（アドレスはコンプライアント設定）</summary>
		One_wire_settlement = 307,

		/// <summary>2 線精算（アドレスはコンプライアント設定）</summary>
		TwoWire_settlement = 308,

		/// <summary>マルチセットコントローラ（アドレスはコンプライアント設定）</summary>
		MultiSetController = 309,

		/// <summary>AHU コントローラ 365A（初期化ツールで実行できない）</summary>
		AhuController365A = 310,

		/// <summary>AHU コントローラ 365B（初期化ツールで実行できない）</summary>
		AhuController365B = 311,

		/// <summary>AHU コントローラ 365C（初期化ツールで実行できない）</summary>
		AhuController365C = 312,

		// 200～: システム構成定義の画面が分岐に使うシステム（保存値と重ならない番号）
		/// <summary>AE-200A（制御通信と室内機制御のタブを出さないシステム）</summary>
		AE200A = 200,

		/// <summary>AE-200（日本仕向けでは室外機デマンドのタブを出さないシステム）</summary>
		AE_200 = 201,

		/// <summary>B（室外機・室内機・ゾーンのタブを出さないシステム）</summary>
		B = 202,

		/// <summary>B BACnet MS/TP（ゾーン・制御通信・デマンド制御のタブを出さないシステム）</summary>
		B_BACnet_MS_TP = 203,

		/// <summary>B マルチパック（インターフェースのタブを出さないシステム）</summary>
		B_MultiPack = 204,

		/// <summary>ME（室外機デマンドのタブを出さないシステム）</summary>
		ME = 205,

		/// <summary>マルチシンプルシステム（ツリー表示の前にコンプライアント系の入力チェックをする）</summary>
		MultiSimpleSystem = 206,

		/// <summary>ミニシステム（ツリー表示の前にコンプライアント系の入力チェックをする）</summary>
		MiniSystem = 207,

		/// <summary>小形パッケージシステム（ツリー表示の前にコンプライアント系の入力チェックをする）</summary>
		SmallPackageSystem = 208,

		/// <summary>スタンダードシステム（ツリー表示の前にコンプライアント系の入力チェックをする）</summary>
		StandardSystem = 209,

		/// <summary>スタティクールシステム（ツリー表示の前にタッチパネル系の入力チェックをする）</summary>
		StatiCoolSystem = 210,

		/// <summary>大形スタティクールシステム（ツリー表示の前にタッチパネル系の入力チェックをする）</summary>
		LargeStatiCoolSystem = 211,

		/// <summary>PAC システム（ツリー表示の前にチラーリモコン系の入力チェックをする）</summary>
		PACSystem = 212,

		/// <summary>PPD（ピークカット・デマンドのタブを使うシステム）</summary>
		Ppd = 213,

		/// <summary>BR 共通（ピークカット・デマンドのタブを使うシステム）</summary>
		BrCommon = 214,

		/// <summary>MPPD BC アプリ共通（日本仕向けでピークカット・デマンドのタブを使うシステム）</summary>
		MppdBcAppCommon = 215,

		/// <summary>HarmoLink（ピークカット・デマンドのタブを使うシステム）</summary>
		HarmoLink = 216,

		/// <summary>業務用 R2 リンク（ピークカット・デマンドのタブを使うシステム）</summary>
		CommercialR2Link = 217,

		/// <summary>業務用 R3 アダプター（ピークカット・デマンドのタブを使うシステム）</summary>
		CommercialR3Adapter = 218
	}

	/// <summary>
	/// セットモード
	/// </summary>
	public enum SettingModeType {

		/// <summary>
		/// 簡易設定
		/// </summary>
		Simple = 0,

		/// <summary>
		/// 詳細設定
		/// </summary>
		Detail = 1,

		/// <summary>機種ごとの詳細設定</summary>
		EachModel = 2,

		/// <summary>旧 SFC 形式の詳細設定</summary>
		OldSFC = 3
	}

	/// <summary>
	/// 設定方法
	/// </summary>
	public enum SettingMethodType {

		/// <summary>
		/// マニュアル設定
		/// </summary>
		Manual = 0,

		/// <summary>
		/// オート設定
		/// </summary>
		Auto = 1
	}

	/// <summary>
	/// デマンド制御温度設定によるセット温度緩和の指示方法の入力パラメータ
	/// </summary>
	public enum ReturnMethod {
		/// <summary>
		/// 設定温度の戻しコマンドを出力
		/// </summary>
		ReturnDirection = 0,
		/// <summary>
		/// 初期設定値へ即時戻し
		/// </summary>
		InstantReturn = 1,

		/// <summary>復帰</summary>
		Recover = 2
	}

	/// <summary>
	/// Sunday = 0 and Monday = 1 match System.DayOfWeek, so a cast between the two keeps the day.
	/// FirstDayOfWeeks is one higher (Sunday = 1) because its 0 means none.
	/// </summary>
	public enum StartOfDays {

		/// <summary>
		/// 日曜日
		/// </summary>
		Sunday = 0,

		/// <summary>
		/// 月曜日
		/// </summary>
		Monday = 1
	}

	public enum SiteRegionType {
		Europe = 0,
		Asia = 1
	}

	/// <summary>
	/// Several names also appear in IOFunctions with other numbers: FireAlarm is 2 here and 1
	/// there, PowerOutage is 3 here and 7 there, Demand is 7 here and 5 there. Convert between the
	/// two by name, not by cast.
	/// </summary>
	public enum ControlPriorityObjects {
		Control = 0,
		Scheduler = 1,
		FireAlarm = 2,
		PowerOutage = 3,
		PrivatePowerGeneration = 4,
		Security = 5,
		General = 6,
		Demand = 7,

		/// <summary>バイナリ出力 I/O</summary>
		BinaryOutputIO = 8,

		/// <summary>マルチステート出力 運転モード</summary>
		MultistateOutputMode = 9,

		/// <summary>マルチステート出力 風量</summary>
		MultistateOutputFanCapacity = 10,

		/// <summary>マルチステート出力 スケジュールモード</summary>
		MultistateOutputScheduleMode = 11,

		/// <summary>マルチステート出力 スケジュール設定温度</summary>
		MultistateOutputScheduleSetTemp = 12,

		/// <summary>マルチステート出力 風向</summary>
		MultistateOutputAirflowDirection = 13,

		/// <summary>マルチステート出力 室外機制御</summary>
		MultistateOutputODControl = 14,

		/// <summary>マルチステート出力 ナイトセットバック</summary>
		MultistateOutputNightSetback = 15
	}

	public enum FormatAreas {
		None = 0,
		Header = 1,
		Type = 2,
		Body = 3,
		Field = 4,
		Source = 5,
		Footer = 6,

		/// <summary>パラメータ</summary>
		Parameter = 7,

		/// <summary>項目</summary>
		Item = 8,

		/// <summary>タイトル</summary>
		Title = 9,

		/// <summary>内容</summary>
		Content = 10,

		/// <summary>設定</summary>
		Settings = 11,

		/// <summary>ソースコード</summary>
		SourceCode = 12,

		/// <summary>列</summary>
		Column = 13,

		/// <summary>列一覧</summary>
		Columns = 14,

		/// <summary>ファイル名</summary>
		FileName = 15,

		/// <summary>出力ファイルパス</summary>
		ExportFilePath = 16,

		/// <summary>行</summary>
		Row = 17,

		/// <summary>行一覧</summary>
		Rows = 18,

		/// <summary>共通</summary>
		Common = 19,

		/// <summary>定数</summary>
		Const = 20,

		/// <summary>行書式</summary>
		LineFormat = 21,

		/// <summary>行項目</summary>
		LineItem = 22,

		/// <summary>ヘッダーとフッター</summary>
		HeaderFooter = 23,

		/// <summary>ヘッダー 2</summary>
		HEADER_2 = 24,

		/// <summary>ボディ 2</summary>
		BODY_2 = 25,

		/// <summary>フッター 2</summary>
		FOOTER_2 = 26,

		/// <summary>ヘッダー I1</summary>
		HEADER_I1 = 27,

		/// <summary>書式 I1</summary>
		FORMAT_I1 = 28,

		/// <summary>ボディ列</summary>
		BODY_COLUMN = 29,

		/// <summary>ボディキー</summary>
		BodyKey = 30,

		/// <summary>グリッド全体</summary>
		GridAll = 31,

		/// <summary>グリッド本体</summary>
		GridBody = 32,

		/// <summary>室内機</summary>
		Indoor = 33
	}

	public enum IFFunctions {
		None = 0,
		Pulse = 1,
		ControllerIO = 2,
		DigitalIO = 3,
		IOKit = 4
	}

	/// <summary>
	/// The number in a member's name is not its value: Command81 is 0 and Command82 is 1.
	/// </summary>
	public enum IndoorConnectionCommandTypes {
		Command81 = 0,
		Command82 = 1
	}

	/// <summary>
	/// NotAllowed is 0, so an unset permission denies.
	/// </summary>
	public enum Permissions {
		NotAllowed = 0,
		Allowed = 1
	}

	/// <summary>
	/// The values skip 2 and 4. Numbers are stored as written, so a new member must not take a gap
	/// value that saved data could already hold under another meaning.
	/// </summary>
	public enum BuildingTypes {
		/// <summary>
		/// Values are written out because saved settings and exchanged data hold the number.
		/// Newtonsoft.Json writes enums as integers unless a string converter is applied, so a
		/// renumbered member reads back with a different meaning.
		/// </summary>
		NewConstruction = 0,
		Established = 1,
		Replacement = 3,
		Expansion = 5,
	}

	/// <summary>
	/// Intel is 0, so an unset value means Intel.
	/// </summary>
	public enum ByteOrders {
		Intel = 0,
		Motorola = 1,
	}

	/// <summary>
	/// Charge is 0, so an unset value means Charge, not None.
	/// </summary>
	public enum CalculateTarget {
		Charge = 0,
		None = 1,
	}

	public enum CaloricUnits {
		Kwh = 0,
		Btuh = 1,
	}

	public enum CapacityUnits {
		Kw = 0,
		Btu = 1,
	}

	public enum CentralAddressTypes {
		Unit = 0,
		Central = 1,

		/// <summary>集中アドレス切替なし</summary>
		Disable = 2
	}

	/// <summary>
	/// Central01 to Central20 equal their number, so the value can be used directly as the ID.
	/// Legacy follows at 21. A Central21 would collide with Legacy.
	/// </summary>
	public enum CentralIDType {
		None = 0,
		Central01 = 1,
		Central02 = 2,
		Central03 = 3,
		Central04 = 4,
		Central05 = 5,
		Central06 = 6,
		Central07 = 7,
		Central08 = 8,
		Central09 = 9,
		Central10 = 10,
		Central11 = 11,
		Central12 = 12,
		Central13 = 13,
		Central14 = 14,
		Central15 = 15,
		Central16 = 16,
		Central17 = 17,
		Central18 = 18,
		Central19 = 19,
		Central20 = 20,
		Legacy = 21,

		/// <summary>標準</summary>
		Standard = 22,

		/// <summary>他の集中コントローラと併用</summary>
		Other = 23,

		/// <summary>一体型</summary>
		Together = 24,

		/// <summary>セントラル ID 有効</summary>
		EnableCentralID = 25,

		/// <summary>開放</summary>
		OPEN = 26
	}

	public enum CentralizedControlTypes {
		NotAllowed = 0,
		Allowed = 1,
		Pattern2 = 2,
		Pattern3 = 3,
	}

	public enum ControlInputTypes {
		Interface = 0,
		ControlLink = 1,
	}

	/// <summary>
	/// None is -1, so default(ControlObjectTypes) and an unset field read as AI (0), not None. Set
	/// None explicitly where "no object" is meant.
	/// </summary>
	public enum ControlObjectTypes {
		None = -1,
		AI = 0,
		AO = 1,
		AV = 2,
		BI = 3,
		BO = 4,
		BV = 5,
		MI = 6,
		MO = 7,
		MV = 8,
		DI = 9,
	}

	/// <summary>
	/// 外部出力種別値
	/// </summary>
	public enum AllowedOutputTypes {
		/// <summary>
		/// 許可
		/// </summary>
		Allowed,

		/// <summary>
		/// 不許可
		/// </summary>
		NotAllowed
	}
}
 #pragma warning restore 1591
