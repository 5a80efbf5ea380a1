/*
 * Shows one application's report rows as a tree under a single root node, with reports nested
 * inside group nodes, and turns tree actions into data-manager calls. Initialize stores the data
 * manager and builds the tree from its list view. RefreshList later rebuilds the tree and
 * reselects the row named in the last change. Selecting a report node raises SelectionChanged with
 * its row. A drag passes through ItemDrag, DragOver and the highlight tracker's position query,
 * which share the dragged node through currentSourceNode. DragDrop then moves the node, writes its
 * new group path and order into its row, removes empty groups and saves the row through
 * SaveOnMove.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Sage.Presentation.Reporting;
using Sage.Windows.Forms.CompositeControls;
using Sage.UI.AppShell;
using Syncfusion.Windows.Forms.Tools;

namespace Sage.Presentation.Reporting
{
    /// <summary>
    /// Class to Manage Report Tree View.
    /// </summary>
    public class ReportListTreeView : UserControl, IDataList, IEditableList
    {
        #region Private Variable

        /// <summary>
        /// DataManager object for tree.
        /// </summary>
        private ReportManagerDataManager _dataManager;

        /// <summary>
        /// Drag High lighter object for tree.
        /// </summary>
        private TreeViewAdvDragHighlightTracker treeViewDragHighlightTracker;

        /// <summary>
        /// Node currently being dragged.
        /// </summary>
        private TreeNodeAdv currentSourceNode;

        #endregion

        #region Designer Variable

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Context menu for tree nodes.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip treeNodeContext;

        /// <summary>
        /// Move menu item.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuMove;

        /// <summary>
        /// Delete menu item.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuDelete;

        /// <summary>
        /// Tree showing the reports.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.TreeViewAdv reportTree;

        #endregion

        #region ListRefreshed Event

        /// <summary>
        /// Event fires when List is Refreshed.
        /// </summary>
        public event EventHandler<EventArgs> ListRefreshed;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportListTreeView" /> class.
        /// </summary>
        public ReportListTreeView()
        {
            InitializeComponent();
            // The tracker draws the drop marker and works out the drop position during a drag;
            // reportTree_DragDrop later reads its HighlightNode and DropPosition to perform the
            // move, so it must exist before any drag can start.
            treeViewDragHighlightTracker = new TreeViewAdvDragHighlightTracker(this.reportTree);
            // Hooked here and unhooked in Dispose; the handler limits report nodes to drops above
            // or below them and group nodes to drops onto them.
            this.treeViewDragHighlightTracker.QueryAllowedPositionsForNode += this.TreeDragDrop_QueryAllowedPositionsForNode;
        }

        #endregion

        #region IDataList Members

        /// <summary>
        /// Initializes the specified data manager.
        /// </summary>
        /// <param name="dataManager">The data manager.</param>
        public void Initialize(IDataManager dataManager)
        {
            // Only a ReportManagerDataManager is usable here: for any other IDataManager the cast
            // yields null and the AppShell access on the next line throws, and the rest of the
            // control relies on its AppShell, ListDataView and SaveOnMove.
            this._dataManager = dataManager as ReportManagerDataManager;
            // The icon indices used while populating refer to this shell image list, so it is
            // assigned before the first population.
            this.reportTree.LeftImageList = (ImageList)((IShellHost)_dataManager.AppShell).SmallAppImages;
            // Passing null makes the populate step fall back to the data manager's full list view.
            this.PopulateTreeViewFromDB(null);
        }

        #endregion

        #region Internal Method

        /// <summary>
        /// Adds the context menu.
        /// </summary>
        private void AddContextMenu()
        {
            this.AddContextMenuToReportNode(this.reportTree.Nodes);
        }

        /// <summary>
        /// Adds the context menu to report node.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        private void AddContextMenuToReportNode(TreeNodeAdvCollection nodes)
        {
            foreach (TreeNodeAdv node in nodes)
            {
                this.AddContextMenuToReportNode(node.Nodes);
            }
        }

        #endregion

        #region Populate Tree Methods

        /// <summary>
        /// Populates the tree view from database.
        /// </summary>
        /// <param name="view">The view.</param>
        private void PopulateTreeViewFromDB(DataView view)
        {
            // A null view means the data manager's full list, which loads its table from the
            // database on first access.
            if (view == null)
            {
                view = _dataManager.ListDataView;
            }

            // Each call adds another root, so the tree has to be cleared first, as RefreshList
            // does; CleanUpUnusedGroup takes Nodes[0] to be this root, and its text 'Reports'
            // becomes the first segment of every node's FullPath.
            TreeNodeAdv rootNode = new TreeNodeAdv("Reports");
            this.reportTree.Nodes.Add(rootNode);
            int imageIndex = _dataManager.AppShell.ImageManager.IndexOfIcon("Report");
            // Groups and reports are built beneath the root, and every report node gets the
            // 'Report' icon index.
            TreeViewHelper.PopulateCollectionFromTable(rootNode.Nodes, view, imageIndex);
        }

        #endregion

        #region IEditableList Implementation

        /// <summary>
        /// Rows the count.
        /// </summary>
        /// <returns>Number Of Rows</returns>
        public Int64 RowCount()
        {
            // The report rows, not the tree's nodes: the tree holds only the one root at its top.
            return _dataManager.ListDataView.Count;
        }

        /// <summary>
        /// Selects the row from this list.
        /// </summary>
        /// <param name="row">Row to select</param>
        public void SelectRow(DataRow row)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Gets the selected row.
        /// </summary>
        public DataRow SelectedRow
        {
            get
            {
                TreeNodeAdv node = this.reportTree.SelectedNode;
                if (node != null)
                {
                    // Any node whose Tag is not a DataRow yields null through the as-cast, the
                    // same result as when nothing is selected.
                    return node.Tag as DataRow;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Event used to signify the selected row has changed.
        /// </summary>
        public event SelectionEventHandler SelectionChanged;

        /// <summary>
        /// Handles the AfterSelect event of the reportTree control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void reportTree_AfterSelect(object sender, EventArgs e)
        {
            // check only node which content report name and id
            TreeNodeAdv node = this.reportTree.SelectedNode;
            if (node != null)
            {
                // Group and root nodes are skipped, so listeners only ever receive report rows;
                // with no subscriber nothing is done.
                if (this.SelectionChanged != null && TreeViewHelper.IsReportNode(node))
                {
                    DataRow row = node.Tag as DataRow;
                    this.SelectionChanged(sender, new SelectionEventArgs(row));
                }
            }
        }

        /// <summary>
        /// Set up call back to menu item move and trigger re order  
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Arguments for event.</param>
        public void OnMove(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Set up call back to menu item print and trigger batch print function 
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Arguments for event.</param>
        public void OnPrint(object sender, EventArgs e)
        {
            MessageBox.Show("Print report list");
        }

        /// <summary>
        /// Event fires when selection is Changing
        /// </summary>
        public event CancelEventHandler SelectionChanging;

        #endregion

        /// <summary>
        /// Handles the Click event of the MoveButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        protected void MoveButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Synchronize the node. insert id and path
        /// whenever the node
        /// </summary>
        /// <param name="resultNode">Node to check path and id.</param>
        /// <param name="newIndex">New position in parent collection.</param>
        private void SynchronizeNodeData(TreeNodeAdv resultNode, int newIndex)
        {
            // Nodes whose Tag is not a DataRow have nothing written.
            DataRow info = resultNode.Tag as DataRow;
            if (info != null)
            {
                // FullPath runs from the root through each group, e.g. 'Reports\Sales\Q1' for
                // report Q1 in group Sales; cutting at the last backslash (index 13) leaves
                // 'Reports\Sales' as the stored group path.
                string fullPath = resultNode.FullPath;
                int lastPos = fullPath.LastIndexOf('\\');
                string path = fullPath.Substring(0, lastPos);
                Sage.Business.Reporting.ReportMenuDB.SetGroupPath(info, path);
                // newIndex is the node's position among its siblings after the move, so the stored
                // order matches the order shown in the tree.
                Sage.Business.Reporting.ReportMenuDB.SetGroupOrder(info, newIndex);
            }
        }

        /// <summary>
        /// If the node has file name and path, return true
        /// else return false
        /// </summary>
        /// <param name="moveNode">Node to move.</param>
        /// <returns>If the node has file name and path.</returns>
        private bool CanMoveNode(TreeNodeAdv moveNode)
        {
            DataRow info = moveNode.Tag as DataRow;
            if (info != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Find node by relative path
        /// </summary>
        /// <param name="path">The path to find.</param>
        /// <returns>Result node</returns>
        private TreeNodeAdv FindNodeByPath(string path)
        {
            // Walks the tree one segment at a time, starting from the top-level nodes, so the path
            // must begin with the root text: 'Reports\Sales\Q1' matches the root, then group
            // Sales, then report Q1.
            string[] splitted = path.Split('\\');
            TreeNodeAdvCollection collection = this.reportTree.Nodes;
            TreeNodeAdv resultMenuNode = null;
            for (int i = 0; i < splitted.Length; i++)
            {
                // find the node in collection
                resultMenuNode = null;
                foreach (TreeNodeAdv node in collection)
                {
                    // if group node
                    if (node.Text == splitted[i] && (i == (splitted.Length - 1) || node.HasChildren))
                    {
                        resultMenuNode = node;
                    }
                }

                // A segment with no match ends the walk at once and the method returns null.
                if (resultMenuNode == null)
                {
                    return resultMenuNode;
                }
                else
                {
                    collection = resultMenuNode.Nodes;
                }
            }

            return resultMenuNode;
        }

        /// <summary>
        /// Delete the node
        /// </summary>
        /// <param name="node">Node to delete.</param>
        private void DeleteNode(TreeNode node)
        {
            TreeNode parent = node.Parent;
            if (parent == null)
            {
                this.reportTree.Nodes.Remove(node);
            }
            else
            {
                parent.Nodes.Remove(node);
            }
        }

        /// <summary>
        /// Creates and inserts a new node from textbox or object manager on the target node.
        /// </summary>
        /// <param name="targetNode">The target node.</param>
        /// <param name="newNode">The new node.</param>
        /// <param name="option">if set to <c>true</c> [insert before the target node].</param>
        /// <returns>Node inserted.</returns>
        /// <param name="newIndex">New position in parent collection.</param>
        private TreeNodeAdv InsertNewNode(TreeNodeAdv targetNode, TreeNodeAdv newNode, TreeViewHelper.InsertOption option, out int newIndex)
        {
            TreeNodeAdv resultNode = null;
            int targetIndex = targetNode.Index;
            if (option == TreeViewHelper.InsertOption.Before)
            {
                newIndex = targetIndex;
            }
            else
            {
                newIndex = targetIndex + 1;
            }

            TreeNodeAdv parent = targetNode.Parent as TreeNodeAdv;
            if (parent != null)
            {
                parent.Nodes.Insert(newIndex, newNode);
                resultNode = parent.Nodes[newIndex];
            }
            else
            {
                // root here
                this.reportTree.Nodes.Insert(newIndex, newNode);
                resultNode = this.reportTree.Nodes[newIndex];
            }

            return resultNode;
        }
        
        /// <summary>
        /// New the copy.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns>new tree node</returns>
        private TreeNode NewCopy(TreeNode node)
        {
            TreeNode copy = node.Clone() as TreeNode;
            copy.Tag = node.Tag;
            return copy;
        }

        /// <summary>
        /// Cleans up the unused group.
        /// </summary>
        private void CleanUpUnusedGroup()
        {
            // Index 0 is the 'Reports' root added by PopulateTreeViewFromDB; only its descendants
            // are examined, so the root itself is never removed, even when it is empty.
            TreeNodeAdv treeRootNode = this.reportTree.Nodes[0];
            CleanUpUnusedGroupInCollection(treeRootNode.Nodes);
        }

        /// <summary>
        /// Cleans up the unused group.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        private void CleanUpUnusedGroupInCollection(TreeNodeAdvCollection nodes)
        {
            // Iterating over an ArrayList copy lets nodes be removed from the live collection
            // without breaking the enumeration.
            foreach (TreeNodeAdv node in new System.Collections.ArrayList(nodes))
            {
                // Report nodes are kept; a group is first searched for empty subgroups, and is
                // then removed from its parent when no children are left.
                if (!TreeViewHelper.IsReportNode(node))
                {
                    CleanUpUnusedGroupInCollection(node.Nodes);
                    if (node.Nodes.Count == 0)
                    {
                        // Every node reached here lies below the root, so its Parent is not null.
                        TreeNodeAdv parent = node.Parent as TreeNodeAdv;
                        parent.Nodes.Remove(node);
                    }
                }
            }
        }

        #region IEditableList Members

        /// <summary>
        /// Adds the and select row.
        /// </summary>
        /// <param name="row">Row to add.</param>
        public void AddAndSelectRow(DataRow row)
        {
            // With no SelectionChanged subscriber nothing happens, and that includes the id and
            // path changes.
            if (this.SelectionChanged != null)
            {
                // set to new status .
                Sage.Business.Reporting.ReportMenuDB.SetReportMenuId(row, -2);
                TreeNodeAdv node = this.reportTree.SelectedNode;
                if (node != null)
                {
                    // The new report goes into the group of the currently selected node; with
                    // nothing selected, the row keeps whatever group path it already has.
                    string groupPath = TreeViewHelper.GetGroupPath(node);
                    Sage.Business.Reporting.ReportMenuDB.SetGroupPath(row, groupPath);
                }

                // The row is handed to listeners as the selected row; no tree node is created for
                // it here.
                this.SelectionChanged(this, new SelectionEventArgs(row));
            }
        }

        /// <summary>
        /// Refreshes the list.
        /// </summary>
        /// <param name="view">Dataview to fill from.</param>
        /// <param name="dataChanged">Change that occurred.</param>
        public void RefreshList(DataView view, DataChange dataChanged)
        {
            this.reportTree.SuspendLayout();
            // The old nodes, the root included, are removed first because PopulateTreeViewFromDB
            // always adds a new root.
            this.reportTree.Nodes.Clear(); 
            this.PopulateTreeViewFromDB(view);
            // Expanding everything makes every report visible, the reselected one included.
            this.reportTree.ExpandAll();

            DataRow rowChanged = dataChanged.RowChanged;
            if (rowChanged != null)
            {
                string name = Sage.Business.Reporting.ReportMenuDB.GetName(rowChanged);
                string groupPath = Sage.Business.Reporting.ReportMenuDB.GetGroupPath(rowChanged);
                // The lookup key is the group path, a backslash, then the report name, e.g.
                // 'Reports\Sales' and 'Q1' give 'Reports\Sales\Q1'; when nothing matches,
                // FindNodeByPath returns null and null is assigned as the selection.
                TreeNodeAdv newNode = this.FindNodeByPath(string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}\\{1}", groupPath, name));
                this.reportTree.SelectedNode = newNode;
            }

            this.reportTree.ResumeLayout();

            // ListRefreshed is raised only after the rebuild and reselection are complete.
            if (this.ListRefreshed != null)
            {
                this.ListRefreshed(this, new EventArgs());
            }
        }

        #endregion

        #region Control Events

        /// <summary>
        /// Event Reactor, start drag by the treeview event arg item. 
        /// Item is tree node because it is a treeview
        /// </summary>
        /// <param name="sender">Senderof the event</param>
        /// <param name="e">Arguments for the event</param>
        private void reportTree_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeViewAdv tree = sender as TreeViewAdv;
            // For TreeViewAdv, e.Item holds the dragged nodes as an array, and only the first one
            // is used.
            TreeNodeAdv[] draggedNodes = e.Item as TreeNodeAdv[];
            TreeNodeAdv draggedNode = draggedNodes[0];

            // Only report nodes start a drag, so groups and the root cannot be moved; the node
            // itself becomes the drag data that DragOver and DragDrop read back.
            if (TreeViewHelper.IsReportNode(draggedNode))
            {
                tree.DoDragDrop(draggedNode, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Context menu should continue to pop up when mouse up outside of menu 
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Argument for the event.</param>
        private void reportTree_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            // Escape cancels the drag; in every other case the default action is left as it is.
            if (e.EscapePressed)
            {
                e.Action = DragAction.Cancel;
            }
        }

        /// <summary>
        /// Set up the drag accept action. Only accept internal group move. No drop to place outside.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Argument for the event.</param>
        private void reportTree_DragOver(object sender, DragEventArgs e)
        {
            bool acceptable = true;
            TreeNodeAdv targetNode = null;
            TreeViewAdv tree = sender as TreeViewAdv;
            // Drag events give screen coordinates, while node lookup and the highlight need client
            // coordinates.
            Point pt = tree.PointToClient(new Point(e.X, e.Y));

            // Cleared on every pass and set again only when the data holds a TreeNodeAdv, so
            // TreeDragDrop_QueryAllowedPositionsForNode compares targets against the node being
            // dragged now.
            currentSourceNode = null;
            if (e.Data.GetDataPresent(typeof(TreeNodeAdv)))
            {
                targetNode = tree.GetNodeAtPoint(pt);
                TreeNodeAdv sourceNode = (TreeNodeAdv)e.Data.GetData(typeof(TreeNodeAdv));
                currentSourceNode = sourceNode;

                acceptable = CanDrop(sourceNode, targetNode);
            }
            else
            {
                acceptable = false;
            }

            if (acceptable)
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }

            // The tracker is updated even when the drop is refused, with a null target when the
            // data is not a tree node, so the marker keeps following the pointer.
            this.treeViewDragHighlightTracker.SetHighlightNode(targetNode, pt);
        }

        /// <summary>
        /// Check if the source node can be drop
        /// </summary>
        /// <param name="sourceNode">Source node of this move.</param>
        /// <param name="destinationNode">Destination node of this move.</param>
        /// <returns>True if it can be dropped</returns>
        private bool CanDrop(TreeNodeAdv sourceNode, TreeNodeAdv destinationNode)
        {
            // can only move inside report tree
            if (sourceNode.TreeView != this.reportTree)
            {
                // Nodes coming from another tree are refused.
                return false;
            }

            // destination node should not be null
            if (destinationNode == null)
            {
                return false;
            }

            // node should not move to parent or self
            if (destinationNode == sourceNode.Parent || destinationNode == sourceNode)
            {
                // Dropping onto the current parent would put the node back into the same
                // collection, and dropping onto itself is meaningless, so both are refused.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Irrelevant drag leave to stop treeview highlight
        /// </summary>
        /// <param name="sender">Sender of event, irrelevant</param>
        /// <param name="e">Args for event, irrelevant</param>
        private void reportTree_DragLeave(object sender, EventArgs e)
        {
            // Removes the drop marker when the pointer leaves the tree without a drop.
            this.treeViewDragHighlightTracker.ClearHighlightNode();
        }

        /// <summary>
        /// Perform drop move.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Arguments for the event.</param>
        private void reportTree_DragDrop(object sender, DragEventArgs e)
        {
            TreeViewAdv tree = sender as TreeViewAdv;
            TreeNodeAdv sourceNode = (TreeNodeAdv)e.Data.GetData(typeof(TreeNodeAdv));
            // Target and position come from the tracker rather than from the drop point, so they
            // match the marker the user saw; both are read before ClearHighlightNode is called.
            TreeNodeAdv targetNode = treeViewDragHighlightTracker.HighlightNode;
            TreeViewDropPositions position = treeViewDragHighlightTracker.DropPosition;
            treeViewDragHighlightTracker.ClearHighlightNode();

            currentSourceNode = null;

            if (targetNode != null)
            {
                // AboveNode and BelowNode are offered only for report targets and place the source
                // as a sibling; OnNode is offered only for group targets and appends the source to
                // the group's children.
                switch (position)
                {
                    case TreeViewDropPositions.AboveNode: // insert before this node
                        sourceNode.Move(targetNode, NodePositions.Previous);
                        break;
                    case TreeViewDropPositions.BelowNode: // insert after this node
                        sourceNode.Move(targetNode, NodePositions.Next);
                        break;
                    case TreeViewDropPositions.OnNode: // add to collection of this node
                        sourceNode.Move(targetNode.Nodes);
                        targetNode.Expand();
                        break;
                }
            }
            
            // Runs even when no target was highlighted; the node's current sibling index and
            // FullPath become its stored order and group path.
            this.SynchronizeNodeData(sourceNode, sourceNode.Index);
            // Runs after the move, so a group the report has just left is removed if it is now
            // empty.
            this.CleanUpUnusedGroup();

            // Writes the row carrying the new path and order to the database; a
            // DataUpdateException from the save is shown and rethrown, so the refresh event and
            // reselection below are skipped.
            _dataManager.SaveOnMove(sourceNode.Tag);

            // refresh tree
            if (this.ListRefreshed != null)
            {
                this.ListRefreshed(this, new EventArgs());
            }

            // select the node
            tree.SelectedNode = sourceNode;
        }

        /// <summary>
        /// Event hander for treedrag drop query allowed position for node.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Arg of the event.</param>
        private void TreeDragDrop_QueryAllowedPositionsForNode(object sender, QueryAllowedPositionsEventArgs e)
        {
            // A report target accepts drops above or below it but never onto it, and the dragged
            // node itself accepts none.
            if (TreeViewHelper.IsReportNode(e.HighlightNode))
            {
                if (e.HighlightNode != currentSourceNode)
                {
                    e.AllowedPositions = TreeViewDropPositions.AboveNode | TreeViewDropPositions.BelowNode;
                }
                else
                {
                    // no drop
                    e.AllowedPositions = TreeViewDropPositions.None;
                }

                // Half the node height at both top and bottom splits a report node into two drop
                // zones with no middle, e.g. a 20-pixel node gives 10 and 10; integer division
                // turns a 17-pixel node into 8 and 8.
                treeViewDragHighlightTracker.EdgeSensitivityOnTop = e.HighlightNode.Bounds.Height / 2;
                treeViewDragHighlightTracker.EdgeSensitivityAtBottom = e.HighlightNode.Bounds.Height / 2;
                e.ShowSelectionHighlight = false;
            }
            else
            {
                // Group and root nodes accept only OnNode; quarter-height edges give 5 pixels at
                // top and bottom for a 20-pixel node.
                e.AllowedPositions = TreeViewDropPositions.OnNode;
                treeViewDragHighlightTracker.EdgeSensitivityOnTop = e.HighlightNode.Bounds.Height / 4;
                treeViewDragHighlightTracker.EdgeSensitivityAtBottom = e.HighlightNode.Bounds.Height / 4;
                // The group is highlighted only when CanDrop allows the move and the tracker's
                // proposed position is OnNode.
                e.ShowSelectionHighlight = CanDrop(currentSourceNode, e.HighlightNode) && e.NewDropPosition == TreeViewDropPositions.OnNode;
            }
        }

        #endregion

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.treeViewDragHighlightTracker != null)
                {
                    // Unhooking removes the tracker's reference back to this control before the
                    // tracker is released.
                    this.treeViewDragHighlightTracker.QueryAllowedPositionsForNode -= this.TreeDragDrop_QueryAllowedPositionsForNode;
                    this.treeViewDragHighlightTracker = null;
                }

                if (this.components != null)
                { 
                    this.components.Dispose(); 
                }
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo treeNodeAdvStyleInfo1 = new Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo();
            this.treeNodeContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuMove = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.reportTree = new Syncfusion.Windows.Forms.Tools.TreeViewAdv();
            this.treeNodeContext.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.reportTree)).BeginInit();
            this.SuspendLayout();
            // 
            // treeNodeContext
            // 
            this.treeNodeContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuMove,
            this.menuDelete});
            this.treeNodeContext.Name = "treeNodeContext";
            this.treeNodeContext.Size = new System.Drawing.Size(118, 48);
            // 
            // menuMove
            // 
            this.menuMove.Name = "menuMove";
            this.menuMove.Size = new System.Drawing.Size(117, 22);
            this.menuMove.Text = "Move";
            this.menuMove.Click += new System.EventHandler(this.OnMove);
            // 
            // menuDelete
            // 
            this.menuDelete.Name = "menuDelete";
            this.menuDelete.Size = new System.Drawing.Size(117, 22);
            this.menuDelete.Text = "Delete";
            // 
            // reportTree
            // 
            this.reportTree.AllowDrop = true;
            this.reportTree.BackgroundColor = new Syncfusion.Drawing.BrushInfo();
            treeNodeAdvStyleInfo1.EnsureDefaultOptionedChild = true;
            treeNodeAdvStyleInfo1.ThemesEnabled = true;
            this.reportTree.BaseStylePairs.AddRange(new Syncfusion.Windows.Forms.Tools.StyleNamePair[] {
            new Syncfusion.Windows.Forms.Tools.StyleNamePair("Standard", treeNodeAdvStyleInfo1)});
            this.reportTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportTree.AfterSelect += new System.EventHandler(this.reportTree_AfterSelect);
            this.reportTree.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.reportTree_ItemDrag);
            this.reportTree.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.reportTree_QueryContinueDrag);
            this.reportTree.DragDrop += new System.Windows.Forms.DragEventHandler(this.reportTree_DragDrop);
            this.reportTree.DragOver += new System.Windows.Forms.DragEventHandler(this.reportTree_DragOver);
            this.reportTree.DragLeave += new System.EventHandler(this.reportTree_DragLeave);
            // 
            // 
            // 
            this.reportTree.HelpTextControl.BackgroundColor = new Syncfusion.Drawing.BrushInfo();
            this.reportTree.HelpTextControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.reportTree.HelpTextControl.Location = new System.Drawing.Point(0, 0);
            this.reportTree.HelpTextControl.Name = "helpText";
            this.reportTree.HelpTextControl.Size = new System.Drawing.Size(58, 20);
            this.reportTree.HelpTextControl.TabIndex = 0;
            this.reportTree.HelpTextControl.Text = "help text";
            this.reportTree.Location = new System.Drawing.Point(0, 0);
            this.reportTree.Name = "reportTree";
            this.reportTree.Size = new System.Drawing.Size(183, 219);
            this.reportTree.TabIndex = 1;
            this.reportTree.Text = "Reports";
            this.reportTree.ThemesEnabled = true;
            // 
            // 
            // 
            this.reportTree.ToolTipControl.BackColor = System.Drawing.SystemColors.Info;
            this.reportTree.ToolTipControl.BackgroundColor = new Syncfusion.Drawing.BrushInfo();
            this.reportTree.ToolTipControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.reportTree.ToolTipControl.Location = new System.Drawing.Point(0, 0);
            this.reportTree.ToolTipControl.Name = "toolTip";
            this.reportTree.ToolTipControl.Size = new System.Drawing.Size(48, 20);
            this.reportTree.ToolTipControl.TabIndex = 1;
            this.reportTree.ToolTipControl.Text = "toolTip";
            // 
            // ReportListTreeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.reportTree);
            this.Name = "ReportListTreeView";
            this.Size = new System.Drawing.Size(183, 219);
            this.treeNodeContext.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.reportTree)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
