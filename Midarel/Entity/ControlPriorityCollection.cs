/*
 * Holds ControlPriorityEntity items, finds one by binary search and copies the collection by
 * adding each element's Clone to a new instance.
 */
using System;
using VALRIVIA.Framework.Collections;

namespace Midarel.Entity
{
	/// <summary>
	/// ControlPriorityEntityの配列
	/// </summary>
	public class ControlPriorityCollection : GenericCollection<ControlPriorityEntity>, ICloneable
	{

		#region コンストラクタ

		/// <summary>コンストラクタ</summary>
		public ControlPriorityCollection()
			: base()
		{ }
		#endregion

		#region メソッド

		/// <summary>指定した項目を抽出</summary>
		public ControlPriorityEntity GetEntity(ControlPriorityEntity target)
		{
			// If the search relies on ControlPriorityEntity.CompareTo, items must be ordered by
			// Objects and the lookup matches on Objects alone, so a target with any Priority finds
			// the stored entry.
			int index = this.BinarySearch(target);
			if (index > -1)
				return this[index];
			else
				return null;
		}

		/// <summary>複製の作成</summary>
		public ControlPriorityCollection Clone()
		{
			return (ControlPriorityCollection)this.CloneableClone();
		}

		/// <summary>複製の作成</summary>
		protected object CloneableClone()
		{
			ControlPriorityCollection ret = new ControlPriorityCollection();

			foreach (ControlPriorityEntity element in this)
			{
				ret.Add(element.Clone());
			}

			return ret;
		}

		/// <summary>複製の作成</summary>
		object ICloneable.Clone()
		{
			return this.CloneableClone();
		}
		#endregion
	}
}
