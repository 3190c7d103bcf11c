/*
 * Works out how much of an outdoor unit's horsepower or crankcase heater value is charged to one
 * indoor or outdoor setting, for energy monitoring. Every method reads the shared Settings
 * (monitoring mode, divide type, zone and outdoor layout) and looks up model data in
 * EquipmentEntity, so both must be assigned before any call. GetGroupValue reads a named numeric
 * capacity property by reflection. GetGroupOutdoorHeater splits a heater value across the indoor
 * units on a line, and GetOutdoorHorsePower and GetOutdoorHeater further divide results by the
 * size of the outdoor group. GetCaseHeater applies the same logic from the outdoor side.
 */
using System;
using System.Linq;
using VALRIVIA.Framework;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;
using Midarel.Entity;
using Midarel.Common;
using Midarel.Json;
using VALRIVIA.Framework.Util;

namespace Midarel.SFC.Calculater
{
	public class CoefficientCalculater
	{
		/// <summary>
		/// Read on every call, so replacing it changes the results of all later calculations.
		/// </summary>
		public Settings Settings { get; set; }

		public EquipmentEntity EquipmentEntity { get; set; }

		public CoefficientCalculater(Settings settings, EquipmentEntity equipmentEntity)
		{
			this.Settings = settings;
			this.EquipmentEntity = equipmentEntity;
		}

		/// <summary>
		/// 参照する機種の指定パラメータを計算人力しやすい単位で取得する
		/// </summary>
		/// <param name="name">HorsePower / CrankcaseHeater1</param>
		/// <param name="item"></param>
		/// <returns></returns>
		public		double GetGroupValue(string name, IndoorSetting item)
		{
			var result = 0.0;
			// Only HorsePower and VoidWithCapacityDemand go on to compute a value; Void and any
			// other mode return 0 at once.
			switch (this.Settings.SystemSetting.EnergyMonitoring)
			{
				case EnergyMonitorings.Void:
					result = 0;
					return result;
				case EnergyMonitorings.HorsePower:
				case EnergyMonitorings.VoidWithCapacityDemand:
					break;
				default:
					return result;
			}

			// A multi unit sums the named property over every member of its family group, skipping
			// members whose value does not parse as a double; for example, members with HorsePower
			// 2 and 3 give 5.
			if (item.IsMulti)
			{
				var sum = 0.0;
				foreach (var src in this.Settings.ZoneSetting.GetFamilyGroupAll(item))
				{
					var capacity = EquipmentEntity.GetIndoorCapacity(src.ModelType, src.CapacityNo);
					if (double.TryParse(ReflectionUtils.GetPropertyValue(name, capacity).ToString(), out var val))
					{
						sum += val;
					}
				}
				result = sum;
			}
			else if (item.IsCustom)
			{
				var capacity = EquipmentEntity.GetIndoorCapacity(item.ModelType, item.CapacityNo);
				// A custom unit reads a single capacity entry; a failed parse leaves result at 0,
				// because TryParse writes 0 on failure.
				double.TryParse(ReflectionUtils.GetPropertyValue(name, capacity).ToString(), out result);
			}
			else if (item.IsGeneric)
			{
				//汎用の場合、機種を取る事ができないのでここで０を返す
				result = 0;
			}
			// An item that is not multi, custom or generic also reaches here with 0.
			return result;
		}

		/// <summary>
		/// 【Designer】全室連系に利用 補正用 並びに補正 室内機一台から全室制御機まで経由して取得 表示もそう
		/// </summary>
		/// <param name="item"></param>
		/// <param name="heaterNo"></param>
		/// <returns></returns>
		public		double GetGroupOutdoorHeater(IndoorSetting item, int heaterNo = 0)
		{
			var result = 0.0;
			// A nonzero result needs HorsePower monitoring together with the ProportionalPower,
			// Equality or SpecifiedCapacityEquality divide type; every other combination yields 0.
			switch (this.Settings.SystemSetting.EnergyMonitoring)
			{
				case EnergyMonitorings.Void:
				case EnergyMonitorings.VoidWithCapacityDemand:
					result = 0;
					break;
				case EnergyMonitorings.HorsePower:
					switch (this.Settings.SystemSetting.DivideType)
					{
						case DivideTypes.None:
							result = 0;
							break;
						case DivideTypes.ProportionalPower:
						case DivideTypes.Equality:
						case DivideTypes.SpecifiedCapacityEquality:
							if (item.IsMulti)
							{
								var outdoorSetting = this.Settings.OutdoorSettings.GetConnectedOutdoorSetting(item);
								// A missing connected outdoor setting or outdoor capacity ends the
								// calculation with 0.
								if (outdoorSetting == null) { return 0; }
								var outdoorCapacity = EquipmentEntity.GetOutdoorCapacity(outdoorSetting.UnitType, outdoorSetting.CapacityNo);
								if (outdoorCapacity == null) { return 0; }

								var indoorSettings = this.Settings.ZoneSetting.GetLineList(item, true);
								// A heaterNo below 1 falls back to the capacity's
								// CrankcaseHeaterNo; then 3 selects Heater3, 2 selects Heater2,
								// and any other number selects Heater1.
								var HeaterNo = heaterNo < 1 ? outdoorCapacity.CrankcaseHeaterNo : heaterNo;
								var heater = HeaterNo == 3 ? outdoorCapacity.Heater3 : HeaterNo == 2 ? outdoorCapacity.Heater2 : outdoorCapacity.Heater1;

								if (this.Settings.SystemSetting.DivideType == DivideTypes.ProportionalPower)
								{
									// Proportional share is the item's horsepower over the total
									// horsepower of the line list; for example, heater 60, item 2
									// HP and line total 6 give 20.
									var total = 0.0;
									foreach (var indoor in indoorSettings)
									{
										total += this.GetGroupValue("HorsePower", indoor);
									}
									var distribution = this.GetGroupValue("HorsePower", item) / total;
									result = heater * distribution;
								}
								else if (this.Settings.SystemSetting.DivideType == DivideTypes.Equality
									|| this.Settings.SystemSetting.DivideType == DivideTypes.SpecifiedCapacityEquality)
								{
									// Equal share splits the heater evenly across the line list;
									// for example, 60 over 4 indoor settings gives 15.
									result = heater / indoorSettings.Count;
								}
							}
							else if (item.IsCustom)
							{
								// A custom unit finds its outdoor capacity through the indoor
								// capacity's OutdoorNo and always takes the whole Heater1,
								// whatever heaterNo says.
								var indoorCapacityItem = EquipmentEntity.GetIndoorCapacity(item.ModelType, item.CapacityNo);
								var outdoorCapacity = EquipmentEntity.GetOutdoorCapacity(item.UnitType, indoorCapacityItem.OutdoorNo);
								if (outdoorCapacity == null) { return 0; }

								result = outdoorCapacity.Heater1;
							}
							else if (item.IsGeneric)
							{
								result = 0;
							}
							break;
						default:
							break;
					}
					break;
				default:
					break;
			}

			// A 0/0 proportional share produces NaN, which is reported as 0.
			if (Double.IsNaN(result))
			{
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// 【DESIGNER】 個別室内機の負荷演算に利用
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public		double GetOutdoorHorsePower(IndoorSetting item)
		{
			// Simple setting mode switches this calculation off entirely.
			if (this.Settings.SystemSetting.SimpleSettingMode.IsAllow()) { return 0; }

			if (item.IsGeneric)
			{
				return 0;
			}
			else if (item.IsCustom)
			{
				// A custom unit keeps its full horsepower; dividing by 1 leaves the value
				// unchanged.
				return GetGroupValue("HorsePower", item) / 1;
			}
			else
			{
				var src = this.Settings.OutdoorSettings.GetOutdoorSettingGroup(item, false, EquipmentEntity);
				// The horsepower is shared across the outdoor setting group; for example, 8 HP
				// with 2 outdoor settings gives 4.
				return GetGroupValue("HorsePower", item) / src.Count;
			}
		}

		/// <summary>
		/// 【DESIGNER】 個別室内機の負荷演算に利用
		/// </summary>
		/// <param name="item"></param>
		/// <param name="heaterNo">クランクケースヒーター値として利用時、RefrigerationControllerCalculater.CalculateCommonHeaterLegacyが呼び出し用</param>
		/// <returns></returns>
		public		double GetOutdoorHeater(IndoorSetting item, int heaterNo = 0, bool doCalculateCommonHeaterLegacy = true)
		{
			if (this.Settings.SystemSetting.SimpleSettingMode.IsAllow()) { return 0; }

			if (item.IsGeneric)
			{
				return 0;
			}
			else if (item.IsCustom)
			{
				// A custom unit returns its default heater only when no explicit heater number is
				// given; an explicit number yields 0.
				if (heaterNo <= 0)
				{
					return GetGroupOutdoorHeater(item);
				}
				else
				{
					return 0;
				}
			}
			else
			{
				var src = this.Settings.OutdoorSettings.GetOutdoorSettingGroup(item, false, EquipmentEntity);
				// The divisor is the outdoor group count, except when a specific heaterNo is given
				// and doCalculateCommonHeaterLegacy is false; in that case it is 1. For example,
				// heaterNo 2 with the flag false returns the undivided share of Heater2.
				var count = (heaterNo == 0 || doCalculateCommonHeaterLegacy) ? src.Count : 1;
				return GetGroupOutdoorHeater(item, heaterNo) / count;
			}
		}

		/// <summary>
		/// 汎用インターフェースの係数を取得する
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public		double GetGroupInterfaceCoefficient(IndoorSetting item)
		{
			// Only Generic_Interface models get a coefficient: 1 under HorsePower monitoring and 0
			// otherwise.
			if (item.ModelType != ModelTypes.Generic_Interface)
			{
				return 0;
			}
			var result = 0.0;
			switch (this.Settings.SystemSetting.EnergyMonitoring)
			{
				case EnergyMonitorings.Void:
					result = 0;
					break;
				case EnergyMonitorings.HorsePower:
					result = 1;
					break;
				case EnergyMonitorings.VoidWithCapacityDemand:
					result = 0;
					break;
				default:
					break;
			}

			return result;
		}

		/// <summary>
		/// Returns the same value as GetGroupInterfaceCoefficient, since dividing by 1 changes
		/// nothing.
		/// </summary>
		public		double GetGroupCoefficientEquality(IndoorSetting item)
		{
			if (item.ModelType != ModelTypes.Generic_Interface)
			{
				return 0;
			}
			return GetGroupInterfaceCoefficient(item) / 1;
		}

		/// <summary>
		/// 【DESIGNER】クランクキースヒーター値取得
		/// </summary>
		/// <param name="item"></param>
		/// <param name="key"></param>
		/// <returns></returns>
		public		double GetCaseHeater(OutdoorSetting item, string key)
		{
			var result = 0.0;
			// Unlike GetGroupValue, every mode other than Void continues past this check.
			if (this.Settings.SystemSetting.EnergyMonitoring == EnergyMonitorings.Void)
			{
				return 0;
			}

			if (item.IsMulti)
			{
				// A multi outdoor unit gives 0 for keys beginning with "Custom" (ignoring case);
				// any other key is read by reflection from its outdoor capacity entry.
				if (key.StartsWith("Custom", StringComparison.InvariantCultureIgnoreCase))
				{
					result = 0;
				}
				else
				{
					var entity = EquipmentEntity.GetOutdoorCapacity(item.UnitType, item.CapacityNo);
					double.TryParse(ReflectionUtils.GetPropertyValue(key, entity).ToString(), out result);
				}
			}
			else if (item.IsCustom)
			{
				if (key.StartsWith("Custom", StringComparison.InvariantCultureIgnoreCase))
				{
					// A custom outdoor unit answers only "Custom" keys, using the heater share of
					// its first connected indoor setting; with no connected indoor settings the
					// result stays 0.
					var indoorSettings = this.Settings.ZoneSetting.GetConnectedIndoorList(item, false);
					if (indoorSettings.Any())
					{
						result = this.GetOutdoorHeater(indoorSettings[0], 0, true);
					}
				}
				else
				{
					result = 0;
				}
			}
			else if (item.IsGeneric)
			{
				result = 0;
			}
			return result;
		}
	}
}
