/*
 * Looks up FormatEntity items by area and optional column through binary search. It returns null
 * or an empty string when nothing matches.
 */
namespace Midarel.Entity
{
	using System;
	using System.Xml.Serialization;

	[XmlInclude(typeof(FormatEntity))]
	public class FormatCollection : VALRIVIA.Framework.Collections.GenericCollection<FormatEntity>
	{
		public FormatCollection() : base()
		{
		}

		public FormatEntity GetFormat(FormatAreas area)
		{
			return GetFormat(area, null);
		}

		public FormatEntity GetFormat(FormatAreas area, string column)
		{
			FormatEntity target = new FormatEntity(area, column);

			// BinarySearch compares Key values, so the list must be sorted by Key. A null column
			// gives the Key suffix -1, the same as an empty column.
			int index = base.BinarySearch(target);
			if (0 > index) return null;

			return base[index];
		}

		public string GetFormatValue(FormatAreas area)
		{
			return GetFormatValue(area, null);
		}

		public string GetFormatValue(FormatAreas area, string column)
		{
			FormatEntity target = GetFormat(area, column);
			if (null == target) return string.Empty;
			
			return target.Value;
		}
	}
}
