/*
 * Loads one application's report rows from the database into a cached DataTable and writes
 * additions, edits, moves and deletions back through the reporting business layer. ListDataView
 * loads the table on first use. SaveChanges and DeleteRow reload it after writing, while AddNewRow
 * and SaveOnMove leave it as it is. Each change is recorded in _change, exposed as LastDataChange,
 * and SaveChanges and SaveOnMove raise DataSaved after writing. Write failures are shown in a
 * message box and then rethrown to the caller.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Sage.Windows.Forms.CompositeControls;
using Sage.UI.AppShell;

namespace Sage.Presentation.Reporting
{
    /// <summary>
    /// Class connecting to the database of Report Manager.
    /// </summary>
    public class ReportManagerDataManager : IDataManager, ISave, INewRow, IDeleteRow
    {
        #region Data Member

        /// <summary>
        /// Application to filter report.
        /// </summary>
        private string _app;

        /// <summary>
        /// Data source.
        /// </summary>
        private DataTable _dataTable;

        /// <summary>
        /// Last data change.
        /// </summary>
        private DataChange _change;

        /// <summary>
        /// Application shell.
        /// </summary>
        private IAppShell _appshell;
        
        #endregion

        #region Event

        /// <summary>
        /// Event fire on data saved.
        /// </summary>
        public event EventHandler DataSaved;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportManagerDataManager" /> class.
        /// </summary>
        /// <param name="app">Name of application.</param>
        /// <param name="appShell">The app shell.</param>
        public ReportManagerDataManager(string app, IAppShell appShell)
        {
            // The application name filters every load and is stamped onto each new row.
            _app = app;
            this._appshell = appShell;
        }

        #endregion

        #region IDataManager

        /// <summary>
        /// App from tsAppShell
        /// </summary>
        public IAppShell AppShell
        {
            get { return this._appshell; }
        }

        /// <summary>
        /// Gets the data change object.
        /// </summary>
        /// <value>The last row changed.</value>
        public DataChange LastDataChange
        {
            get { return this._change; }
        }

        /// <summary>
        /// Gets the list data view.
        /// </summary>
        /// <value>Dataview.</value>
        public DataView ListDataView
        {
            get
            {
                // Loaded once and cached; later reads return the same table's DefaultView until a
                // save or delete replaces the table.
                if (_dataTable == null)
                {
                    Sage.Business.Reporting.SQLReportInfoProvider reportProvider = new Sage.Business.Reporting.SQLReportInfoProvider();
                    _dataTable = reportProvider.GetReportElementsInDataTable(_app);
                }

                return _dataTable.DefaultView;
            }
        }

        #endregion

        #region ISave Interface

        /// <summary>
        /// Saves the changes. 
        /// </summary>
        /// <param name="data">DataRow or Control to save</param>
        public void SaveChanges(object data)
        {
            try
            {
                // save changes
                DataRow dataRow = data as DataRow;
                // A negative menu id marks a row that is not yet stored, such as the -2 set by
                // ReportListTreeView.AddAndSelectRow, so the row is inserted; any other id updates
                // the existing row with all of its fields.
                if (Sage.Business.Reporting.ReportMenuDB.GetReportMenuId(dataRow) < 0)
                {
                    Sage.Business.Reporting.ReportDatabaseHelper.AddDeleteReportMenuRow(dataRow, Sage.Business.Reporting.ReportDatabaseHelper.UpdateType.New);
                }
                else
                {
                    Sage.Business.Reporting.ReportDatabaseHelper.UpdateReportMenuRow(dataRow, Sage.Business.Reporting.ReportDatabaseHelper.UpdateType.All);
                }

                // The change is recorded before DataSaved is raised, so handlers can read it
                // through LastDataChange.
                this._change = new DataChange(DataChange.ChangeType.ItemChanged, dataRow);

                if (this.DataSaved != null)
                {
                    this.DataSaved(this, new EventArgs());
                }

                // reatain view
                Sage.Business.Reporting.SQLReportInfoProvider reportProvider = new Sage.Business.Reporting.SQLReportInfoProvider();
                // The reload comes after DataSaved, so handlers that read ListDataView during the
                // event still see the previous table.
                _dataTable = reportProvider.GetReportElementsInDataTable(_app);
            }
            catch (Exception ex)
            {
                // Any exception is reported with its message and then rethrown, so the caller
                // still sees the save fail.
                MessageBox.Show(ex.Message, "Report Set up", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw ex;
            }
        }

        #endregion

        #region INewRow Interface

        /// <summary>
        /// Checks to see if a row can be added.
        /// </summary>
        /// <param name="reason">The reason.</param>
        /// <returns>
        /// True if a new row can be added, false otherwise with the reason.
        /// </returns>
        public bool CanAddNewRow(out string reason)
        {
            reason = "";
            return true;
        }

        /// <summary>
        /// Adds a new row to the underlying data.
        /// </summary>
        public void AddNewRow()
        {
            // The ListDataView getter loads the table when it is still null, so the new row always
            // joins the cached table.
            if (_dataTable == null)
            {
                _dataTable = this.ListDataView.Table;
            }

            DataRow newRow = _dataTable.NewRow();
            // The new row is tied to this manager's application and stays in memory only until
            // SaveChanges writes it.
            Sage.Business.Reporting.ReportMenuDB.SetApplication(newRow, this._app);
            _dataTable.Rows.Add(newRow);
            this._change = new DataChange(DataChange.ChangeType.ItemAdded, newRow);
        }

        #endregion

        #region IDeleteRow Interface

        /// <summary>
        /// Deletes a row
        /// </summary>
        /// <param name="row">Row to delete.</param>
        public void DeleteRow(DataRow row)
        {
            try
            {
                // delete from the db
                Sage.Business.Reporting.ReportDatabaseHelper.AddDeleteReportMenuRow(row, Sage.Business.Reporting.ReportDatabaseHelper.UpdateType.Delete);
                // The removed row is kept in the change record, and the table is then reloaded so
                // the deleted report no longer appears in the list view.
                this._change = new DataChange(DataChange.ChangeType.ItemRemoved, row);
                Sage.Business.Reporting.SQLReportInfoProvider infoProvider = new Sage.Business.Reporting.SQLReportInfoProvider();
                _dataTable = infoProvider.GetReportElementsInDataTable(_app);
            }
            catch (Sage.Business.AOF.DataUpdateException ex)
            {
                // Only DataUpdateException is shown to the user here; other exceptions pass up to
                // the caller without a message.
                MessageBox.Show(ex.Message, "Report Set up", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw ex;
            }
        }

        /// <summary>
        /// Determines if a delete can occur on the specified row.
        /// </summary>
        /// <param name="row">Row to delete.</param>
        /// <param name="reason">Reason if unable to perform check.</param>
        /// <returns>
        /// True or false if the row can be deleted.
        /// </returns>
        public bool CanDeleteRow(DataRow row, out string reason)
        {
            // A null row cannot be deleted, and the reason text for that case comes from the
            // business layer.
            if (row == null)
            {
                reason = Sage.Business.Reporting._string.DELETE_REPORT_ONLY;
                return false;
            }
            else
            {
                reason = string.Empty;
                return true;
            }
        }

        #endregion

        #region Internal method
        /// <summary>
        /// Saves the on move.
        /// </summary>
        /// <param name="data">The data.</param>
        public void SaveOnMove(object data)
        {
            try
            {
                DataRow dataRow = data as DataRow;
                // Only the group fields are written (GroupEdit), not the whole row, and the cached
                // table is not reloaded afterwards.
                Sage.Business.Reporting.ReportDatabaseHelper.UpdateReportMenuRow(dataRow, Sage.Business.Reporting.ReportDatabaseHelper.UpdateType.GroupEdit);
                this._change = new DataChange(DataChange.ChangeType.ItemChanged, dataRow);

                // fire event signify save point.
                if (this.DataSaved != null)
                {
                    // DataSaved fires after the move has been written, just as it does after
                    // SaveChanges.
                    this.DataSaved(this, new EventArgs());
                }
            }
            catch (Sage.Business.AOF.DataUpdateException ex)
            {
                // The failure is shown to the user and rethrown, so reportTree_DragDrop stops
                // before raising its refresh event.
                MessageBox.Show(ex.Message, "Report Set up", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw ex;
            }
        }
        #endregion
    }
}
