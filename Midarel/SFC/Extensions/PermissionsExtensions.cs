#region using

#endregion

// ReSharper disable once CheckNamespace
namespace Midarel.SFC.Extensions
{
	/// <summary>
	/// 許可種別拡張メソッド
	/// </summary>
	public static class PermissionsExtensions
	{
		/// <summary>
		/// 許可するとき
		/// </summary>
		/// <param name="self">許可種別</param>
		/// <returns>許可するならTrue、許可しないならFalse</returns>
		// ReSharper disable once InconsistentNaming
		public static bool IsAllow(this Permissions self)
		{
			// Only Allow counts. Any other member gives false.
			return self == Permissions.Allowed;
		}

		/// <summary>
		/// 許可しないとき
		/// </summary>
		/// <param name="self">許可種別</param>
		/// <returns></returns>
		// ReSharper disable once InconsistentNaming
		public static bool IsNotAllow(this Permissions self)
		{
			// This is not the negation of IsAllow. Any member other than Allow and NotAllow is
			// false in both methods.
			return self == Permissions.NotAllowed;
		}
	}
}
