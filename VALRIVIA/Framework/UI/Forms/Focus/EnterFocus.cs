namespace VALRIVIA.Framework.UI.Forms.Focus
{
    /// <summary>
    /// EnterキーでFocusを移動する際のクラスです。
    /// </summary>
    public class EnterFocus
    {
    }
}
