#region using

using System;
using System.Linq;
using VALRIVIA.Framework.Collections;
using Midarel.Entity;

#endregion

// ReSharper disable once CheckNamespace
namespace Midarel.SFC.Extensions
{
	/// <summary>
	/// Adapters that turn enum arguments into the int-based lookups on EquipmentEntity.
	/// </summary>
	public static class EquipmentEntityExtension
	{
		/// <summary>
		/// 室内機能力情報取得
		/// </summary>
		/// <param name="self">設備情報</param>
		/// <param name="modelNo">モデルNO</param>
		/// <param name="capacityNo">能力NO</param>
		/// <returns></returns>
		public static IndoorCapacity GetIndoorCapacity(this EquipmentEntity self, ModelTypes modelNo, int capacityNo)
		{
			// The enum's underlying number is used as the model number.
			return self.GetIndoorCapacity(Convert.ToInt32(modelNo), capacityNo);
		}

		/// <summary>
		/// 室外機能力情報取得
		/// </summary>
		/// <param name="self">設備情報</param>
		/// <param name="unitType">モデルNO</param>
		/// <param name="capacityNo">能力NO</param>
		/// <returns></returns>
		public static OutdoorCapacity GetOutdoorCapacity(this EquipmentEntity self, UnitTypes unitType, int capacityNo)
		{
			// The UnitTypes value is passed to the lookup as an int model number.
			return self.GetOutdoorCapacity(Convert.ToInt32(unitType), capacityNo);
		}

		/// <summary>
		/// 室内機種情報取得
		/// </summary>
		/// <param name="self">設備情報</param>
		/// <param name="modelNo">モデルNO</param>
		/// <returns></returns>
		public static IndoorModel GetIndoorModel(this EquipmentEntity self, ModelTypes modelNo)
		{
			// Always passes true as the second argument of the int overload.
			return self.GetIndoorModel(Convert.ToInt32(modelNo), true);
		}

		/// <summary>
		/// 室内機種の能力のうち、指定したユニットタイプのいずれかを持つものを取得する
		/// </summary>
		/// <param name="self">設備情報</param>
		/// <param name="modelNo">モデルNO</param>
		/// <param name="units">対象のユニットタイプ（いずれかのフラグを持つ能力を対象にする）</param>
		/// <param name="isSimpleMode">簡易設定モードなら全社共通能力だけ、そうでなければ全社共通能力以外を対象にする</param>
		/// <returns>該当する能力。各能力の ModelType に機種を設定して返す。機種が無ければ空。</returns>
		public static IndoorCapacity[] GetIndoorModel(this EquipmentEntity self, ModelTypes modelNo, UnitTypes[] units, bool isSimpleMode)
		{
			// The general/non-general split follows GetIndoorCapacityCollection with a simple-setting
			// permission; the unit types are tested as 64-bit flags, which the int overloads cannot.
			var model = self.GetIndoorModel(modelNo);
			if (model == null)
			{
				return new IndoorCapacity[0];
			}
			var result = model.Capacity.Where(c => units.Any(u => c.UnitType.HasFlag(u)) && c.IsGeneralModel == isSimpleMode).ToArray();
			foreach (var capacity in result)
			{
				capacity.ModelType = modelNo;
			}
			return result;
		}

		/// <summary>
		/// 室外機種情報取得
		/// </summary>
		/// <param name="self">設備情報</param>
		/// <param name="modelNo">モデルNO</param>
		/// <returns></returns>
		public static OutdoorModel GetOutdoorModel(this EquipmentEntity self, UnitTypes modelNo)
		{
			// Always passes true as the second argument, like GetIndoorModel.
			return self.GetOutdoorModel(Convert.ToInt32(modelNo), true);
		}

		/// <summary>
		/// モデルの並び替え
		/// </summary>
		/// <param name="self"></param>
		public static void SortModels(this EquipmentEntity self)
		{
			// Each list is sorted first, and then the capacities inside each model. Both outdoor
			// and indoor models are sorted in place.
			self.Outdoor.Sort();
			self.Outdoor.ForEach(x =>
			{
				x.Capacity.Sort();
			});

			self.Indoor.Sort();
			self.Indoor.ForEach(x =>
			{
				x.Capacity.Sort();
			});
		}

		/// <summary>
		/// キャリア
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		public static bool IsCarrierModel(this EquipmentEntity self)
		{
			// This reads the static Country setting, not a value on the entity. All three
			// conditions must hold: frequency 50 and the "Global" customer, compared ignoring
			// case.
			return Country.IsCarrier && self.Frequency == 50 && self.Customer.IsKeyword("Global");
		}

		/// <summary>
		/// 旧キャリア仕様
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		public static bool IsLegacyCarrierModel(this EquipmentEntity self)
		{
			// Same as IsCarrierModel except the customer must be "Normal". At most one of the two
			// methods can be true for a given entity.
			return Country.IsCarrier && self.Frequency == 50 && self.Customer.IsKeyword("Normal");
		}
	}
}
