/*
 * XML-serialized indoor model entry, with the model number as an attribute, a name, and its
 * series, each written as a Series element.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Midarel.SFC.Entity
{
	public class EquipmentSeriesIndoor
	{
		/// <summary>
		/// 室内機種
		/// </summary>
		[XmlAttribute]
		[DefaultValue(0)]
		public int No { get; set; }

		[DefaultValue("")]
		public string Name { get; set; }

		[XmlArrayItem("Series", typeof(EquipmentSeriesItem))]
		public List<EquipmentSeriesItem> SeriesList { get; set; } = new List<EquipmentSeriesItem>();
	}
}
