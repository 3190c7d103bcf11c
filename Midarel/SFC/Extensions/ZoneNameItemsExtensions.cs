using Midarel.Entity;

namespace Midarel.SFC.Extensions
{
	public static class ZoneNameItemsExtensions
	{
		/// <summary>
		/// 引数の値が一致するか
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		public static bool IsFloor(this ZoneNameItems self)
		{
			// Tenant and MonthlyReportTenant are distinct, so IsTenant is false for the monthly
			// report kind.
			return self == ZoneNameItems.Floor;
		}

		/// <summary>
		/// 引数の値が一致するか
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		public static bool IsMonthlyReport(this ZoneNameItems self)
		{
			return self == ZoneNameItems.MonthlyReportTenant;
		}

		/// <summary>
		/// 引数の値が一致するか
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		public static bool IsTenant(this ZoneNameItems self)
		{
			return self == ZoneNameItems.Tenant;
		}

		/// <summary>
		/// 引数の値が一致するか
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		public static bool IsArea(this ZoneNameItems self)
		{
			return self == ZoneNameItems.Area;
		}
	}
}
