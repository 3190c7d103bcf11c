namespace VALRIVIA.Framework.UI.Forms.Control {
	/// <summary>
	/// フレームワークのコントロールであることを示すマーカー インターフェイスです。
	/// </summary>
	public interface IControl {
	}
}
