/*
 * Finds devices of one model on every local network interface by multicast discovery and returns
 * their primary addresses as strings. Execute runs one listener per local address in parallel:
 * each joins the group, sends the query Data to port 31048, then keeps receiving for the whole
 * RecieveTime budget and passes every datagram to Detect. Detect accepts only reply frames whose
 * header matches and whose DiscoveryResult model name equals DetectingTarget, and returns
 * PrimaryAddress. The collected strings are de-duplicated, sorted and filtered before return.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Midarel.SFC.Extensions;
using NetworkInterface = System.Net.NetworkInformation.NetworkInterface;
using OperationalStatus = System.Net.NetworkInformation.OperationalStatus;
using UnicastIPAddressInformation = System.Net.NetworkInformation.UnicastIPAddressInformation;

namespace Midarel.SFC.Connects
{
    public class MulticastMultiSearcher
    {
        private readonly string Multicast = SearchNetwork.GetAddress();

        private readonly int RemotePort = 31048;

        /// <summary>
        /// Query frame. Detect recognizes replies by the same first three bytes with 0x12 in the
        /// fourth place.
        /// </summary>
        private readonly byte[] Data = { 0xff, 0x10, 0x48, 0x02, 0x00 };

        private readonly string DetectingTarget = "BMS-IWF0320";

        /// <summary>
        /// Total listen time per interface in ms. There is no early exit, so Execute lasts about
        /// this long unless a listener fails.
        /// </summary>
        private readonly int RecieveTime = 10_000;

        /// <summary>
        /// Per-Receive timeout. With no traffic, leftSpan goes 10000, 7000, 4000, 1000, then below
        /// zero, so a silent interface waits about 12 s.
        /// </summary>
        private readonly int ListenerTimeout = 3_000;

        public string[] Execute()
        {

            IEnumerable<IPAddress> allLocalAddresses = SearchNetwork.GetLocalAddresses(this.Multicast);

            // Shared by all listeners; the same device can be added more than once when it answers
            // on several interfaces.
            var results = new ConcurrentBag<string>();

            Parallel.ForEach(allLocalAddresses, localAddress =>
            {
                var client = new UdpClient(new IPEndPoint(localAddress, this.RemotePort));
                var multiCast = IPAddress.Parse(this.Multicast);
                try
                {
                    SearchNetwork.JoinGroup(client, multiCast, localAddress);
                    client.MulticastLoopback = true;
                    // The query goes to the group on RemotePort. With MulticastLoopback on, this
                    // host's own copy is received too, but its fourth byte 0x02 makes Detect
                    // reject it.
                    client.Send(this.Data, this.Data.Length, new IPEndPoint(
                        IPAddress.Parse(this.Multicast), this.RemotePort));
                    client.Client.ReceiveTimeout = this.ListenerTimeout;

                    var leftSpan = (long)this.RecieveTime;

                    var sw = new Stopwatch();
                    sw.Reset();

                    while (leftSpan > 0)
                    {
                        try
                        {

                            // Start is paired with Reset in the finally block, so each pass
                            // measures only its own Receive and Detect time.
                            sw.Start();
                            var endPoint = new IPEndPoint(IPAddress.Any, 0);
                            var receiveData = client.Receive(ref endPoint);
                            var data = Detect(receiveData);
                            if (!string.IsNullOrEmpty(data))
                            {
                                results.Add(data);
                            }
                        }
                        catch (SocketException)
                        {
                        }
                        finally
                        {
                            leftSpan -= sw.ElapsedMilliseconds;
                            sw.Stop();
                            sw.Reset();
                        }
                    }

                }
                catch (Exception e)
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

            // Distinct removes repeats from several interfaces or replies, and OrderBy uses the
            // default string comparer. The IsNotEmpty(true) filter runs last.
            return results.Distinct().OrderBy(x => x).Where(x => x.IsNotEmpty(true)).ToArray();
        }

        private string Detect(byte[] source)
        {
            // Frames shorter than Constants.HeaderLength are rejected before any byte is indexed.
            if (source.Length < Constants.HeaderLength) { return string.Empty; }

            if (source[0] != 0xff || source[1] != 0x10 || source[2] != 0x48 || source[3] != 0x12)
            {
                return string.Empty;
            }

            // A zero byte at index 4 rejects the frame.
            if (source[4] == 0) { return string.Empty; }

            // If the buffer isn't exactly WholeLength plus ModelNameLength bytes, ModelName is
            // null and the ordinal comparison below fails, so such replies are dropped.
            DiscoveryResult result = new DiscoveryResult(source);

            if (!this.DetectingTarget.Equals(result.ModelName, StringComparison.Ordinal))
            {
                return string.Empty;
            }

            // Ethernet is reported unless its address is all zeros, as
            // DiscoveryResult.PrimaryAddress decides.
            return result.PrimaryAddress.ToString();
        }
    }
}
