/*
 * Checks that the window builds its tree from one application's report menu rows and from no other
 * application's. Reports are stored out of order and in a second application. The test then
 * compares the tree's paths, a report node's image and the list's row count.
 */
using Xunit;

namespace Sage.Reporting.Tests
{
    /// <summary>
    /// The start program's window shows the application's report menu.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void WindowShowsTheApplicationsReportsUnderTheirGroups()
        {
            using (TestApplication app = new TestApplication())
            using (TestApplication other = new TestApplication())
            {
                app.Insert("Reports\\Sales\\Q", "Q1", 0);
                app.Insert("Reports\\Sales", "Summary", 0);
                app.Insert("Reports", "Top", 0);
                app.Insert("Reports\\Monthly Reports", "May", 0);
                other.Insert("Reports", "Hidden", 0);
                using (ReportWindow window = new ReportWindow(app))
                {
                    // Within a group, the reports here come before the subgroups, so Top precedes
                    // both groups and Summary precedes Q. Hidden, which belongs to the other
                    // application, is absent.
                    Assert.Equal(new[] { "Reports", "Reports\\Top", "Reports\\Monthly Reports", "Reports\\Monthly Reports\\May", "Reports\\Sales", "Reports\\Sales\\Summary", "Reports\\Sales\\Q", "Reports\\Sales\\Q\\Q1" }, window.Paths());
                    // A report node shows image 0.
                    Assert.Equal(new[] { 0 }, window.Node("Reports\\Sales\\Q\\Q1").LeftImageIndices);
                    // There are four rows: the application's reports, without Hidden.
                    Assert.Equal(4, window.List.RowCount());
                }
            }
        }
    }
}
