using System;

namespace VALRIVIA.Framework.UI.Forms.Control {
	/// <summary>
	/// NetworkBox の FieldChanged イベントを処理するメソッドを表します。
	/// </summary>
	public delegate void NetworkBoxFieldChangedEventHandler(object sender, NetworkBoxFieldChangedEventArgs e);

	/// <summary>
	/// NetworkBox の FieldChanged イベントのデータ (変更されたフィールドの位置) を提供します。
	/// </summary>
	public class NetworkBoxFieldChangedEventArgs : EventArgs {
		private int _fieldIndex;

		/// <summary>
		/// 変更されたフィールドの位置 (左から 0～3) を取得します。
		/// </summary>
		public int FieldIndex {
			get {
				return this._fieldIndex;
			}
		}

		/// <summary>
		/// 変更されたフィールドの位置を指定して NetworkBoxFieldChangedEventArgs クラスの新しいインスタンスを初期化します。
		/// </summary>
		public NetworkBoxFieldChangedEventArgs(int fieldIndex) {
			this._fieldIndex = fieldIndex;
		}
	}
}
