using Midarel.Entity;
using Midarel.Json;
using System.Diagnostics.CodeAnalysis;
using Midarel.SFC.Entity;

namespace Midarel.SFC.Extensions
{
	/// <summary>
	/// OutdoorSettingExtensionメソッド の概要の説明です
	/// </summary>
	public static class OutdoorSettingExtensions
	{
		/// <summary>
		/// インターフェース番号が同じか
		/// </summary>
		/// <param name="self"></param>
		/// <param name="item"></param>
		/// <returns></returns>
		public static bool IsSameInterface(this OutdoorSetting self, OutdoorSetting item)
		{
			// Interface identity is the server plus interface number; units on different servers
			// never match.
			return self.Server == item.Server && self.InterfaceNo == item.InterfaceNo;
		}

		/// <summary>
		/// インターフェース番号かつ回路アドレスが同じか
		/// </summary>
		/// <param name="self"></param>
		/// <param name="item"></param>
		/// <returns></returns>
		public static bool IsSameLine(this OutdoorSetting self, OutdoorSetting item)
		{
			// Same line adds the line address to the interface match.
			return self.Server == item.Server
				&& self.InterfaceNo == item.InterfaceNo
				&& self.LineAddress == item.LineAddress;
		}

		/// <summary>
		/// ローカルのシリアル番号が同じか
		/// </summary>
		/// <param name="self"></param>
		/// <param name="item"></param>
		/// <returns></returns>
		public static bool IsSameSerialNo(this OutdoorSetting self, OutdoorSetting item)
		{
			return self.Server == item.Server && self.LocalSerialNo == item.LocalSerialNo;
		}

		/// <summary>
		/// 室内機と接続されているか
		/// </summary>
		/// <param name="self"></param>
		/// <param name="indoor"></param>
		/// <returns></returns>
		public static bool IsConnection(this OutdoorSetting self, IndoorSetting indoor)
		{
			// An indoor unit is connected when server, interface and line address all match.
			return self.Server == indoor.Server
				&& self.InterfaceNo == indoor.InterfaceNo
				&& self.LineAddress == indoor.LineAddress;
		}
		
		/// <summary>
		/// DIOの設定に使われている場合に削除する
		/// </summary>
		/// <param name="self"></param>
		/// <param name="detail"></param>
		public static void ClearChannel(this OutdoorSetting self, InterfaceDetail detail)
		{
			// Only the power meter channel is tied to an outdoor unit, so it is the only one
			// cleared.
			if (self.PowerMeterChannel == detail.UniqueNo)
			{
				self.PowerMeterChannel = 0;
			}
		}

		/// <summary>
		/// TCCリンクの種類を取得する
		/// </summary>
		/// <param name="self"></param>
		/// <param name="settings"></param>
		/// <returns></returns>
		public static LantaliaLinkType GetLantaliaLinkType(this OutdoorSetting self, Settings settings)
		{
			// When the new setting file format is allowed every outdoor unit is a standard link;
			// otherwise the country type decides.
			if (settings.SystemDefault().AllowNewSettingFileFormat)
			{
				return LantaliaLinkType.Standard;
			}
			else
			{
				return self.GetLantaliaLinkType(settings.CountryType);
			}
		}
		
		/// <summary>
		/// TCCリンクの種類が通常のTCCリンクか
		/// </summary>
		/// <param name="self"></param>
		/// <param name="settings"></param>
		/// <returns></returns>
		public static bool IsStandardLantaliaLink(this OutdoorSetting self, Settings settings)
		{
			return self.GetLantaliaLinkType(settings) == LantaliaLinkType.Standard;
		}
		
		/// <summary>
		/// TCCリンクの種類がレガシーTCCリンクか
		/// </summary>
		/// <param name="self"></param>
		/// <param name="settings"></param>
		/// <returns></returns>
		public static bool IsLegacyLantaliaLink(this OutdoorSetting self, Settings settings)
		{
			return self.GetLantaliaLinkType(settings) == LantaliaLinkType.Legacy;
		}

		/// <summary>
		/// ModuleAddressをデバッグ機能なしでもチャンネル設定時に必要な 16 に初期化
		/// </summary>
		/// <param name="self"></param>
		public static void SetInitializeModuleAddress(this OutdoorSetting self)
		{
			// 16 is the module address channel setting needs even without debug features.
			self.ModuleAddress = 16;
		}
	}
}
