/*
 * Holds one device's Ethernet and WiFi interfaces, built from one received buffer or from two
 * given interfaces. Equality and hashing combine both interfaces.
 */
using System;
using System.Linq;
using System.Net;

namespace Midarel.SFC.Connects
{
	public class DeviceAddress : IEquatable<DeviceAddress>
	{
		private DeviceInterface _ethernet;
	
		private DeviceInterface _wifi;

		public DeviceInterface Ethernet
		{
			get { return _ethernet; }
		}

		public DeviceInterface WiFi
		{
			get { return _wifi; }
		}

		/// <summary>
		/// Ethernetを優先して取得する。
		/// </summary>
		public IPAddress PrimaryAddress
		{
			get
			{
				var zero = Ethernet.Address.GetAddressBytes().Any(i => i != 0);

				return zero ? Ethernet.Address : WiFi.Address;
			}
		}

		/// <summary>
		/// Both interfaces read the same buffer, each at its own fixed offsets.
		/// </summary>
		public DeviceAddress(byte[] buffer)
			: this(new DeviceInterface(NetworkStandard.Ethernet, buffer), new DeviceInterface(NetworkStandard.WiFi, buffer))
		{
		}

		public DeviceAddress(DeviceInterface ethernet, DeviceInterface wifi)
		{
			_ethernet = ethernet;
			_wifi = wifi;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as DeviceAddress);
		}

		public bool Equals(DeviceAddress other)
		{
			if (other == null)
			{
				return false;
			}

			return
				Ethernet.Equals(other.Ethernet)
				&& WiFi.Equals(other.WiFi);
		}

		public override int GetHashCode()
		{
			return
				Ethernet.GetHashCode()
				^ WiFi.GetHashCode();
		}
	}
}
