/*
 * Holds protection device sizes as numbers and wire sizes as text, for the outdoor and the indoor
 * side. New instances start at 0 and empty strings, matching the DefaultValue metadata. Clone
 * makes a copy through the base entity, and CopyFrom overwrites all four values in place from
 * another instance.
 */
namespace Midarel.Entity
{
	/// <summary>
	/// 电流
	/// </summary>
    public class ElectricCurrent : VALRIVIA.Framework.AbstractEntity
    {
        public ElectricCurrent()
        {
			_outdoorProtectionDeviceSize = 0;
			// The strings start empty rather than null, so they equal the declared DefaultValue of
			// "".
			_outdoorWireSize = string.Empty;
			_indoorProtectionDeviceSize = 0;
			_indoorWireSize = string.Empty;
        }

		private double _outdoorProtectionDeviceSize;
        private string _outdoorWireSize;
        private double _indoorProtectionDeviceSize;
        private string _indoorWireSize;
        [System.ComponentModel.DefaultValue(0D)]
        public double OutdoorProtectionDeviceSize
        {
            get { return _outdoorProtectionDeviceSize; }
            set { _outdoorProtectionDeviceSize = value; }
        }
        [System.ComponentModel.DefaultValue("")]
        public string OutdoorWireSize
        {
            get { return _outdoorWireSize; }
            set { _outdoorWireSize = value; }
        }
        [System.ComponentModel.DefaultValue(0D)]
        public double IndoorProtectionDeviceSize
        {
            get { return _indoorProtectionDeviceSize; }
            set { _indoorProtectionDeviceSize = value; }
        }
        [System.ComponentModel.DefaultValue("")]
        public string IndoorWireSize
        {
            get { return _indoorWireSize; }
            set { _indoorWireSize = value; }
        }
        
        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>ElectricCurrent.</returns>
        public ElectricCurrent Clone()
        {
            // The fields are doubles and immutable strings. Neither can be changed in place, so a
            // member-by-member copy leaves nothing that both instances share.
            return (ElectricCurrent)ShallowClone();
        }
        public void CopyFrom(ElectricCurrent source)
        {
            // Writes the fields directly and keeps this object, so any reference held elsewhere
            // sees the new values. A null source throws NullReferenceException on the first read.
            _outdoorProtectionDeviceSize = source.OutdoorProtectionDeviceSize;
            _outdoorWireSize = source.OutdoorWireSize;
            _indoorProtectionDeviceSize = source.IndoorProtectionDeviceSize;
            _indoorWireSize = source._indoorWireSize;
        }
	}

}
