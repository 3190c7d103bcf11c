/*
 * Builds a "/"-separated path for an FTP list entry.
 */
using VALRIVIA.Framework.Net.Ftp;
using System;
using System.Linq;

namespace Midarel.SFC.Extensions
{
	public static class ListEntryExtensions
	{
		private static string UrlSeparateChar = "/";

		/// <summary>
		/// ファイルパスを合成する
		/// </summary>
		/// <param name="self"></param>
		/// <param name="directory"></param>
		/// <returns></returns>
		public static string PathCombine(this ListEntry self, string directory)
		{
			if (directory.IsKeyEnd(UrlSeparateChar))
			{
				// TrimEnd removes every trailing slash, so "pub//" joined with "a.txt" gives
				// "pub/a.txt".
				directory = directory.TrimEnd(UrlSeparateChar.ToArray());
			}
			return directory + UrlSeparateChar + self.Name;
		}
	}
}
