using System;

namespace VALRIVIA.Framework.UI.Forms.Control {
	/// <summary>
	/// ProgressChanged イベントを処理するメソッドを表します。
	/// System.ComponentModel.ProgressChangedEventHandler と同名のため、両方の名前空間を使うファイルでは別名を付けてください。
	/// </summary>
	public delegate void ProgressChangedEventHandler(object sender, ProgressChangedEventArgs e);

	/// <summary>
	/// ProgressChanged イベントのデータ (進捗率とメッセージ) を提供します。
	/// System.ComponentModel.ProgressChangedEventArgs と同名のため、両方の名前空間を使うファイルでは別名を付けてください。
	/// </summary>
	public class ProgressChangedEventArgs : EventArgs {
		private int _percentage;
		private string _message;

		/// <summary>
		/// 進捗率 (0～100) を取得します。
		/// </summary>
		public int Percentage {
			get {
				return this._percentage;
			}
		}

		/// <summary>
		/// 進捗のメッセージを取得します。ない場合は空文字列です。
		/// </summary>
		public string Message {
			get {
				return this._message;
			}
		}

		/// <summary>
		/// 進捗率とメッセージを指定して ProgressChangedEventArgs クラスの新しいインスタンスを初期化します。
		/// </summary>
		public ProgressChangedEventArgs(int percentage, string message) {
			this._percentage = percentage;
			this._message = message ?? string.Empty;
		}
	}
}
