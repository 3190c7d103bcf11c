using Midarel.Entity;

namespace Midarel.SFC.Extensions
{
	/// <summary>
	/// MenuDisplayTypeExtensionメソッド の概要の説明です
	/// </summary>
	public static class MenuDisplayTypeExtensions
	{
		/// <summary>
		/// 機種名が付随する項目か
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		public static bool HasSubName(this MenuDisplayType self)
		{
			// Both with-model-name kinds, secret or not, carry a sub name.
			return self == MenuDisplayType.WithModelName
				|| self == MenuDisplayType.OnlySecretWithModelName;
		}

		/// <summary>
		/// 開発を示す項目か
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		public static bool IsOnlySecret(this MenuDisplayType self)
		{
			return self == MenuDisplayType.OnlySecretSystemType
				|| self == MenuDisplayType.OnlySecretWithModelName;
		}

		/// <summary>
		/// 描画するか
		/// </summary>
		/// <param name="self"></param>
		/// <param name="SecretMode"></param>
		/// <returns></returns>
		public static bool Visible(this MenuDisplayType self, bool SecretMode)
		{
			// Secret mode shows everything; otherwise secret-only items are hidden.
			return SecretMode || !self.IsOnlySecret();
		}
	}
}
