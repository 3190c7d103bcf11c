/*
 * One territory of series data, keyed by its Frequency and Customer attributes, which
 * EquipmentSeriesModel.GetTerritory matches against an equipment. Its Outdoors and Indoors lists
 * hold the unit series, written as Outdoor and Indoor elements.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Midarel.SFC.Entity
{
	/// <summary>
	/// Frequency 0 and an empty Customer are the declared defaults, so XmlSerializer omits those
	/// attributes when writing them.
	/// </summary>
	public class EquipmentSeriesTerritory
	{
		/// <summary>
		/// 周波数
		/// </summary>
		[XmlAttribute]
		[DefaultValue(0)]
		public int Frequency { get; set; }

		/// <summary>
		/// カスタマー
		/// </summary>
		[XmlAttribute]
		[DefaultValue("")]
		public string Customer { get; set; }

		/// <summary>
		/// 室外
		/// </summary>
		[XmlArrayItem("Outdoor", typeof(EquipmentSeriesOutdoor))]
		public List<EquipmentSeriesOutdoor> Outdoors { get; set; } = new List<EquipmentSeriesOutdoor>();

		/// <summary>
		/// 室内
		/// </summary>
		[XmlArrayItem("Indoor", typeof(EquipmentSeriesIndoor))]
		public List<EquipmentSeriesIndoor> Indoors { get; set; } = new List<EquipmentSeriesIndoor>();
	}
}
