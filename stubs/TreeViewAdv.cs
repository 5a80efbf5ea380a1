/*
 * Stand-in for the Syncfusion tree controls (Syncfusion.Windows.Forms.Tools), which are not served
 * here: they need a paid licence. A working tree built on Windows Forms' own TreeView and
 * TreeNode, with the members that this project calls, and plain holders of what its designer
 * code sets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Drawing
{
    /// <summary>
    /// A background brush setting; held, not drawn.
    /// </summary>
    public class BrushInfo
    {
    }
}

namespace Syncfusion.Windows.Forms.Tools
{
    using Syncfusion.Drawing;

    /// <summary>
    /// Tree view whose nodes are <see cref="TreeNodeAdv" />.
    /// </summary>
    public class TreeViewAdv : TreeView, ISupportInitialize
    {
        private TreeNodeAdvCollection _nodes;
        private List<StyleNamePair> _baseStylePairs = new List<StyleNamePair>();
        private TreeViewAdvLabel _helpTextControl = new TreeViewAdvLabel();
        private TreeViewAdvLabel _toolTipControl = new TreeViewAdvLabel();

        public TreeViewAdv()
        {
            _nodes = new TreeNodeAdvCollection(base.Nodes);
        }

        /// <summary>
        /// Raised after a node is selected, by the user or by code.
        /// </summary>
        public new event EventHandler AfterSelect;

        public new TreeNodeAdvCollection Nodes
        {
            get { return _nodes; }
        }

        public new TreeNodeAdv SelectedNode
        {
            get { return (TreeNodeAdv)base.SelectedNode; }
            set { base.SelectedNode = value; }
        }

        /// <summary>
        /// The images that <see cref="TreeNodeAdv.LeftImageIndices" /> point into.
        /// </summary>
        public ImageList LeftImageList
        {
            get { return ImageList; }
            set { ImageList = value; }
        }

        public BrushInfo BackgroundColor { get; set; }

        public bool ThemesEnabled { get; set; }

        public List<StyleNamePair> BaseStylePairs
        {
            get { return _baseStylePairs; }
        }

        public TreeViewAdvLabel HelpTextControl
        {
            get { return _helpTextControl; }
        }

        public TreeViewAdvLabel ToolTipControl
        {
            get { return _toolTipControl; }
        }

        /// <summary>
        /// The node at a point in client coordinates, or null.
        /// </summary>
        public TreeNodeAdv GetNodeAtPoint(Point pt)
        {
            return (TreeNodeAdv)GetNodeAt(pt);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (AfterSelect != null)
            {
                AfterSelect(this, e);
            }
        }

        /// <summary>
        /// Hands on the dragged node as an array of nodes.
        /// </summary>
        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(new ItemDragEventArgs(e.Button, new TreeNodeAdv[] { (TreeNodeAdv)e.Item }));
        }
    }

    /// <summary>
    /// Tree node with child nodes of its own kind and an image index list.
    /// </summary>
    public class TreeNodeAdv : TreeNode
    {
        private TreeNodeAdvCollection _nodes;
        private int[] _leftImageIndices;

        public TreeNodeAdv(string text)
            : base(text)
        {
            _nodes = new TreeNodeAdvCollection(base.Nodes);
        }

        public new TreeNodeAdvCollection Nodes
        {
            get { return _nodes; }
        }

        public bool HasChildren
        {
            get { return _nodes.Count > 0; }
        }

        /// <summary>
        /// The first index is shown as the node's image.
        /// </summary>
        public int[] LeftImageIndices
        {
            get { return _leftImageIndices; }
            set
            {
                _leftImageIndices = value;
                ImageIndex = value[0];
                SelectedImageIndex = value[0];
            }
        }

        /// <summary>
        /// Moves this node just before or after another node, among that node's siblings.
        /// </summary>
        public void Move(TreeNodeAdv node, NodePositions position)
        {
            Remove();
            TreeNodeCollection siblings = node.Parent == null ? node.TreeView.Nodes : node.Parent.Nodes;
            siblings.Insert(position == NodePositions.Next ? node.Index + 1 : node.Index, this);
        }

        /// <summary>
        /// Moves this node to the end of a collection.
        /// </summary>
        public void Move(TreeNodeAdvCollection nodes)
        {
            Remove();
            nodes.Add(this);
        }
    }

    /// <summary>
    /// Where <see cref="TreeNodeAdv.Move(TreeNodeAdv, NodePositions)" /> puts a node.
    /// </summary>
    public enum NodePositions
    {
        Previous,
        Next,
    }

    /// <summary>
    /// The child nodes of a tree or a node, as <see cref="TreeNodeAdv" />.
    /// </summary>
    public class TreeNodeAdvCollection : ICollection
    {
        private TreeNodeCollection _nodes;

        internal TreeNodeAdvCollection(TreeNodeCollection nodes)
        {
            _nodes = nodes;
        }

        public TreeNodeAdv this[int index]
        {
            get { return (TreeNodeAdv)_nodes[index]; }
        }

        public int Count
        {
            get { return _nodes.Count; }
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            get { return this; }
        }

        /// <summary>
        /// Adds a node at the end and returns its index.
        /// </summary>
        public int Add(TreeNodeAdv node)
        {
            return _nodes.Add(node);
        }

        public void Insert(int index, TreeNodeAdv node)
        {
            _nodes.Insert(index, node);
        }

        public void Remove(TreeNode node)
        {
            _nodes.Remove(node);
        }

        public void Clear()
        {
            _nodes.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return _nodes.GetEnumerator();
        }

        void ICollection.CopyTo(Array array, int index)
        {
            ((ICollection)_nodes).CopyTo(array, index);
        }
    }

    /// <summary>
    /// The help text and tooltip controls of a tree; they hold what is set on them.
    /// </summary>
    public class TreeViewAdvLabel : Label
    {
        public BrushInfo BackgroundColor { get; set; }
    }

    /// <summary>
    /// Node style settings; held, not drawn.
    /// </summary>
    public class TreeNodeAdvStyleInfo
    {
        public bool EnsureDefaultOptionedChild { get; set; }

        public bool ThemesEnabled { get; set; }
    }

    /// <summary>
    /// A named node style.
    /// </summary>
    public class StyleNamePair
    {
        public StyleNamePair(string name, TreeNodeAdvStyleInfo style)
        {
            Name = name;
            Style = style;
        }

        public string Name { get; private set; }

        public TreeNodeAdvStyleInfo Style { get; private set; }
    }
}
