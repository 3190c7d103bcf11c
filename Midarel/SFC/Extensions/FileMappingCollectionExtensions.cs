/*
 * Finds the first file mapping entry whose directory and search pattern match a given path.
 */
using Midarel.Entity;
using VALRIVIA.Framework.Collections;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace Midarel.SFC.Extensions
{
	/// <summary>
	/// FileMappingCollectionExtensionメソッド の概要の説明です
	/// </summary>
	public static class FileMappingCollectionExtensions
	{
		/// <summary>
		/// 該当する項目を取得する
		/// </summary>
		/// <param name="self"></param>
		/// <param name="path"></param>
		/// <returns></returns>
		public static FileMappingEntity GetMappingStartWith(this FileMappingCollection self, string path)
		{
			// Dropping one trailing separator makes GetDirectoryName return the parent of the last
			// path segment.
			if (path.IsKeyEnd(Path.DirectorySeparatorChar.ToString()))
			{
				path = path.Substring(0, path.Length - 1);
			}

			var patternTable = new Dictionary<string, Regex>();
			foreach (var item in self)
			{
				var directory = Path.GetDirectoryName(path);
				// An entry matches when the directory starts with its Path, or when its Path is
				// "." and the path has no directory part. Entries are tried in collection order
				// and the first hit wins. A "*" pattern accepts any file name, and the result is
				// null when nothing matches.
				if (directory.IsKeyStart(item.Path) || (item.Path.IsKeyword(".") && String.IsNullOrEmpty(directory)))
				{
					if (item.SearchPattern.IsKeyword("*"))
					{
						return item;
					}
					else
					{
						// Patterns are compiled as case-insensitive regular expressions once per
						// call, so entries that repeat a pattern reuse it.
						if (!patternTable.TryGetValue(item.SearchPattern, out Regex regex))
						{
							regex = new Regex(item.SearchPattern, RegexOptions.IgnoreCase | RegexOptions.Compiled);
							patternTable.Add(item.SearchPattern, regex);
						}

						if (regex.IsMatch(Path.GetFileName(path)))
						{
							return item;
						}
					}
				}
			}
			return null;
		}
	}
}
