/*
 * Reads and writes the columns of a report menu row, as SQLReportInfoProvider loads them from the
 * report_menu table (ReportMenu.sql). A value that is not set reads as null, and an id that is
 * not set reads as -1.
 */
using System;
using System.Data;

namespace Sage.Business.Reporting
{
    /// <summary>
    /// Accessors of the report menu columns.
    /// </summary>
    public static class ReportMenuDB
    {
        #region Column Names

        internal const string ReportMenuIdColumn = "report_menu_id";
        internal const string ApplicationColumn = "application";
        internal const string NameColumn = "name";
        internal const string GroupPathColumn = "group_path";
        internal const string FilePathColumn = "file_path";
        internal const string GroupOrderColumn = "group_order";

        #endregion

        #region Getters

        /// <summary>
        /// Gets the report menu id: -1 for a null row or a row whose id is not set.
        /// </summary>
        public static long GetReportMenuId(DataRow row)
        {
            if (row == null || row.IsNull(ReportMenuIdColumn))
            {
                return -1;
            }

            return Convert.ToInt64(row[ReportMenuIdColumn]);
        }

        public static string GetName(DataRow row)
        {
            return row[NameColumn] as string;
        }

        /// <summary>
        /// Gets the group path, "Reports" or "Reports\Group\Sub".
        /// </summary>
        public static string GetGroupPath(DataRow row)
        {
            return row[GroupPathColumn] as string;
        }

        /// <summary>
        /// Gets the report file's path, null where it is empty.
        /// </summary>
        public static string GetFilePath(DataRow row)
        {
            string filePath = row[FilePathColumn] as string;
            return string.IsNullOrEmpty(filePath) ? null : filePath;
        }

        #endregion

        #region Setters

        public static void SetReportMenuId(DataRow row, long id)
        {
            row[ReportMenuIdColumn] = id;
        }

        public static void SetApplication(DataRow row, string application)
        {
            row[ApplicationColumn] = application;
        }

        public static void SetName(DataRow row, string name)
        {
            row[NameColumn] = name;
        }

        public static void SetGroupPath(DataRow row, string groupPath)
        {
            row[GroupPathColumn] = groupPath;
        }

        public static void SetFilePath(DataRow row, string filePath)
        {
            row[FilePathColumn] = filePath;
        }

        public static void SetGroupOrder(DataRow row, int groupOrder)
        {
            row[GroupOrderColumn] = groupOrder;
        }

        #endregion
    }
}
