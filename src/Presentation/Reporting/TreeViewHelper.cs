/*
 * Builds a tree of report rows grouped into folders by backslash-separated paths. Each row becomes
 * a leaf node tagged with its DataRow. The row's group path, with a leading "Reports" and then a
 * leading backslash removed, is walked one segment at a time, creating untagged group nodes as
 * needed, and then the leaf is appended. A node counts as a report when its Tag holds a DataRow
 * and it has no children.
 */
using System.Data;
using Syncfusion.Windows.Forms.Tools;

namespace Sage.Presentation.Reporting
{
    internal class TreeViewHelper
    {
        public enum InsertOption
        {
            Before,
            After,
        };

        public static void PopulateCollectionFromTable(TreeNodeAdvCollection root, 
            DataView view, int imageIndex)
        {
            string path;
            TreeNodeAdv node;
            // Rows are handled in the view's order, and Add appends, so siblings keep the view's
            // sort.
            foreach (DataRowView rowView in view)
            {
                node = CreateTreeNodeWithData(rowView.Row, imageIndex, out path);
                InsertNodeInCollection(root, node, path);
            }
        }

        public static void InsertNodeInCollection(TreeNodeAdvCollection collection,
            TreeNodeAdv node, string fullPath)
        {
            // Top Level
            if (fullPath == string.Empty)
            {
                collection.Add(node);
                return;
            }
   
            // For example, "Sales\Monthly" places the node under Sales, then Monthly. A doubled or
            // trailing backslash yields an empty segment, which becomes a group node with empty
            // text.
            string[] groups = fullPath.Split('\\');
            TreeNodeAdvCollection parent = collection;
            TreeNodeAdv groupNode;
            TreeNodeAdv childNode;
            int index;
            foreach (string groupName in groups)
            {
                groupNode = FindGroupNode(parent, groupName);
                if (groupNode == null)
                {
                    childNode = new TreeNodeAdv(groupName);
                    index = parent.Add(childNode);
                    groupNode = parent[index];
   
                    // simulate group node to make selection logic easier
                    groupNode.Tag = null;
                }
                parent = groupNode.Nodes;
            }
            parent.Add(node);
        }

        private static TreeNodeAdv FindGroupNode(TreeNodeAdvCollection parent, string path)
        {
            foreach (TreeNodeAdv node in parent)
            {
                // The exact text match skips report nodes, so a report that shares a folder's name
                // is never reused as that folder.
                if (node.Text == path && !IsReportNode(node))
                {
                    return node;
                }
            }

            return null;
        }

        public static bool IsReportNode(TreeNodeAdv node)
        {
            DataRow report = node.Tag as DataRow;
            return (report != null && !node.HasChildren);
        }

        public static string GetGroupPath(TreeNodeAdv node)
        {
            string path = node.FullPath;
            if (IsReportNode(node))
            {
                // For a report, the last segment (its own name) is dropped. "Sales\Q1" gives
                // "Sales", and a top-level report gives an empty string. A group node returns its
                // full path unchanged.
                int index = path.LastIndexOf('\\');
                if (index < 0)
                {
                    return string.Empty;
                }
                return path.Substring(0, index);
            }
            return path;
        }

        public static TreeNodeAdv CreateTreeNodeWithData(DataRow row,
            int imageIndex, out string groupPath)
        {
            string reportName = Sage.Business.Reporting.ReportMenuDB.GetName(row);

            string sourcepath = Sage.Business.Reporting.ReportMenuDB.GetGroupPath(row);

            // For example, "Reports\Sales" becomes "\Sales" and then "Sales". A plain "Reports"
            // becomes empty, which puts the node at the top level.
            string path = System.Text.RegularExpressions.Regex.Replace(sourcepath, "^Reports", "");

            if (path.Length > 0 && path[0] == '\\')
            {
                path = path.Substring(1);
            }

            TreeNodeAdv node = new TreeNodeAdv(reportName);
            node.Tag = row;
            node.LeftImageIndices = new int[] { imageIndex };
            groupPath = path;
            return node;
        }
    }
}
