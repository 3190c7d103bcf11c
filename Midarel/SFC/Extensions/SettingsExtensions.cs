/*
 * Extends Settings with derived answers and in-place normalisation: system-type checks that
 * delegate to SystemType or ServerType, initialisers that reset parts of SystemSetting,
 * BACnetSetting and the peak-cut data, and look-ups over interface channels. A channel is
 * addressed by a packed number built from kind, server, interface and channel. The private
 * enumerators walk built-in IO, the target server's digital IO, IOKitSettings, built-in pulse and
 * the target server's pulse in a fixed order, and every serial-number method counts along that
 * order, so changing the order renumbers everything. TargetServer decides which server those walks
 * use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Midarel.Entity;
using Midarel.SFC.Entity;
using Midarel.SFC.Manager;
using Midarel.SFC.Utilities;

namespace Midarel.SFC.Extensions
{
    /// <summary>
    /// 設定情報（<see cref="Settings"/>）用拡張メソッド群を提供します。
    /// </summary>
    /// <remarks>
    /// チャンネルの機器番号（<see cref="GetInterfaceUniqueNo"/>）は室内機などの DoorLockChannel・FireAlarmChannel・
    /// PowerMeterChannel に保存されます。0 は未設定、負の値は存在しないインターフェースを表します。
    /// </remarks>
    public static class SettingsExtensions
    {
        #region constant fields

        /// <summary>
        /// 機器番号のうち、インターフェース種別（<see cref="IFFunctions"/> の値）の桁の重み。
        /// </summary>
        /// <remarks>種別 3（デジタルIO）・サーバー 0・インターフェース 2・チャンネル 5 は 3000205 になります。</remarks>
        private const int UniqueNoKindWeight = 1000000;

        /// <summary>
        /// 機器番号のうち、サーバーNoの桁の重み。
        /// </summary>
        private const int UniqueNoServerWeight = 10000;

        /// <summary>
        /// 機器番号のうち、インターフェースの添字の桁の重み。
        /// </summary>
        private const int UniqueNoInterfaceWeight = 100;

        /// <summary>
        /// 機器番号の各桁（サーバーNo・インターフェースの添字・チャンネルの添字）に入る値の上限（この値は含まない）。
        /// </summary>
        private const int UniqueNoFieldLimit = 100;

        /// <summary>
        /// 1 インターフェースの入力チャンネル数。添字がこれより小さいチャンネルが入力、以降が出力です。
        /// </summary>
        private const int InputChannelCount = 8;

        /// <summary>
        /// IO-KIT の機器番号で使うインターフェース番号（出力ファイルは 1 で引きます）。
        /// </summary>
        private const int IOKitInterfaceNo = 1;

        /// <summary>
        /// BACnet/IP の標準 UDP ポート（0xBAC0）。
        /// </summary>
        private const int BACnetIPStandardPort = 47808;

        /// <summary>
        /// 旧キャリア仕様の機器モデル情報の周波数（<see cref="EquipmentEntityExtension.IsLegacyCarrierModel"/> と同じ値）。
        /// </summary>
        private const int LegacyCarrierFrequency = 50;

        /// <summary>
        /// 旧キャリア仕様の機器モデル情報の仕向地名（<see cref="EquipmentEntityExtension.IsLegacyCarrierModel"/> と同じ値）。
        /// </summary>
        private const string LegacyCarrierCustomer = "Normal";

        /// <summary>
        /// 新版の機種とみなす Update 番号（これ以上が新版）。
        /// </summary>
        private const int NewerUpdateNo = 1;

        #endregion

        #region systemDefault

        /// <summary>
        /// 設定のシステム種別とシステム機種番号に対応する <see cref="SystemModelDefault"/> を機種ライブラリから取得します。
        /// </summary>
        /// <param name="self">対象の <see cref="Settings"/> を指定します。</param>
        /// <returns>対応する <see cref="SystemModelDefault"/> を返します。</returns>
        /// <exception cref="ArgumentException">対応するモデルまたはモデル情報がありません。</exception>
        public static SystemModelDefault SystemDefault(this Settings self)
        {
            // Each call builds a new manager. This overload throws when no model matches, whereas
            // the calls below that pass false are checked for null instead.
            return new SystemModelDefaultManager().GetSystemModelDefault(self);
        }

        /// <summary>
        /// 設定の入力制限値情報（シート情報）を、システム種別とサーバー種別から取得します。
        /// </summary>
        /// <param name="self">対象の <see cref="Settings"/> を指定します。</param>
        /// <returns>対象の <see cref="SheetSetting"/> を返します。</returns>
        public static SheetSetting SheetSetting(this Settings self)
        {
            // A new manager is built on each call, and only SystemType and ServerType select the
            // sheet.
            return new SheetSettingManager().GetSheetSetting(self.SystemType, self.ServerType);
        }

        #endregion

        #region systemType

        /// <inheritdoc cref="SystemTypesExtensions.IsCompliantSeries(SystemTypes)"/>
        public static bool IsCompliantSeries(this Settings self) => self.SystemType.IsCompliantSeries();

        /// <inheritdoc cref="SystemTypesExtensions.IsSeemasSeries(SystemTypes)"/>
        public static bool IsSeemasSeries(this Settings self) => self.SystemType.IsSeemasSeries();

        /// <inheritdoc cref="SystemTypesExtensions.IsSeemasII(SystemTypes)"/>
        public static bool IsSeemasII(this Settings self) => self.SystemType.IsSeemasII();

        /// <inheritdoc cref="SystemTypesExtensions.IsTouchScreenSeries(SystemTypes)"/>
        public static bool IsTouchScreenSeries(this Settings self) => self.SystemType.IsTouchScreenSeries();

        /// <inheritdoc cref="SystemTypesExtensions.Is512TouchScreen(SystemTypes)"/>
        public static bool Is512TouchScreen(this Settings self) => self.SystemType.Is512TouchScreen();

        /// <inheritdoc cref="SystemTypesExtensions.Is128TouchScreen(SystemTypes)"/>
        public static bool Is128TouchScreen(this Settings self) => self.SystemType.Is128TouchScreen();

        /// <inheritdoc cref="SystemTypesExtensions.IsBACnet(SystemTypes)"/>
        public static bool IsBACnet(this Settings self) => self.SystemType.IsBACnet();

        /// <summary>
        /// 新版（Update 1 以降）の 512 タッチスクリーン用ファイルを出力する設定かどうかを判定します。
        /// </summary>
        /// <param name="self">対象の <see cref="Settings"/> を指定します。</param>
        /// <returns>新版の 512 タッチスクリーンなら <see langword="true"/> を返します。</returns>
        public static bool IsNewVersionTouchScreenFile(this Settings self)
        {
            // The And short-circuits, so SystemDefault, which can throw, is looked up only for 512
            // touch screens.
            return self.Is512TouchScreen() && self.SystemDefault().IsNewerUpdate(NewerUpdateNo);
        }

        /// <summary>
        /// 旧キャリア仕様のシステム（キャリア向けタッチスクリーンの初版の機種）かどうかを判定します。
        /// </summary>
        /// <param name="self">対象の <see cref="Settings"/> を指定します。</param>
        /// <returns>旧キャリア仕様なら <see langword="true"/> を返します。</returns>
        /// <remarks>
        /// 旧キャリア仕様のファイルは国情報を Other で保存するため、設定の国情報ではなくアプリケーションの国で判定します。
        /// 機種がライブラリに無い場合は <see langword="false"/> です。
        /// </remarks>
        public static bool IsLegacyCarrierSystem(this Settings self)
        {
            // The cheap checks run first, so the model library is consulted only for carrier
            // touch-screen systems.
            if (!Country.IsCarrier || !self.IsTouchScreenSeries())
            {
                return false;
            }

            // Checked for null because the model may be missing from the library.
            var systemDefault = new SystemModelDefaultManager().GetSystemModelDefault(self, false);
            return systemDefault != null && systemDefault.IsLegacyUpdate(NewerUpdateNo);
        }

        /// <summary>
        /// 旧キャリア仕様の 512 タッチスクリーンかどうかを判定します。
        /// </summary>
        /// <param name="self">対象の <see cref="Settings"/> を指定します。</param>
        /// <returns>旧キャリア仕様の 512 タッチスクリーンなら <see langword="true"/> を返します。</returns>
        public static bool IsLegacyCarrier512Tsc(this Settings self)
        {
            // The cheaper type check runs first, so the library lookup inside
            // IsLegacyCarrierSystem is reached only for 512 touch screens.
            return self.Is512TouchScreen() && self.IsLegacyCarrierSystem();
        }

        #endregion

        #region serverType

        /// <inheritdoc cref="ServerTypesExtensions.IsBNIF(ServerTypes)"/>
        public static bool IsBNIF(this Settings self) => self.SystemType.IsBACnet() && self.ServerType.IsBNIF();

        /// <inheritdoc cref="ServerTypesExtensions.IsLocalServer(ServerTypes)"/>
        public static bool IsBACLocalServer(this Settings self) => self.SystemType.IsBACnet() && self.ServerType.IsLocalServer();

        #endregion

        #region remoteType

        /// <inheritdoc cref="SystemTypesExtensions.IsChillerRemote(SystemTypes)"/>
        public static bool IsChillerRemote(this Settings self) => self.SystemType.IsChillerRemote();

        /// <inheritdoc cref="SystemTypesExtensions.IsMultiRemote(SystemTypes)"/>
        public static bool IsMultiRemote(this Settings self) => self.SystemType.IsMultiRemote();

        /// <inheritdoc cref="SystemTypesExtensions.IsSDCI(SystemTypes)"/>
        public static bool IsSDCI(this Settings self) => self.SystemType.IsSDCI();

        #endregion

        #region initialize

        /// <summary>
        /// コードファイル言語を国情報から初期化します。日本は "ja"、それ以外は "en" です。
        /// </summary>
        /// <param name="self">対象の <see cref="Settings"/> を指定します。</param>
        public static void InitializeCodeFileLanguage(this Settings self)
        {
            // Every country that IsJapan rejects gets "en".
            self.SystemSetting.CodeFileLanguage = self.CountryType.IsJapan() ? "ja" : "en";
        }

        /// <summary>
        /// 温度単位を国情報から初期化します。北米は華氏、それ以外は摂氏です（単位の種類はシステム種別で決まります）。
        /// </summary>
        /// <param name="self">対象の <see cref="Settings"/> を指定します。</param>
        public static void InitializeTemperatureUnit(this Settings self)
        {
            // The unit value comes from SystemType, so the same country can lead to different unit
            // values on different systems.
            self.SystemSetting.TemperatureUnit = self.CountryType.IsNorthAmerica()
                ? self.SystemType.GetFahrenheit()
                : self.SystemType.GetCelsius();
        }

        /// <summary>
        /// 日時表示形式と週始まりを初期化します。
        /// </summary>
        /// <param name="self">対象の <see cref="Settings"/> を指定します。</param>
        /// <remarks>
        /// 機種が初期化を必要とする（<see cref="SystemModelDefault.NeedInitializeDateFormatAndStartWeek"/>）場合だけ、
        /// 最初の表示形式と日曜日始まりを選びます。それ以外は「指定なし」のまま変えません。
        /// </remarks>
        public static void InitializeDateTimeAndWeek(this Settings self)
        {
            var systemDefault = new SystemModelDefaultManager().GetSystemModelDefault(self, false);
            // An unknown model also leaves both fields unchanged.
            if (systemDefault == null || !systemDefault.NeedInitializeDateFormatAndStartWeek)
            {
                return;
            }

            self.SystemSetting.DateTimeFormat = DateTimeFormats.Pattern1;
            self.SystemSetting.FirstDayOfWeek = FirstDayOfWeeks.Sunday;
        }

        /// <summary>
        /// デバイスオブジェクト名称設定を補正します。
        /// </summary>
        /// <param name="self">対象の <see cref="Settings"/> を指定します。</param>
        /// <remarks>
        /// 機種が名称設定を持たない場合と、使えない文字を含む名称は空（未設定）にします。使える名称はそのまま残します。
        /// </remarks>
        public static void InitializeDeviceObjectNameSetting(this Settings self)
        {
            var systemDefault = new SystemModelDefaultManager().GetSystemModelDefault(self, false);
            var name = self.SystemSetting.DeviceObjectNameSetting;
            // The name is cleared when the model is unknown, the model disallows the setting, the
            // name is empty, or the name fails the character check. A name that passes all four
            // tests is kept as it is.
            if (systemDefault == null
                || !systemDefault.AllowDeviceObjectNameSetting
                || string.IsNullOrEmpty(name)
                || !StringUtility.ValidateDeviceObjectNameSettingCharacter(name))
            {
                self.SystemSetting.DeviceObjectNameSetting = string.Empty;
            }
        }

        /// <summary>
        /// ピークカット設定を未使用の状態に初期化します。
        /// </summary>
        /// <param name="self">対象の <see cref="Settings"/> を指定します。</param>
        /// <remarks>受電デマンドの条件・計測方法を「なし」にし、計測値と各室外機の台数制御レベルを既定値に戻します。</remarks>
        public static void InitializePeakcutSetting(this Settings self)
        {
            self.SystemSetting.PowerPeakcutCondition = PeakcutConditionType.None;
            self.SystemSetting.PowerPeakcutMeasurement = PowerMeasurementType.None;
            // A fresh PeakCutSetting, and a fresh PeakCutOutdoor for every outdoor unit including
            // following units, replace the earlier objects rather than editing them.
            self.PeakCutSetting = new PeakCutSetting();
            foreach (OutdoorSetting outdoor in self.OutdoorSettings)
            {
                outdoor.PeakCutDemand = new PeakCutOutdoor();
            }
        }

        /// <summary>
        /// BACnetゲートウェイ設定情報の通信設定を初期化します。
        /// </summary>
        /// <param name="self">対象の <see cref="Settings"/> を指定します。</param>
        /// <param name="onlyUnset"><see langword="true"/> なら未設定（ポート 0・選択なし）の項目だけを初期化します。</param>
        /// <remarks>
        /// 受信・送信ポートは BACnet/IP の標準ポート、COV 送信先・デバイスインスタンス番号・COV 送信方法は
        /// 「選択なし」に続く最初の選択肢、室内機の数え方は親機のみにします。
        /// </remarks>
        public static void InitializeBACnetSetting(this Settings self, bool onlyUnset)
        {
            var setting = self.BACnetSetting;
            // Each field is decided on its own. With onlyUnset true, ListeningPort 0 and
            // BroadcastPort 47809 become 47808 and 47809. With onlyUnset false, every field is
            // overwritten.
            if (!onlyUnset || setting.ListeningPort == 0)
            {
                setting.ListeningPort = BACnetIPStandardPort;
            }
            if (!onlyUnset || setting.BroadcastPort == 0)
            {
                setting.BroadcastPort = BACnetIPStandardPort;
            }
            if (!onlyUnset || setting.CovAddress == CovSendAddressTypes.None)
            {
                setting.CovAddress = CovSendAddressTypes.SameSegmentBroadcast;
            }
            if (!onlyUnset || setting.DeviceInstanceNumber == DeviceInstanceNumberTypes.None)
            {
                setting.DeviceInstanceNumber = DeviceInstanceNumberTypes.Low1byte;
            }
            if (!onlyUnset || setting.CovTransmissionMethod == CovTransmissionMethodTypes.None)
            {
                setting.CovTransmissionMethod = CovTransmissionMethodTypes.NotUse;
            }
            if (!onlyUnset || setting.IndoorCountType == IndoorCountTypes.None)
            {
                // 室内機の数え方は、上限台数（ConstUtility.GetMaxIndoor）の既定と同じ親機のみにする。
                setting.IndoorCountType = IndoorCountTypes.ParentOnly;
            }
        }

        /// <summary>
        /// 旧キャリア仕様のシステムの場合、機器モデル情報の周波数と仕向地を旧キャリア仕様（50Hz・Normal）にします。
        /// </summary>
        /// <param name="self">対象の <see cref="Settings"/> を指定します。</param>
        public static void InitializeCreateLegacyCarrierSystem(this Settings self)
        {
            // A system that is not legacy keeps its Frequency and Customer.
            if (!self.IsLegacyCarrierSystem())
            {
                return;
            }

            self.Frequency = LegacyCarrierFrequency;
            self.Customer = LegacyCarrierCustomer;
        }

        #endregion

        #region look-ups

        /// <summary>
        /// ゾーン構成の全ての室内機を、階層をたどった順に取得します。
        /// </summary>
        /// <param name="self">対象の <see cref="Settings"/> を指定します。</param>
        /// <returns>室内機のリストを返します。</returns>
        public static List<IndoorSetting> GetIndoors(this Settings self)
        {
            return self.ZoneSetting.GetIndoorList();
        }

        /// <summary>
        /// インターフェースを設定する対象のサーバーを取得します。BACnet はゲートウェイ配下の先頭（2 番目）、それ以外は先頭のサーバーです。
        /// </summary>
        /// <param name="self">対象の <see cref="Settings"/> を指定します。</param>
        /// <returns>対象の <see cref="ServerSetting"/> を返します。無い場合は <see langword="null"/> を返します。</returns>
        /// <remarks>Excel 取込みが室内機に付けるサーバーNo（BACnet は 1、それ以外は 0）と同じ位置のサーバーです。</remarks>
        public static ServerSetting TargetServer(this Settings self)
        {
            // Index 1 is used for BACnet and index 0 otherwise. With fewer servers than that, the
            // result is null, e.g. a BACnet setting that holds only one server.
            var index = self.IsBACnet() ? 1 : 0;
            return self.ServerSettings.Count > index ? self.ServerSettings[index] : null;
        }

        /// <summary>
        /// 対象サーバーのパルスインターフェースを取得します。
        /// </summary>
        /// <param name="self">対象の <see cref="Settings"/> を指定します。</param>
        /// <returns>パルスインターフェースの配列を返します。使用数は対象サーバーの PulseCount です。</returns>
        /// <remarks>日本のタッチスクリーンはインターフェース設定が固定のため、コントローラ内蔵設定のパルスインターフェースを返します。</remarks>
        public static RelayInterface[] ServerPulseInterface(this Settings self)
        {
            // Japanese touch screens read the fixed built-in pulse array, and everything else uses
            // the target server's own array.
            return self.IsTouchScreenSeries() && self.CountryType.IsJapan()
                ? self.ControllerBuildInSetting.PulseInterface
                : self.TargetServer().PulseInterface;
        }

        /// <summary>
        /// 指定した入出力機能のチャンネルを、内蔵IO・デジタルIO（またはパルス）の順に取得します。
        /// </summary>
        /// <param name="self">対象の <see cref="Settings"/> を指定します。</param>
        /// <param name="function">入出力機能を指定します。</param>
        /// <param name="includeBuiltIn"><see langword="false"/> なら外部インターフェースのチャンネルだけを取得します。</param>
        /// <returns>チャンネルの <see cref="InterfaceDetail"/> を返します。</returns>
        /// <remarks>対象は対象サーバーの使用中のインターフェースです。IO-KIT は含みません。</remarks>
        public static IEnumerable<InterfaceDetail> TargetInterfaces(this Settings self, IOFunctions function, bool includeBuiltIn = true)
        {
            // Built-in channels come first, then the server's digital IO, then pulse. ToList turns
            // the result into a snapshot rather than a lazy query over the settings.
            return EnumerateDigitalIOChannels(self, includeBuiltIn, false)
                .Concat(EnumeratePulseChannels(self, includeBuiltIn))
                .Where(x => x.Channel.IOFunction == function)
                .ToList();
        }

        /// <summary>
        /// インターフェースのチャンネルを表す機器番号を取得します。
        /// </summary>
        /// <param name="self">対象の <see cref="Settings"/> を指定します。</param>
        /// <param name="serverNo">サーバーNo（IO-KIT は IO-KIT の添字）を指定します。</param>
        /// <param name="interfaceNo">0 から数えるインターフェースの添字を指定します。</param>
        /// <param name="channelNo">0 から数えるチャンネルの添字を指定します。</param>
        /// <param name="ifFunction">インターフェース種別を指定します。</param>
        /// <returns>1 以上の機器番号を返します。種別が無いか、いずれかの番号が範囲外の場合は -1 を返します。</returns>
        /// <remarks>
        /// 種別×1000000 + サーバーNo×10000 + インターフェース×100 + チャンネル です。
        /// 内蔵IO の接点はパルス側と IO 側で同じ番号になります（同じ物理接点のため）。
        /// </remarks>
        public static int GetInterfaceUniqueNo(this Settings self, int serverNo, int interfaceNo, int channelNo, IFFunctions ifFunction)
        {
            // kind must be positive and small enough that kind × 1000000 cannot overflow int. For
            // example, kind 2, server 1, interface 3 and channel 7 pack to 2000000 + 10000 + 300 +
            // 7 = 2010307.
            var kind = (int)ifFunction;
            if (kind <= 0 || kind >= int.MaxValue / UniqueNoKindWeight
                || !IsUniqueNoField(serverNo) || !IsUniqueNoField(interfaceNo) || !IsUniqueNoField(channelNo))
            {
                // Each field must fit in two decimal digits, 0 to 99, or it would spill into the
                // next field. -1 is used instead of 0, since 0 already means unset.
                return -1;
            }

            return kind * UniqueNoKindWeight + serverNo * UniqueNoServerWeight + interfaceNo * UniqueNoInterfaceWeight + channelNo;
        }

        /// <summary>
        /// 機器番号のチャンネルが、同じ入出力機能のチャンネルの中で何番目かを取得します。
        /// </summary>
        /// <param name="self">対象の <see cref="Settings"/> を指定します。</param>
        /// <param name="uniqueNo">チャンネルの機器番号を指定します。</param>
        /// <param name="function">入出力機能を指定します。</param>
        /// <returns>1 から数える通し番号を返します。該当するチャンネルが無い場合は 0 を返します。</returns>
        /// <remarks>数える順は、内蔵IO、対象サーバーのデジタルIO、IO-KIT、内蔵パルス、対象サーバーのパルスです。</remarks>
        public static int GetChannelSerialNo(this Settings self, int uniqueNo, IOFunctions function)
        {
            // Counting runs over every channel in the fixed order, including IOKitSettings, but
            // only channels with the given function advance the count.
            return GetSerialNo(EnumerateAllChannels(self), uniqueNo, x => x.Channel.IOFunction == function);
        }

        /// <summary>
        /// 機器番号のチャンネルが、指定したいずれかの入出力機能のチャンネルをまとめた中で何番目かを取得します。
        /// </summary>
        /// <param name="self">対象の <see cref="Settings"/> を指定します。</param>
        /// <param name="uniqueNo">チャンネルの機器番号を指定します。</param>
        /// <param name="functions">まとめて数える入出力機能を指定します。</param>
        /// <returns>1 から数える通し番号を返します。該当するチャンネルが無い場合は 0 を返します。</returns>
        public static int GetChannelSerialNoMultiIO(this Settings self, int uniqueNo, IOFunctions[] functions)
        {
            // Works like GetChannelSerialNo, but all the listed functions share one running count.
            return GetSerialNo(EnumerateAllChannels(self), uniqueNo, x => functions.Contains(x.Channel.IOFunction));
        }

        /// <summary>
        /// デマンド警報設定の対象チャンネルのデマンド番号を取得します。
        /// </summary>
        /// <param name="self">対象の <see cref="Settings"/> を指定します。</param>
        /// <param name="demand">デマンド警報設定を指定します（インターフェースは 0 から、チャンネルは 1 から数えます）。</param>
        /// <param name="isEnhanced">
        /// <see langword="true"/> なら改良タイプの番号（使用中の入力接点をまとめた通し番号）、
        /// <see langword="false"/> ならデマンドのチャンネルの中の通し番号を返します。
        /// </param>
        /// <returns>デマンド番号を返します。デジタルIO のデマンドのチャンネルでない場合は <see langword="null"/> を返します。</returns>
        public static int? GetDemandNo(this Settings self, DemandAlarmEntity demand, bool isEnhanced)
        {
            // ChannelNo is 1-based here and becomes the 0-based index the packed number uses, e.g.
            // demand channel 3 looks up index 2.
            var uniqueNo = self.GetInterfaceUniqueNo(demand.ServerNo, demand.InterfaceNo, demand.ChannelNo - 1, IFFunctions.DigitalIO);
            if (uniqueNo < 0)
            {
                return null;
            }

            // Only a DigitalIO channel can match, because built-in channels carry ControllerIO in
            // their number and kit channels carry IOKit. Both still take part in the enhanced
            // count.
            var channels = EnumerateDigitalIOChannels(self, true, true).ToList();
            if (!channels.Any(x => x.UniqueNo == uniqueNo && x.Channel.IOFunction == IOFunctions.Demand))
            {
                return null;
            }

            // Enhanced mode counts every input contact (index below 8) that has a function,
            // whatever that function is, while the other mode counts only Demand channels. For
            // example, with inputs Demand, None, X, Demand, the second Demand is 3 in enhanced
            // mode and 2 otherwise.
            var serialNo = isEnhanced
                ? GetSerialNo(channels, uniqueNo, x => x.ChannelNo < InputChannelCount && x.Channel.IOFunction != IOFunctions.None)
                : GetSerialNo(channels, uniqueNo, x => x.Channel.IOFunction == IOFunctions.Demand);
            // The 0 that GetSerialNo returns for "not found" becomes null.
            return serialNo == 0 ? null : serialNo;
        }

        /// <summary>
        /// 指定したゾーン名称の種類の名称一覧を取得します。
        /// </summary>
        /// <param name="self">対象の <see cref="Settings"/> を指定します。</param>
        /// <param name="type">ゾーン名称の種類を指定します。</param>
        /// <returns>設定が持つ名称一覧そのものを返します（追加は設定に反映されます）。</returns>
        /// <exception cref="ArgumentException">対応しない種類です。</exception>
        public static ZoneNameCollection GetZoneNames(this Settings self, ZoneNameItems type)
        {
            switch (type)
            {
                case ZoneNameItems.Floor:
                    return self.ZoneNameSetting.FloorNames;
                case ZoneNameItems.Tenant:
                    return self.ZoneNameSetting.TenantNames;
                case ZoneNameItems.Area:
                    return self.ZoneNameSetting.AreaNames;
                case ZoneNameItems.MonthlyReportTenant:
                    return self.ZoneNameSetting.MonthlyReportTenants;
                // Any other value, including one with no case here, throws rather than returning
                // an empty collection.
                default:
                    throw new ArgumentException("対応していないゾーン名称の種類です。[" + type + "]", nameof(type));
            }
        }

        /// <summary>
        /// Excel 取込みのメッセージで使う、インターフェース番号の項目名のメッセージ番号を取得します。
        /// </summary>
        /// <param name="self">対象の <see cref="Settings"/> を指定します。</param>
        /// <returns>タッチスクリーンは <see cref="MessageID.M273"/>、それ以外は <see cref="MessageID.M272"/> を返します。</returns>
        public static MessageID InterfaceNoMessageID(this Settings self)
        {
            return self.IsTouchScreenSeries() ? MessageID.M273 : MessageID.M272;
        }

        #endregion

        #region limits

        /// <inheritdoc cref="ConstUtility.GetMaxInterfaceFireAlarm(Settings)"/>
        public static int GetMaxInterfaceFireAlarm(this Settings self) => ConstUtility.GetMaxInterfaceFireAlarm(self);

        /// <inheritdoc cref="ConstUtility.GetMaxInterfaceDoorLock(Settings)"/>
        public static int GetMaxInterfaceDoorLock(this Settings self) => ConstUtility.GetMaxInterfaceDoorLock(self);

        /// <inheritdoc cref="ConstUtility.GetMaxInterfaceDemand(Settings)"/>
        public static int GetMaxInterfaceDemand(this Settings self) => ConstUtility.GetMaxInterfaceDemand(self);

        /// <summary>
        /// 指定したインターフェース番号に接続する、LANTALIA-LINK 標準でない（レガシーの）室外機の台数を取得します。
        /// </summary>
        /// <param name="self">対象の <see cref="Settings"/> を指定します。</param>
        /// <param name="interfaceNo">インターフェース番号を指定します。</param>
        /// <returns>レガシーの室外機（親）の台数を返します。</returns>
        public static int GetOutdoorLegacyCount(this Settings self, int interfaceNo)
        {
            // Only parents are counted, so the following units of a legacy parent do not add to
            // the total.
            return self.OutdoorSettings.Count(x => x.InterfaceNo == interfaceNo && x.ParentID == 0 && x.IsLegacyLantaliaLink(self));
        }

        /// <summary>
        /// 指定したインターフェース番号に接続する室内機が、全てレガシー（LANTALIA-LINK 標準でない）かどうかを判定します。
        /// </summary>
        /// <param name="self">対象の <see cref="Settings"/> を指定します。</param>
        /// <param name="interfaceNo">インターフェース番号を指定します。</param>
        /// <returns>室内機が 1 台以上あり、全てレガシーなら <see langword="true"/> を返します。</returns>
        public static bool HasAllLegacyUnitForLantaliaLink(this Settings self, int interfaceNo)
        {
            var indoors = self.GetIndoors().Where(x => x.InterfaceNo == interfaceNo).ToList();
            // Any() is needed because All is true on an empty list; without it, an interface with
            // no indoor units would report true.
            return indoors.Any() && indoors.All(x => x.IsLegacyLantaliaLink(self));
        }

        /// <summary>
        /// 指定したインターフェース番号に接続する、マルチ以外のレガシー（LANTALIA-LINK 標準でない）室内機の台数を取得します。
        /// </summary>
        /// <param name="self">対象の <see cref="Settings"/> を指定します。</param>
        /// <param name="interfaceNo">インターフェース番号を指定します。</param>
        /// <returns>台数を返します。</returns>
        public static int GetLegacyUnitCountWithoutMulti(this Settings self, int interfaceNo)
        {
            return self.GetIndoors().Count(x => x.InterfaceNo == interfaceNo && !x.IsMulti && x.IsLegacyLantaliaLink(self));
        }

        #endregion

        #region numbering

        /// <summary>
        /// 各サーバーの TCS-NET・デジタルIO・パルスのインターフェースのアドレス（機器ナンバー）を振り直します。
        /// </summary>
        /// <param name="self">対象の <see cref="Settings"/> を指定します。</param>
        /// <remarks>
        /// 使用数の範囲内でアドレスが 0 のインターフェースに、同じ種類で使われていない最小のアドレスを付けます。
        /// 付いているアドレスは変えません。使用数を超えるインターフェースは 0（未使用）にします。
        /// </remarks>
        public static void NumberingInterfaceAddress(this Settings self)
        {
            // Each interface kind gets its own address space per server, so the same address can
            // appear in different kinds and on different servers.
            foreach (ServerSetting server in self.ServerSettings)
            {
                NumberingInterfaceAddress(server.TcsNetInterface, server.TcsNetCount);
                NumberingInterfaceAddress(server.DigitalIOInterface, server.DigitalIOCount);
                NumberingInterfaceAddress(server.PulseInterface, server.PulseCount);
            }
        }

        /// <summary>
        /// パルスチャンネルの通し番号（<see cref="Channel.SerialNo"/>）を振り直します。
        /// </summary>
        /// <param name="self">対象の <see cref="Settings"/> を指定します。</param>
        /// <remarks>
        /// 内蔵パルス、対象サーバーの使用中のパルスインターフェースの順に、機能の割り当てられたチャンネルへ 1 から付けます。
        /// 機能の無いチャンネルは 0 にします。
        /// </remarks>
        public static void NumberingPowerMeterNo(this Settings self)
        {
            // The count restarts on every call, so the serials depend only on the current channel
            // order and functions.
            var serialNo = 0;
            foreach (var detail in EnumeratePulseChannels(self, true))
            {
                // The pre-increment gives the first channel with a function serial 1, e.g.
                // functions X, None, Y get 1, 0 and 2.
                detail.Channel.SerialNo = detail.Channel.IOFunction == IOFunctions.None ? 0 : ++serialNo;
            }
        }

        /// <summary>
        /// カスタム室外機（カスタム・汎用の室内機の室外機）の室外機No と通し番号を振り直します。
        /// </summary>
        /// <param name="self">対象の <see cref="Settings"/> を指定します。</param>
        /// <remarks>
        /// 室外機No はカスタム室外機No（<see cref="ConstUtility.GetCustomOutdoorNo"/>）です。通し番号は室外機の通し番号に続けて、
        /// 同じカスタム室外機No の室内機に 1 つずつ付けます。カスタム室外機No の無い設定（0）は、室内機の系統（親機と子機）ごとに付けます。
        /// </remarks>
        public static void NumberingCustomOutdoorSerialNo(this Settings self)
        {
            var customIndoors = self.GetIndoors().Where(x => x.IsCustom || x.IsGeneric).ToList();
            foreach (var indoor in customIndoors)
            {
                // Every custom or generic indoor unit gets the custom outdoor number for its
                // ModelType, which overwrites any earlier value.
                indoor.OutdoorUnitNo = ConstUtility.GetCustomOutdoorNo(self, indoor.ModelType);
            }

            // Numbering continues after the larger of the parent count and the highest stored
            // LocalSerialNo, e.g. 3 parents with serials up to 5 continue after 5. DefaultIfEmpty
            // keeps Max from throwing when there are no outdoor units.
            var lastSerialNo = Math.Max(
                self.OutdoorSettings.Count(x => x.ParentID == 0),
                self.OutdoorSettings.Select(x => x.LocalSerialNo).DefaultIfEmpty(0).Max());
            ZoneCompositeExtensions.NumberingCustomOutdoorLocalSerialNo(customIndoors, lastSerialNo);
        }

        #endregion

        #region private methods

        /// <summary>
        /// 機器番号の 1 つの桁に入る値かどうかを判定します。
        /// </summary>
        private static bool IsUniqueNoField(int value)
        {
            return 0 <= value && value < UniqueNoFieldLimit;
        }

        /// <summary>
        /// 1 種類のインターフェース配列のアドレスを振り直します。
        /// </summary>
        private static void NumberingInterfaceAddress(RelayInterface[] interfaces, int count)
        {
            if (interfaces == null)
            {
                return;
            }

            // The count is clamped to the range 0 to Length, so a count above the array size or
            // below zero cannot index outside the array.
            var used = Math.Max(0, Math.Min(count, interfaces.Length));
            for (var i = used; i < interfaces.Length; i++)
            {
                // Slots past the count are cleared before the used addresses are collected, so
                // their old values cannot block an address from being reused.
                interfaces[i].InterfaceNo = 0;
            }

            // These are the nonzero addresses already set within the used slots. They are kept as
            // they are, and only zero slots receive new addresses.
            var addresses = new HashSet<int>(interfaces.Take(used).Select(x => x.InterfaceNo).Where(x => x != 0));
            // next only moves forward, so gaps are filled from the lowest, e.g. slots [0, 2, 0, 3,
            // 0] with count 5 become [1, 2, 4, 3, 5].
            var next = 1;
            for (var i = 0; i < used; i++)
            {
                if (interfaces[i].InterfaceNo != 0)
                {
                    continue;
                }

                while (addresses.Contains(next))
                {
                    next++;
                }
                interfaces[i].InterfaceNo = next;
                // Recorded at once, so later zero slots skip this address.
                addresses.Add(next);
            }
        }

        /// <summary>
        /// 条件に合うチャンネルを順に数え、機器番号のチャンネルが何番目かを返します。
        /// </summary>
        /// <returns>1 から数える番号。機器番号のチャンネルが条件に合わないか、無い場合は 0。</returns>
        private static int GetSerialNo(IEnumerable<InterfaceDetail> channels, int uniqueNo, Func<InterfaceDetail, bool> predicate)
        {
            // Unset (0) and unencodable (-1) numbers never match anything.
            if (uniqueNo <= 0)
            {
                return 0;
            }

            var serialNo = 0;
            foreach (var detail in channels)
            {
                if (!predicate(detail))
                {
                    continue;
                }

                // The count is raised before the comparison, so the matching channel's own 1-based
                // position is returned.
                serialNo++;
                // 内蔵IO の接点は IO 側とパルス側で同じ機器番号を持つので、条件に合う方で決まるまで探し続ける。
                if (detail.UniqueNo == uniqueNo)
                {
                    return serialNo;
                }
            }
            return 0;
        }

        /// <summary>
        /// 通し番号を数える全てのチャンネルを順に列挙します。
        /// </summary>
        private static IEnumerable<InterfaceDetail> EnumerateAllChannels(Settings self)
        {
            // The result is lazy, so each caller's enumeration reads the settings as they are at
            // that moment.
            return EnumerateDigitalIOChannels(self, true, true).Concat(EnumeratePulseChannels(self, true));
        }

        /// <summary>
        /// 内蔵IO、対象サーバーの使用中のデジタルIO、使用中の IO-KIT のチャンネルを順に列挙します。
        /// </summary>
        private static IEnumerable<InterfaceDetail> EnumerateDigitalIOChannels(Settings self, bool includeBuiltIn, bool includeIOKit)
        {
            if (includeBuiltIn)
            {
                // int.MaxValue as the count means every built-in interface is used. Built-in
                // channels get server 0 and kind ControllerIO.
                foreach (var detail in EnumerateRelayChannels(self, self.ControllerBuildInSetting.IOInterface, int.MaxValue, 0, IFFunctions.ControllerIO))
                {
                    yield return detail;
                }
            }

            // With no target server, this part yields nothing and the walk goes on.
            var server = self.TargetServer();
            if (server != null)
            {
                foreach (var detail in EnumerateRelayChannels(self, server.DigitalIOInterface, server.DigitalIOCount, server.No, IFFunctions.DigitalIO))
                {
                    yield return detail;
                }
            }

            if (!includeIOKit)
            {
                yield break;
            }

            // Only the first IOKitCount kits are walked, capped by the number of kit settings that
            // exist.
            var kitCount = Math.Min(self.SystemSetting.IOKitCount, self.IOKitSettings.Count);
            for (var kitIndex = 0; kitIndex < kitCount; kitIndex++)
            {
                // A null channel array is treated as empty. Null channels are skipped but keep
                // their index, so later channels keep their numbers.
                var channels = self.IOKitSettings[kitIndex].Channels ?? new Channel[0];
                for (var channelIndex = 0; channelIndex < channels.Length; channelIndex++)
                {
                    if (channels[channelIndex] == null)
                    {
                        continue;
                    }

                    // The kit index fills the server field and the interface is always 1, e.g. kit
                    // 2, channel 4 gives kind × 1000000 + 20000 + 100 + 4.
                    yield return new InterfaceDetail
                    {
                        ServerNo = kitIndex,
                        Type = IFFunctions.IOKit,
                        Channel = channels[channelIndex],
                        InterfaceNo = IOKitInterfaceNo,
                        ChannelNo = channelIndex,
                        UniqueNo = self.GetInterfaceUniqueNo(kitIndex, IOKitInterfaceNo, channelIndex, IFFunctions.IOKit),
                    };
                }
            }
        }

        /// <summary>
        /// 内蔵パルス、対象サーバーの使用中のパルスインターフェースのチャンネルを順に列挙します。
        /// </summary>
        private static IEnumerable<InterfaceDetail> EnumeratePulseChannels(Settings self, bool includeBuiltIn)
        {
            if (includeBuiltIn)
            {
                // Same kind and server as the built-in IO walk, so a shared contact gets the same
                // number on both sides. This is why GetSerialNo keeps looking past a duplicate
                // that fails its condition.
                foreach (var detail in EnumerateRelayChannels(self, self.ControllerBuildInSetting.IOInterfacePulse, int.MaxValue, 0, IFFunctions.ControllerIO))
                {
                    yield return detail;
                }
            }

            var server = self.TargetServer();
            if (server != null)
            {
                // The array comes from ServerPulseInterface, which is the built-in array on
                // Japanese touch screens, but the numbers use the target server's No and the Pulse
                // kind.
                foreach (var detail in EnumerateRelayChannels(self, self.ServerPulseInterface(), server.PulseCount, server.No, IFFunctions.Pulse))
                {
                    yield return detail;
                }
            }
        }

        /// <summary>
        /// インターフェース配列の先頭から使用数までのチャンネルを列挙します。
        /// </summary>
        private static IEnumerable<InterfaceDetail> EnumerateRelayChannels(Settings self, RelayInterface[] interfaces, int count, int serverNo, IFFunctions kind)
        {
            if (interfaces == null)
            {
                yield break;
            }

            // Interfaces past the used count are never yielded, and a negative count yields
            // nothing.
            var used = Math.Min(count, interfaces.Length);
            for (var interfaceIndex = 0; interfaceIndex < used; interfaceIndex++)
            {
                var relay = interfaces[interfaceIndex];
                if (relay == null || relay.Channels == null)
                {
                    continue;
                }

                for (var channelIndex = 0; channelIndex < relay.Channels.Length; channelIndex++)
                {
                    // A skipped null does not shift the indexes, so each number stays tied to its
                    // array position.
                    if (relay.Channels[channelIndex] == null)
                    {
                        continue;
                    }

                    yield return new InterfaceDetail
                    {
                        ServerNo = serverNo,
                        Type = kind,
                        RelayInterface = relay,
                        Channel = relay.Channels[channelIndex],
                        InterfaceNo = interfaceIndex,
                        ChannelNo = channelIndex,
                        UniqueNo = self.GetInterfaceUniqueNo(serverNo, interfaceIndex, channelIndex, kind),
                    };
                }
            }
        }

        #endregion
    }
}
