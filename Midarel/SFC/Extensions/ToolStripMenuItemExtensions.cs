using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Midarel.SFC.Extensions
{
	/// <summary>
	/// メニュー項目の拡張メソッドを定義しています
	/// </summary>
	public static class ToolStripMenuItemExtensions
	{
		/// <summary>
		/// SetFormattedText が書式として使った文字列と、書式を埋めた結果
		/// </summary>
		private static readonly ConditionalWeakTable<ToolStripMenuItem, string[]> FormattedTexts = new ConditionalWeakTable<ToolStripMenuItem, string[]>();

		/// <summary>
		/// グリッドが通知した今できる行操作に合わせて、メニュー項目の有効・無効を切り替えます
		/// </summary>
		/// <param name="self">Tag に EnabledOperationType を持つメニュー項目</param>
		/// <param name="operation">グリッドで今できる行操作の集合</param>
		/// <remarks>
		/// 項目は、Tag の値の先頭の組（最も上位のビット）が operation に含まれるときに有効になります。
		/// Tag が EnabledOperationType でない項目は変えません。
		/// </remarks>
		public static void ChangeEnabled(this ToolStripMenuItem self, EnabledOperationType operation)
		{
			if (!(self.Tag is EnabledOperationType required) || required == EnabledOperationType.None)
			{
				return;
			}

			// The named values are runs of bits from one group down to the last (0xF, 0x7, 0x3,
			// 0x1), so removing the run that starts one group later leaves the item's own group.
			var own = (int)required & ~((int)required >> 1);
			self.Enabled = ((int)operation & own) != 0;
		}

		/// <summary>
		/// メニュー項目の文字列を書式として、{0} を引数で埋めた文字列にします
		/// </summary>
		/// <param name="self">文字列に {0} を含むメニュー項目</param>
		/// <param name="arg">{0} に埋める文字列</param>
		/// <remarks>
		/// 最初の呼び出しのときの文字列を書式として覚えるので、何度呼んでも元の書式から埋め直します。
		/// 前回埋めた後で文字列がほかから変えられていれば（言語の切り替えなど）、その文字列を新しい書式とします。
		/// </remarks>
		public static void SetFormattedText(this ToolStripMenuItem self, string arg)
		{
			var format = self.Text;
			if (FormattedTexts.TryGetValue(self, out var last) && last[1] == self.Text)
			{
				format = last[0];
			}

			var text = string.Format(format ?? string.Empty, arg);
			FormattedTexts.Remove(self);
			FormattedTexts.Add(self, new[] { format, text });
			self.Text = text;
		}
	}
}
