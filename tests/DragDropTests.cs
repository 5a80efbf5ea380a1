/*
 * Checks that dragging a report node onto another tree node changes both the stored rows and the
 * tree. Each test stores its own reports and builds the window. It then calls Drop, which passes
 * one shared event to the tree's protected drag-over and drop handlers through reflection, as a
 * mouse drag would.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Xunit;

namespace Sage.Reporting.Tests
{
    /// <summary>
    /// Moving a report by drag and drop in the start program's window.
    /// </summary>
    public class DragDropTests
    {
        [Fact]
        public void ReportDroppedOnAGroupMovesIntoItAndItsEmptiedGroupGoes()
        {
            using (TestApplication app = new TestApplication())
            {
                app.Insert("Reports\\Other", "Kept", 0);
                app.Insert("Reports\\Sales\\Q", "Moved", 0);
                using (ReportWindow window = new ReportWindow(app))
                {
                    // Dropping at half the height of a group node files the report under that
                    // group.
                    Drop(window, "Reports\\Sales\\Q\\Moved", "Reports\\Other", 0.5);
                    // The moved report gets group order 1, one past Kept's 0, and the rows stay in
                    // id order.
                    Assert.Equal(new[] { "Reports\\Other|Kept|Kept.rpt|0", "Reports\\Other|Moved|Moved.rpt|1" }, app.Rows());
                    // Sales held only the emptied Q, so both Q and Sales leave the tree.
                    Assert.Equal(new[] { "Reports", "Reports\\Other", "Reports\\Other\\Kept", "Reports\\Other\\Moved" }, window.Paths());
                }
            }
        }

        [Fact]
        public void ReportDroppedOnTheUpperHalfOfAnotherGoesBeforeIt()
        {
            using (TestApplication app = new TestApplication())
            {
                app.Insert("Reports\\Sales", "First", 1);
                app.Insert("Reports\\Sales", "Second", 2);
                app.Insert("Reports\\Sales", "Third", 3);
                using (ReportWindow window = new ReportWindow(app))
                {
                    // A quarter of First's height lies in its upper half, so Third goes before
                    // First.
                    Drop(window, "Reports\\Sales\\Third", "Reports\\Sales\\First", 0.25);
                    // Rows come in id order, so index 2 is Third, and its group order becomes 0.
                    Assert.Equal("Reports\\Sales|Third|Third.rpt|0", app.Rows()[2]);
                    Assert.Equal(new[] { "Reports", "Reports\\Sales", "Reports\\Sales\\Third", "Reports\\Sales\\First", "Reports\\Sales\\Second" }, window.Paths());
                }
            }
        }

        /// <summary>
        /// Drags a node over the tree to a point of another node, at a fraction of its height,
        /// and drops it there, as the mouse does.
        /// </summary>
        private static void Drop(ReportWindow window, string source, string target, double height)
        {
            Rectangle bounds = window.Node(target).Bounds;
            // DragEventArgs carries screen coordinates. For a node 20 pixels high and a fraction
            // of 0.25, the point is 5 pixels below its top and 2 to the right of its left edge.
            Point point = window.Tree.PointToScreen(new Point(bounds.Left + 2, bounds.Top + (int)(bounds.Height * height)));
            DragEventArgs e = new DragEventArgs(new DataObject(window.Node(source)), 0, point.X, point.Y, DragDropEffects.Move, DragDropEffects.None);
            foreach (string raise in new[] { "OnDragOver", "OnDragDrop" })
            {
                // Both handlers get the same event, so an effect set during drag-over is still
                // there at the drop.
                typeof(Control).GetMethod(raise, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window.Tree, new object[] { e });
            }

            // The event starts with no effect, so only the tree's handlers can have set Move.
            Assert.Equal(DragDropEffects.Move, e.Effect);
        }
    }
}
