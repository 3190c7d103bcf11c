namespace VALRIVIA.Framework.UI.Forms.Control {
	/// <summary>
	/// 処理の状態 (開始・正常終了・異常終了) を表します。
	/// 正常終了と異常終了には別名があり、別名は同じ値を持ちます。
	/// </summary>
	public enum ProcessState {
		/// <summary>
		/// 処理を開始しました。
		/// </summary>
		Started = 0,

		/// <summary>
		/// 処理が正常に終了しました。
		/// </summary>
		Completed = 1,

		/// <summary>
		/// 処理が異常終了しました。
		/// </summary>
		Faulted = 2,

		/// <summary>
		/// Completed の別名です。
		/// </summary>
		Complete = Completed,

		/// <summary>
		/// Completed の別名です。
		/// </summary>
		Finished = Completed,

		/// <summary>
		/// Completed の別名です。
		/// </summary>
		END = Completed,

		/// <summary>
		/// Faulted の別名です。
		/// </summary>
		Failed = Faulted,

		/// <summary>
		/// Faulted の別名です。
		/// </summary>
		Error = Faulted,

		/// <summary>
		/// Faulted の別名です。
		/// </summary>
		Exception = Faulted,

		/// <summary>
		/// Faulted の別名です (読み込みエラー)。
		/// </summary>
		READ_98 = Faulted,
	}
}
