/*
 * Gathers unit-count, name-count and line-address limits for the configuration and chooses among
 * them by system model. Most public methods take Settings or its SystemModelDefault and test model
 * flags in a fixed order, where the first match wins. The result is either a private constant or a
 * maximum supplied by the model, such as MaximumAllIndoors or MaximumZoneNames. Some limits also
 * depend on how many legacy units one interface carries, which is read from Settings. The
 * line-address helpers pass an address and its bounds to WithIn, then move any result in a
 * reserved reference band to the nearest address outside it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Midarel.Entity;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;

namespace Midarel.SFC.Utilities
{
    public static class ConstUtility
    {
        #region システム定義のサーバー接続可能台数
        /// <summary>
        /// These are the server-level indoor caps that GetMaxIndoor returns when the model gives no
        /// T2c link maximum. The BACnet branch picks between the Bac and BacIF values.
        /// </summary>
        private const int IndoorMaxUnitToServer = 256;
        private const int IndoorMaxUnitToServerTsc = 512;
        private const int IndoorMaxUnitToServerTsc128 = 128;
        private const int IndoorMaxUnitToServerCm = 128;
        private const int IndoorMaxUnitToServerBac = 128;
        private const int IndoorMaxUnitToServerBacIF = 64; // BNIF全シリーズは該当。
        private const int IndoorMaxUnitToServerMultiRemote = 128;
        private const int IndoorMaxUnitToServerWifiControl = 32;
        #endregion

        private const int IndoorMaxFamilyLegacy = 8; // スタンダードシリーズ
        private const int IndoorMaxFamily = 16; // コンプライアント＋スタンダード、コンプライアント混在シリーズ

        /// <summary>
        /// GetIndoorLimitedMaxConnectLine steps these down from 128 to 102, 76 and then 64 as the
        /// number of legacy models on an interface grows.
        /// </summary>
        private const int IndoorMaxSameLineLegacy = 64;
        private const int IndoorMaxSameLine = 128;
        private const int IndoorMaxSameLineMixtureLow = 102; // コンプライアント混在シリーズ (コンプライアント 全接続ID数)
        private const int IndoorMaxSameLineMixtureMiddle = 76; // コンプライアント混在かつ、同一アドレス上限が64(グループライン上限数)または、全接続ID数以下（室内機台数上限）だった時

        #region 室外機
        /// <summary>
        /// These reserved outdoor numbers mark custom registrations, and GetCustomOutdoorNo picks
        /// one by model type. New-version touch-screen files use 0 instead.
        /// </summary>
        private const int OutdoorNoCustomIndoor = 61;
        private const int OutdoorNoGeneralPurpose = 62;
        private const int OutdoorNoHeatExchange = 63;
        private const int OutdoorNoTouchScreenCT = 0; // 新バージョンファイルでのTSCタク室外機NO.(TSC接続時の建物間空調機への登録)
        #endregion
        #region サーバー接続可能台数
        /// <summary>
        /// The per-line outdoor limit is 28 with T2c link and 24 without. The values 22 and 16 are
        /// the reduced defaults used when legacy outdoor units share the line.
        /// </summary>
        private const int OutdoorMaxSameLineDefaultLegacy = 16;
        private const int OutdoorMaxSameLineMixture = 22;
        private const int OutdoorMaxSameLineLegacy = 24;
        private const int OutdoorMaxSameLine = 28;
        private const int OutdoorMaxParentUnitLegacy = 48;
        private const int OutdoorMaxParentUnitBac = 64;
        private const int OutdoorMaxSerialNo = 512;
        private const int OutdoorMaxSerialNoTsc512 = 192;
        private const int OutdoorMaxSerialNoTsc128 = 48;
        private const int OutdoorMaxSerialNoCm = 48;
        private const int OutdoorMaxSerialNoBac = 67;
        #endregion

        #region Ｂ２Ｆコンフィグ
        #region セントラルコントローラ指定可能数
        private const int FloorMaxNames = 32; // フロア名
        private const int TenantMaxNames = 32; // テナント
        private const int AreaMaxNames = 64; // エリア
        private const int MonthlyTenantMaxNames = 32; // テナント費計算機能 テナント名
        #endregion

        #region タッチパネル (仕様表に従い)
        private const int MaxNamesTsc512 = 512; // 全ゾーン、月報類、テナントの指定可能名称数。
        private const int MaxNamesTsc128 = 128;
        private const int MaxNamesWifi = 8; // WiFi全ゾーン、テナントの指定可能名称数。
        #endregion

        #region インターフェース (仕様表に従い)
        private const int InterfaceMaxCountCommon = 32;
        private const int InterfaceMaxPowerMeterTsc = 64;
        private const int InterfaceMaxPowerMeterTsc128 = 40;
        private const int InterfaceMaxFireAlarmTsc = 64;
        private const int InterfaceMaxDoorLockTsc = 64;
        private const int InterfaceMaxDemandTsc = 64;
        #endregion
        private const int MaxDioChannelInput = 8; // T2D0 入力
        private const int MaxObjectSerialNo = 188;
        private const int MaxDigitalIOEquipment = 60;

        #region インターフェース設定
        private const int MaxLineAddressLegacy = 28;
        private const int MaxLineAddressStandard = 128;
        /// <summary>
        /// WithoutReferenceLineAddress treats 29..32 as reserved for multi and 31..32 for custom.
        /// Only 32 is replaced for generic addresses.
        /// </summary>
        private const int ReferenceLineAddressLowMulti = 29;
        private const int ReferenceLineAddressLowCustom = 31;
        private const int ReferenceLineAddressHigh = 32;
        private const int UnusableLineAddress = 32;
        private const int GenericLineAddressLow = 31;
        private const int GenericLineAddressHighLegacy = 31;
        private const int GenericLineAddressHighStandard = 128;
        private const int RacLineAddressFixed = 29;
        #endregion
        #endregion

        #region 室内機
        #region サーバーに接続可能台数 (仕様表に従い、サーバーの対応室内機の台数)
        /// <summary>
        /// The indoor count type is read from the BACnet setting for every model, but it only
        /// affects the result on the BACnet branch.
        /// </summary>
        public static int GetMaxIndoor(Settings settings, bool canALL = false) => GetMaxIndoor(settings.SystemDefault(), canALL, settings.BACnetSetting.IndoorCountType);
        public static int GetMaxIndoor(SystemModelDefault systemDefault, bool canALL = false, IndoorCountTypes countType = IndoorCountTypes.ParentOnly)
        {
            int getCountForBACnet()
            {
                // T2c-link BACnet models use their own MaximumAllIndoors, BNIF uses 64 and other
                // BACnet models use 128. With canALL and count type Both the cap is multiplied by
                // 8, so 128 becomes 1024.
                int maxIndoor = systemDefault.SupportT2cLink ? systemDefault.MaximumAllIndoors : systemDefault.IsBNIF ? IndoorMaxUnitToServerBacIF : IndoorMaxUnitToServerBac;
                if (canALL && countType == IndoorCountTypes.Both)
                {
                    maxIndoor *= 8;
                }
                return maxIndoor;
            }

            // Flags are tested in this order: BACnet, T2c link, 512 touch screen, 128 touch
            // screen, compliant series, multi remote, then SDCI, with 256 as the fallback. The
            // first flag that matches decides, and compliant series and multi remote both give
            // 128.
            if (!systemDefault.IsBACnet)
            {
                if (!systemDefault.SupportT2cLink)
                {
                    if (!systemDefault.Is512TouchScreen)
                    {
                        if (!systemDefault.Is128TouchScreen)
                        {
                            if (!systemDefault.IsCompliantSeries)
                            {
                                if (!systemDefault.IsMultiRemote)
                                {
                                    if (!systemDefault.IsSDCI)
                                    {
                                        return IndoorMaxUnitToServer;
                                    }
                                    return IndoorMaxUnitToServerWifiControl;
                                }
                                return IndoorMaxUnitToServerMultiRemote;
                            }
                            return IndoorMaxUnitToServerMultiRemote;
                        }
                        return IndoorMaxUnitToServerTsc128;
                    }
                    return IndoorMaxUnitToServerTsc;
                }
                return systemDefault.MaximumAllIndoors;
            }
            return getCountForBACnet();
        }
        #endregion

        #region 同一輸送管に接続可能台数
        #region TCCリンク
        public static int GetMaxFamily(bool isStandardOnly = false, bool supportT2cLink = false, bool forceMax = false)
        {
            // Because && binds tighter than ||, the result is 16 when isStandardOnly is true, or
            // when supportT2cLink and forceMax are both true. In every other case it is 8.
            return supportT2cLink && forceMax || isStandardOnly ? IndoorMaxFamily : IndoorMaxFamilyLegacy;
        }

        #endregion

        #region シリーズ毎
        public static int GetMaxInterfacePowerMeter(Settings settings)
        {
            // The 512 touch screen is tested before the 128 one, giving 64, then 40, and otherwise
            // 32.
            return settings.Is512TouchScreen() ? InterfaceMaxPowerMeterTsc
            : settings.Is128TouchScreen() ? InterfaceMaxPowerMeterTsc128 : InterfaceMaxCountCommon;
        }

        /// <summary>
        /// Any touch-screen series gets 64 fire alarms, door locks or demand interfaces, and every
        /// other series gets the common 32.
        /// </summary>
        public static int GetMaxInterfaceFireAlarm(Settings settings) => settings.IsTouchScreenSeries() ? InterfaceMaxFireAlarmTsc : InterfaceMaxCountCommon;
        public static int GetMaxInterfaceDoorLock(Settings settings) => settings.IsTouchScreenSeries() ? InterfaceMaxDoorLockTsc : InterfaceMaxCountCommon;
        public static int GetMaxInterfaceDemand(Settings settings) => settings.IsTouchScreenSeries() ? InterfaceMaxDemandTsc : InterfaceMaxCountCommon;

        public static int GetMaxObjectSerialNo() => MaxObjectSerialNo;

        /// <summary>
        /// With T2c link the line address goes up to 128, otherwise to 28. The overload taking a
        /// LantaliaLinkType maps Standard to 128 in the same way.
        /// </summary>
        public static int GetMaxLineAddress(Settings settings) => settings.SystemDefault().SupportT2cLink ? MaxLineAddressStandard : MaxLineAddressLegacy;
        public static int GetMaxLineAddress(LantaliaLinkType type) => type == LantaliaLinkType.Standard ? MaxLineAddressStandard : MaxLineAddressLegacy;

        #region Line address range

        /// <summary> For multi. </summary>
        /// <param name="canWithInZero"> true: Value zero on withIn include. </param>
        public static int WithInLineAddressMulti(LantaliaLinkType type, int address, bool canWithInZero = true)
        {
            // The lower bound is 1 when canWithInZero is true and 0 when it is false. The upper
            // bound is 28 for both link types, and the result then goes through the multi
            // reference-band check.
            var minimum = canWithInZero ? 1 : 0;
            var maximum = MaxLineAddressLegacy;
            return WithoutReferenceLineAddressMulti(address.WithIn(maximum, minimum));
        }

        /// <summary> For manually. </summary>
        /// <param name="canWithInZero"> true: Value zero on withIn include. </param>
        public static int WithInLineAddressCustom(LantaliaLinkType type, int address, bool canWithInZero = true)
        {
            var minimum = canWithInZero ? 1 : 0;
            // Standard links allow up to 128, and legacy links allow 28 + 2 = 30, the 0..30 manual
            // range noted below. A result of 31 then becomes 30 and 32 becomes 33.
            var maximum = type == LantaliaLinkType.Standard ? MaxLineAddressStandard : MaxLineAddressLegacy + 2;
            return WithoutReferenceLineAddressCustom(address.WithIn(maximum, minimum));
        }

        /// <summary> For generic logic. </summary>
        public static int WithInLineAddressGeneric(LantaliaLinkType type, int address)
        {
            // Both bounds are 31 for legacy links, so every address becomes 31. Standard links
            // allow 31..128, and 32 is then replaced by 31.
            var maximum = type == LantaliaLinkType.Standard ? GenericLineAddressHighStandard : GenericLineAddressHighLegacy;
            return WithoutReferenceLineAddressGeneric(address.WithIn(maximum, GenericLineAddressLow));
        }

        /// <summary>
        /// RAC units always get line address 29.
        /// </summary>
        public static int WithInLineAddressRAC() => RacLineAddressFixed;

        #endregion

        #region 参照同一アドレスには使用不可
        //参照同一アドレス
        //１ｍｕｌｔｉ室内機対応同一輸送管の場合　　　0 ～ 28 （ｍａｘ当該アドレス内のみ使用可）
        //マニュアル設定の場合　　：　0 ～ 30 　（ｍａｘ当該アドレス内のみ使用可）
        //全アドレス連動用 0,31 ～ 128
        public static int WithoutReferenceLineAddressMulti(this int address) => WithoutReferenceLineAddress(address, true);
        public static int WithoutReferenceLineAddressCustom(this int address) => WithoutReferenceLineAddress(address, false);
        /// <summary>
        /// Only 32 is changed, to 31, and every other value passes through unchanged.
        /// </summary>
        public static int WithoutReferenceLineAddressGeneric(this int address) => address == UnusableLineAddress ? GenericLineAddressLow : address;

        #endregion
        #endregion
        #endregion
        #endregion

        #region 室外機

        #region テレサーバー

        public static int GetOutdoorDefaultMaxSameLine(Settings settings, int interfaceNo, bool forceMaxLimit = false)
        {
            // Without T2c link the default is always 16.
            if (!settings.SystemDefault().SupportT2cLink)
            {
                return OutdoorMaxSameLineDefaultLegacy;
            }
            if (forceMaxLimit)
            {
                return OutdoorMaxSameLine;
            }
            // The legacy outdoor count on the interface picks the limit: 0 gives 28, 1 or 2 gives
            // 22, and 3 or more gives 16. For example, 2 legacy units give 22.
            var range = settings.GetOutdoorLegacyCount(interfaceNo);
            return range == 0 ? OutdoorMaxSameLine
            : range >= 3 ? OutdoorMaxSameLineDefaultLegacy : OutdoorMaxSameLineMixture;
        }

        public static KeyValuePair<SettingCategory, int> GetLegacyUnitCountLimitFactor(Settings settings, int interfaceNo)
        {
            var count = settings.GetOutdoorLegacyCount(interfaceNo);
            // This gives (None, 0) when the interface has no legacy outdoor units, and otherwise
            // pairs the legacy count with the Outdoor category.
            return count == 0 ? new KeyValuePair<SettingCategory, int>(SettingCategory.None, 0) : new KeyValuePair<SettingCategory, int>(SettingCategory.Outdoor, count);
        }

        public static int GetOutdoorMaxSameLine(Settings settings) => GetOutdoorMaxSameLine(settings.SystemDefault());
        public static int GetOutdoorMaxSameLine(SystemModelDefault systemDefault) => systemDefault.SupportT2cLink ? OutdoorMaxSameLine : OutdoorMaxSameLineLegacy;

        public static int GetOutdoorLimitedMaxConnectLine(Settings settings, int interfaceNo, bool forceMaxLimit)
        {
            // With T2c link and no forcing, the reduced default from GetOutdoorDefaultMaxSameLine
            // goes through WithInLower with 24. Otherwise this is the plain per-line maximum of 28
            // or 24.
            return !forceMaxLimit && settings.SystemDefault().SupportT2cLink ? GetOutdoorDefaultMaxSameLine(settings, interfaceNo).WithInLower(OutdoorMaxSameLineLegacy) : GetOutdoorMaxSameLine(settings);
        }

        /// <summary>
        /// Checks run in this order: BACnet gives 64, then T2c link or multi remote or SDCI give
        /// the model maximum, and the 512 touch screen gives 24 for each TCS net. For example, 2
        /// nets give 48. The 128 touch screen and all other models give 48.
        /// </summary>
        public static int GetOutdoorMaxParentUnit(Settings settings) => settings.IsBACnet() ? OutdoorMaxParentUnitBac
            : settings.SystemDefault().SupportT2cLink ? settings.SystemDefault().MaximumAllOutdoorCount
            : settings.Is512TouchScreen() ? OutdoorMaxSameLineLegacy * settings.ControllerSetting.TcsNetCount
            : settings.Is128TouchScreen() ? OutdoorMaxParentUnitLegacy
            : settings.IsMultiRemote() ? settings.SystemDefault().MaximumAllOutdoorCount
            : settings.IsSDCI() ? settings.SystemDefault().MaximumAllOutdoorCount : OutdoorMaxParentUnitLegacy;
        /// <summary>
        /// Checks run in this order: BACnet gives 67, T2c link gives the model maximum, the 128
        /// touch screen and compliant series give 48, multi remote and SDCI give the model maximum,
        /// new-version touch-screen files give 192, and everything else gives 512.
        /// </summary>
        public static int GetOutdoorMaxSerialNo(Settings settings) => settings.IsBACnet() ? OutdoorMaxSerialNoBac
            : settings.SystemDefault().SupportT2cLink ? settings.SystemDefault().MaximumAllOutdoorCount
            : settings.Is128TouchScreen() ? OutdoorMaxSerialNoTsc128
            : settings.IsCompliantSeries() ? OutdoorMaxSerialNoCm
            : settings.IsMultiRemote() ? settings.SystemDefault().MaximumAllOutdoorCount
            : settings.IsSDCI() ? settings.SystemDefault().MaximumAllOutdoorCount
            : settings.IsNewVersionTouchScreenFile() ? OutdoorMaxSerialNoTsc512 : OutdoorMaxSerialNo;

        #region カスタム室外機
        /// <summary>
        /// New-version touch-screen files always get 0. Otherwise heat exchange gets 63, facility
        /// or damper gets 62, and any other model type gets 61.
        /// </summary>
        public static int GetCustomOutdoorNo(Settings settings, ModelTypes modelType) => settings.IsNewVersionTouchScreenFile() ? OutdoorNoTouchScreenCT
            : modelType == ModelTypes.HeatExchange ? OutdoorNoHeatExchange
            : modelType == ModelTypes.Facility || modelType == ModelTypes.Damper ? OutdoorNoGeneralPurpose : OutdoorNoCustomIndoor;
        /// <summary>
        /// This is always false for new-version touch-screen files, matching the empty list that
        /// GetCustomOutdoorNos returns for them.
        /// </summary>
        public static bool IsCustomOutdoorNo(Settings settings, int no) => settings.IsNewVersionTouchScreenFile() ? false : new[] { OutdoorNoCustomIndoor, OutdoorNoHeatExchange, OutdoorNoGeneralPurpose }.Any(x => x == no);
        public static int[] GetCustomOutdoorNos(Settings settings) => settings.IsNewVersionTouchScreenFile() ? new int[] { } : new[] { OutdoorNoCustomIndoor, OutdoorNoGeneralPurpose, OutdoorNoHeatExchange };
        #endregion
        #endregion

        #region 室内機
        public static int GetIndoorMaxSameLine(Settings settings) => GetIndoorMaxSameLine(settings.SystemDefault());
        /// <summary>
        /// The indoor per-line limit is 128 with T2c link and 64 without.
        /// </summary>
        public static int GetIndoorMaxSameLine(SystemModelDefault systemDefault) => systemDefault.SupportT2cLink ? IndoorMaxSameLine : IndoorMaxSameLineLegacy;
        /// <summary>
        /// Gets the indoor limited max connect line.
        /// </summary>
        /// <param name="settings">The settings.</param>
        /// <param name="interfaceNo">The interface no.</param>
        /// <param name="forceMaxLimit">if set to <c>true</c> [force maximum limit].</param>
        /// <returns>該当IFに接続可能な最大の個数を取得する。</returns>
        public static int GetIndoorLimitedMaxConnectLine(Settings settings, int interfaceNo, bool forceMaxLimit)
        {
            // 強制的に上限を取得する場合、または、スタンダードのみの場合は、最大値を返す。
            if (forceMaxLimit || !settings.SystemDefault().SupportT2cLink)
            {
                // Without T2c link this gives 64 through GetIndoorMaxSameLine. When it is forced
                // on a T2c-link model it gives 128.
                return GetIndoorMaxSameLine(settings);
            }
            // すべてがレガシー機器の場合は、レガシーの上限を返す。
            if (settings.HasAllLegacyUnitForLantaliaLink(interfaceNo))
            {
                // This check comes before the model count, so an interface with only legacy units
                // gets 64 whatever its count would give.
                return IndoorMaxSameLineLegacy;
            }
            // スタンダードを除いた、それぞれの機種台数（stdを除く）によって、上限を決める。
            // ① std以外の機種がない場合、128。
            // ② 機種台数=1、または2の場合、102。
            // ③ 機種台数=3、または4、または5の場合、76。
            // ④ 機種台数が6以上の場合は、64。
            var count = settings.GetLegacyUnitCountWithoutMulti(interfaceNo);
            // Multi models are left out of the count. For example, four other legacy models give
            // 76.
            return count == 0 ? IndoorMaxSameLine //0
                : count < 3 ? IndoorMaxSameLineMixtureLow //1, 2
                : count < 6 ? IndoorMaxSameLineMixtureMiddle //3, 4, 5
                : IndoorMaxSameLineLegacy; // >= 6
        }

        /// <summary>
        /// Gets the indoor maximum same address.
        /// </summary>
        /// <param name="settings">The settings.</param>
        /// <param name="forceMaxLimit">if set to <c>true</c> [force maximum limit].</param>
        /// <returns></returns>
        /// ※ 室内機同一アドレス上限が64ですが、同一輸送管の台数を制限している場合は、その個数を上限台数とする。
        public static int GetIndoorMaxSameAddress(bool isAllStandardLink, Settings settings, bool forceMaxLimit)
        {
            //強制的に上限を取得する場合、または、スタンダードのみの場合は、最大値を返す。
            if (forceMaxLimit
                || !settings.SystemDefault().SupportT2cLink)
            {
                // This uses the same early exit as GetIndoorLimitedMaxConnectLine: 64 without T2c
                // link and 128 when forced with it. Otherwise only isAllStandardLink decides
                // between 128 and 64.
                return GetIndoorMaxSameLine(settings);
            }

            // すべてがスタンダード機器の場合は、最大値を返す。
            return isAllStandardLink ? IndoorMaxSameLine : IndoorMaxSameLineLegacy;
        }
        #endregion

        #region 名称 (システム定義、TCC仕様表に従い)
        public static int GetMaxZoneName(Settings settings, ZoneNameItems type) => GetMaxZoneName(settings.SystemDefault(), type);
        public static int GetMaxZoneName(SystemModelDefault systemDefault, ZoneNameItems type)
        {
            // Checks run in this order: T2c link gives the model's MaximumZoneNames, the 512 touch
            // screen gives 512, the 128 touch screen gives 128, and SDCI is handled below. Other
            // models are decided by name type: floor 32, monthly report 32, tenant 32, and any
            // other type 64.
            if (!systemDefault.SupportT2cLink)
            {
                if (!systemDefault.Is512TouchScreen)
                {
                    if (!systemDefault.Is128TouchScreen)
                    {
                        if (!systemDefault.IsSDCI)
                        {
                            if (!type.IsFloor())
                            {
                                if (!type.IsMonthlyReport())
                                {
                                    return type.IsTenant() ? TenantMaxNames : AreaMaxNames;
                                }
                                return MonthlyTenantMaxNames;
                            }
                            return FloorMaxNames;
                        }
                        // For SDCI only floor names get a limit, which is 8, and every other type
                        // gets 0.
                        return type.IsFloor() ? MaxNamesWifi : 0;
                    }
                    return MaxNamesTsc128;
                }
                return MaxNamesTsc512;
            }
            return systemDefault.MaximumZoneNames;
        }
        #endregion


        #endregion

        #region Etc
        public static int GetMaxDigitalIOEquipment() => MaxDigitalIOEquipment;
        public static int GetMaxDioChannelInput() => MaxDioChannelInput;
        private static int WithoutReferenceLineAddress(int address, bool isMulti)
        {
            // The band is 29..32 for multi and 31..32 for custom. The candidates are the
            // neighbours just outside it: 28 or 30 below, and 33 above.
            var minimum = isMulti ? ReferenceLineAddressLowMulti : ReferenceLineAddressLowCustom;
            var minUndefined = minimum - 1;
            var maximum = ReferenceLineAddressHigh;
            var maxUndefined = maximum + 1;

            // 未定義値範囲に別途、最小値と最大値を足せば、どちらに属する場合も絶対値の差が小さい方に寄せることができる。
            if (address < minimum || maximum < address)
            {
                // Values outside the reserved band are returned unchanged.
                return address;
            }
            // Each candidate is paired with its distance to the address. For custom, 31 is 1 from
            // 30 and 2 from 33, so it becomes 30. For multi, 31 is 3 from 28 and 2 from 33, so it
            // becomes 33.
            var undefineds = new[] { minUndefined, maxUndefined }
                .Select(x => new { item = x, abs = Math.Abs(x - address) });
            var minDiffValue = undefineds.Min(x => x.abs);
            // The minimum distance comes from the same two candidates, so FirstOrDefault always
            // finds a match here.
            return undefineds.FirstOrDefault(x => x.abs == minDiffValue).GetOrDefault(x => x.item);
        }
        #endregion
    }
}
