// Stand-in for the vendor tab control (Infragistics UltraWinTabControl), built on WinForms.
// Only the members that Midarel/SFC uses are written here.
namespace Infragistics.Win.UltraWinTabControl
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// タブ コントロールの上端に置くタブの帯です。表示タブを並び順に 1 行で描き、クリックされたタブを選択します。
    /// </summary>
    internal sealed class UltraTabStrip : Control
    {
        #region Fields

        /// <summary>
        /// 見出しの文字列の左右の余白。
        /// </summary>
        private const int TextMargin = 8;

        /// <summary>
        /// タブの最小の幅。
        /// </summary>
        private const int MinTabWidth = 24;

        /// <summary>
        /// この帯を持つタブ コントロール。
        /// </summary>
        private readonly UltraTabControl _owner;

        #endregion

        #region Methods

        /// <summary>
        /// タブの帯を初期化します。
        /// </summary>
        /// <param name="owner">この帯を持つタブ コントロール。</param>
        internal UltraTabStrip(UltraTabControl owner)
            : base()
        {
            this._owner = owner;
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.Selectable, false);
            this.TabStop = false;
        }

        /// <summary>
        /// 帯の高さ (文字の高さと上下の余白) を求めます。
        /// </summary>
        /// <returns>帯の高さ。</returns>
        internal int GetPreferredHeight()
        {
            return this.Font.Height + 8;
        }

        /// <summary>
        /// 位置にあるタブを探します。
        /// </summary>
        /// <param name="point">帯の中の位置。</param>
        /// <returns>その位置の表示タブ。なければ null。</returns>
        internal UltraTab HitTest(Point point)
        {
            foreach (KeyValuePair<UltraTab, Rectangle> item in this.GetTabBounds())
            {
                if (item.Value.Contains(point))
                {
                    return item.Key;
                }
            }

            return null;
        }

        /// <summary>
        /// 表示タブの位置を並び順に求めます。幅が足りなければ、各タブの幅を同じ割合で詰めます。
        /// </summary>
        /// <returns>表示タブとその位置。</returns>
        internal List<KeyValuePair<UltraTab, Rectangle>> GetTabBounds()
        {
            List<UltraTab> tabs = new List<UltraTab>();
            List<int> widths = new List<int>();
            int total = 0;
            foreach (UltraTab tab in this._owner.Tabs)
            {
                if (!tab.Visible)
                {
                    continue;
                }

                int width = Math.Max(MinTabWidth, TextRenderer.MeasureText(tab.Text, this.Font).Width + (TextMargin * 2));
                tabs.Add(tab);
                widths.Add(width);
                total += width;
            }

            double scale = total > this.Width && total > 0 ? (double)this.Width / total : 1.0;
            List<KeyValuePair<UltraTab, Rectangle>> bounds = new List<KeyValuePair<UltraTab, Rectangle>>();
            int x = 0;
            for (int i = 0; i < tabs.Count; i++)
            {
                int width = (int)(widths[i] * scale);
                bounds.Add(new KeyValuePair<UltraTab, Rectangle>(tabs[i], new Rectangle(x, 0, width, this.Height)));
                x += width;
            }

            return bounds;
        }

        /// <summary>
        /// 表示タブを描きます。選択タブは明るい地で、ページとつながるように下の線を切って描きます。
        /// </summary>
        /// <param name="e">イベントデータ。</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(SystemColors.Control);
            using (Pen border = new Pen(SystemColors.ControlDark))
            {
                g.DrawLine(border, 0, this.Height - 1, this.Width, this.Height - 1);
                foreach (KeyValuePair<UltraTab, Rectangle> item in this.GetTabBounds())
                {
                    bool selected = item.Key == this._owner.SelectedTab;
                    Rectangle r = item.Value;
                    Rectangle face = selected
                        ? new Rectangle(r.X, r.Y + 1, r.Width - 1, r.Height - 1)
                        : new Rectangle(r.X, r.Y + 3, r.Width - 1, r.Height - 4);
                    using (Brush brush = new SolidBrush(selected ? SystemColors.Window : SystemColors.ControlLight))
                    {
                        g.FillRectangle(brush, face);
                    }

                    g.DrawLine(border, face.Left, face.Top, face.Right, face.Top);
                    g.DrawLine(border, face.Left, face.Top, face.Left, face.Bottom);
                    g.DrawLine(border, face.Right, face.Top, face.Right, face.Bottom);
                    if (selected)
                    {
                        using (Pen clear = new Pen(SystemColors.Window))
                        {
                            g.DrawLine(clear, face.Left + 1, this.Height - 1, face.Right - 1, this.Height - 1);
                        }
                    }

                    Color textColor = this.Enabled ? SystemColors.ControlText : SystemColors.GrayText;
                    TextRenderer.DrawText(
                        g,
                        item.Key.Text,
                        this.Font,
                        face,
                        textColor,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
                }
            }

            base.OnPaint(e);
        }

        /// <summary>
        /// 左ボタンで押されたタブを選択します (変更前イベントで取り消されることがあります)。
        /// </summary>
        /// <param name="e">イベントデータ。</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            UltraTab tab = this.HitTest(e.Location);
            if (tab != null)
            {
                this._owner.SelectTab(tab, true);
            }
        }

        #endregion
    }
}
