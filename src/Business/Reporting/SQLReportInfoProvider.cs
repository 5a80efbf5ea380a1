/*
 * Loads one application's report menu rows from the report_menu table into a DataTable, ordered
 * by group path and then by the order within the group. The table has no key, so rows without an
 * id can be added to it.
 */
using System.Data;
using Npgsql;

namespace Sage.Business.Reporting
{
    /// <summary>
    /// Reads the report menu from the database.
    /// </summary>
    public class SQLReportInfoProvider
    {
        private const string SelectSql = "SELECT report_menu_id, application, name, group_path, file_path, group_order FROM report_menu WHERE application = @application ORDER BY group_path, group_order, report_menu_id";

        /// <summary>
        /// Gets the report menu rows of one application.
        /// </summary>
        /// <param name="app">Name of the application.</param>
        /// <returns>The rows, one for each report.</returns>
        public DataTable GetReportElementsInDataTable(string app)
        {
            DataTable table = new DataTable();
            using (NpgsqlConnection connection = ReportDatabaseHelper.OpenConnection())
            using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(SelectSql, connection))
            {
                adapter.SelectCommand.Parameters.AddWithValue(ReportMenuDB.ApplicationColumn, app);
                adapter.Fill(table);
            }

            return table;
        }
    }
}
