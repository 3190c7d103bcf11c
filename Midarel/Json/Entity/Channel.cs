/*
 * Describes one signal channel as settings data; both Clone methods build a new instance through
 * CloneableClone rather than returning this one.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;
using Midarel.Extensions;

namespace Midarel.Json.Entity
{
    public class Channel : ICloneable
    {
        [System.ComponentModel.DefaultValue(SignalLogics.Positive)]
        public SignalLogics SignalLogic { get; set; } = SignalLogics.Positive;

        [System.ComponentModel.DefaultValue(IOFunctions.None)]
        public IOFunctions IOFunction { get; set; }

        /// <summary>
        /// No initializer, so a new Channel holds default(SignalLogics); the DefaultValue attribute
        /// does not assign Negative, it only marks the value that JSON default handling compares
        /// against.
        /// </summary>
        [System.ComponentModel.DefaultValue(SignalLogics.Negative)]
        public SignalLogics GeneralSignal { get; set; }

        /// <summary>
        /// Excluded from JSON, so it is neither saved nor carried over by Clone: a copy always has
        /// Name equal to string.Empty, whatever the source held.
        /// </summary>
        [JsonIgnore()]
        public string Name { get; set; } = string.Empty;

        [System.ComponentModel.DefaultValue(0)]
        public int SerialNo { get; set; }

        [System.ComponentModel.DefaultValue(0)]
        public int Address { get; set; }

        [System.ComponentModel.DefaultValue(0)]
        public int DeviceID { get; set; }

        [System.ComponentModel.DefaultValue(0)]
        public int ChannelNo { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string DisplayName { get; set; } = string.Empty;

        [System.ComponentModel.DefaultValue(0.0)]
        public double PulseConstants { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool IsOutput { get; set; }

        public Channel Clone()
        {
            return this.CloneableClone();
        }

        object ICloneable.Clone()
        {
            return this.CloneableClone();
        }
    }
}
