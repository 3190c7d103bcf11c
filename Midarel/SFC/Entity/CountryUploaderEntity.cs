/*
 * Pairs a country, stored as an XML attribute, with its uploaders; UploaderCollection starts empty
 * rather than null.
 */
using System.Xml.Serialization;
namespace Midarel.SFC.Entity
{
	public class CountryUploaderEntity
	{
		[XmlAttribute]
		public CountryTypes Country
		{
			get;
			set;
		}

		public UploaderCollection UploaderCollection
		{
			get;
			set;
		} = new UploaderCollection();
	}
}
