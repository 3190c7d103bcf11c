using Midarel.Entity;
using Midarel.SFC.Entity;
using Midarel.SFC.Utilities;

namespace Midarel.SFC.Extensions
{
    /// <summary>
    /// インドアユニット向けの拡張メソッド群を提供します。
    /// </summary>
    public static class IndoorSettingExtensions
    {
        #region ModelTypes

        /// <summary>
        /// パッケージかどうかを判定します。
        /// </summary>
        /// <param name="self">対象の <see cref="IndoorSetting"/> を指定します。</param>
        /// <returns><see langword="true"/> ならパッケージです。</returns>
        public static bool IsPackage(this IndoorSetting self)
        {
            return self.ModelType == ModelTypes.Package;
        }

        /// <summary>
        /// 直接膨張式コイルかどうかを判定します。
        /// </summary>
        /// <param name="self">対象の <see cref="IndoorSetting"/> を指定します。</param>
        /// <returns><see langword="true"/> なら直膨アダプタです。</returns>
        public static bool IsDirectExpansion(this IndoorSetting self)
        {
            return self.ModelType == ModelTypes.DE_Coil_Adapter;
        }

        /// <summary>
        /// 汎用熱交換ユニットかどうかを判定します。
        /// </summary>
        /// <param name="self">対象の <see cref="IndoorSetting"/> を指定します。</param>
        /// <returns><see langword="true"/> なら <see cref="ModelTypes.HeatExchange"/> です。</returns>
        public static bool IsHeatExchanger(this IndoorSetting self)
        {
            // Both conditions are required: a HeatExchanger model type that is not generic returns
            // false.
            return self.IsGeneric && self.ModelType == ModelTypes.HeatExchange;
        }

        /// <summary>
        /// 汎用接点制御ユニットかどうかを判定します。
        /// </summary>
        /// <param name="self">対象の <see cref="IndoorSetting"/> を指定します。</param>
        /// <returns><see langword="true"/> なら「汎用接点制御ユニット」です。</returns>
        public static bool IsGeneralPurpose(this IndoorSetting self)
        {
            return self.IsGeneric && self.ModelType == ModelTypes.GeneralPurpose;
        }
        
        /// <summary>
        /// 汎用 空冷ヒートポンプユニットかどうかを判定します。
        /// </summary>
        /// <param name="self">対象の <see cref="IndoorSetting"/> を指定します。</param>
        /// <returns><see langword="true"/> なら「汎用 空冷ヒートポンプユニット」です。</returns>
        public static bool IsAirToWaterHeatPump(this IndoorSetting self)
        {
            return self.IsGeneric && self.ModelType == ModelTypes.AirToWaterHeatPump;
        }

        /// <summary>
        /// 汎用 ルームエアコンかどうかを判定します。
        /// </summary>
        /// <param name="self">対象の <see cref="IndoorSetting"/> を指定します。</param>
        /// <returns><see langword="true"/> なら「汎用 ルームエアコン」です。</returns>
        public static bool IsCommonRAC(this IndoorSetting self)
        {
            // Unlike the checks above this does not test IsGeneric, and a residential unit also
            // counts as a common room air conditioner.
            return self.ModelType == ModelTypes.CommonRAC || self.ModelType == ModelTypes.ResidentialRAC;
        }

        /// <summary>
        /// 汎用 ルームエアコンかどうかを判定します。
        /// </summary>
        /// <param name="self">対象の <see cref="IndoorSetting"/> を指定します。</param>
        /// <returns><see langword="true"/> なら「汎用 ルームエアコン」です。</returns>
        public static bool IsCustomRAC(this IndoorSetting self)
        {
            // Custom and generic variants share the same model test and differ only by the
            // IsCustom or IsGeneric flag.
            return self.IsCustom && self.IsCommonRAC();
        }

        /// <summary>
        /// 汎用 ルームエアコンかどうかを判定します。
        /// </summary>
        /// <param name="self">対象の <see cref="IndoorSetting"/> を指定します。</param>
        /// <returns><see langword="true"/> なら「汎用 ルームエアコン」です。</returns>
        public static bool IsGenericRAC(this IndoorSetting self)
        {
            return self.IsGeneric && self.IsCommonRAC();
        }

        /// <summary>
        /// 家庭用室内ユニットかどうかを判定します。
        /// </summary>
        /// <param name="self">対象の <see cref="IndoorSetting"/> を指定します。</param>
        /// <returns><see langword="true"/> なら「家庭用室内ユニット」です。</returns>
        public static bool IsResidentialRAC(this IndoorSetting self)
        {
            return self.ModelType == ModelTypes.ResidentialRAC;
        }
        #endregion

        #region UpdateModel
        /// <summary>
        /// 指定した能力の機種・能力・ユニットタイプ・LANTALIA-Link 判定種別を <paramref name="self"/> に設定します。
        /// </summary>
        /// <param name="self">対象の <see cref="IndoorSetting"/> を指定します。</param>
        /// <param name="capacity">置き換え先の能力を指定します（<see cref="IndoorCapacity.ModelType"/> が設定されたもの）。</param>
        public static void UpdateIndoorModel(this IndoorSetting self, IndoorCapacity capacity)
        {
            // The same fields as the outdoor upgrade replaces, plus the model type.
            self.ModelType = capacity.ModelType;
            self.CapacityNo = capacity.No;
            self.ModelName = capacity.Name;
            self.UnitType = capacity.UnitType;
            self.LantaliaLinkDecisionType = capacity.LantaliaLinkDecisionType;
        }
        #endregion

        #region AtwSetting

        /// <summary>
        /// 汎用 空冷ヒートポンプ・Zone1使用有無を取得します。
        /// </summary>
        /// <param name="self"><see cref="IndoorSetting"/> のインスタンスを指定します。</param>
        /// <returns>汎用 空冷ヒートポンプ かつ 「Zone1使用する」を選択している場合は「true」を、それ以外は「false」を返却します。</returns>
        public static bool IsAirToWaterUseZone1(this IndoorSetting self)
        {
            // The zone flag is read only after the heat pump check passes, so for other unit types
            // ControlLink and AtwMode are never touched.
            return self.IsAirToWaterHeatPump() && self.ControlLink.AtwMode.UseZone1;
        }

        /// <summary>
        /// 汎用 空冷ヒートポンプ・Zone2使用有無を取得します。
        /// </summary>
        /// <param name="self"><see cref="IndoorSetting"/> のインスタンスを指定します。</param>
        /// <returns>汎用 空冷ヒートポンプ かつ 「Zone2使用する」を選択している場合は「true」を、それ以外は「false」を返却します。</returns>
        public static bool IsAirToWaterUseZone2(this IndoorSetting self)
        {
            return self.IsAirToWaterHeatPump() && self.ControlLink.AtwMode.UseZone2;
        }

        /// <summary>
        /// 汎用 空冷ヒートポンプ・給湯使用有無を取得します。
        /// </summary>
        /// <param name="self"><see cref="IndoorSetting"/> のインスタンスを指定します。</param>
        /// <returns>汎用 空冷ヒートポンプ かつ 「給湯使用する」を選択している場合は「true」を、それ以外は「false」を返却します。</returns>
        public static bool IsAirToWaterUseHotWater(this IndoorSetting self)
        {
            return self.IsAirToWaterHeatPump() && self.ControlLink.AtwMode.UseHotWater;
        }
        #endregion


        #region DX Coil DDC
        /// <summary>
        /// AHU-LANTALIA-DDC(DX Coil)かどうかを判定します。
        /// </summary>
        /// <param name="self">対象の <see cref="IndoorSetting"/> のインスタンスを指定します。</param>
        /// <returns>AHU-LANTALIA-DDC(DX Coil)なら「true」を、それ以外は「false」を返却します。</returns>
        public static bool IsDxCoilDdc(this IndoorSetting self)
        {
            return self.ModelType == ModelTypes.DXCoilDDC;
        }

        /// <summary>
        /// Lantalia-Link標準を使用しているDX Coil DDCがAHU-LANTALIA-DDC(DX Coil)かどうかを判定します。
        /// </summary>
        /// <param name="self">対象の <see cref="IndoorSetting"/> のインスタンスを指定します。</param>
        /// <param name="settings">対象の設定ファイルの設定値を指定します。</param>
        /// <returns>AHU-LANTALIA-DDC(DX Coil)の場合は「true」を、それ以外は「false」を返却します。</returns>
        public static bool IsStandardDxCoilDdc(this IndoorSetting self, Settings settings)
        {
            // Both conditions must hold; a DX coil unit on the legacy link, including one on an
            // original remote, gives false.
            return self.IsDxCoilDdc() && self.IsStandardLantaliaLink(settings);
        }
        #endregion

        #region Hot Water
        /// <summary>
        /// 標準マルチ給湯モジュールかどうかを判定します。
        /// </summary>
        /// <param name="self">対象の <see cref="IndoorSetting"/> を指定します。</param>
        /// <returns><see langword="true"/> なら「標準マルチ給湯モジュール」です。</returns>
        public static bool IsCommonMultiHotWaterModule(this IndoorSetting self)
        {
            return self.IsMulti && self.ModelType == ModelTypes.LegacyHotWater;
        }

        /// <summary>
        /// 高温対応 マルチ給湯ユニットかどうかを判定します。
        /// </summary>
        /// <param name="self">対象の <see cref="IndoorSetting"/> を指定します。</param>
        /// <returns><see langword="true"/> なら「高温対応 マルチ給湯ユニット」です。</returns>
        public static bool IsHighMultiHotWaterModule(this IndoorSetting self)
        {
            // A unit counts as high temperature only when its model name contains "HQ"; every
            // other multi hot water module falls into the middle temperature group.
            return self.IsCommonMultiHotWaterModule() && self.ModelName.HasKeyIndexOf("HQ");
        }

        /// <summary>
        /// 中温対応 マルチ給湯ユニットかどうかを判定します。
        /// </summary>
        /// <param name="self">対象の <see cref="IndoorSetting"/> を指定します。</param>
        /// <returns><see langword="true"/> なら「中温対応 マルチ給湯ユニット」です。</returns>
        public static bool IsMiddleMultiHotWaterModule(this IndoorSetting self)
        {
            // The middle and high checks are mutually exclusive and together cover every common
            // multi hot water module.
            return self.IsCommonMultiHotWaterModule() && !self.IsHighMultiHotWaterModule();
        }
        #endregion

        #region Custom Entity

        /// <summary>
        /// 親機ではない、子機の室内ユニットかどうかを判定します。
        /// </summary>
        /// <param name="self">対象の <see cref="IndoorSetting"/> を指定します。</param>
        /// <returns><see langword="true"/> なら子機です。</returns>
        public static bool IsChild(this IndoorSetting self)
        {
            return !self.IsParent;
        }

        /// <summary>
        /// インターフェースが一致しているかどうかを判定します。
        /// </summary>
        /// <param name="self">対象の <see cref="IndoorSetting"/> を指定します。</param>
        /// <param name="item">同一かを判定する <see cref="IndoorSetting"/> を指定します。</param>
        /// <returns><see langword="true"/> なら <see cref="IndoorSetting.Server"/> と <see cref="IndoorSetting.InterfaceNo"/> が一致しています。</returns>
        public static bool IsSameInterface(this IndoorSetting self, IndoorSetting item)
        {
            // Servers are compared with ==, which is reference equality unless the server type
            // overloads it.
            return self.Server == item.Server && self.InterfaceNo == item.InterfaceNo;
        }

        /// <summary>
        /// インターフェースとローカルアドレスが一致しているかどうかを判定します。
        /// </summary>
        /// <param name="self">対象の <see cref="IndoorSetting"/> を指定します。</param>
        /// <param name="item">同一かを判定する <see cref="IndoorSetting"/> を指定します。</param>
        /// <returns><see langword="true"/> なら <see cref="IndoorSetting.Server"/> と <see cref="IndoorSetting.InterfaceNo"/> 、 <see cref="IndoorSetting.LineAddress"/> が一致しています。</returns>
        public static bool IsSameLineAddress(this IndoorSetting self, IndoorSetting item)
        {
            return self.Server == item.Server && self.InterfaceNo == item.InterfaceNo && self.LineAddress == item.LineAddress;
        }

        /// <summary>
        /// Dual Setpointに対応しているかどうかを取得します。
        /// </summary>
        /// <param name="self">対象の <see cref="IndoorSetting"/> を指定します。</param>
        /// <returns><see langword="true"/> なら Dual Setpoint未対応のモジュールです。</returns>
        public static bool IsUnSupportDualSetpoint(this IndoorSetting self)
        {
            return self.IsCommonMultiHotWaterModule() || self.IsDxCoilDdc();
        }

        /// <summary>
        /// シリアルNoが一致しているかどうか判定します。
        /// </summary>
        /// <param name="self">対象の <see cref="IndoorSetting"/> を指定します。</param>
        /// <param name="item">同一が判定する <see cref="IndoorSetting"/> を指定します。</param>
        /// <returns>server と シリアルNoが一致しているなら「true」が返却されます。</returns>
        public static bool IsSameSerialNo(this IndoorSetting self, IndoorSetting item)
        {
            // Interface number is not compared here, so two units on different interfaces of the
            // same server match if their serial numbers agree.
            return self.Server == item.Server && self.LocalSerialNo == item.LocalSerialNo;
        }

        /// <summary>
        /// ローカルアドレスを基準ローカルアドレスを降ろした値を設定します。
        /// </summary>
        /// <param name="self">対象の <see cref="IndoorSetting"/> を指定します。</param>
        public static void WithoutReferenceLineAddress(this IndoorSetting self)
        {
            // The order of checks matters: a multi unit takes the multi rule even when it is also
            // custom, and an air to water heat pump that is neither multi nor custom shares the
            // custom rule; everything else takes the generic rule.
            self.LineAddress = self.IsMulti ?
                self.LineAddress.WithoutReferenceLineAddressMulti() : self.IsCustom ?
                self.LineAddress.WithoutReferenceLineAddressCustom() : self.IsAirToWaterHeatPump() ?
                self.LineAddress.WithoutReferenceLineAddressCustom() :
                self.LineAddress.WithoutReferenceLineAddressGeneric();
        }
        #endregion

        #region ZoneName

        /// <summary>
        /// 指定した <paramref name="type"/> に応じて、 <see cref="IndoorSetting.FloorNo"/> 、 <see cref="IndoorSetting.TenantNo"/> 、 <see cref="IndoorSetting.AreaNo"/> のいずれかを返します。
        /// </summary>
        /// <param name="self">対象の <see cref="IndoorSetting"/> を指定します。</param>
        /// <param name="type"><see cref="ZoneNameItems"/> を指定します。</param>
        /// <returns>アイテムに対応した整数値を返します。</returns>
        public static int GetZoneNameNo(this IndoorSetting self, ZoneNameItems type)
        {
            // Any item that is not floor, tenant or area throws rather than returning a default
            // number.
            if (type.IsFloor())
            {
                return self.FloorNo;
            }
            if (type.IsTenant())
            {
                return self.TenantNo;
            }
            if (type.IsArea())
            {
                return self.AreaNo;
            }
            throw new System.ArgumentException();
        }

        /// <summary>
        /// 指定した <paramref name="type"/> に応じて、 <see cref="IndoorSetting.FloorNo"/> 、 <see cref="IndoorSetting.TenantNo"/> 、 <see cref="IndoorSetting.AreaNo"/> のいずれかに値を設定します。
        /// </summary>
        /// <param name="self">対象の <see cref="IndoorSetting"/> を指定します。</param>
        /// <param name="type"><see cref="ZoneNameItems"/> を指定します。</param>
        /// <param name="no">設定する値を指定します。</param>
        public static void SetZoneNameNo(this IndoorSetting self, ZoneNameItems type, int no)
        {
            // This matches exact enum values, while the getter uses the IsFloor, IsTenant and
            // IsArea helpers, so an item those helpers accept may still throw here.
            switch (type)
            {
                case ZoneNameItems.Floor:
                    self.FloorNo = no;
                    break;
                case ZoneNameItems.Tenant:
                    self.TenantNo = no;
                    break;
                case ZoneNameItems.Area:
                    self.AreaNo = no;
                    break;
                default:
                    throw new System.ArgumentException();
            }
        }
        #endregion

        #region Channel
        /// <summary>
        /// 指定した <paramref name="self"/> エンティティの、<paramref name="detail"/> と合致した設定を消去します。
        /// </summary>
        /// <param name="self">対象の <see cref="IndoorSetting"/> を指定します。</param>
        /// <param name="detail">対応する <see cref="InterfaceDetail"/> を指定します。</param>
        public static void ClearChannel(this IndoorSetting self, InterfaceDetail detail)
        {
            // A channel is cleared only when it still points at this detail's unique number, so a
            // channel since reassigned to another detail is left alone; zero marks the channel as
            // unassigned.
            switch (detail.Channel.IOFunction)
            {
                case IOFunctions.FireAlarm:
                    if (self.FireAlarmChannel == detail.UniqueNo)
                    {
                        self.FireAlarmChannel = 0;
                    }
                    break;
                case IOFunctions.DoorLock:
                    if (self.DoorLockChannel == detail.UniqueNo)
                    {
                        self.DoorLockChannel = 0;
                    }
                    break;
                case IOFunctions.PowerMeter:
                    if (self.PowerMeterChannel == detail.UniqueNo)
                    {
                        self.PowerMeterChannel = 0;
                    }
                    break;
                case IOFunctions.Stoppage:
                    if (self.InputStopChannel == detail.UniqueNo)
                    {
                        self.InputStopChannel = 0;
                    }
                    break;
                case IOFunctions.Operation:
                    if (self.InputOperationChannel == detail.UniqueNo)
                    {
                        self.InputOperationChannel = 0;
                    }
                    break;
                case IOFunctions.UnitAlarmOutput:
                    if (self.OutputAlarmChannel == detail.UniqueNo)
                    {
                        self.OutputAlarmChannel = 0;
                    }
                    break;
                case IOFunctions.OperationOutput:
                    if (self.OutputOperationChannel == detail.UniqueNo)
                    {
                        self.OutputOperationChannel = 0;
                    }
                    break;
                case IOFunctions.RefrigerantLeakageOutput:
                    if (self.OutputRefrigerantLeakChannel == detail.UniqueNo)
                    {
                        self.OutputRefrigerantLeakChannel = 0;
                    }
                    // Functions not listed fall through with no change and no error.
                    break;
            }
        }
        #endregion

        #region LANTALIA-Link選別
        /// <summary>
        /// LANTALIA-Link標準か、空調専用Link標準かを取得します。
        /// </summary>
        /// <param name="self">対象の <see cref="IndoorSetting"/> を指定します。</param>
        /// <param name="settings">対象の設定値を指定します。</param>
        /// <returns>Lantalia-Link標準の場合は「Standard」を、AHU-LANTALIA-(空調専用)の場合は「Legacy」を返します。</returns>
        /// <see cref="SystemModelDefault.AllowNewSettingFileFormat"/> で判定可能です。
        public static LantaliaLinkType GetLantaliaLinkType(this IndoorSetting self, Settings settings)
        {
            // An original remote forces the legacy link whatever the settings say, so this check
            // must stay ahead of the format check.
            if (self.ConnectRemoteControl == RemoteControlType.LegacyLink)
            {
                return LantaliaLinkType.Legacy;
            }

            // When the new setting file format is not allowed, the choice passes to the country
            // based overload.
            return settings.SystemDefault().AllowNewSettingFileFormat ?
                LantaliaLinkType.Standard : self.GetLantaliaLinkType(settings.CountryType);
        }

        /// <summary>
        /// 指定した <paramref name="self"/> エンティティが、Lantalia-Link標準かどうかを判定します。
        /// </summary>
        /// <param name="self">対象の <see cref="IndoorSetting"/> を指定します。</param>
        /// <param name="settings">設定値を指定します。</param>
        /// <returns><see cref="LantaliaLinkType.Standard"/> なら <see langword="true"/> を返却します。</returns>
        public static bool IsStandardLantaliaLink(this IndoorSetting self, Settings settings)
        {
            return self.GetLantaliaLinkType(settings) == LantaliaLinkType.Standard;
        }

        /// <summary>
        /// 指定した <paramref name="self"/> エンティティが、空調専用Tcc-Link標準かどうかを判定します。
        /// </summary>
        /// <param name="self">対象の <see cref="IndoorSetting"/> を指定します。</param>
        /// <param name="settings">設定値を指定します。</param>
        /// <returns><see cref="LantaliaLinkType.Legacy"/> なら <see langword="true"/> を返却します。</returns>
        public static bool IsLegacyLantaliaLink(this IndoorSetting self, Settings settings)
        {
            return self.GetLantaliaLinkType(settings) == LantaliaLinkType.Legacy;
        }
        #endregion

        #region  ModuleAddress
        /// <summary>
        /// 指定した <see cref="IndoorSetting"/> のモジュールアドレスを Lantalia-Linkフレームに必要な初期化に当たる 16 を設定します。
        /// </summary>
        /// <param name="self">対象の <see cref="IndoorSetting"/> を指定します。</param>
        public static void SetInitializeModuleAddress(this IndoorSetting self)
        {
            // Overwrites any module address already set with the fixed initial value 16.
            self.ModuleAddress = 16;
        }

        #endregion
    }
}
