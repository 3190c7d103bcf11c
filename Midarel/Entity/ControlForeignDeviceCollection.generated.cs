/*
 * Describes one foreign device entry with a number, an IP address, a subnet mask, a port and a
 * transmission interval, serialized through XmlSerializer. Sorting and lookup use No alone, while
 * equality and hashing use all five values. Cloning copies each value into a new instance.
 */
namespace Midarel.Entity
{
	using System;
	using System.Xml.Serialization;
	using System.ComponentModel;

	
	public class ControlForeignDeviceEntity : System.ICloneable, System.IComparable, System.IComparable<ControlForeignDeviceEntity>, System.IEquatable<ControlForeignDeviceEntity>
	{
		/// <summary>
		/// ControlForeignDeviceEntity
		/// </summary>
		public ControlForeignDeviceEntity()
		{
			No = 0;
			IPAddress = string.Empty;
			SubnetMask = string.Empty;
			// New entries start with port 47808 and an interval of 0, and the other values start
			// at 0 or empty strings rather than null.
			PortNo = 47808;
            TransmissionInterval = 0;
		}

		#region fields and properties

		
		private int _No;
		[XmlAttribute]
		public int No
		{
			get {return _No;}
			set {_No = value;}
		}

		private string _IPAddress;
		/// <summary>
		/// IPアドレス
		/// </summary>
		[XmlAttribute]
		public string IPAddress
		{
			get {return _IPAddress;}
			set {_IPAddress = value;}
		}

		private string _SubnetMask;
		/// <summary>
		/// サブネットマスク
		/// </summary>
		[XmlAttribute]
		public string SubnetMask
		{
			get {return _SubnetMask;}
			set {_SubnetMask = value;}
		}

		private int _PortNo;
		/// <summary>
		/// ポートNO
		/// </summary>
		[XmlAttribute]
		public int PortNo
		{
			get {return _PortNo;}
			set {_PortNo = value;}
		}

        /// <summary>
        /// With no XmlAttribute this value serializes as an element, and DefaultValue(0) lets
        /// XmlSerializer omit it when it is 0.
        /// </summary>
        private int _TransmissionInterval;
        /// <summary>
        /// 送信頻度（分単位）
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        public int TransmissionInterval
        {
            get { return _TransmissionInterval; }
            set { _TransmissionInterval = value; }
        }

        #endregion

		#region IComparable

		public int CompareTo(object obj)
		{
			// A non-matching object becomes null through as, so this overload throws
			// ArgumentNullException rather than ArgumentException.
			return CompareTo(obj as ControlForeignDeviceEntity);
		}

		public int CompareTo(ControlForeignDeviceEntity other)
		{
			if (other == null) throw new ArgumentNullException("other");

			// Only No decides the order, so two entries with No 3 but different addresses compare
			// as 0 while Equals returns false.
			return No.CompareTo(other.No);
		}

		#endregion

		#region IEquatable

		public override bool Equals(object obj)
		{
			return this.Equals(obj as ControlForeignDeviceEntity);
		}

		public bool Equals(ControlForeignDeviceEntity other)
		{
			if (other == null) 
				return false;

			return (No.Equals(other.No) && IPAddress.Equals(other.IPAddress) && SubnetMask.Equals(other.SubnetMask) && PortNo.Equals(other.PortNo) && TransmissionInterval.Equals(other.TransmissionInterval));
		}

		public override int GetHashCode()
		{
			// XOR of the same five values that Equals checks, so equal entries hash alike.
			return (No.GetHashCode() ^ IPAddress.GetHashCode() ^ SubnetMask.GetHashCode() ^ PortNo.GetHashCode() ^ TransmissionInterval.GetHashCode());
		}

		#endregion

		#region ICloneable

		public ControlForeignDeviceEntity Clone()
		{
			return (ControlForeignDeviceEntity)CloneableClone();
		}

		protected object CloneableClone()
		{
			ControlForeignDeviceEntity clone = new ControlForeignDeviceEntity();

			clone.No = this.No;
			
			clone.IPAddress = this.IPAddress;
			
			clone.SubnetMask = this.SubnetMask;
			
			clone.PortNo = this.PortNo;

            clone.TransmissionInterval = this.TransmissionInterval;

			return clone;
		}

		object System.ICloneable.Clone()
		{
			return this.CloneableClone();
		}

		#endregion
}
}
