/*
 * Shrinks a rectangle inward by a padding: the left and top edges move in, and the size drops by
 * both sides of the padding.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VALRIVIA.Framework.UI.Forms.Layout
{
    /// <summary>
    /// ユーザーインタフェースのレイアウトユーティリティ汎用クラスです。
    /// </summary>
    public static class LayoutUtils
    {
        /// <summary>
        /// 矩形をパディング分縮小します
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="padding"></param>
        /// <returns></returns>
        public static Rectangle DeflateRect(Rectangle rect, Padding padding)
        {
            // Because Rectangle is a struct, the caller's copy is left unchanged. For example,
            // (10,10,100,50) with padding left 5, top 2, right 3, bottom 4 becomes (15,12,92,44).
            // Padding larger than the size gives a negative width or height, and nothing clamps
            // it.
            rect.X += padding.Left;
            rect.Y += padding.Top;
            rect.Width -= padding.Horizontal;
            rect.Height -= padding.Vertical;
            return rect;
        }
    }
}
