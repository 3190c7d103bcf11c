/*
 * Each method is true only when the Service equals the single member it tests against, such as
 * IsFtp with Service.Ftp.
 */
using VALRIVIA.Framework.Net.Scripts;
namespace Midarel.SFC.Extensions
{
	public static class ServiceExtensions
	{
		public static bool IsNone(this Service self)
		{
			return self == Service.None;
		}
		public static bool IsEcho(this Service self)
		{
			return self == Service.Echo;
		}
		public static bool IsFtp(this Service self)
		{
			return self == Service.Ftp;
		}
		public static bool IsTelnet(this Service self)
		{
			return self == Service.Telnet;
		}
		public static bool IsProcess(this Service self)
		{
			return self == Service.Process;
		}
	}
}
