/*
 * Maps zone kinds onto the floor, tenant and area numbers of a digital I/O equipment setting. It
 * also removes channel references that point to a deleted interface detail, and presets the module
 * address.
 */
using Midarel.Entity;
using Midarel.SFC.Entity;
using System;

namespace Midarel.SFC.Extensions
{
	/// <summary>
	/// DigitalIOEquipmentSettingExtensionメソッド の概要の説明です
	/// </summary>
	public static class DigitalIOEquipmentSettingExtensions
	{
		/// <summary>
		/// 範囲の種類に対応する番号を取得する
		/// </summary>
		/// <param name="self"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		public static int GetZoneNameNo(this DigitalIOEquipmentSetting self, ZoneNameItems type)
		{
			// Only Floor, Tenant and Area are accepted; any other kind, such as
			// MonthlyReportTenant, throws ArgumentException.
			if (type.IsFloor())
			{
				return self.FloorNo;
			}
			else if (type.IsTenant())
			{
				return self.TenantNo;
			}
			else if (type.IsArea())
			{
				return self.AreaNo;
			}
			else
			{
				throw new ArgumentException();
			}
		}

		/// <summary>
		/// 範囲の種類に対応する番号を設定する
		/// </summary>
		/// <param name="self"></param>
		/// <param name="type"></param>
		/// <param name="no"></param>
		public static void SetZoneNameNo(this DigitalIOEquipmentSetting self, ZoneNameItems type, int no)
		{
			// The same three kinds are accepted as in GetZoneNameNo, and any other kind throws.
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
					throw new ArgumentException();
			}
		}

		/// <summary>
		/// DIOの設定に使われている場合に削除する
		/// </summary>
		/// <param name="self"></param>
		/// <param name="detail"></param>
		public static void ClearChannel(this DigitalIOEquipmentSetting self, InterfaceDetail detail)
		{
			// Only the field belonging to the detail's I/O function is checked, and it is reset to
			// 0 only when it holds that detail's UniqueNo. Functions not listed leave the setting
			// unchanged.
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
				case IOFunctions.DeviceOperationMonitoring:
					if (self.DeviceOperationMonitoringChannel == detail.UniqueNo)
					{
						self.DeviceOperationMonitoringChannel = 0;
					}
					break;
				case IOFunctions.DeviceAlarmMonitoring:
					if (self.DeviceAlarmMonitoringChannel == detail.UniqueNo)
					{
						self.DeviceAlarmMonitoringChannel = 0;
					}
					break;
				case IOFunctions.DeviceOperationOutput:
					if (self.DeviceOperationOutputChannel == detail.UniqueNo)
					{
						self.DeviceOperationOutputChannel = 0;
					}
					break;
				case IOFunctions.DeviceProhibitedHandOutput:
					if (self.DeviceProhibitedHandOutputChannel == detail.UniqueNo)
					{
						self.DeviceProhibitedHandOutputChannel = 0;
					}
					break;
			}
		}

		/// <summary>
		/// ModuleAddressをデバッグ機能なしでもチャンネル設定時に必要な 16 に初期化
		/// </summary>
		/// <param name="self"></param>
		public static void SetInitializeModuleAddress(this DigitalIOEquipmentSetting self)
		{
			self.ModuleAddress = 16;
		}
	}
}
