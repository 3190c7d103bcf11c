/*
 * Chooses the text encoding used when writing a template.
 */
using Midarel.Entity;
using System.Text;

namespace Midarel.SFC.Extensions
{
	/// <summary>
	/// TemplateEntityExtensionメソッド の概要の説明です
	/// </summary>
	public static class TemplateEntityExtensions
	{
		/// <summary>UTF8の場合は、BOMなしのUTF8でエンコードし、そうでない場合は、設定されたエンコードを返す</summary>
		public static System.Text.Encoding GetEncoding(this TemplateEntity self)
		{
			switch (self.Encoding)
			{
				// The type pattern matches any UTF8Encoding instance, including ones with a BOM,
				// and a fresh BOM-less instance is created on every call.
				case System.Text.UTF8Encoding _:
					return new System.Text.UTF8Encoding(false);
				default:
					return self.Encoding;
			}
		}
	}
}
