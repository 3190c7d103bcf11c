namespace VALRIVIA.Framework.UI.Forms.Control
{
    /// <summary>
    /// ボタン
    /// </summary>
    public class BasicButton : AbstractButton
    {
        #region コンストラクタ
        /// <summary>
        /// インスタンスを初期化
        /// </summary>
        public BasicButton() { }
        #endregion
    }
}
