/*
 * XML-serialized series, with its name as a Name attribute and its model names as Model elements.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Midarel.SFC.Entity
{
	/// <summary>
	/// 機種NO名称
	/// </summary>
	public class EquipmentSeriesItem
	{
		/// <summary>
		/// シリーズ名
		/// </summary>
		[XmlAttribute("Name")]
		[DefaultValue("")]
		public string SeriesName { get; set; }

		/// <summary>
		/// Initialized empty, so a newly built instance starts with a list rather than null.
		/// </summary>
		[XmlArrayItem("Model", typeof(string))]
		public List<string> Models { get; set; } = new List<string>();
	}
}
