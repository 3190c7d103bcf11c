/*
 * Holds the settings of one digital I/O equipment entry: module address, monitoring and output
 * channels, location numbers, a power factor and signal number strings. Instances sort by No
 * alone, but they are Equal only when all the numeric, name and permission fields match, so
 * CompareTo returning 0 does not mean Equals is true. Clone makes a deep copy through a JSON round
 * trip.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;
using Midarel.Extensions;

namespace Midarel.Json.Entity
{
    public class DigitalIOEquipmentSetting : ICloneable, IComparable, IComparable<DigitalIOEquipmentSetting>, IEquatable<DigitalIOEquipmentSetting>
    {
        /// <summary>
        /// The only sort key for CompareTo, and also one of the fields that Equals compares.
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        public int No { get; set; }

        /// <summary>
        /// Another name for EquipmentNumber with no storage of its own. Both properties are
        /// serialized, so JSON carries the value twice; on reading, whichever appears later
        /// overwrites the other.
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        public int IDUGroupID {
            get {
                return EquipmentNumber;
            }
            
            set
            {
                EquipmentNumber = value;
            }
        }

        [System.ComponentModel.DefaultValue(0)]
        public int ModuleAddress { get; set; }

        [System.ComponentModel.DefaultValue(0)]
        public int DeviceOperationMonitoringChannel { get; set; }

        [System.ComponentModel.DefaultValue(0)]
        public int DeviceAlarmMonitoringChannel { get; set; }

        [System.ComponentModel.DefaultValue(0)]
        public int DeviceOperationOutputChannel { get; set; }
        
        [System.ComponentModel.DefaultValue(0)]
        public int DeviceProhibitedHandOutputChannel { get; set; }

        /// <summary>
        /// Starts as string.Empty; Equals and GetHashCode call methods on this instance's
        /// EquipmentName, so it must stay non-null.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string EquipmentName { get; set; } = string.Empty;

        [System.ComponentModel.DefaultValue(0)]
        public int FloorNo { get; set; }

        [System.ComponentModel.DefaultValue(0)]
        public int TenantNo { get; set; }

        [System.ComponentModel.DefaultValue(0)]
        public int AreaNo { get; set; }

        [System.ComponentModel.DefaultValue(0)]
        public int DoorLockChannel { get; set; }

        [System.ComponentModel.DefaultValue(0)]
        public int FireAlarmChannel { get; set; }

        [System.ComponentModel.DefaultValue(0)]
        public int InputStopChannel { get; set; }

        [System.ComponentModel.DefaultValue(0)]
        public int InputOperationChannel { get; set; }

        [System.ComponentModel.DefaultValue(0)]
        public int OutputAlarmChannel { get; set; }

        [System.ComponentModel.DefaultValue(0)]
        public int OutputOperationChannel { get; set; }

        [System.ComponentModel.DefaultValue(0)]
        public int PowerMeterChannel { get; set; }

        /// <summary>
        /// Compared with double.Equals, so a value computed as 0.1 + 0.2 does not equal a stored
        /// 0.3.
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        public double PowerFactor { get; set; }

        //17 主要素番号
        [System.ComponentModel.DefaultValue(0)]
        public int EquipmentNumber { get; set; }

        /// <summary>
        /// The last field that Equals and GetHashCode cover; the string signal numbers declared
        /// after it take no part in equality or hashing.
        /// </summary>
        [System.ComponentModel.DefaultValue(Permissions.NotAllowed)]
        public Permissions AllowOperationAnswerBack { get; set; }

        //18 EXDRIVEIN信号No.(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue("")]
        public string EXDRIVEINNo { get; set; } = string.Empty;

        //19 EXEMGIN信号No.(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue("")]
        public string EXEMGINNo { get; set; } = string.Empty;

        //20 EXDRIVEOUT信号No.(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue("")]
        public string EXDRIVEOUTNo { get; set; } = string.Empty;

        //21 EXLOCKOUT信号No.(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue("")]
        public string EXLOCKOUTNo { get; set; } = string.Empty;

        //22 KEY信号No.(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue("")]
        public string KEYNo { get; set; } = string.Empty;

        //23 FIRE信号No.(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue("")]
        public string FIRENo { get; set; } = string.Empty;

        //24 STOPIN信号No.(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue("")]
        public string STOPINNo { get; set; } = string.Empty;

        //25 ONIN信号No.(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue("")]
        public string ONINNo { get; set; } = string.Empty;

        //26 DOUT信号No.(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue("")]
        public string DOUTNo { get; set; } = string.Empty;

        //27 ONOUT信号No.(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue("")]
        public string ONOUTNo { get; set; } = string.Empty;

        //28 WHM信号No.(Ver.1.0.27.0以降)
        [System.ComponentModel.DefaultValue("")]
        public string WHMNo { get; set; } = string.Empty;

        /// <summary>
        /// A deep copy by JSON round trip; IDUGroupID is written as well, but it only rewrites
        /// EquipmentNumber with the same value.
        /// </summary>
        public DigitalIOEquipmentSetting Clone()
        {
            return this.CloneableClone();
        }

        public int CompareTo(object obj)
        {
            // The as cast turns a null or foreign argument into null, which then throws
            // ArgumentNullException from the typed overload rather than an ArgumentException.
            return this.CompareTo(obj as DigitalIOEquipmentSetting);
        }

        public int CompareTo(DigitalIOEquipmentSetting other)
        {
            if (other == null)
            {
                throw new ArgumentNullException(nameof(other));
            }

            // Only No decides the order; two settings with the same No compare as 0 even when
            // every other field differs.
            return this.No.CompareTo(other.No);
        }

        public override bool Equals(object obj)
        {
            // An argument of another type becomes null through as and so compares unequal.
            return this.Equals(obj as DigitalIOEquipmentSetting);
        }

        public bool Equals(DigitalIOEquipmentSetting other)
        {
            if (other == null)
            {
                return false;
            }

            // Every listed field must match, with IDUGroupID covered through EquipmentNumber; e.g.
            // two settings alike except for FloorNo 1 and 2 are not Equal, although CompareTo may
            // return 0 for them.
            return
                this.No.Equals(other.No) &&
                this.ModuleAddress.Equals(other.ModuleAddress) &&
                this.DeviceOperationMonitoringChannel.Equals(other.DeviceOperationMonitoringChannel) &&
                this.DeviceAlarmMonitoringChannel.Equals(other.DeviceAlarmMonitoringChannel) &&
                this.DeviceOperationOutputChannel.Equals(other.DeviceOperationOutputChannel) &&
                this.DeviceProhibitedHandOutputChannel.Equals(other.DeviceProhibitedHandOutputChannel) &&
                this.EquipmentName.Equals(other.EquipmentName) &&
                this.FloorNo.Equals(other.FloorNo) &&
                this.TenantNo.Equals(other.TenantNo) &&
                this.AreaNo.Equals(other.AreaNo) &&
                this.DoorLockChannel.Equals(other.DoorLockChannel) &&
                this.FireAlarmChannel.Equals(other.FireAlarmChannel) &&
                this.InputStopChannel.Equals(other.InputStopChannel) &&
                this.InputOperationChannel.Equals(other.InputOperationChannel) &&
                this.OutputAlarmChannel.Equals(other.OutputAlarmChannel) &&
                this.OutputOperationChannel.Equals(other.OutputOperationChannel) &&
                this.PowerMeterChannel.Equals(other.PowerMeterChannel) &&
                this.PowerFactor.Equals(other.PowerFactor) &&
                this.EquipmentNumber.Equals(other.EquipmentNumber) &&
                this.AllowOperationAnswerBack.Equals(other.AllowOperationAnswerBack);
        }

        public override int GetHashCode()
        {
            // XOR of the same fields that Equals compares, so equal settings always hash alike;
            // equal values cancel, e.g. FloorNo 5 with TenantNo 5 adds nothing, just as both at 0
            // would.
            return
                this.No.GetHashCode() ^
                this.ModuleAddress.GetHashCode() ^
                this.DeviceOperationMonitoringChannel.GetHashCode() ^
                this.DeviceAlarmMonitoringChannel.GetHashCode() ^
                this.DeviceOperationOutputChannel.GetHashCode() ^
                this.DeviceProhibitedHandOutputChannel.GetHashCode() ^
                this.EquipmentName.GetHashCode() ^
                this.FloorNo.GetHashCode() ^
                this.TenantNo.GetHashCode() ^
                this.AreaNo.GetHashCode() ^
                this.DoorLockChannel.GetHashCode() ^
                this.FireAlarmChannel.GetHashCode() ^
                this.InputStopChannel.GetHashCode() ^
                this.InputOperationChannel.GetHashCode() ^
                this.OutputAlarmChannel.GetHashCode() ^
                this.OutputOperationChannel.GetHashCode() ^
                this.PowerMeterChannel.GetHashCode() ^
                this.PowerFactor.GetHashCode() ^
                this.EquipmentNumber.GetHashCode() ^ 
                this.AllowOperationAnswerBack.GetHashCode();
        }

        object ICloneable.Clone()
        {
            return this.CloneableClone();
        }
    }
}
