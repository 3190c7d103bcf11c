using System;
using System.Collections;

namespace VALRIVIA.Framework.UI.Forms.Control {
	/// <summary>
	/// 型指定可能な IValidator オブジェクトの基底コレクション クラスを提供します。
	/// </summary>
	public class ValidatorCollection : ICollection {
		/// <summary>
		/// Validators are stored untyped; only Add accepts them, so the cast in the indexer holds
		/// for every element.
		/// </summary>
		private ArrayList _data;

		/// <summary>
		/// 格納要素数を取得します。
		/// </summary>
		public int Count {
			get {
				return this._data.Count;
			}
		}

		/// <summary>
		/// コレクションが読み取り専用かどうかを示す値 (常に false) を取得します。
		/// </summary>
		public bool IsReadOnly {
			get {
				return false;
			}
		}

		/// <summary>
		/// コレクションへのアクセスが同期化されているかどうかを示す値 (常に false) を取得します。
		/// </summary>
		public bool IsSynchronized {
			get {
				return false;
			}
		}

		/// <summary>
		/// 指定した index にある IValidator オブジェクトを取得します。
		/// </summary>
		public IValidator this[int index] {
			get {
				return (IValidator)this._data[index];
			}
		}

		/// <summary>
		/// アクセスの同期に使用できるオブジェクトを取得します。
		/// </summary>
		public object SyncRoot {
			get {
				// The collection itself serves as the lock object; callers must lock it
				// themselves, since no member here takes a lock.
				return this;
			}
		}

		/// <summary>
		/// ValidatorCollection クラスの新しいインスタンスを初期化します。
		/// </summary>
		public ValidatorCollection() {
			this._data = new ArrayList();
		}

		/// <summary>
		/// ValidatorCollection コレクションの末尾に IValidator オブジェクトを追加します。
		/// </summary>
		public void Add(IValidator validator) {
			this._data.Add((object)validator);
		}

		/// <summary>
		/// ValidatorCollection コレクションに指定された値が格納されているかどうかを
		/// 判断する値を返します。
		/// </summary>
		public bool Contains(IValidator validator) {
			return this._data.Contains((object)validator);
		}

		/// <summary>
		/// ValidatorCollection の要素を指定した Array の index の位置からコピーします。
		/// </summary>
		public void CopyTo(Array array, int index) {

			// Elements are written one by one from index onward, so the target array must have
			// room for Count slots after index.
			IEnumerator enumerator = this.GetEnumerator();

			while (enumerator.MoveNext()) {
				array.SetValue(enumerator.Current, index);
				index++;
			}
		}

		/// <summary>
		/// ValidatorCollection の反復処理に使用できる列挙子を返します。
		/// </summary>
		public IEnumerator GetEnumerator() {
			return this._data.GetEnumerator();
		}

		/// <summary>
		/// 指定した IValidator オブジェクトを ValidatorCollection から削除します。
		/// </summary>
		public void Remove(IValidator validator) {
			// Removes only the first matching occurrence; if the same validator was added twice,
			// one copy stays.
			this._data.Remove((object)validator);
		}
	}
}
