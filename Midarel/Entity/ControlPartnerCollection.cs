/*
 * Holds ControlPartnerEntity items, looks one up by binary search and copies the collection
 * element by element through each partner's Clone.
 */
using System;
using VALRIVIA.Framework.Collections;

namespace Midarel.Entity
{
	/// <summary>
	/// ControlPartnerEntityの配列
	/// </summary>
	public class ControlPartnerCollection : GenericCollection<ControlPartnerEntity>, ICloneable
	{

		#region コンストラクタ

		/// <summary>コンストラクタ</summary>
		public ControlPartnerCollection()
			: base()
		{ }
		#endregion

		#region メソッド

		/// <summary>指定した項目を抽出</summary>
		public ControlPartnerEntity GetEntity(ControlPartnerEntity target)
		{
			// If the search relies on ControlPartnerEntity.CompareTo, items must be ordered by No,
			// and a match on No alone is returned even when its IPAddress differs from the
			// target's.
			int index = this.BinarySearch(target);
			if (index > -1)
				return this[index];
			else
				return null;
		}

		/// <summary>複製の作成</summary>
		public ControlPartnerCollection Clone()
		{
			return (ControlPartnerCollection)this.CloneableClone();
		}

		/// <summary>複製の作成</summary>
		protected object CloneableClone()
		{
			ControlPartnerCollection ret = new ControlPartnerCollection();

			foreach (ControlPartnerEntity element in this)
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
