/*
 * Lets a TruncateCollection be queried by TruncateGroup by passing the group's underlying integer,
 * from Convert.ToInt32, to the int-based GetEntity.
 */
using System;
using Midarel.Entity;
namespace Midarel.SFC.Extensions
{
	public static class TruncateCollectionExtension
	{
		public static TruncateEntity GetEntity(this TruncateCollection self, TruncateGroup truncateGroup)
		{
			return self.GetEntity(Convert.ToInt32(truncateGroup));
		}
	}
}
