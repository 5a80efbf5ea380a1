/*
 * Stand-in for the Syncfusion tree's drag highlight tracker (Syncfusion.Windows.Forms.Tools), not
 * served here: it needs a paid licence. It works out where a dragged node would drop on the node
 * under the pointer, and asks its listeners which drop positions that node allows.
 */
using System;
using System.Drawing;

namespace Syncfusion.Windows.Forms.Tools
{
    /// <summary>
    /// Where a dragged node drops, relative to the node under the pointer.
    /// </summary>
    [Flags]
    public enum TreeViewDropPositions
    {
        None = 0,
        AboveNode = 1,
        BelowNode = 2,
        OnNode = 4,
    }

    /// <summary>
    /// Asks which drop positions a node allows.
    /// </summary>
    public class QueryAllowedPositionsEventArgs : EventArgs
    {
        private TreeNodeAdv _highlightNode;
        private TreeViewDropPositions _newDropPosition;

        public QueryAllowedPositionsEventArgs(TreeNodeAdv highlightNode, TreeViewDropPositions newDropPosition)
        {
            _highlightNode = highlightNode;
            _newDropPosition = newDropPosition;
            AllowedPositions = TreeViewDropPositions.AboveNode | TreeViewDropPositions.BelowNode | TreeViewDropPositions.OnNode;
        }

        /// <summary>
        /// The node under the pointer.
        /// </summary>
        public TreeNodeAdv HighlightNode
        {
            get { return _highlightNode; }
        }

        /// <summary>
        /// The position that the pointer points at, by the edges in force when asked.
        /// </summary>
        public TreeViewDropPositions NewDropPosition
        {
            get { return _newDropPosition; }
        }

        public TreeViewDropPositions AllowedPositions { get; set; }

        public bool ShowSelectionHighlight { get; set; }
    }

    /// <summary>
    /// Keeps the node and position that a drag over a tree would drop on.
    /// </summary>
    public class TreeViewAdvDragHighlightTracker
    {
        public TreeViewAdvDragHighlightTracker(TreeViewAdv tree)
        {
        }

        public event EventHandler<QueryAllowedPositionsEventArgs> QueryAllowedPositionsForNode;

        public TreeNodeAdv HighlightNode { get; private set; }

        public TreeViewDropPositions DropPosition { get; private set; }

        /// <summary>
        /// Height in pixels at the top of a node that drops above it.
        /// </summary>
        public int EdgeSensitivityOnTop { get; set; }

        /// <summary>
        /// Height in pixels at the bottom of a node that drops below it.
        /// </summary>
        public int EdgeSensitivityAtBottom { get; set; }

        /// <summary>
        /// Highlights the node under the pointer; the drop position is None where the node does
        /// not allow the position pointed at.
        /// </summary>
        /// <param name="node">Node under the pointer, or null.</param>
        /// <param name="point">The pointer, in the tree's client coordinates.</param>
        public void SetHighlightNode(TreeNodeAdv node, Point point)
        {
            if (node == null)
            {
                ClearHighlightNode();
                return;
            }

            QueryAllowedPositionsEventArgs e = new QueryAllowedPositionsEventArgs(node, PositionAt(node, point));
            if (QueryAllowedPositionsForNode != null)
            {
                QueryAllowedPositionsForNode(this, e);
            }

            // The listeners may have set the edges for this node.
            TreeViewDropPositions position = PositionAt(node, point);
            HighlightNode = node;
            DropPosition = (e.AllowedPositions & position) != 0 ? position : TreeViewDropPositions.None;
        }

        public void ClearHighlightNode()
        {
            HighlightNode = null;
            DropPosition = TreeViewDropPositions.None;
        }

        private TreeViewDropPositions PositionAt(TreeNodeAdv node, Point point)
        {
            Rectangle bounds = node.Bounds;
            if (point.Y < bounds.Top + EdgeSensitivityOnTop)
            {
                return TreeViewDropPositions.AboveNode;
            }

            if (point.Y >= bounds.Bottom - EdgeSensitivityAtBottom)
            {
                return TreeViewDropPositions.BelowNode;
            }

            return TreeViewDropPositions.OnNode;
        }
    }
}
