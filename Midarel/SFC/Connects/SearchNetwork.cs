using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using VALRIVIA.Framework.Util;
using NetworkInterface = System.Net.NetworkInformation.NetworkInterface;
using OperationalStatus = System.Net.NetworkInformation.OperationalStatus;

namespace Midarel.SFC.Connects
{
    /// <summary>
    /// アドレス検索とファームウェア更新の進捗受信の宛先と、使うローカルのアドレスを決めます。
    /// </summary>
    /// <remarks>
    /// 宛先はアプリケーション設定 "DeviceSearchAddress" です。ない場合はマルチキャストの 224.0.0.1 で、稼働中のすべての IPv4 のインターフェースで送受信します。
    /// ループバックのアドレス(127.0.0.2 など、この装置で動く代役)を指定すると、127.0.0.1 からその宛先へユニキャストで送受信し、この装置の外には出ません。
    /// </remarks>
    public static class SearchNetwork
    {
        private const string AddressSetting = "DeviceSearchAddress";

        private const string DefaultAddress = "224.0.0.1";

        /// <summary>
        /// Reads the setting on every call, so a changed .config takes effect at the next search.
        /// </summary>
        public static string GetAddress()
        {
            var address = AppUtils.GetAppSetting(AddressSetting);
            return string.IsNullOrEmpty(address) ? DefaultAddress : address;
        }

        /// <summary>
        /// A loopback destination is reached from 127.0.0.1 alone; any other destination from the
        /// IPv4 addresses of every interface that is up, loopback excluded.
        /// </summary>
        public static IEnumerable<IPAddress> GetLocalAddresses(string destination)
        {
            if (IPAddress.IsLoopback(IPAddress.Parse(destination)))
            {
                return new[] { IPAddress.Loopback };
            }

            return NetworkInterface
                .GetAllNetworkInterfaces()
                .Where(x => x.OperationalStatus == OperationalStatus.Up)
                .SelectMany(x => x.GetIPProperties().UnicastAddresses.Select(y => y.Address))
                .Where(x => !x.Equals(IPAddress.Parse("127.0.0.1")))
                .Where(x => !x.Equals(IPAddress.Parse("::1")))
                .Where(x => x.AddressFamily != AddressFamily.InterNetworkV6);
        }

        /// <summary>
        /// Joins the group only when the destination is a multicast address (224.0.0.0/4).
        /// </summary>
        public static void JoinGroup(UdpClient client, IPAddress destination, IPAddress localAddress)
        {
            if (IsMulticast(destination))
            {
                client.JoinMulticastGroup(destination, localAddress);
            }
        }

        public static void DropGroup(UdpClient client, IPAddress destination)
        {
            if (IsMulticast(destination))
            {
                client.DropMulticastGroup(destination);
            }
        }

        private static bool IsMulticast(IPAddress address)
        {
            return address.AddressFamily == AddressFamily.InterNetwork && (address.GetAddressBytes()[0] & 0xf0) == 0xe0;
        }
    }
}
