/*
 * Holds option flags and a set of last-used serial and name numbers, each defaulting to zero,
 * false or an empty string. Clone copies every property through a JSON round trip, since none is
 * excluded from JSON.
 */
using System.ComponentModel;
using Newtonsoft.Json;
using Midarel.Extensions;

namespace Midarel.Json.Entity
{
    /// <summary>
    /// オプション設定ファイル
    /// </summary>
    public class OptionEntity
    {
        [System.ComponentModel.DefaultValue(false)]
        public bool CentralAddresCheck { get; set; }

        /// <summary>
        /// Unlike the other Last values, these two are strings, so they start as string.Empty
        /// rather than 0.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string LastLocalIndoorSerialNo { get; set; } = string.Empty;

        [System.ComponentModel.DefaultValue("")]
        public string LastOutdoorUnitNo { get; set; } = string.Empty;

        [System.ComponentModel.DefaultValue(0)]
        public int LastPowerMeterSerialNo { get; set; }

        [System.ComponentModel.DefaultValue(0)]
        public int LastFloorNameNo { get; set; }

        [System.ComponentModel.DefaultValue(0)]
        public int LastAreaNameNo { get; set; }

        [System.ComponentModel.DefaultValue(0)]
        public int LastMonthlyReportTenantNameNo { get; set; }

        [System.ComponentModel.DefaultValue(0)]
        public int LastTenantNameNo { get; set; }

        [System.ComponentModel.DefaultValue(0)]
        public int LastEquipmentNo { get; set; }
        
        [System.ComponentModel.DefaultValue(0)]
        public int LastObjectSerialNo { get; set; }

        [System.ComponentModel.DefaultValue(0)]
        public int LastIndoorUniqueID { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool ValidatedOutput { get; set; }

        /// <summary>
        /// Offered as a typed method only; the class does not implement ICloneable, so it cannot be
        /// cloned through that interface.
        /// </summary>
        public OptionEntity Clone()
        {
            return this.CloneableClone();
        }
    }
}
