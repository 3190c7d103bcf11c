using System;
using VALRIVIA.Framework.Collections;

namespace Midarel.Entity
{
	/// <summary>
	/// リンクの設定（ControlLinkEntity）の配列
	/// </summary>
	public class ControlLinkCollection : GenericCollection<ControlLinkEntity>, ICloneable
	{

		#region コンストラクタ

		/// <summary>コンストラクタ</summary>
		public ControlLinkCollection()
			: base()
		{ }
		#endregion

		#region メソッド

		/// <summary>指定した項目を抽出</summary>
		public ControlLinkEntity GetEntity(ControlLinkEntity target)
		{
			// BinarySearch finds a link only when the list is sorted by No, the order
			// ControlLinkEntity.CompareTo defines.
			int index = this.BinarySearch(target);
			if (index > -1)
				return this[index];
			else
				return null;
		}

		/// <summary>複製の作成</summary>
		public ControlLinkCollection Clone()
		{
			return (ControlLinkCollection)this.CloneableClone();
		}

		/// <summary>複製の作成</summary>
		protected object CloneableClone()
		{
			ControlLinkCollection ret = new ControlLinkCollection();

			// Elements are cloned one by one, so the copy and the original share no entries.
			foreach (ControlLinkEntity element in this)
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
