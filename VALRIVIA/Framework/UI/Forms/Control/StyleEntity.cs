using System;
using System.ComponentModel;

namespace VALRIVIA.Framework.UI.Forms.Control {
	/// <summary>
	/// Form/Control 用の格納エンティティを表します。
	/// </summary>
	public class StyleEntity : AbstractEntity, IComparable, IComparable<StyleEntity> {
		private string _window = string.Empty;
		private string _control = string.Empty;
		private string _fontName = string.Empty;

		/// <summary>
		/// Form/Control のキーを取得します。
		/// </summary>
		public string Key {
			get {
				// The key is trimmed and upper-cased, so " main " and "MAIN" match. Null parts
				// become empty; for example, Window "Form1" with no Control gives "FORM1.".
				string window = string.Empty;

				if (!string.IsNullOrEmpty(this.Window)) {
					window = this.Window.Trim().ToUpper();
				}

				string control = string.Empty;

				if (!string.IsNullOrEmpty(this.Control)) {
					control = this.Control.Trim().ToUpper();
				}

				return string.Format("{0}.{1}", window, control);
			}
		}

		/// <summary>
		/// Window (Form) を取得または設定します。
		/// </summary>
		[DefaultValue("")]
		public string Window {
			get {
				return this._window;
			}
			set {
				this._window = value;
			}
		}

		/// <summary>
		/// Control を取得または設定します。
		/// </summary>
		[DefaultValue("")]
		public string Control {
			get {
				return this._control;
			}
			set {
				this._control = value;
			}
		}

		/// <summary>
		/// FontName を取得または設定します。
		/// </summary>
		[DefaultValue("")]
		public string FontName {
			get {
				return this._fontName;
			}
			set {
				this._fontName = value;
			}
		}

		/// <summary>
		/// StyleEntity クラスの新しいインスタンスを初期化します。
		/// </summary>
		public StyleEntity() {
		}

		/// <summary>
		/// StyleEntity クラスの新しいインスタンスを初期化します。
		/// </summary>
		public StyleEntity(string window, string control) {
			this._window = window;
			this._control = control;
		}

		/// <summary>
		/// 現在のインスタンスの複製を作成します。
		/// </summary>
		public StyleEntity Clone() {
			// The clone is shallow, but the fields are immutable strings, so the copy is
			// independent.
			return (StyleEntity)this.ShallowClone();
		}

		#region IComparable メンバ

		/// <summary>
		/// 基本情報から StyleEntity を比較処理するメソッドです。
		/// </summary>
		/// <param name="obj">比較対象のオブジェクト</param>
		/// <returns>比較値</returns>
		public int CompareTo(object obj) {

			if (!(obj is StyleEntity)) {
				throw new ArgumentException("obj");
			}

			return this.CompareTo((StyleEntity)obj);
		}

		#endregion

		#region IComparable<StyleEntity> メンバ

		/// <summary>
		/// 基本情報から StyleEntity を比較処理するメソッドです。
		/// </summary>
		/// <param name="other">比較対象のエンティティ</param>
		/// <returns>比較値</returns>
		public int CompareTo(StyleEntity other) {
			if (other == null) {
				throw new ArgumentNullException("other");
			}

			// The comparison uses the normalized Key, so sorting matches the case-insensitive
			// lookup in StyleCollection.
			return this.Key.CompareTo(other.Key);
		}

		#endregion
	}
}
