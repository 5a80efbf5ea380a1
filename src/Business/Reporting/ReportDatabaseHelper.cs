/*
 * Writes report menu rows to the report_menu table: inserts, deletes, and updates of a whole row
 * or of its place in the menu. The connection string "ReportMenu" of the program's configuration
 * is read here alone. A write that fails, or that finds no row with the row's id, throws
 * DataUpdateException with a message that can be shown to the user.
 */
using System.Configuration;
using System.Data;
using System.Globalization;
using Npgsql;
using Sage.Business.AOF;

namespace Sage.Business.Reporting
{
    /// <summary>
    /// Writes report menu rows to the database.
    /// </summary>
    public static class ReportDatabaseHelper
    {
        /// <summary>
        /// The kind of write.
        /// </summary>
        public enum UpdateType
        {
            New,
            Delete,
            All,
            GroupEdit,
        }

        #region SQL

        private const string InsertSql = "INSERT INTO report_menu (application, name, group_path, file_path, group_order) VALUES (@application, @name, @group_path, @file_path, @group_order) RETURNING report_menu_id";
        private const string DeleteSql = "DELETE FROM report_menu WHERE report_menu_id = @report_menu_id RETURNING report_menu_id";
        private const string UpdateAllSql = "UPDATE report_menu SET name = @name, group_path = @group_path, file_path = @file_path, group_order = @group_order WHERE report_menu_id = @report_menu_id RETURNING report_menu_id";
        private const string UpdateGroupSql = "UPDATE report_menu SET group_path = @group_path, group_order = @group_order WHERE report_menu_id = @report_menu_id RETURNING report_menu_id";

        #endregion

        #region Public Methods

        /// <summary>
        /// Inserts the row (New), and gives it the id the database assigns, or deletes it by its
        /// id (Delete).
        /// </summary>
        public static void AddDeleteReportMenuRow(DataRow row, UpdateType type)
        {
            if (type == UpdateType.New)
            {
                ReportMenuDB.SetReportMenuId(row, Execute(InsertSql, row));
            }
            else
            {
                Execute(DeleteSql, row);
            }
        }

        /// <summary>
        /// Writes the row's name, group path, file path and group order (All), or only its group
        /// path and group order (GroupEdit).
        /// </summary>
        public static void UpdateReportMenuRow(DataRow row, UpdateType type)
        {
            Execute(type == UpdateType.GroupEdit ? UpdateGroupSql : UpdateAllSql, row);
        }

        /// <summary>
        /// Copies every column of one row into another of the same table.
        /// </summary>
        public static void CopyDataRow(DataRow from, DataRow to)
        {
            to.ItemArray = from.ItemArray;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Opens a connection to the report menu database.
        /// </summary>
        internal static NpgsqlConnection OpenConnection()
        {
            NpgsqlConnection connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["ReportMenu"].ConnectionString);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Runs one write, with each of the row's columns that the SQL names as a parameter.
        /// </summary>
        /// <returns>The id of the row written.</returns>
        private static long Execute(string sql, DataRow row)
        {
            object id;
            try
            {
                using (NpgsqlConnection connection = OpenConnection())
                using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
                {
                    foreach (DataColumn column in row.Table.Columns)
                    {
                        if (sql.Contains("@" + column.ColumnName))
                        {
                            command.Parameters.AddWithValue(column.ColumnName, row[column]);
                        }
                    }

                    id = command.ExecuteScalar();
                }
            }
            catch (NpgsqlException ex)
            {
                throw new DataUpdateException(string.Format(CultureInfo.CurrentCulture, "Report \"{0}\" could not be written to the report menu: {1}", ReportMenuDB.GetName(row), ex.Message), ex);
            }

            if (id == null)
            {
                throw new DataUpdateException(string.Format(CultureInfo.CurrentCulture, "Report \"{0}\" is no longer in the report menu.", ReportMenuDB.GetName(row)));
            }

            return (long)id;
        }

        #endregion
    }
}
