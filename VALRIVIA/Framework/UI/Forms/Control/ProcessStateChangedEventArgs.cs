using System;

namespace VALRIVIA.Framework.UI.Forms.Control {
	/// <summary>
	/// ProcessStateChanged イベントを処理するメソッドを表します。
	/// </summary>
	public delegate void ProcessStateChangedEventHandler(object sender, ProcessStateChangedEventArgs e);

	/// <summary>
	/// ProcessStateChanged イベントのデータ (処理の状態・メッセージ・例外) を提供します。
	/// </summary>
	public class ProcessStateChangedEventArgs : EventArgs {
		private ProcessState _state;
		private string _message;
		private Exception _exception;

		/// <summary>
		/// 処理の状態を取得します。
		/// </summary>
		public ProcessState State {
			get {
				return this._state;
			}
		}

		/// <summary>
		/// メッセージを取得します。指定されていない場合は例外のメッセージ、それもなければ空文字列です。
		/// </summary>
		public string Message {
			get {
				return this._message;
			}
		}

		/// <summary>
		/// 発生した例外を取得します。ない場合は null です。
		/// </summary>
		public Exception Exception {
			get {
				return this._exception;
			}
		}

		/// <summary>
		/// 状態とメッセージを指定して ProcessStateChangedEventArgs クラスの新しいインスタンスを初期化します。
		/// </summary>
		public ProcessStateChangedEventArgs(ProcessState state, string message)
			: this(state, message, null) {
		}

		/// <summary>
		/// 状態と例外を指定して ProcessStateChangedEventArgs クラスの新しいインスタンスを初期化します。
		/// </summary>
		public ProcessStateChangedEventArgs(ProcessState state, Exception exception)
			: this(state, null, exception) {
		}

		/// <summary>
		/// 状態・メッセージ・例外を指定して ProcessStateChangedEventArgs クラスの新しいインスタンスを初期化します。
		/// </summary>
		public ProcessStateChangedEventArgs(ProcessState state, string message, Exception exception) {
			this._state = state;
			this._exception = exception;

			// A null message falls back to the exception's, so handlers can always show Message.
			if (message == null && exception != null) {
				message = exception.Message;
			}
			this._message = message ?? string.Empty;
		}
	}
}
