using System;
using VALRIVIA.Framework.Collections;

namespace Midarel.Entity
{
	/// <summary>
	/// 室内機器と接続される接続情報（ControlInputEntity）の配列
	/// </summary>
	public class ControlInputCollection : GenericCollection<ControlInputEntity>, ICloneable
	{

		#region コンストラクタ

		/// <summary>コンストラクタ</summary>
		public ControlInputCollection()
			: base()
		{ }
		#endregion

		#region メソッド

		/// <summary>指定した項目を抽出</summary>
		public ControlInputEntity GetEntity(ControlInputEntity target)
		{
			// Ordering is InputType, ServerNo, InterfaceIndexNo, ChannelNo, then LinkNo, as
			// ControlInputEntity.CompareTo defines; on an unsorted list the search can miss an entry.
			int index = this.BinarySearch(target);
			if (index > -1)
				return this[index];
			else
				return null;
		}

		/// <summary>複製の作成</summary>
		public ControlInputCollection Clone()
		{
			return (ControlInputCollection)this.CloneableClone();
		}

		/// <summary>複製の作成</summary>
		protected object CloneableClone()
		{
			ControlInputCollection ret = new ControlInputCollection();

			// Elements are cloned one by one, so the copy and the original share no entries.
			foreach (ControlInputEntity element in this)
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
