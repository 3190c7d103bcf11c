/*
 * Typed wrapper over ArrayList for UploaderEntity, with lookup by system type, server type and
 * update number.
 */
using System;
using System.Collections;
namespace Midarel.SFC.Entity
{
	public class UploaderCollection : ArrayList
	{
		/// <summary>
		/// The getter casts, so an object of another type added through the base ArrayList members
		/// throws InvalidCastException here and in GetUploader.
		/// </summary>
		public new UploaderEntity this[int index]
		{
			get
			{
				return (UploaderEntity)base[index];
			}
			set
			{
				base[index] = value;
			}
		}

		public int Add(UploaderEntity value)
		{
			return base.Add(value);
		}

		public bool Contains(UploaderEntity value)
		{
			return base.Contains(value);
		}

		public void CopyTo(UploaderEntity[] array, int index)
		{
			base.CopyTo((Array)array, index);
		}

		public int IndexOf(UploaderEntity value)
		{
			return base.IndexOf(value);
		}

		public void Insert(int index, UploaderEntity value)
		{
			base.Insert(index, value);
		}

		public void Remove(UploaderEntity value)
		{
			base.Remove(value);
		}

		/// <summary>
		/// Returns the first item matching all three keys, or null; an item with Update 0 is
		/// skipped when update is 1, even if both types match.
		/// </summary>
		public UploaderEntity GetUploader(SystemTypes systemType, ServerTypes serverType, int update)
		{
			foreach (UploaderEntity item in this)
			{
				if (item.SystemType == systemType && item.ServerType == serverType && item.Update == update)
				{
					return item;
				}
			}
			return null;
		}
	}
}
