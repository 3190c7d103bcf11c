using System;
using System.Xml.Serialization;
using VALRIVIA.Framework.Collections;

namespace VALRIVIA.Framework.UI.Forms.Control {
	/// <summary>
	/// 型指定可能な system.Xml StyleCollection オブジェクトの基底コレクション クラスを提供します。
	/// </summary>
	[XmlInclude(typeof(StyleEntity))]
	public class StyleCollection : GenericCollection<StyleEntity>, ICloneable {
		/// <summary>
		/// 現在のインスタンスの複製を作成します。
		/// </summary>
		public StyleCollection Clone() {
			StyleCollection collection = new StyleCollection();

			// Each entry is cloned, so changes to the copy do not reach the original's entries.
			// Each entry is a shallow clone.
			foreach (StyleEntity item in this) {
				collection.Add(item.Clone());
			}

			return collection;
		}

		/// <summary>
		/// 現在のインスタンスの複製を作成します。
		/// </summary>
		object ICloneable.Clone() {
			return this.Clone();
		}

		/// <summary>
		/// キーを指定して、StyleEntity を取得します。
		/// </summary>
		public StyleEntity GetStyleEntity(string window, string control) {
			return GetStyleEntity(new StyleEntity(window, control));
		}

		/// <summary>
		/// エンティティを指定して、StyleEntity を取得します。
		/// </summary>
		public StyleEntity GetStyleEntity(StyleEntity key) {

			if (key == null) {
				throw new ArgumentNullException("key");
			}

			// The search is linear on Key, so it does not depend on sort order. Duplicate keys
			// return the first match.
			foreach (StyleEntity item in this) {
				if (item.Key == key.Key) {
					return item;
				}
			}

			return null;
		}

		/// <summary>
		/// StyleCollection クラスの新しいインスタンスを初期化します。
		/// </summary>
		public StyleCollection() {
		}
	}
}
