/*
 * Listens for firmware-update progress datagrams on every local address from
 * SearchNetwork.GetLocalAddresses, with one multicast-joined UdpClient per address running in
 * parallel. Each datagram that passes ValidateData is raised through ProgressReceived, and the
 * first one whose step is Finished is stored and ends all listeners. Execute blocks until that
 * happens, the time budget runs out on every listener, or Dispose sets IsAbort. It returns the
 * Finished frame or null.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Midarel.SFC.Connects
{
    public class FirmwareUpdateProgressReceiver : IDisposable
    {
        /// <summary>
        /// Group address is read once per instance and parsed again inside each listener.
        /// </summary>
        private readonly string Multicast = SearchNetwork.GetAddress();

        private readonly int RemotePort = 30000;

        /// <summary>
        /// Per-Receive timeout in ms. A quiet interface wakes every 3 s so it can charge time to
        /// its budget and recheck IsAbort and other listeners' results.
        /// </summary>
        private readonly int ListenerTimeout = 3_000;

        private int RecieveTime;

        private bool IsAbort;

        /// <summary>
        /// Raised from Execute's worker threads, so handlers can run on several threads at once.
        /// </summary>
        public event ProgressReceiveEventHandler ProgressReceived;

        private void OnProgressReceived(FirmwareUpdateProgressData data)
        {
            this.ProgressReceived?.Invoke(this, new ProgressReceiveEventArgs(data));
        }

        public FirmwareUpdateProgressData Execute(int recieveTimeSecond)
        {
            // 受信時間の指定がないときは３分とする
            this.RecieveTime = recieveTimeSecond > 0 ? recieveTimeSecond * 1000 : 180_000;

            var allLocalAddresses = SearchNetwork.GetLocalAddresses(this.Multicast);


            // Shared by all listeners. Only frames whose step is Finished are added, and any entry
            // makes the remaining listeners stop.
            var finishResults = new ConcurrentBag<FirmwareUpdateProgressData>();

            // ひとまず、最初は受信しないデータを通知して受診処理の開始を通知する
            this.OnProgressReceived(new FirmwareUpdateProgressData(new byte[] { }));
            
            // 各インターフェースで待ち受け、完了通知を受けるとループを抜ける
            Parallel.ForEach(allLocalAddresses, localAddress =>
            {
                // Binds to port 30000 on this local address; the finally block below closes it on
                // every exit path.
                var client = new UdpClient(new IPEndPoint(localAddress, this.RemotePort));
                var multiCast = IPAddress.Parse(this.Multicast);
                try
                {
                    SearchNetwork.JoinGroup(client, multiCast, localAddress);
                    client.MulticastLoopback = true;
                    client.Client.ReceiveTimeout = this.ListenerTimeout;

                    // Each pass subtracts its measured duration, timeouts included. With only
                    // silence, a 180000 ms budget ends after about 60 passes of 3000 ms.
                    var leftSpan = (long)this.RecieveTime;

                    var sw = new Stopwatch();
                    sw.Reset();

                    while (leftSpan > 0)
                    {
                        try
                        {
                            // Restart clears the previous pass's time, so only this pass is
                            // subtracted in the finally block.
                            sw.Restart();

                            var endPoint = new IPEndPoint(IPAddress.Any, 0);
                            var receivedData = new FirmwareUpdateProgressData(client.Receive(ref endPoint));

                            // The continue still runs the finally block, so the time is charged,
                            // but it skips the abort and finish check below for this pass.
                            if (!receivedData.ValidateData())
                            {
                                // 不正フレームを受信したときはこの周回を打ち切る
                                continue;
                            }
                            this.OnProgressReceived(receivedData);
                            // Finished ends this listener at once. The others notice through
                            // finishResults after their current Receive returns, up to
                            // ListenerTimeout later.
                            if (receivedData.ProcessStep == FirmwareUpdateProcessStep.Finished)
                            {
                                finishResults.Add(receivedData);
                                break;
                            }
                        }
                        catch (SocketException)
                        {
                        }
                        finally
                        {
                            leftSpan -= sw.ElapsedMilliseconds;
                            sw.Stop();
                        }
                        // IsAbort is set by Dispose from another thread and takes effect only
                        // here, after a pass completes.
                        if (this.IsAbort || finishResults.Any())
                        {
                            break;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any non-socket failure is traced and rethrown, so Parallel.ForEach ends with
                    // an AggregateException after the finally blocks run.
                    Common.Trace.Write(e, true);
                    throw;
                }
                finally
                {
                    // Leaves the group before closing, on every exit path including break.
                    SearchNetwork.DropGroup(client, multiCast);
                    client.Close();
                }
            });

            // Null when no listener saw Finished before its budget ran out or an abort.
            var result = finishResults.FirstOrDefault();

            return result;
        }

        public void Dispose()
        {
            // Closes no sockets; it only asks running listeners to stop at their next check, so
            // Execute may keep blocking for about ListenerTimeout.
            this.IsAbort = true;
        }

        public delegate void ProgressReceiveEventHandler(object sender, ProgressReceiveEventArgs e);
    }
}
