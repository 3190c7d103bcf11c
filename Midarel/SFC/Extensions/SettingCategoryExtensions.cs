namespace Midarel.SFC.Extensions
{
	/// <summary>
	/// SettingCategoryExtensions の概要の説明です
	/// </summary>
	public static class SettingCategoryExtensions
	{
		/// <summary>
		/// 引数の値が該当するか
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		public static bool IsNone(this SettingCategory self)
		{
			// Each test matches exactly one category.
			return self == SettingCategory.None;
		}

		/// <summary>
		/// 引数の値が該当するか
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		public static bool IsOutdoor(this SettingCategory self)
		{
			return self == SettingCategory.Outdoor;
		}

		/// <summary>
		/// 引数の値が該当するか
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		public static bool IsIndoor(this SettingCategory self)
		{
			return self == SettingCategory.Indoor;
		}
	}
}
