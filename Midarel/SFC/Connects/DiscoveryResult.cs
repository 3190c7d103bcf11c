/*
 * Turns one discovery reply buffer into two DeviceInterface records, Ethernet and WiFi, both built
 * from the same whole buffer, plus an optional model name. MulticastMultiSearcher filters replies
 * on ModelName and reports PrimaryAddress.
 */
using System;
using System.Net;
using System.Text;

namespace Midarel.SFC.Connects
{
    /// <summary>
    /// This class defines the packet of discovery register.
    /// </summary>
    public class DiscoveryResult
    {
        private DeviceInterface _ethernet;

        private DeviceInterface _wifi;

        private string _modelName;

        public DeviceInterface Ethernet => this._ethernet;

        public DeviceInterface WiFi => this._wifi;

        public string ModelName => this._modelName;

        /// <summary>
        /// その装置で何か所で有効または一時利用のアドレスが存在している場合、有線が優先される
        /// </summary>
        public IPAddress PrimaryAddress
        {
            get
            {
                return Array.TrueForAll(this.Ethernet.Address.GetAddressBytes(), b => b == 0x00)
                    ? this.WiFi.Address
                    : this.Ethernet.Address;
            }
        }

        public DiscoveryResult(byte[] buffer)
        {
            this._ethernet = new DeviceInterface(NetworkStandard.Ethernet, buffer);
            this._wifi = new DeviceInterface(NetworkStandard.WiFi, buffer);

            // The name is read only when the buffer is exactly WholeLength plus ModelNameLength
            // bytes; otherwise ModelName stays null. It is taken as ASCII from offset WholeLength,
            // with trailing whitespace trimmed.
            if (buffer.Length == Constants.WholeLength + Constants.ModelNameLength)
            {
                this._modelName = Encoding.ASCII.GetString((buffer), Constants.WholeLength, Constants.ModelNameLength)
                    .TrimEnd();
            }
        }
    }
}
