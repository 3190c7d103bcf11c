using System;
using System.Drawing;
using System.Windows.Forms;

namespace VALRIVIA.Framework.UI.Forms.Control
{
    /// <summary>
    /// ボタン
    /// </summary>
    [Serializable()]
    [ToolboxBitmap(typeof(Button))]
    public abstract class AbstractButton : Button, IControl
    {
    }
}
