/*
 * Hosts one ReportDetail editor at a time and connects it to a report menu data row and the data
 * manager. DisplayRow snapshots the row, builds a fresh editor and lets it browse group paths
 * drawn from the manager's list view. ValidateAndGetChanges writes the edited fields into the row
 * and reports whether the row has unsaved changes; only the manager's DataSaved event clears that
 * flag. CancelChanges refills the editor from the snapshot.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Sage.Windows.Forms.CompositeControls;
using Sage.Business.Reporting;


namespace Sage.Presentation.Reporting
{
    /// <summary>
    /// Summary description for ReportDetailPanel.
    /// </summary>
    public partial class ReportDetailPanel : System.Windows.Forms.UserControl, IDetails, IEditableDetails
    {
        #region Constructors and Initializers
        
        public ReportDetailPanel()
        {
            InitializeComponent();

        }

        /// <summary>
        /// The manager must be a ReportManagerDataManager; any other type leaves the field null and
        /// the next line throws. Call this before DisplayRow, since group browsing and the reset of
        /// the change flag depend on it.
        /// </summary>
        public void Initialize(IDataManager dataManager)
        {
            this._dataManager = dataManager as ReportManagerDataManager;
            this._dataManager.DataSaved += new EventHandler(_dataManager_DataSaved);

        }

        void _dataManager_DataSaved(object sender, EventArgs e)
        {
            this._hasRowChange = false;
        }

        /// <summary>
        /// Tells control to display a blank/empty detail record
        /// </summary>
        public void DisplayBlank()
        {
            this.SuspendLayout();
            // Removes and releases the editor, so CancelChanges does nothing until the next
            // DisplayRow.
            if (this.Controls.Count > 0)
                this.Controls[0].Dispose();
            this.Controls.Clear();
            this.ResumeLayout();
        }
        #endregion

        #region Displaying of Row
        /// <summary>
        /// Tells the control what row to display
        /// </summary>
        /// <param name="row">DataRow to be displayed</param>

        public void DisplayRow(DataRow row)
        {
            this._row = row;
            // The snapshot is a detached row of the same table, filled by
            // ReportDatabaseHelper.CopyDataRow. The row must not be null.
            this._oldRow = row.Table.NewRow();
            ReportDatabaseHelper.CopyDataRow(row, this._oldRow);

            // A new editor replaces the old one on each call, and the old one is released. The
            // other methods find it as Controls[0], so it must stay the only child.
            ReportDetail detail = new ReportDetail();
            detail.OnBrowsingGroup += new ReportDetail.BrowsingGroupDelegate(GetGroupPaths);
            detail.DataChanged += new EventHandler(detail_DataChanged);
            detail.Initialize(row);
            this.SuspendLayout();
            detail.Anchor = System.Windows.Forms.AnchorStyles.Top |  System.Windows.Forms.AnchorStyles.Left ;      
            this.DisplayBlank();
            this.Controls.Add(detail);
            this.ResumeLayout();
        }

        void detail_DataChanged(object sender, EventArgs e)
        {
            if (DataChanged != null)
                DataChanged(sender, e);
        }


        private List<string> GetGroupPaths()
        {
            // Collects each distinct group path in view order, in stored "Reports\..." form;
            // ReportDetail removes the prefix for display.
            DataView dv = this._dataManager.ListDataView;
            List<string> groupPaths = new List<string>();
            foreach (DataRowView r in dv)
            {
                string gp = ReportMenuDB.GetGroupPath(r.Row);
                if (!groupPaths.Contains(gp))
                    groupPaths.Add(gp);
            }
            return groupPaths;
        }
        #endregion

        #region IEditableDetails Members

        public event EventHandler DataChanged;

        public void CancelChanges()
        {
            if (this._oldRow != null && this.Controls.Count > 0)
            {
                ReportDetail detail = this.Controls[0] as ReportDetail;
                // Only the editor is reset, to the values captured by DisplayRow. Fields written
                // to the row by an earlier ValidateAndGetChanges are not undone here.
                detail.Initialize(this._oldRow);
            }


        }

        public bool ValidateAndGetChanges(out object data)
        {
            // A blank panel has no editor and nothing to save.
            ReportDetail detail = this.Controls.Count > 0 ? this.Controls[0] as ReportDetail : null;
            data = null;

            if (detail == null || !detail.ValidateFields())
                return false;

            if (detail != null)
            {
                string title = ReportMenuDB.GetName(this._row);
                string gPath = ReportMenuDB.GetGroupPath(this._row);
                string filePath = ReportMenuDB.GetFilePath(this._row);

                // Only differing fields are written. For example, a row titled "Sales" with "Sales
                // Q1" in the editor gets SetName and sets the flag.
                if (title == null || title != detail.Title)
                {
                    this._hasRowChange = true;
                    ReportMenuDB.SetName(this._row, detail.Title);
                }
                if (gPath == null || gPath != detail.GroupPath)
                {
                    this._hasRowChange = true;
                    ReportMenuDB.SetGroupPath(this._row, detail.GroupPath);
                }
                if (filePath == null || filePath != detail.FilePath)
                {
                    this._hasRowChange = true;
                    ReportMenuDB.SetFilePath(this._row, detail.FilePath);
                }
                data = _row;
            }
            // The flag also stays true from earlier unsaved writes, so a later call with no new
            // edits still returns true until DataSaved fires.
            return this._hasRowChange;     
        }

        private void CheckDataChange()
        {
            ReportDetail detail = this.Controls[0] as ReportDetail;

            if (detail != null)
            {
                string title = ReportMenuDB.GetName(this._row);
                string gPath = ReportMenuDB.GetGroupPath(this._row);
                string filePath = ReportMenuDB.GetFilePath(this._row);

                // Uses the same comparisons as ValidateAndGetChanges but writes nothing, only
                // setting the flag.
                if (title == null || string.Compare(title, detail.Title) != 0)
                    this._hasRowChange = true;
                if (gPath == null || string.Compare(gPath, detail.GroupPath) != 0)
                    this._hasRowChange = true;
                if (filePath == null || string.Compare(filePath, detail.FilePath) != 0)
                    this._hasRowChange = true;
            }        
        }

        #endregion

        #region Private Variable Declarations

        private ReportManagerDataManager _dataManager;
        private DataRow _row;
        private DataRow _oldRow;
        /// <summary>
        /// Set by ValidateAndGetChanges and CheckDataChange, and cleared only when the data manager
        /// raises DataSaved.
        /// </summary>
        private bool _hasRowChange = false;
        #endregion


       
    }
}
