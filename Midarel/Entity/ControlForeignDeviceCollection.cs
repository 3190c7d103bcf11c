/*
 * Keeps ControlForeignDeviceEntity items in a plain List, finds an item by binary search, and
 * copies the list by cloning each item into a new collection.
 */
namespace Midarel.Entity
{
	using System;
	using System.Collections.Generic;

	public class ControlForeignDeviceCollection : List<ControlForeignDeviceEntity>, System.ICloneable
	{
		/// <summary>
		/// ControlForeignDeviceCollection
		/// </summary>
		public ControlForeignDeviceCollection() : base()
		{
		}

		public ControlForeignDeviceEntity GetEntity(ControlForeignDeviceEntity target)
		{
			// BinarySearch uses the entity's CompareTo, which compares No alone, so the list must
			// already be sorted by No. A negative index means not found, and the method then
			// returns null.
			int i = BinarySearch(target);
			if(0 > i) return null;
			
			return this[i];
		}

		#region ICloneable
		
		public ControlForeignDeviceCollection Clone()
		{
			return (ControlForeignDeviceCollection)this.CloneableClone();
		}

		protected object CloneableClone()
		{
			ControlForeignDeviceCollection clone = new ControlForeignDeviceCollection();

			foreach (ControlForeignDeviceEntity item in this)
				clone.Add(item.Clone());

			return clone;
		}

		object System.ICloneable.Clone()
		{
			return this.CloneableClone();
		}

		#endregion
	}
}
