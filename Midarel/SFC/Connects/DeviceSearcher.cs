/*
 * Base for searchers whose Execute returns a DeviceAddress; subclasses share the port, request
 * bytes and receive length defined here.
 */
using System.Net.Sockets;

namespace Midarel.SFC.Connects
{
	public abstract class DeviceSearcher
	{
		/// <summary>
		/// リモートポート番号
		/// </summary>
		protected const int RemotePort = 31048;

		protected static readonly byte[] Data = new byte[] { 0xFF, 0x10, 0x48, 0x01, 0x00 };

		protected static readonly int ReceiveLength = 33;

		protected DeviceSearcher()
		{
		}

		public abstract DeviceAddress Execute();
	}
}
