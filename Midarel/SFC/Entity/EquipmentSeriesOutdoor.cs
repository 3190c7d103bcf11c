/*
 * XML-serialized outdoor unit entry, with a UnitTypes Type attribute, a display name and its
 * series list, held in EquipmentSeriesTerritory.Outdoors.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Midarel.Entity;

namespace Midarel.SFC.Entity
{
	/// <summary>
	/// Because of DefaultValue, XmlSerializer leaves the Type attribute out when it equals SBM.
	/// </summary>
	public class EquipmentSeriesOutdoor
	{
		/// <summary>
		/// ユニットタイプ
		/// </summary>
		[XmlAttribute]
		[DefaultValue(UnitTypes.SBM)]
		public UnitTypes Type { get; set; }


		/// <summary>
		/// 機種No名称
		/// </summary>
		[DefaultValue("")]
		public string Name { get; set; }

		/// <summary>
		/// Series
		/// </summary>
		[XmlArrayItem("Series", typeof(EquipmentSeriesItem))]
		public List<EquipmentSeriesItem> SeriesList { get; set; } = new List<EquipmentSeriesItem>();

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to create instances.
		/// </summary>
		public EquipmentSeriesOutdoor()
		{
		}
	}

}
