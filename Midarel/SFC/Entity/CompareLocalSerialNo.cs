/*
 * Orders IndoorSetting items by InterfaceNo, then LineAddress, then ModelNo, so a list of them can
 * be passed to List.Sort or any IComparer consumer.
 */
using System;
using System.Collections.Generic;
using Midarel.Entity;

namespace Midarel.SFC.Entity
{
	public class CompareLocalSerialNo : IComparer<IndoorSetting>
	{
		public int CompareToLocalSerialNo(IndoorSetting x, IndoorSetting y)
		{
			if (x == null)
			{
				throw new ArgumentNullException(nameof(x));
			}
			if (y == null)
			{
				throw new ArgumentNullException(nameof(y));
			}

			// Example: InterfaceNo 1 and 1 tie, then LineAddress 5 and 3 give 2, so x sorts after
			// y.
			if (x.InterfaceNo != y.InterfaceNo)
			{
				return x.InterfaceNo - y.InterfaceNo;
			}
			if (x.LineAddress != y.LineAddress)
			{
				return x.LineAddress - y.LineAddress;
			}
			return x.ModelNo - y.ModelNo;
		}

		int IComparer<IndoorSetting>.Compare(IndoorSetting x, IndoorSetting y)
		{
			return CompareToLocalSerialNo(x, y);
		}
	}
}
