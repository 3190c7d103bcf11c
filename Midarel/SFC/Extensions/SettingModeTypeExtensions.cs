// ReSharper disable once CheckNamespace
namespace Midarel.SFC.Extensions
{
	/// <summary>
	/// セットモード拡張メソッド
	/// </summary>
	public static class SettingModeTypeExtensions
	{
		/// <summary>
		/// 詳細設定モードか（画面の表示切替に使う真偽値にする）
		/// </summary>
		/// <param name="self">セットモード</param>
		/// <returns>簡易設定でなければ（詳細設定、機種ごと・旧 SFC 形式の詳細設定なら）True</returns>
		public static bool ToBool(this SettingModeType self)
		{
			return self != SettingModeType.Simple;
		}
	}
}
