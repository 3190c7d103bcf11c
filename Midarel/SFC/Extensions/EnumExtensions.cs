using System;

namespace Midarel.SFC.Extensions
{
	/// <summary>
	/// 列挙型の拡張メソッドを定義しています。
	/// </summary>
	public static class EnumExtensions
	{
		/// <summary>
		/// 指定した列挙型（Flags）に指定したフラグを保持していないかどうかを決定します。
		/// </summary>
		/// <param name="self">対象となる列挙型のインスタンス</param>
		/// <param name="flag">判定するためのフラグ</param>
		/// <returns>指定したフラグが設定されていない場合はTrue、指定したフラグが設定されている場合はFalse</returns>
		public static bool HasNotFlag(this Enum self, Enum flag)
		{
			// Enum.HasFlag throws if flag is a different enum type. A zero flag always counts as
			// set, so the result is false.
			return !self.HasFlag(flag);
		}
	}
}
