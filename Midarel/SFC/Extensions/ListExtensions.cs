/*
 * Adds list items only when they are absent.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Midarel.SFC.Extensions
{
	public static class ListExtensions
	{
		/// <summary>
		/// Uses List.Contains with default equality, which scans the whole list on each call.
		/// </summary>
		public static void AddWithContains<T>(this List<T> self, T value)
		{
			if (!self.Contains(value))
			{
				self.Add(value);
			}
		}
	}
}
