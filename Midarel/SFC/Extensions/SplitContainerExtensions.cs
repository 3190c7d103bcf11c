using System.Windows.Forms;

namespace Midarel.SFC.Extensions
{
	/// <summary>
	/// 分割コンテナの拡張メソッドを定義しています
	/// </summary>
	public static class SplitContainerExtensions
	{
		/// <summary>
		/// 現在のパネル位置を取得します
		/// </summary>
		/// <param name="self">分割コンテナのインスタンス</param>
		public static void GetPreviousDistance(this SplitContainer self)
		{
			// The distance is stored in Tag, which overwrites whatever else the Tag held.
			self.Tag = self.SplitterDistance;
		}

		/// <summary>
		/// 保存されているパネル位置へ移動します
		/// </summary>
		/// <param name="self">分割コンテナのインスタンス</param>
		public static void SetPreviousDistance(this SplitContainer self)
		{
			// Does nothing unless GetPreviousDistance stored an int in Tag first.
			if (self.Tag is int splitterDistance)
			{
				// While the container is hidden, the value is kept so the restore can run again
				// once it is shown.
				if (self.Visible) { self.Tag = null; }
				self.SplitterDistance = splitterDistance;
			}
		}
	}
}
