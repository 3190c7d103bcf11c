using Midarel.Entity;
using Midarel.Common;

namespace Midarel.SFC.Extensions
{
	/// <summary>
	/// SystemSettingExtensionMethods の概要の説明です
	/// </summary>
	public static class SystemSettingExtensions
	{
		/// <summary>
		/// 受電デマンドピークカットの制御の設定に変更されているか
		/// </summary>
		/// <param name="source"></param>
		/// <returns></returns>
		public static bool UsePeakCutSettings(this SystemSetting source)
		{
			// True only for the peak-cut control condition.
			return source.PowerPeakcutCondition == PeakcutConditionType.DemandInterlock;
		}
	}
}
