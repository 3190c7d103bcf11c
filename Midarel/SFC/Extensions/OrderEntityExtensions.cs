/*
 * Checks an order entity for the new setting file format marker.
 */
using Midarel.Entity;
using Midarel.Common;
using System.Linq;

namespace Midarel.SFC.Extensions
{
	/// <summary>
	/// OrderEntityExtensionMethods の概要の説明です
	/// </summary>
	public static class OrderEntityExtensions
	{
		public static bool HasNewSettingFile(this OrderEntity self)
		{
			// A null SubValue gives false; otherwise any entry matching the keyword gives true.
			var flags = self.SubValue != null ? self.SubValue.Any(x => x.IsKeyword("*NewSettingFileFormat")) : false;	// *NewSettingFileFormat
			return flags;
		}
	}
}
