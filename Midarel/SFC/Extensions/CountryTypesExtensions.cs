#region using

#endregion

// ReSharper disable once CheckNamespace
namespace Midarel.SFC.Extensions
{
	/// <summary>
	/// 国種別拡張メソッド
	/// </summary>
	public static class CountryTypesExtensions
	{
		/// <summary>
		/// 日本
		/// </summary>
		/// <param name="self">地域</param>
		/// <returns></returns>
		public static bool IsJapan(this CountryTypes self)
		{
			// Exact match. Others is a separate member and is not included.
			return self == CountryTypes.Japan;
		}

		/// <summary>
		/// その他・・・日本基準
		/// </summary>
		/// <param name="self">地域</param>
		/// <returns></returns>
		public static bool IsOther(this CountryTypes self)
		{
			// Others is its own member, separate from Japan, even though it follows Japanese
			// rules.
			return self == CountryTypes.Other;
		}
		/// <summary>
		/// 北米
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		public static bool IsNorthAmerica(this CountryTypes self)
		{
			// Exact match on NorthAmerica.
			return self == CountryTypes.NorthAmerica;
		}

		/// <summary>
		/// Carrier
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		public static bool IsCarrier(this CountryTypes self)
		{
			// Here Carrier is a CountryTypes member, not a system type.
			return self == CountryTypes.Carrier;
		}
	}
}
