/*
 * Tests that the report menu data manager writes its rows to the database, and what it does when a
 * write fails. Each test opens a TestApplication in a using block, inserts rows through it, and
 * builds a ReportManagerDataManager over the app's name with a ShellHost. Each then edits rows
 * with the ReportMenuDB setters and compares app.Rows(), whose strings are group path, name, file
 * path and group order joined by "|".
 */
using System;
using System.Data;
using System.Linq;
using Sage.Business.AOF;
using Sage.Business.Reporting;
using Sage.Presentation.Reporting;
using Sage.UI.AppShell;
using Sage.Windows.Forms.CompositeControls;
using Xunit;

namespace Sage.Reporting.Tests
{
    /// <summary>
    /// The data manager's writes to the report menu database.
    /// </summary>
    public class DataManagerTests
    {
        [Fact]
        public void SaveChangesInsertsANewRowAndUpdatesAStoredOne()
        {
            using (TestApplication app = new TestApplication())
            {
                app.Insert("Reports", "Old", 4);
                ReportManagerDataManager dataManager = new ReportManagerDataManager(app.Name, new ShellHost());
                DataChange saved = null;
                dataManager.DataSaved += delegate { saved = dataManager.LastDataChange; };

                dataManager.AddNewRow();
                DataRow added = dataManager.LastDataChange.RowChanged;
                ReportMenuDB.SetReportMenuId(added, -2);
                // Fill never sets the group order, so this row's stored string ends in an empty
                // field: "Reports\Sales|New|New.rpt|".
                Fill(added, "Reports\\Sales", "New");
                dataManager.SaveChanges(added);
                Assert.Same(added, saved.RowChanged);
                // The save of a newly added row is still expected to be reported as ItemChanged,
                // on the same row object.
                Assert.Equal(DataChange.ChangeType.ItemChanged, saved.Type);

                DataRow stored = Row(dataManager, "Old");
                Fill(stored, "Reports\\Other", "Renamed");
                ReportMenuDB.SetGroupOrder(stored, 7);
                dataManager.SaveChanges(stored);
                Assert.Same(stored, saved.RowChanged);
                // "Old" came back with its name, group path and order 7 all written, so the whole
                // row was updated.
                Assert.Equal(new[] { "Reports\\Other|Renamed|Renamed.rpt|7", "Reports\\Sales|New|New.rpt|" }, app.Rows());
            }
        }

        [Fact]
        public void DeleteRowRemovesTheRow()
        {
            using (TestApplication app = new TestApplication())
            {
                app.Insert("Reports", "Gone", 0);
                app.Insert("Reports", "Kept", 1);
                ReportManagerDataManager dataManager = new ReportManagerDataManager(app.Name, new ShellHost());
                dataManager.DeleteRow(Row(dataManager, "Gone"));
                Assert.Equal(new[] { "Reports|Kept|Kept.rpt|1" }, app.Rows());
                Assert.Equal(new[] { "Kept" }, dataManager.ListDataView.Cast<DataRowView>().Select(r => ReportMenuDB.GetName(r.Row)));
            }
        }

        [Fact]
        public void SaveOnMoveWritesOnlyTheGroupPathAndOrder()
        {
            using (TestApplication app = new TestApplication())
            {
                app.Insert("Reports", "Moved", 0);
                ReportManagerDataManager dataManager = new ReportManagerDataManager(app.Name, new ShellHost());
                DataRow row = Row(dataManager, "Moved");
                Fill(row, "Reports\\Sales", "Renamed");
                ReportMenuDB.SetGroupOrder(row, 3);
                dataManager.SaveOnMove(row);
                // The name and file path set above are not written: the stored row keeps "Moved"
                // and "Moved.rpt", and only group path and order 3 change.
                Assert.Equal(new[] { "Reports\\Sales|Moved|Moved.rpt|3" }, app.Rows());
            }
        }

        [Fact]
        public void AFailedWriteIsShownAndThrown()
        {
            using (TestApplication app = new TestApplication())
            {
                app.Insert("Reports", "Gone", 0);
                ReportManagerDataManager dataManager = new ReportManagerDataManager(app.Name, new ShellHost());
                DataRow row = Row(dataManager, "Gone");
                // The rows are gone before these writes, so each one finds no row with its id and
                // gets the "no longer in the report menu" message.
                app.Dispose();
                // Runs a write, expects DataUpdateException, and takes the one string
                // ReportWindow.Answer yields; Single fails unless exactly one is given.
                Func<Action, string> fails = write => ReportWindow.Answer(() => Assert.Throws<DataUpdateException>(write)).Single();
                string gone = "Report \"Gone\" is no longer in the report menu.";
                Assert.Equal(gone, fails(() => dataManager.SaveChanges(row)));
                Assert.Equal(gone, fails(() => dataManager.SaveOnMove(row)));
                Assert.Equal(gone, fails(() => dataManager.DeleteRow(row)));

                // A new row without a name breaks the schema.
                dataManager.AddNewRow();
                DataRow unnamed = dataManager.LastDataChange.RowChanged;
                ReportMenuDB.SetReportMenuId(unnamed, -2);
                // GetName reads null for the unset name, and string.Format prints null as empty,
                // hence the empty quotes.
                Assert.StartsWith("Report \"\" could not be written to the report menu: ", fails(() => dataManager.SaveChanges(unnamed)));
                Assert.Empty(app.Rows());
            }
        }

        private static DataRow Row(ReportManagerDataManager dataManager, string name)
        {
            // Single fails the test if no listed row, or more than one, has this name.
            return dataManager.ListDataView.Cast<DataRowView>().Single(r => ReportMenuDB.GetName(r.Row) == name).Row;
        }

        private static void Fill(DataRow row, string groupPath, string name)
        {
            ReportMenuDB.SetGroupPath(row, groupPath);
            ReportMenuDB.SetName(row, name);
            ReportMenuDB.SetFilePath(row, name + ".rpt");
        }
    }
}
