/*
 * Describes one network interface by its standard, MAC text, IPv4 address and netmask. The values
 * come either from a received byte buffer, read at fixed offsets chosen by the standard, or from
 * strings parsed directly. Equality compares all four values, so a MAC passed as text matches a
 * buffer-built one only in the lowercase, colon-separated form that ExtractMacAddress produces.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace Midarel.SFC.Connects
{
	public class DeviceInterface
	{
		private const int MacAddressByteLength = 6;

		/// <summary>
		/// Ethernet開始位置
		/// </summary>
		private const int EthernetMacStartIndex = 5;
		/// <summary>
		/// Each interface block is a 6-byte MAC followed by two 4-byte IPv4 values, so the offsets
		/// are 5+6=11 and 11+4=15.
		/// </summary>
		private const int EthernetAddressStartIndex = 11;
		private const int EthernetNetmaskStartIndex = 15;

		/// <summary>
		/// WiFi開始位置
		/// </summary>
		private const int WiFiMacStartIndex = 19;
		private const int WiFiAddressStartIndex = 25;
		/// <summary>
		/// The WiFi netmask ends at byte 33, so the WiFi constructor throws on a buffer shorter
		/// than that.
		/// </summary>
		private const int WiFiNetmaskStartIndex = 29;

		private NetworkStandard _standard;

		private string _mac;

		private IPAddress _address;

		private IPAddress _netmask;

		public NetworkStandard Standard
		{
			get { return _standard; }
		}

		public string Mac
		{
			get { return _mac; }
		}

		public IPAddress Address
		{
			get { return _address; }
		}

		public IPAddress Netmask
		{
			get { return _netmask; }
		}

		public DeviceInterface(NetworkStandard standard, byte[] buffer)
		{
			_standard = standard;

			// Any other standard value leaves the MAC, address and netmask null.
			switch (standard)
			{
				case NetworkStandard.Ethernet:

					_mac = ExtractMacAddress(buffer, EthernetMacStartIndex);

					// ToInt32 and GetBytes use the same byte order, so the four buffer bytes are
					// copied unchanged; bytes 192,168,0,10 at offset 11 give 192.168.0.10.
					_address = new IPAddress(BitConverter.GetBytes(BitConverter.ToInt32(buffer, EthernetAddressStartIndex)));

					_netmask = new IPAddress(BitConverter.GetBytes(BitConverter.ToInt32(buffer, EthernetNetmaskStartIndex)));
					break;

				case NetworkStandard.WiFi:

					_mac = ExtractMacAddress(buffer, WiFiMacStartIndex);

					_address = new IPAddress(BitConverter.GetBytes(BitConverter.ToInt32(buffer, WiFiAddressStartIndex)));

					_netmask = new IPAddress(BitConverter.GetBytes(BitConverter.ToInt32(buffer, WiFiNetmaskStartIndex)));
					break;
			}
		}

		public DeviceInterface(NetworkStandard standard, string mac, string address, string netmask)
		{
			_standard = standard;
			_mac = mac;
			_address = IPAddress.Parse(address);
			_netmask = IPAddress.Parse(netmask);
		}

		public override string ToString()
		{
			return
				string.Format
					(
						"Standard:{0} Mac:{1} Address:{2} Netmask:{3}"
					  , Standard
					  , Mac
					  , Address
					  , Netmask
					);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as DeviceInterface);
		}

		public bool Equals(DeviceInterface other)
		{
			if (other == null)
			{
				return false;
			}

			return
				Standard == other.Standard
				&& string.Equals(Mac, other.Mac)
				&& Address.Equals(other.Address)
				&& Netmask.Equals(other.Netmask);
		}

		public override int GetHashCode()
		{
			return
				Standard.GetHashCode()
				^ Mac.GetHashCode()
				^ Address.GetHashCode()
				^ Netmask.GetHashCode();
		}

		private static string ExtractMacAddress(byte[] buffer, int startIndex)
		{
			var list = new List<byte>(buffer);

			var mac = "";

			// GetRange throws if fewer than six bytes follow startIndex; bytes 0,26,43 are written
			// as 00:1a:2b.
			foreach (var b in list.GetRange(startIndex, MacAddressByteLength))
			{
				if (!string.IsNullOrEmpty(mac))
				{
					mac += ":";
				}

				mac += b.ToString("x2");
			}

			return mac;
		}
	}

}
