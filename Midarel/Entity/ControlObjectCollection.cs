/*
 * Holds ControlObjectEntity items, looks one up by binary search and produces copies in which
 * every element is replaced by its own Clone.
 */
using System;
using VALRIVIA.Framework.Collections;

namespace Midarel.Entity
{
	/// <summary>
	/// ControlNetworkObjectEntityの配列
	/// </summary>
	/// <remarks>
	/// ネットワーク変数とネットワーク式を合わせた配列
	/// </remarks>
	public class ControlObjectCollection : GenericCollection<ControlObjectEntity>, ICloneable
	{
		#region コンストラクタ

		/// <summary>コンストラクタ</summary>
		public ControlObjectCollection()
			: base()
		{ }
		#endregion

		#region メソッド

		/// <summary>指定した項目を抽出</summary>
		public ControlObjectEntity GetEntity(ControlObjectEntity target)
		{
			// A binary search only gives a meaningful result when the items are already ordered
			// the same way the search compares them; a non-negative index is a hit, anything else
			// returns null.
			int index = this.BinarySearch(target);
			if (index > -1)
				return this[index];
			else
				return null;
		}

		/// <summary>複製の作成</summary>
		public ControlObjectCollection Clone()
		{
			return (ControlObjectCollection)this.CloneableClone();
		}

		/// <summary>複製の作成</summary>
		protected object CloneableClone()
		{
			ControlObjectCollection ret = new ControlObjectCollection();

			foreach (ControlObjectEntity element in this)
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
