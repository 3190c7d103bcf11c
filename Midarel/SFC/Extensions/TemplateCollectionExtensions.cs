using Midarel.Entity;
using VALRIVIA.Framework.Collections;
using System;

namespace Midarel.SFC.Extensions
{
	/// <summary>
	/// TemplateCollectionExtensionMethods の概要の説明です
	/// </summary>
	public static class TemplateCollectionExtensions
	{
		/// <summary>
		/// 項目を順番順にソートした状態のテンプレートを取得する
		/// </summary>
		/// <param name="self"></param>
		/// <param name="sourceType"></param>
		/// <returns></returns>
		public static TemplateEntity GetSortedTemplate(this TemplateCollection self, string sourceType)
		{
			var result = self.GetTemplate(sourceType);
			// Sorts the returned template's items in place, so the stored template is reordered
			// too; a missing template gives null.
			result?.Items.Sort();
			return result;
		}
	}
}
