#region using

using System.Windows.Forms;
using VALRIVIA.Framework.UI.Forms.Control;

#endregion

// ReSharper disable once CheckNamespace
namespace Midarel.SFC.Extensions
{
	/// <summary>
	/// メッセージ管理クラス拡張メソッド
	/// </summary>
	public static class MessageManagerExtensions
	{
		/// <summary>
		/// メッセージ表示
		/// </summary>
		/// <param name="self">メッセージ管理クラス</param>
		/// <param name="id">メッセージID</param>
		/// <returns>メッセージ画面が返却する結果を返す</returns>
		public static DialogResult Show(this MessageManager self, MessageID id)
		{
			// The enum is cast to its int ID for the manager's lookup.
			return self.Show((int)id);
		}

		/// <summary>
		/// メッセージ表示
		/// </summary>
		/// <param name="self">メッセージ管理クラス</param>
		/// <param name="id">メッセージID</param>
		/// <param name="buttons">メッセージで使用するボタン</param>
		/// <returns>メッセージ画面が返却する結果を返す</returns>
		public static DialogResult Show(this MessageManager self, MessageID id, MessageBoxButtons buttons)
		{
			// Same cast to an int ID, with the buttons passed through unchanged.
			return self.Show((int)id, buttons);
		}

		/// <summary>
		/// メッセージ表示
		/// </summary>
		/// <param name="self">メッセージ管理クラス</param>
		/// <param name="id">メッセージID</param>
		/// <param name="buttons">メッセージで使用するボタン</param>
		/// <param name="icon">メッセージに表示するアイコン</param>
		/// <returns>メッセージ画面が返却する結果を返す</returns>
		public static DialogResult Show(this MessageManager self, MessageID id, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			// Same cast, with buttons and icon passed through.
			return self.Show((int)id, buttons, icon);
		}

		/// <summary>
		/// メッセージ表示
		/// </summary>
		/// <param name="self">メッセージ管理クラス</param>
		/// <param name="id">メッセージID</param>
		/// <param name="buttons">メッセージで使用するボタン</param>
		/// <param name="icon">メッセージに表示するアイコン</param>
		/// <param name="defaultButton">デフォルトボタン</param>
		/// <returns>メッセージ画面が返却する結果を返す</returns>
		public static DialogResult Show(this MessageManager self, MessageID id, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			// Same cast, with all display options passed through.
			return self.Show((int)id, buttons, icon, defaultButton);
		}

		/// <summary>
		/// メッセージ文字列を返す
		/// </summary>
		/// <param name="self">メッセージ管理クラス</param>
		/// <param name="id">メッセージID</param>
		/// <returns>対応するメッセージ文字列</returns>
		public static string GetMessage(this MessageManager self, MessageID id)
		{
			// Returns the text without showing a dialog.
			return self.GetMessage((int)id);
		}

		/// <summary>
		/// フォーマットを適用したメッセージ文字列を返す
		/// </summary>
		/// <param name="self">メッセージ管理クラス</param>
		/// <param name="id">メッセージID</param>
		/// <param name="args">フォーマットを適用して出力文字に埋め込む文字列</param>
		/// <returns>対応するメッセージ文字列　フォーマット適用済み</returns>
		public static string GetMessage(this MessageManager self, MessageID id, params object[] args)
		{
			// args are passed as the params array to the int overload, which applies the format.
			return self.GetMessage((int)id, args);
		}
	}
}
