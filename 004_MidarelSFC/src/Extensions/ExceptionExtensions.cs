using System;

namespace Midarel.SFC.Extensions
{
	public static class ExceptionExtensions
	{
		/// <summary>
		/// Each frame becomes one array entry.
		/// </summary>
		public static string[] StackTraceLines(this Exception ex)
		{
			// Returns null when the exception was never thrown and so has no stack trace.
			return ex.StackTrace?.Split(new[] { "\r\n" }, StringSplitOptions.None);
		}
	}
}
