namespace Midarel.SFC.Extensions
{
	public static class ByteExtensions
	{
		/// <summary>
		/// 既定のバイトデータと比較して等しければ、インデックスを求める
		/// </summary>
		/// <param name="self"></param>
		/// <param name="value"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		public static bool HasValue(this byte[] self, byte value, int index)
		{
			// Out-of-range or negative-free index checks return false instead of throwing; a null
			// array also gives false.
			return (self != null && self.Length > index && self[index] == value);
		}

		/// <summary>
		/// 既定のバイトデータと比較して、等しくないか、インデックスを参照できないときに、trueを返す
		/// </summary>
		/// <param name="self"></param>
		/// <param name="value"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		public static bool HasNotValue(this byte[] self, byte value, int index)
		{
			// True for a null array or an index beyond the end as well as a differing byte.
			return !self.HasValue(value, index);
		}
	}
}
