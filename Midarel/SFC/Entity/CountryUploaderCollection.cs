/*
 * Returns the UploaderCollection of the first entry whose Country equals Country.Current, or null
 * when none matches. With duplicate countries, only the earliest entry counts.
 */
using System.Collections.Generic;
namespace Midarel.SFC.Entity
{
	public class CountryUploaderCollection
	{
		public List<CountryUploaderEntity> Items
		{
			get;
		} = new List<CountryUploaderEntity>();

		public UploaderCollection GetUploaderCollection()
		{
			foreach (CountryUploaderEntity item in Items)
			{
				if (item.Country == Country.Current)
				{
					return item.UploaderCollection;
				}
			}
			return null;
		}
	}
}
