/*
 * Exception helpers that split a stack trace into lines and pass an exception to
 * Midarel.Common.Trace.Write.
 */
using System;

namespace Midarel.SFC.Extensions
{
	public static class ExceptionExtensions
	{
		public static string[] StackTraceLines(this Exception ex)
		{
			// Returns null when StackTrace is null, and splits only on CRLF.
			return ex.StackTrace?.Split(new[] { "\r\n" }, StringSplitOptions.None);
		}

		/// <summary>
		/// 例外をトレースに書き出す
		/// </summary>
		/// <param name="ex">書き出す例外</param>
		/// <param name="detail">スタックトレースなどの詳細まで書くか</param>
		public static void Write(this Exception ex, bool detail)
		{
			Midarel.Common.Trace.Write(ex, detail);
		}
	}
}
