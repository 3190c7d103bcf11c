/*
 * Gives a TreeView drop-target feedback during drag and drop. The node under the cursor is painted
 * in the system highlight colours and the drop is offered as Copy, unless that node is already
 * selected. A hover clock, started on the first drag-over, expands a node held under the cursor
 * long enough and scrolls hidden neighbours into view sooner. Leaving, dropping or releasing the
 * mouse repaints the highlighted node in the tree's own colours and forgets it.
 */
namespace Midarel.SFC.UI.Forms.Control
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class ZoneTreeView : TreeView
    {
        /// <summary>
        /// The node last painted as the drop target. It keeps the highlight until the pointer
        /// reaches another node or the drag ends.
        /// </summary>
        private TreeNode _currentOverNode;
        /// <summary>
        /// MinValue means timing hasn't started. It is set once, then restarted at each expand,
        /// each scroll and each move onto a new unselected node.
        /// </summary>
        private DateTime _hoverStartTime = DateTime.MinValue;

        protected override void OnDragLeave(EventArgs e)
        {
            base.OnDragLeave(e);
            if (this._currentOverNode != null)
            {
                this._currentOverNode.BackColor = this._currentOverNode.TreeView.BackColor;
                this._currentOverNode.ForeColor = this._currentOverNode.TreeView.ForeColor;
            }
            this._currentOverNode = null;
        }

        protected override void OnDragOver(DragEventArgs drgevent)
        {
            base.OnDragOver(drgevent);
            if (DateTime.Equals(this._hoverStartTime, DateTime.MinValue))
            {
                this._hoverStartTime = DateTime.Now;
            }
            // Drag coordinates are screen coordinates, so the control's screen origin is
            // subtracted: origin (200, 150) and cursor (230, 170) give client point (30, 20) for
            // GetNodeAt.
            Point point = base.PointToScreen(Point.Empty);
            TreeNode nodeAt = base.GetNodeAt(drgevent.X - point.X, drgevent.Y - point.Y);
            if (nodeAt != null)
            {
                int num = Convert.ToInt32(DateTime.Now.Subtract(this._hoverStartTime).TotalMilliseconds);
                // Held 800 ms or more, the node expands; between 300 and 799 ms, hidden neighbours
                // are scrolled into view. Each action restarts the clock, so near a hidden
                // neighbour it restarts about every 300 ms.
                if (num >= 800)
                {
                    nodeAt.Expand();
                    this._hoverStartTime = DateTime.Now;
                }
                else if (num >= 300)
                {
                    if ((nodeAt.PrevVisibleNode != null) && !nodeAt.PrevVisibleNode.IsVisible)
                    {
                        nodeAt.PrevVisibleNode.EnsureVisible();
                        this._hoverStartTime = DateTime.Now;
                    }
                    if ((nodeAt.NextVisibleNode != null) && !nodeAt.NextVisibleNode.IsVisible)
                    {
                        nodeAt.NextVisibleNode.EnsureVisible();
                        this._hoverStartTime = DateTime.Now;
                    }
                }
            }
            // Repainting happens only on a change of node. The old node goes back to the tree's
            // colours, dropping any colours of its own, and a selected node gets no highlight and
            // refuses the drop.
            if (!ReferenceEquals(nodeAt, this._currentOverNode))
            {
                if (this._currentOverNode != null)
                {
                    this._currentOverNode.BackColor = this._currentOverNode.TreeView.BackColor;
                    this._currentOverNode.ForeColor = this._currentOverNode.TreeView.ForeColor;
                }
                if (nodeAt != null)
                {
                    if (!nodeAt.IsSelected)
                    {
                        nodeAt.BackColor = SystemColors.Highlight;
                        nodeAt.ForeColor = SystemColors.HighlightText;
                        this._hoverStartTime = DateTime.Now;
                        drgevent.Effect = DragDropEffects.Copy;
                    }
                    else
                    {
                        drgevent.Effect = DragDropEffects.None;
                    }
                    this._currentOverNode = nodeAt;
                }
            }
            else
            {
                // Staying over the same node keeps refusing the drop when that node is selected.
                drgevent.Effect = ((nodeAt != null) && nodeAt.IsSelected) ? DragDropEffects.None : DragDropEffects.Copy;
            }
        }

        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop(drgevent);
            if (this._currentOverNode != null)
            {
                this._currentOverNode.BackColor = this._currentOverNode.TreeView.BackColor;
                this._currentOverNode.ForeColor = this._currentOverNode.TreeView.ForeColor;
            }
            this._currentOverNode = null;
        }

        /// <summary>
        /// A mouse release also clears the highlight, the same way a drop or a drag leave does.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (this._currentOverNode != null)
            {
                this._currentOverNode.BackColor = this._currentOverNode.TreeView.BackColor;
                this._currentOverNode.ForeColor = this._currentOverNode.TreeView.ForeColor;
            }
            this._currentOverNode = null;
        }
    }
}
