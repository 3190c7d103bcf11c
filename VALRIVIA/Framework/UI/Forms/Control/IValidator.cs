namespace VALRIVIA.Framework.UI.Forms.Control {
	/// <summary>
	/// ValidatorCollection に格納する検証処理を表すインターフェイスです。
	/// </summary>
	public interface IValidator {
	}
}
