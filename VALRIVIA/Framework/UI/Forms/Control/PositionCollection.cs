using System;
using System.Xml.Serialization;
using VALRIVIA.Framework.Collections;

namespace VALRIVIA.Framework.UI.Forms.Control {
	/// <summary>
	/// 型指定可能な system.Xml PositionCollection オブジェクトの基底コレクション クラスを提供します。
	/// </summary>
	[XmlInclude(typeof(PositionEntity))]
	public class PositionCollection : GenericCollection<PositionEntity> {
		/// <summary>
		/// 指定したキーを持つ PositionEntity オブジェクトを取得します。
		/// </summary>
		public PositionEntity GetPositionEntity(string key) {
			// BinarySearch needs the list sorted by Key, and it returns a negative value when no
			// match is found.
			int index = this.BinarySearch(new PositionEntity(key));

			if (index > -1) {
				return this[index];
			}

			return null;
		}

		/// <summary>
		/// 指定したキーを持つ PositionEntity オブジェクトを設定します。
		/// </summary>
		public void SetPositionEntity(string key, PositionEntity entity) {

			PositionEntity target = this.GetPositionEntity(key);

			if (target == null) {
				target = new PositionEntity(key);
				// Sorting after each insert keeps the list ordered for the next binary search.
				this.Add(target);
				this.Sort();
			}

			// Only the values are copied, so the stored entry stays separate from the caller's
			// entity, which may be reused.
			target.Location = entity.Location;
			target.Size = entity.Size;
			target.State = entity.State;
		}

		/// <summary>
		/// PositionCollection クラスの新しいインスタンスを初期化します。
		/// </summary>
		public PositionCollection() {
		}
	}
}
