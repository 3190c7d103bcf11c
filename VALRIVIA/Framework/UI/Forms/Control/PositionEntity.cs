using System;
using System.Drawing;

namespace VALRIVIA.Framework.UI.Forms.Control {
	/// <summary>
	/// Form 用の格納エンティティを表します。
	/// </summary>
	public class PositionEntity : AbstractEntity, IComparable, IComparable<PositionEntity> {
		/// <summary>
		/// Key is the sort and lookup key for PositionCollection. It holds the form name,
		/// "Form.Split" for a splitter, or "Form.List.Column" for a list column.
		/// </summary>
		private string _key = string.Empty;

		/// <summary>
		/// Form のキーを取得または設定します。基本的に FormName を設定します。
		/// </summary>
		public string Key {
			get {
				return this._key;
			}
			set {
				this._key = value;
			}
		}

		private Point _location;

		/// <summary>
		/// Form のスクリーン上の位置を取得または設定します。
		/// </summary>
		public Point Location {
			get {
				return this._location;
			}
			set {
				this._location = value;
			}
		}

		/// <summary>
		/// For a splitter, Location.X holds the splitter distance; for a list column, Size.Width
		/// holds the column width.
		/// </summary>
		private Size _size;

		/// <summary>
		/// Form のスクリーンサイズを取得または設定します。
		/// </summary>
		public Size Size {
			get {
				return this._size;
			}
			set {
				this._size = value;
			}
		}

		private System.Windows.Forms.FormWindowState _state;

		/// <summary>
		/// Form のウィンドウ状態を取得または設定します。
		/// </summary>
		[System.ComponentModel.DefaultValue(System.Windows.Forms.FormWindowState.Normal)]
		public System.Windows.Forms.FormWindowState State {
			get {
				return this._state;
			}
			set {
				this._state = value;
			}
		}

		/// <summary>
		/// PositionEntity クラスの新しいインスタンスを初期化します。
		/// </summary>
		public PositionEntity() {
		}

		/// <summary>
		/// PositionEntity クラスの新しいインスタンスを初期化します。
		/// </summary>
		public PositionEntity(string key) {
			this._key = key;
		}

		/// <summary>
		/// PositionEntity クラスの新しいインスタンスを初期化します。
		/// </summary>
		public PositionEntity(string key, Point location, Size size) {
			this._key = key;
			this._location = location;
			this._size = size;
		}

		/// <summary>
		/// 基本情報から PositionEntity を比較処理するメソッドです。
		/// </summary>
		/// <param name="obj">比較対象のオブジェクト</param>
		/// <returns>比較値</returns>
		public int CompareTo(object obj) {

			if (!(obj is PositionEntity)) {
				throw new ArgumentException("obj");
			}

			return this.CompareTo((PositionEntity)obj);
		}

		/// <summary>
		/// 基本情報から PositionEntity を比較処理するメソッドです。
		/// </summary>
		/// <param name="other">比較対象のエンティティ</param>
		/// <returns>比較値</returns>
		public int CompareTo(PositionEntity other) {
			if (other == null) {
				throw new ArgumentNullException("other");
			}

			// The comparison is ordinal and culture-aware through string.CompareTo, and it fails
			// when this Key is null.
			return this.Key.CompareTo(other.Key);
		}

		/// <summary>
		/// 指定されたオブジェクト (object) が、このインスタンスに格納されたオブジェクトと
		/// 等しいかどうかを判断します。
		/// </summary>
		/// <param name="entity">PositionEntity</param>
		public bool Equals(PositionEntity entity) {
			if (entity == null) {
				throw new NullReferenceException();
			}

			// Equality uses Key alone, matching CompareTo. Location, Size and State are ignored.
			return entity.Key == this.Key;
		}
	}
}
