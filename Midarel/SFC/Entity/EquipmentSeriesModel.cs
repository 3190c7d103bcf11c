/*
 * Root of the series XML data: a list of territories, one of which is picked per equipment by
 * matching frequency and customer.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Midarel.Entity;
using Midarel.SFC.Extensions;

namespace Midarel.SFC.Entity
{
	public class EquipmentSeriesModel
	{
		/// <summary>
		/// 地域
		/// </summary>
		/// <param name="equipment">設備情報（周波数、カスタマー）</param>
		/// <returns></returns>
		public EquipmentSeriesTerritory GetTerritory(EquipmentEntity equipment)
		{
			// Frequency must match exactly, while Customer matches ignoring case through
			// IsKeyword. The first match wins, null is returned when none matches, and a territory
			// with a null Customer never matches.
			return EquipmentSeries.FirstOrDefault(x =>
				x.Frequency == equipment.Frequency && x.Customer.IsKeyword(equipment.Customer));
		}

		/// <summary>
		/// 地域設定
		/// </summary>
		[XmlArrayItem("Territory", typeof(EquipmentSeriesTerritory))]
		public List<EquipmentSeriesTerritory> EquipmentSeries = new List<EquipmentSeriesTerritory>();
	}
}
