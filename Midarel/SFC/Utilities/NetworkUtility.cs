/*
 * Sends four pings to an address and builds a text report from MessageManager messages. The report
 * has a header, one line for each attempt, and a summary giving the attempts, successes, failures
 * and failure fraction. Each attempt waits up to 1500 ms for a reply. A successful reply is
 * followed by a 500 ms pause before the next attempt, and a failed one is not.
 */
using System;
using System.Net.NetworkInformation;
using System.Text;
using Midarel.SFC.Extensions;
using VALRIVIA.Framework.Net.Sockets;
using VALRIVIA.Framework.UI.Forms.Control;
using System.Threading;

namespace Midarel.SFC.Utilities
{
    public class NetworkUtility
    {
        public static StringBuilder CheckPing(string address, MessageManager message)
        {
            var sb = new StringBuilder();
            sb.AppendLine(message.GetMessage(MessageID.M1401, address));
            sb.AppendLine();

            var interval = 500;

            // 現在のIPアドレスに対して疎通確認を行う。
            var p = new VALRIVIA.Framework.Net.Sockets.Ping();

            var times = 4;
            var success = 0;
            for (var i = 1; i <= times; i++)
            {
                var ping = new System.Net.NetworkInformation.Ping();
                PingReply pingReply = null;
                try
                {
                    // A PingException is swallowed and leaves pingReply null, so the attempt is
                    // reported as Unknown.
                    pingReply = ping.Send(address, 1500);
                }
                catch (PingException) { }

                // 正常に通信ができた場合、
                if (pingReply != null && pingReply.Status == IPStatus.Success)
                {
                    sb.AppendLine(message.GetMessage(MessageID.M1402, pingReply.Address, pingReply.RoundtripTime, pingReply.Options?.Ttl));
                    ++success;

                    Thread.Sleep(interval);
                    continue;
                }
                // The status name is split into words at capital letters, starting from the second
                // character so no leading space is added. For example, TimedOut becomes "Timed
                // Out.". After each inserted space, j and last are both moved forward to skip it.
                var reason = pingReply != null && Enum.IsDefined(typeof(IPStatus), pingReply.Status)
                    ? pingReply.Status.ToString()
                    : IPStatus.Unknown.ToString();
                if (!String.IsNullOrEmpty(reason))
                {
                    for (int j = 1, last = reason.Length - 1; j <= last; j++)
                    {
                        if (char.IsUpper(reason[j]))
                        {
                            reason = reason.Insert(j, " ");
                            ++j;
                            ++last;
                        }
                    }
                    reason += ".";
                    sb.AppendLine(reason);
                    continue;
                }
            }

            sb.AppendLine();
            sb.AppendLine(message.GetMessage(MessageID.M1403, address));
            // The failure count is passed as a fraction, so 1 failure in 4 gives 0.25. The cast to
            // double keeps the division from truncating to 0.
            sb.AppendLine(message.GetMessage(MessageID.M1404, times, success, times - success, (double)(times - success) / times));

            return sb;
        }
    }
}
