/*
 * Drives the report editor through the window's controls and checks the rows stored for the test
 * application after each job. Most tests start from Menu's three reports and open a ReportWindow
 * on them. They select a node, fill the editor's group, name and file boxes, and click a button.
 * Answer catches any message boxes a job opens, so their texts can be compared.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Sage.Presentation.Reporting;
using Xunit;

namespace Sage.Reporting.Tests
{
    /// <summary>
    /// Selecting, editing, adding, checking, browsing, cancelling and deleting a report in the
    /// start program's window, and the rules they rest on.
    /// </summary>
    public class ReportEditingTests
    {
        [Fact]
        public void SelectingAReportShowsItAndItsGroupListsEveryGroup()
        {
            using (TestApplication app = Menu())
            using (ReportWindow window = new ReportWindow(app))
            {
                // The group box shows the group without its leading Reports part, while GroupPath
                // keeps that part.
                window.Select("Reports\\Sales\\Summary");
                Assert.Equal(new[] { "Sales", "Summary", "Summary.rpt" }, new[] { window.Group.Text, window.Name.Text, Path.GetFileName(window.FilePath.Text) });
                window.Group.DroppedDown = true;
                // While the list is dropped down, it holds the root entry and every group of the
                // menu, each without the prefix.
                Assert.Equal(new[] { "<root>", "Sales", "Sales\\Q" }, window.Group.Items.Cast<GroupItem>().Select(i => i.Name));
                window.Group.DroppedDown = false;
                // Closing the list leaves the shown group unchanged.
                Assert.Equal(new[] { "Sales", "Reports\\Sales" }, new[] { window.Group.Text, window.Detail.GroupPath });

                // Each report shown gets a new editor, and the one it replaces is released.
                ReportDetail shown = window.Detail;
                window.Select("Reports\\Top");
                Assert.True(shown.IsDisposed);
            }
        }

        [Fact]
        public void EditAndSaveWritesTheReportAndSelectsItAgain()
        {
            using (TestApplication app = Menu())
            using (ReportWindow window = new ReportWindow(app))
            {
                // NewFile makes an empty file with a unique name, so the saved row's file name can
                // be matched.
                string file = ReportWindow.NewFile(".rpt");
                window.Select("Reports\\Sales\\Summary");
                window.Name.Text = "Annual";
                window.FilePath.Text = file;
                window.Group.DroppedDown = true;
                // Index 2 is Sales\Q in the list order checked by the selection test.
                window.Group.SelectedIndex = 2;
                window.Click("Save");
                // The report is moved into Reports\Sales\Q under its new name and file, keeping
                // group order 0.
                Assert.Contains("Reports\\Sales\\Q|Annual|" + Path.GetFileName(file) + "|0", app.Rows());
                // After the save, the tree selects the node at the report's new path.
                Assert.Equal("Reports\\Sales\\Q\\Annual", window.Tree.SelectedNode.FullPath);
                Assert.Equal("Annual", window.Name.Text);
            }
        }

        [Fact]
        public void NewReportIsInsertedIntoATypedGroupAndShownInTheTree()
        {
            using (TestApplication app = Menu())
            using (ReportWindow window = new ReportWindow(app))
            {
                string file = ReportWindow.NewFile(".rpt");
                window.Select("Reports\\Sales");
                // New on a group node clears the editor and sets the group to the root entry.
                window.Click("New");
                Assert.Equal(new[] { "<root>", string.Empty, string.Empty }, new[] { window.Group.Text, window.Name.Text, Path.GetFileName(window.FilePath.Text) });
                // A group that does not exist yet is accepted, and the Reports prefix is put back
                // when it is stored.
                window.TypeGroup("Fresh");
                window.Group.DroppedDown = true;
                window.Group.DroppedDown = false;
                window.Name.Text = "Added";
                window.FilePath.Text = file;
                window.Click("Save");
                // A new report is stored last with no group order, which Rows shows as an empty
                // last field.
                Assert.Equal("Reports\\Fresh|Added|" + Path.GetFileName(file) + "|", app.Rows().Last());
                Assert.Equal("Reports\\Fresh\\Added", window.Tree.SelectedNode.FullPath);
            }
        }

        [Fact]
        public void EachFailedCheckShowsItsMessageAndSavesNothing()
        {
            using (TestApplication app = Menu())
            using (ReportWindow window = new ReportWindow(app))
            {
                // The stored rows joined into one string, to show that no failed check changes
                // them.
                string stored = string.Join(";", app.Rows());
                string missing = "/no/such/file.rpt", text = ReportWindow.NewFile(".txt");
                // Each case breaks one rule and names the single message it must bring. The rules
                // broken are a group ending in a backslash, a name of only blanks, a name holding
                // a backslash, a file that does not exist, and an existing file whose extension is
                // not .rpt.
                var cases = new[]
                {
                    new { Group = "Misc\\", Name = "Annual", File = ReportWindow.NewFile(".rpt"), Message = "Group Reports\\Misc\\ is not suitable for a report item.\nExample: groupName\\reportName" },
                    new { Group = "", Name = " ", File = ReportWindow.NewFile(".rpt"), Message = "Value cannot be an empty string." },
                    new { Group = "", Name = "A\\B", File = ReportWindow.NewFile(".rpt"), Message = "Remove slash or backslash at the end of the string." },
                    new { Group = "", Name = "Annual", File = missing, Message = "Report " + missing + " not exist." },
                    new { Group = "", Name = "Annual", File = text, Message = "Unknown file format: " + text },
                };
                foreach (var check in cases)
                {
                    // Selecting Top again gives each case a fresh editor.
                    window.Select("Reports\\Top");
                    window.TypeGroup(check.Group);
                    window.Name.Text = check.Name;
                    window.FilePath.Text = check.File;
                    // Exactly one message box opens, and Answer closes it because no answer is
                    // given. So in these cases an empty group passes its check.
                    Assert.Equal(new[] { check.Message }, ReportWindow.Answer(() => window.Click("Save")));
                    Assert.Equal(stored, string.Join(";", app.Rows()));
                }
            }
        }

        [Fact]
        public void BrowseFillsTheFileBoxWithTheChosenFile()
        {
            using (TestApplication app = Menu())
            using (ReportWindow window = new ReportWindow(app))
            {
                string file = ReportWindow.NewFile(".rpt");
                window.Select("Reports\\Top");
                // The browse button opens a modal file dialog. Answer hands it to ChooseFile,
                // which types the path and clicks Open.
                ReportWindow.Answer(() => ((Button)window.Detail.Controls["OpenReportFile"]).PerformClick(), dialog => ReportWindow.ChooseFile(dialog, file));
                Assert.Equal(file, window.FilePath.Text);
            }
        }

        [Fact]
        public void CancelShowsTheReportAsItWasShown()
        {
            using (TestApplication app = Menu())
            using (ReportWindow window = new ReportWindow(app))
            {
                window.Select("Reports\\Sales\\Summary");
                window.Name.Text = "Changed";
                window.FilePath.Text = "/changed.rpt";
                window.TypeGroup("Changed");
                // Cancel puts back the group, name and file the editor showed on selection,
                // undoing all three changes.
                window.Click("Cancel");
                Assert.Equal(new[] { "Sales", "Summary", "Summary.rpt" }, new[] { window.Group.Text, window.Name.Text, Path.GetFileName(window.FilePath.Text) });
            }
        }

        [Fact]
        public void DeleteRemovesTheSelectedReportButNoGroup()
        {
            using (TestApplication app = Menu())
            using (ReportWindow window = new ReportWindow(app))
            {
                window.Select("Reports\\Sales");
                // With a group node selected, Delete only shows this message and keeps all three
                // rows.
                Assert.Equal(new[] { "You are only deleting the report, the group node is not affected." }, ReportWindow.Answer(() => window.Click("Delete")));
                Assert.Equal(3, app.Rows().Count);

                window.Select("Reports\\Sales\\Summary");
                ReportDetail shown = window.Detail;
                window.Click("Delete");
                // Only Summary's row goes. Sales still holds Q, so the group stays.
                Assert.Equal(new[] { "Reports|Top|Top.rpt|0", "Reports\\Sales\\Q|Q1|Q1.rpt|0" }, app.Rows());
                Assert.DoesNotContain("Reports\\Sales\\Summary", window.Paths());
                // The panel is left with no editor, and the editor that was shown is disposed.
                Assert.Empty(window.Panel.Controls);
                Assert.True(shown.IsDisposed);

                // Save on the blank panel has nothing to save.
                window.Click("Save");
                // The count stays at two.
                Assert.Equal(2, app.Rows().Count);
            }
        }

        [Fact]
        public void GroupIsShownWithoutItsPrefixAndReadBackWithIt()
        {
            using (TestApplication app = Menu())
            {
                app.Insert("Reports\\Monthly Reports", "May", 0);
                using (ReportWindow window = new ReportWindow(app))
                {
                    window.Select("Reports\\Top");
                    // A report at the root shows the root entry, while its group path is the bare
                    // prefix.
                    Assert.Equal(new[] { "<root>", "Reports" }, new[] { window.Group.Text, window.Detail.GroupPath });
                    window.Select("Reports\\Sales\\Summary");
                    Assert.Equal(new[] { "Sales", "Reports\\Sales" }, new[] { window.Group.Text, window.Detail.GroupPath });

                    // Only the leading "Reports" is the prefix; a group may have the word in its name.
                    window.Select("Reports\\Monthly Reports\\May");
                    // Monthly Reports keeps its own Reports word, both when shown and when read
                    // back.
                    Assert.Equal(new[] { "Monthly Reports", "Reports\\Monthly Reports" }, new[] { window.Group.Text, window.Detail.GroupPath });
                    window.Group.DroppedDown = true;
                    // The list also names the group in full.
                    Assert.Contains("Monthly Reports", window.Group.Items.Cast<GroupItem>().Select(i => i.Name));
                }
            }
        }

        [Fact]
        public void ChangeFlagStaysSetUntilTheDataIsSaved()
        {
            using (TestApplication app = Menu())
            using (ReportWindow window = new ReportWindow(app))
            {
                object data;
                window.Select("Reports\\Top");
                // With nothing edited, ValidateAndGetChanges reports no change.
                Assert.False(window.Panel.ValidateAndGetChanges(out data));
                window.Name.Text = "Renamed";
                Assert.True(window.Panel.ValidateAndGetChanges(out data));
                // Asking a second time does not clear the flag.
                Assert.True(window.Panel.ValidateAndGetChanges(out data));
                window.Click("Save");
                // Saving clears the flag.
                Assert.False(window.Panel.ValidateAndGetChanges(out data));
            }
        }

        /// <summary>
        /// An application with the reports Top, Sales\Summary and Sales\Q\Q1.
        /// </summary>
        private static TestApplication Menu()
        {
            // Each Insert also writes an empty name.rpt in the temporary folder, so the file
            // checks pass. Rows come back in id order: Top, Summary, Q1, each with group order 0.
            TestApplication app = new TestApplication();
            app.Insert("Reports", "Top", 0);
            app.Insert("Reports\\Sales", "Summary", 0);
            app.Insert("Reports\\Sales\\Q", "Q1", 0);
            return app;
        }
    }
}
