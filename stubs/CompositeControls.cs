/*
 * Stand-in for the composite list/detail framework (Sage.Windows.Forms.CompositeControls), which
 * can't be had here: the interfaces through which a list/detail host joins a data manager, a list
 * and a detail panel, and the change and selection types they pass.
 */
using System;
using System.Data;
using Sage.UI.AppShell;

namespace Sage.Windows.Forms.CompositeControls
{
    /// <summary>
    /// Loads the rows that a list shows.
    /// </summary>
    public interface IDataManager
    {
        IAppShell AppShell { get; }

        DataChange LastDataChange { get; }

        DataView ListDataView { get; }
    }

    /// <summary>
    /// Writes a changed row.
    /// </summary>
    public interface ISave
    {
        void SaveChanges(object data);
    }

    /// <summary>
    /// Adds a new row.
    /// </summary>
    public interface INewRow
    {
        bool CanAddNewRow(out string reason);

        void AddNewRow();
    }

    /// <summary>
    /// Deletes a row.
    /// </summary>
    public interface IDeleteRow
    {
        bool CanDeleteRow(DataRow row, out string reason);

        void DeleteRow(DataRow row);
    }

    /// <summary>
    /// Shows one row.
    /// </summary>
    public interface IDetails
    {
        void Initialize(IDataManager dataManager);

        void DisplayRow(DataRow row);

        void DisplayBlank();
    }

    /// <summary>
    /// Edits the row shown.
    /// </summary>
    public interface IEditableDetails
    {
        event EventHandler DataChanged;

        bool ValidateAndGetChanges(out object data);

        void CancelChanges();
    }

    /// <summary>
    /// Lists the rows of a data manager.
    /// </summary>
    public interface IDataList
    {
        void Initialize(IDataManager dataManager);
    }

    /// <summary>
    /// A list whose rows are selected, added and refreshed.
    /// </summary>
    public interface IEditableList
    {
        event SelectionEventHandler SelectionChanged;

        DataRow SelectedRow { get; }

        void AddAndSelectRow(DataRow row);

        void RefreshList(DataView view, DataChange dataChanged);
    }

    /// <summary>
    /// The last change made to the data.
    /// </summary>
    public class DataChange
    {
        public enum ChangeType
        {
            ItemAdded,
            ItemChanged,
            ItemRemoved,
        }

        private ChangeType _type;
        private DataRow _rowChanged;

        public DataChange(ChangeType type, DataRow row)
        {
            _type = type;
            _rowChanged = row;
        }

        public ChangeType Type
        {
            get { return _type; }
        }

        public DataRow RowChanged
        {
            get { return _rowChanged; }
        }
    }

    /// <summary>
    /// Carries the row selected in a list.
    /// </summary>
    public class SelectionEventArgs : EventArgs
    {
        private DataRow _row;

        public SelectionEventArgs(DataRow row)
        {
            _row = row;
        }

        public DataRow Row
        {
            get { return _row; }
        }
    }

    public delegate void SelectionEventHandler(object sender, SelectionEventArgs e);
}
