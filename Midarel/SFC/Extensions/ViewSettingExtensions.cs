namespace Midarel.SFC.Extensions
{
	/// <summary>
	/// ViewSettingExtensionMethods の概要の説明です
	/// </summary>
	public static class ViewSettingExtensions
	{
		/// <summary>
		/// 引数の示す値は表示設定か
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		public static bool IsDisplay(this ViewSetting self)
		{
			// ON and OFF are tested separately, so any other value is neither displayed nor not
			// displayed.
			return self == ViewSetting.Display;
		}

		/// <summary>
		/// 引数の示す値は非表示か
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		public static bool IsNotDisplay(this ViewSetting self)
		{
			return self == ViewSetting.NotDisplay;
		}
	}
}
