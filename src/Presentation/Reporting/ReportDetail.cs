/*
 * Provides the editing control for one report menu entry: a group combo box, a report name box,
 * and a report file box with a browse button. Initialize fills the controls from a data row. The
 * Title, GroupPath and FilePath properties read them back, with group paths stored as "Reports" or
 * "Reports\<group>" but shown without that prefix. The combo box starts with only the current
 * group and is refilled from the OnBrowsingGroup callback each time its list opens. ValidateFields
 * checks the group, the name and the file before a caller reads the properties.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using Sage.Business.Reporting;
using Sage.Windows.Forms.CompositeControls;
using System.IO;
using Syncfusion.Windows.Forms;

namespace Sage.Presentation.Reporting
{
    /// <summary>
    /// Binds one combo box entry. The designer sets DisplayMember to Name and ValueMember to Value,
    /// so Name is what the user sees and Value is what GroupPath reads back. The root entry pairs
    /// the label "&lt;root&gt;" with an empty Value.
    /// </summary>
    public class GroupItem
    {
        string name;
        string value;
        public GroupItem(string n, string v)
        {
            name = n;
            value = v;
        }

        public string Name
        {
            get { return name; }
        }

        public string Value
        {
            get { return value; }
        }
    }
    /// <summary>
    /// Summary description for ReportDetail.
    /// </summary>
    public partial class ReportDetail : UserControl
    {
        #region Constructors and Initializers

        public ReportDetail()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Takes DataRow as input to populate the fields in the panel
        /// </summary>
        /// <param name="row">DataRow can be null or contain data for report</param>
        public void Initialize(DataRow row)
        {
            string fileName = string.Empty;
            string name = string.Empty;
            string groupPath = string.Empty;
            long recId = ReportMenuDB.GetReportMenuId(row);

            // Without a row, or with a row whose name is null, all three fields stay empty, which
            // shows a blank entry in the root group.
            if ((row != null) && (ReportMenuDB.GetName(row) != null))
            {
                fileName = ReportMenuDB.GetFilePath(row);
                groupPath = ReportMenuDB.GetGroupPath(row);
                name = ReportMenuDB.GetName(row);

            }
            this.SuspendLayout();
            this.name.Text = name;
            ArrayList arrayGroupPath = new ArrayList();
            // Strips the stored prefix for display, so "Reports\Sales" becomes "Sales" and
            // "Reports" becomes empty, which is shown as the root entry with an empty value.
            string groupPathShort = System.Text.RegularExpressions.Regex.Replace(groupPath, @"^Reports\\?", "");
            GroupItem gItem = groupPathShort == string.Empty ? new GroupItem(RootLabel, string.Empty) : new GroupItem(groupPathShort, groupPathShort);
            arrayGroupPath.Add(gItem);
            // Only the current group is bound here; the full list is loaded by
            // groupPathcombo_DropDown when the list opens.
            this.groupPathcombo.DataSource = arrayGroupPath;
            this.groupPathcombo.SelectedIndex = 0;
            filePath.Text = fileName;

            // make the form read only when it is root node
            if (recId == -1)
            {
                this.name.Enabled = false;
                this.filePath.Enabled = false;
                this.rnameLabel.Enabled = false;
                this.rFileLabel.Enabled = false;
                this.groupPathcombo.Enabled = false;
            }

            this.ResumeLayout();
        }

        #endregion
        #region Properties

        public string Title
        {
            get { return name.Text.Trim(); }
        }

        /// <summary>
        /// Prefers the bound item's Value and falls back to the typed text when nothing is
        /// selected, then restores the prefix that Initialize removed: an empty value or the root
        /// item gives "Reports", and "Sales" gives "Reports\Sales".
        /// </summary>
        public string GroupPath
        {
            get
            {
                object o = groupPathcombo.SelectedValue;
                string temp = o == null ? groupPathcombo.Text.Trim() : o.ToString().Trim();

                if (temp == string.Empty)
                    return "Reports";
                else
                    return string.Format(System.Globalization.CultureInfo.CurrentCulture, "Reports\\{0}", temp);
            }
        }

        public string FilePath
        {
            get { return filePath.Text.Trim(); }
        }

        #endregion
        #region Validation

        /// <summary>
        /// Ensure data is ready to save
        /// </summary>
        /// <returns>True if validated, False if validation fails</returns>
        public bool ValidateFields()
        {
            // Runs the group check, then the name check, then the file check. Each check shows its
            // own message box, focuses its field and throws ArgumentException, so only the first
            // failure is reported and the result is false.
            try
            {
                ValidateGroupPath();
                ValidateReportName();
                ValidateFilePath();
            }
            catch (ArgumentException)
            {
                return false;
            }
            return true;
        }

        private void ValidateFilePath()
        {
            try
            {
                string filePath = FilePath;
                ValidateStringNotEmpty("Report File Path", filePath);
                // The existence check comes before the extension check, so a missing file reports
                // only that it does not exist.
                if (!File.Exists(filePath))
                {
                    MessageBox.Show(this, string.Format(System.Globalization.CultureInfo.CurrentCulture, _string.FILE_NOT_EXIST, filePath), _string.REPORT_SETUP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    throw new ArgumentException();
                }
                // Compares the last four characters case-insensitively, so "Sales.RPT" passes and
                // "Sales.rpt2" fails.
                if (string.Compare(filePath.Substring(filePath.Length - 4), ".rpt", true) != 0)
                {
                    MessageBox.Show(this, string.Format(System.Globalization.CultureInfo.CurrentCulture, _string.FILE_TYPE_INVALID, filePath), _string.REPORT_SETUP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    throw new ArgumentException();
                }
            }
            catch (ArgumentException e)
            {
                filePath.Focus();
                throw e;
            }
        }

        private void ValidateGroupPath()
        {
            try
            {
                string gPath = GroupPath;
                ValidateStringNotEmpty("Report Group Path", gPath);
                // Splits on backslashes and requires the first segment to be "Reports" and no
                // segment to be empty, so "Reports\Sales" passes but "Reports\" or
                // "Reports\\Sales" fails.
                string[] s = gPath.Split(new Char[] { '\\' });
                if (s[0] != "Reports")
                {
                    MessageBox.Show(this, string.Format(System.Globalization.CultureInfo.CurrentCulture, _string.GROUP_PATH_FORMAT, gPath), _string.REPORT_SETUP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    throw new ArgumentException();
                }
                foreach (string item in s)
                {
                    if (item == string.Empty)
                    {
                        MessageBox.Show(this, string.Format(System.Globalization.CultureInfo.CurrentCulture, _string.GROUP_PATH_FORMAT, gPath), _string.REPORT_SETUP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        throw new ArgumentException();
                    }
                }
            }
            catch (ArgumentException e)
            {
                groupPathcombo.Focus();
                throw e;
            }
        }

        private void ValidateReportName()
        {
            try
            {
                string s = Title;
                ValidateStringNotEmpty("Report Name", s);
                if (s.Contains(@"\"))
                {
                    MessageBox.Show(this, string.Format(System.Globalization.CultureInfo.CurrentCulture, _string.NO_SLASH_LINE, "Report Name"), _string.REPORT_SETUP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    throw new ArgumentException();
                }
            }
            catch (ArgumentException e)
            {
                // Focuses the name box and rethrows, so ValidateFields stops before checking the
                // file path.
                name.Focus();
                throw e;
            }
        }

        private void ValidateStringNotEmpty(string fieldName, string field)
        {
            // Only the exact empty string fails. Callers pass values the properties have already
            // trimmed, so all-blank input also fails.
            if (field == string.Empty)
            {
                MessageBox.Show(this, string.Format(System.Globalization.CultureInfo.CurrentCulture, _string.NOT_EMPTY, fieldName), _string.REPORT_SETUP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw new ArgumentException();
            }
        }
        #endregion

        #region Event Handlers

        private void OpenReportFile_Click(object sender, EventArgs e)
        {
            // No filter is set, so any existing file can be picked. DefaultExt only adds "rpt"
            // when the typed name has no extension; the extension itself is enforced by
            // ValidateFilePath.
            FileDialog dialog = new OpenFileDialog();
            dialog.CheckFileExists = true;
            dialog.CheckPathExists = true;
            dialog.DefaultExt = "rpt";

            DialogResult result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                string fileName = dialog.FileName;
                // Setting the text raises the box's TextChanged, so a picked file also reaches
                // DataChanged.
                filePath.Text = fileName;
            }
            dialog.Dispose();
        }

        private void groupPathcombo_DropDown(object sender, EventArgs e)
        {
            // Without a callback, the list keeps whatever was bound before, at first only the
            // current group.
            if (this.OnBrowsingGroup != null)
            {
                List<string> paths = this.OnBrowsingGroup();
                groupPathcombo.SuspendLayout();
                bool isRoot = false;
                ArrayList groups = new ArrayList();
                foreach (string path in paths)
                {
                    // Each raw path is shortened as in Initialize. A path that shortens to empty
                    // becomes the root entry, kept at its own position in the list.
                    string temp = System.Text.RegularExpressions.Regex.Replace(path, @"^Reports\\?", "");
                    GroupItem item = new GroupItem(temp, temp);
                    if (temp == string.Empty)
                    {

                        temp = RootLabel;
                        isRoot = true;
                        item = new GroupItem(temp, string.Empty);
                    }
                    groups.Add(item);
                }
                // Guarantees a root entry: when no path mapped to root, one is added first so the
                // root group can still be chosen.
                if (!isRoot)
                {
                    groups.Insert(0, new GroupItem(RootLabel, string.Empty));
                }

                // Rebinding selects the first entry, so the shown group is put back: its entry is
                // selected again, or none is when the group was typed.
                string current = groupPathcombo.Text;
                groupPathcombo.DataSource = groups;
                groupPathcombo.SelectedIndex = groupPathcombo.FindStringExact(current);
                groupPathcombo.Text = current;
                groupPathcombo.ResumeLayout();

            }
        }

        private void groupPathcombo_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Used to solve problem of the root entry being the first entry in the combo box instead of the group list
        /// When selection is root, the combo box value will become empty.
        /// </summary>
        private void groupPathcombo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (((GroupItem)groupPathcombo.SelectedItem).Name == RootLabel)
            {
                groupPathcombo.Text = "";
            }
        }
        #endregion


        #region Internal Methods

        /// <summary>
        /// The designer wires this to the TextChanged events of the name and file boxes only, so
        /// edits in the combo box do not raise DataChanged.
        /// </summary>
        private void OnTextChanged(object sender, EventArgs e)
        {
            if (DataChanged != null)
                DataChanged(sender, e);
        }
        #endregion
        #region Private Members
        /// <summary>
        /// The callback supplies stored group paths in their full "Reports\..." form;
        /// ReportDetailPanel assigns it before calling Initialize.
        /// </summary>
        public delegate List<string> BrowsingGroupDelegate();
        public BrowsingGroupDelegate OnBrowsingGroup;
        public event EventHandler DataChanged;
        /// <summary>
        /// Display text for the root group. It is always paired with an empty Value, so GroupPath
        /// maps it back to "Reports".
        /// </summary>
        private readonly string RootLabel = "<root>";
        #endregion
    }
}
