/*
 * The window of the start program. The host program that would load the report manager's
 * controls can't be had here, so this window does its part and no more: it creates the
 * application shell stand-in, the data manager, the report tree and the detail panel, joins them
 * as a list/detail host does, and gives them the buttons New, Save, Delete and Cancel. A write that
 * fails has already been shown by the data manager's message box, and the window stays open.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Sage.Business.AOF;
using Sage.UI.AppShell;
using Sage.Windows.Forms.CompositeControls;

namespace Sage.Presentation.Reporting.Example
{
    /// <summary>
    /// Report tree and detail panel of one application, side by side.
    /// </summary>
    public class ReportManagerForm : Form
    {
        #region Private Variable

        private ReportManagerDataManager _dataManager;
        private ReportListTreeView _list;
        private ReportDetailPanel _details;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportManagerForm" /> class.
        /// </summary>
        /// <param name="app">Name of the application whose reports are managed.</param>
        public ReportManagerForm(string app)
        {
            _dataManager = new ReportManagerDataManager(app, new ShellHost());
            _list = new ReportListTreeView();
            _details = new ReportDetailPanel();
            _list.Initialize(_dataManager);
            _details.Initialize(_dataManager);
            _list.SelectionChanged += new SelectionEventHandler(list_SelectionChanged);

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 35;
            AddButton(buttons, "New", new EventHandler(newButton_Click));
            AddButton(buttons, "Save", new EventHandler(saveButton_Click));
            AddButton(buttons, "Delete", new EventHandler(deleteButton_Click));
            AddButton(buttons, "Cancel", new EventHandler(cancelButton_Click));

            _list.Dock = DockStyle.Left;
            _list.Width = 250;
            _details.Dock = DockStyle.Fill;
            this.Controls.Add(_details);
            this.Controls.Add(_list);
            this.Controls.Add(buttons);
            this.ClientSize = new Size(700, 330);
            this.Text = "Report Manager - " + app;
        }

        #endregion

        #region Event Handlers

        private void list_SelectionChanged(object sender, SelectionEventArgs e)
        {
            _details.DisplayRow(e.Row);
        }

        private void newButton_Click(object sender, EventArgs e)
        {
            string reason;
            if (!_dataManager.CanAddNewRow(out reason))
            {
                MessageBox.Show(this, reason, this.Text);
                return;
            }

            _dataManager.AddNewRow();
            _list.AddAndSelectRow(_dataManager.LastDataChange.RowChanged);
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            object data;
            if (_details.ValidateAndGetChanges(out data))
            {
                try
                {
                    _dataManager.SaveChanges(data);
                }
                catch (Exception)
                {
                    return;
                }

                _list.RefreshList(_dataManager.ListDataView, _dataManager.LastDataChange);
            }
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            DataRow row = _list.SelectedRow;
            string reason;
            if (!_dataManager.CanDeleteRow(row, out reason))
            {
                MessageBox.Show(this, reason, this.Text);
                return;
            }

            try
            {
                _dataManager.DeleteRow(row);
            }
            catch (DataUpdateException)
            {
                return;
            }

            _list.RefreshList(_dataManager.ListDataView, _dataManager.LastDataChange);
            _details.DisplayBlank();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            _details.CancelChanges();
        }

        #endregion

        private static void AddButton(Control parent, string text, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.Click += click;
            parent.Controls.Add(button);
        }
    }
}
