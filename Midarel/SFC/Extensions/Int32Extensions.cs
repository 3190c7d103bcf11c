namespace Midarel.SFC.Extensions
{
	public static class Int32Extensions
	{
		/// <summary>
		/// 指定の最大値を超えた場合は、最大値に統一する
		/// </summary>
		/// <param name="self"></param>
		/// <param name="max"></param>
		/// <returns></returns>
		public static int WithInUpper(this int self, int max)
		{
			return self > max ? max : self;
		}

		/// <summary>
		/// 指定の最小値を超えた場合は、最小値に統一する
		/// </summary>
		/// <param name="self"></param>
		/// <param name="min"></param>
		/// <returns></returns>
		public static int WithInLower(this int self, int min)
		{
			return self < min ? min : self;
		}

		/// <summary>
		/// 指定の範囲に納める
		/// </summary>
		/// <param name="self"></param>
		/// <param name="max"></param>
		/// <param name="min"></param>
		/// <returns></returns>
		public static int WithIn(this int self, int max, int min)
		{
			// Max is applied first, so when min exceeds max the result is min.
			return self.WithInUpper(max).WithInLower(min);
		}
	}
}
