/*
 * Finds one device by multicast. Every local address gets its own UdpClient that joins the group,
 * sends Data to RemotePort, and waits for a reply of exactly ReceiveLength bytes, which becomes a
 * DeviceAddress.
 */
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Midarel.Common;

namespace Midarel.SFC.Connects
{
    public class MulticastSearcher : DeviceSearcher
    {
        /// <summary>
        /// Computed on every access, so Execute calls SearchNetwork.GetAddress more than once.
        /// </summary>
        private static string Multicast => SearchNetwork.GetAddress();

        public override DeviceAddress Execute()
        {

            var allLocalAddresses = SearchNetwork.GetLocalAddresses(Multicast);

            var results = new ConcurrentBag<DeviceAddress>();

            Parallel.ForEach(allLocalAddresses, localAddress =>
            {
                var client = new UdpClient(new IPEndPoint(localAddress, RemotePort));
                var multiCast = IPAddress.Parse(Multicast);
                try
                {
                    SearchNetwork.JoinGroup(client, multiCast, localAddress);
                    client.MulticastLoopback = true;
                    client.Send(Data, Data.Length, new IPEndPoint(IPAddress.Parse(Multicast), RemotePort));
                    client.Client.ReceiveTimeout = 10000;
                    try
                    {
                        var endPoint = new IPEndPoint(IPAddress.Any, 0);
                        byte[] receiveData;
                        // Datagrams of any other length are skipped. Each Receive has its own 10 s
                        // timeout, and the first timeout ends the wait on this interface; the
                        // SocketException is swallowed and no result is added.
                        do
                        {
                            receiveData = client.Receive(ref endPoint);

                        } while (receiveData.Length != ReceiveLength);

                        results.Add(new DeviceAddress(receiveData));
                    }
                    catch (SocketException)
                    {
                    }

                }
                catch (System.Exception e)
                {
                    Common.Trace.Write(e, true);
                    throw;
                }
                finally
                {
                    SearchNetwork.DropGroup(client, multiCast);
                    client.Close();
                }
            });

            // Which listener's result comes first out of the ConcurrentBag is not defined; null
            // when no interface got a matching reply.
            return results.FirstOrDefault();
        }
    }
}
