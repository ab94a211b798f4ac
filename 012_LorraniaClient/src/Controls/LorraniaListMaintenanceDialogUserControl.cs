/*
 * Provides the base for maintenance screens that pair a main list with a detail area. It drives
 * either a LorraniaListView or a LorraniaDataGrid held as a plain object, picking the branch by
 * exact runtime type. An unset list or any other type gives 0, -1 or null, and selection calls
 * then do nothing. SetupControls picks the working item from EditData or the list's first row, and
 * SelectionChanged keeps WorkingData in step with the user's choice. Add, Edit and Delete run a
 * fixed sequence of overridable hooks: dialog, correction, save, list update, reselect. They set
 * IsProcessing around list changes so the selection handler ignores the selection events they
 * raise themselves.
 */
using System;
using Lorrania.BusinessObjects;
using Lorrania.Client.Security;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Resources;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows;

namespace Lorrania.Client.Controls
{
    /// <summary>
    /// Base class for Maintenance, where main list control is listed in the first column and controls are created in the second column.
    /// </summary>
    public class LorraniaListMaintenanceDialogUserControl : LorraniaMaintenanceBaseControl
    {
        #region Fields

        /// <summary>
        /// Passed with the permission code to Security.GetPermission in LoadSecurityPermissions, so
        /// both must be set before that runs.
        /// </summary>
        private string _maintenanceModuleCode = string.Empty;
        private string _maintenaceModulePermissionCode = string.Empty;
        /// <summary>
        /// Overwritten with a fresh lookup every time LoadSecurityPermissions runs.
        /// </summary>
        private SecurityGroupModulePermission _maintenancePermission;

        private bool _isNew;
        private bool _isEdit;

        /// <summary>
        /// When set, SetupControls selects this item instead of the list's first row.
        /// </summary>
        private BusinessEntityBase _editData;
        /// <summary>
        /// The item the buttons act on. It follows the list selection through
        /// MainListControl_SelectionChanged and is replaced after each successful add, edit or
        /// delete.
        /// </summary>
        private BusinessEntityBase _workingData;
        /// <summary>
        /// Typed as object so that either list control can be assigned. The helpers compare
        /// GetType() for equality, so an instance of a subclass of either control matches no branch
        /// and gets the default results.
        /// </summary>
        private object _mainListControl;
        private int _mainListControlDeletedItemIndex = -1;

        #endregion

        #region Constructors

        /// <summary>
        /// Takes the user context from UIManager; LoadSecurityPermissions reads the current user
        /// and division from it.
        /// </summary>
        public LorraniaListMaintenanceDialogUserControl() : base(UIManager.UIManager.CurrentUserContext)
        {
        }

        #endregion

        #region Public Properties

        public BusinessEntityBase EditData
        {
            get
            {
                return _editData;

            }
            set
            {
                if (_editData != value)
                {
                    _editData = value;
                }
            }
        }

        protected BusinessEntityBase WorkingData
        {
            get
            {
                return _workingData;
            }
            set
            {
                if (_workingData != value)
                {
                    _workingData = value;
                }
            }
        }

        protected object MainListControl
        {
            get
            {
                return _mainListControl;
            }
            set
            {
                if (_mainListControl != value)
                {
                    _mainListControl = value;
                }
            }
        }

        public string MaintenanceModuleCode
        {
            get
            {
                return _maintenanceModuleCode;
            }
            set
            {
                if (_maintenanceModuleCode != value)
                {
                    _maintenanceModuleCode = value;
                }
            }
        }

        public string MaintenanceModulePermissionCode
        {
            get
            {
                return _maintenaceModulePermissionCode;
            }
            set
            {
                if (_maintenaceModulePermissionCode != value)
                {
                    _maintenaceModulePermissionCode = value;
                }
            }
        }

        public SecurityGroupModulePermission MaintenancePermission
        {
            get
            {
                return _maintenancePermission;
            }
            set
            {
                if (_maintenancePermission != value)
                {
                    _maintenancePermission = value;
                }
            }
        }

        protected int MainListControlDeletedItemIndex
        {
            get
            {
                return _mainListControlDeletedItemIndex;
            }
            set
            {
                if (_mainListControlDeletedItemIndex != value)
                {
                    _mainListControlDeletedItemIndex = value;
                }
            }
        }

        #endregion

        #region Virtual Methods

        protected override void LoadSecurityPermissions()
        {
            // The permission is fetched before the base call, so MaintenancePermission is already
            // filled when the base load runs.
            _maintenancePermission = Security.Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, MaintenanceModuleCode, MaintenanceModulePermissionCode);

            base.LoadSecurityPermissions();
        }

        protected override void LoadControlsData()
        {
            // The base data loads first and the main list is filled afterwards.
            base.LoadControlsData();

            LoadMainListControlData();
        }

        protected virtual void LoadMainListControlData()
        {
            // The flag makes MainListControl_SelectionChanged return early, so selection events
            // raised while the list is rebuilt do not overwrite WorkingData.
            IsProcessing = true;
            SetupMainListControl();
            IsProcessing = false;
        }

        /// <summary>
        /// Empty hook that subclasses override to fill the list and assign MainListControl.
        /// </summary>
        protected virtual void SetupMainListControl()
        {
        }

        protected override void SetupControls()
        {
            IsProcessing = true;
            // If EditData is null and the list has 3 rows, firstItemIndex becomes 0 and the first
            // row is chosen. If the list is empty, the index stays -1, GetMainListControlItem
            // returns null, and WorkingData and the selection are cleared.
            if (EditData != null)
            {
                WorkingData = EditData;
            } else
            {
                int firstItemIndex = -1;
                if (GetMainListControlItemCount() > 0)
                {
                    firstItemIndex = 0;
                }
                WorkingData = GetMainListControlItem(firstItemIndex);
            }
            // This runs while IsProcessing is still true, so the resulting SelectionChanged does
            // not re-read WorkingData.
            SelectMainListControlItem(WorkingData);

            IsProcessing = false;

            // Status updates come after the flag is cleared and reflect the final WorkingData.
            SetControlsStatus();
            SetMainButtonsStatus();
        }


        /// <summary>
        /// Returns 0 when no list is assigned or its type is not one of the two handled controls.
        /// </summary>
        protected virtual int GetMainListControlItemCount()
        {
            int count = 0;
            if (_mainListControl != null)
            {
                Type type = _mainListControl.GetType();
                if (type == typeof(LorraniaListView))
                {
                    LorraniaListView listView = _mainListControl as LorraniaListView;
                    count = listView.Items.Count;
                }
                else if (type == typeof(LorraniaDataGrid))
                {
                    LorraniaDataGrid dataGrid = _mainListControl as LorraniaDataGrid;
                    count = dataGrid.Items.Count;
                }
            }

            return count;
        }

        /// <summary>
        /// Returns -1 when the item is not in the list, no list is set or the type is unhandled;
        /// Delete relies on that -1.
        /// </summary>
        protected virtual int GetMainListControlItemIndexOf(BusinessEntityBase selectedItem)
        {
            int itemIndex = -1;
            if (_mainListControl != null)
            {
                Type type = _mainListControl.GetType();
                if (type == typeof(LorraniaListView))
                {
                    LorraniaListView listView = _mainListControl as LorraniaListView;
                    itemIndex = listView.Items.IndexOf(selectedItem);
                }
                else if (type == typeof(LorraniaDataGrid))
                {
                    LorraniaDataGrid dataGrid = _mainListControl as LorraniaDataGrid;
                    itemIndex = dataGrid.Items.IndexOf(selectedItem);
                }
            }

            return itemIndex;
        }

        protected virtual BusinessEntityBase GetMainListControlItem(int index)
        {
            BusinessEntityBase item = null;
            // An index of -1 returns null straight away, which lets SetupControls pass the
            // empty-list case through. Rows that are not BusinessEntityBase also come back null
            // because of the as cast.
            if (_mainListControl != null
                && index != -1)
            {
                Type type = _mainListControl.GetType();
                if (type == typeof(LorraniaListView))
                {
                    LorraniaListView listView = _mainListControl as LorraniaListView;
                    item = listView.Items.GetItemAt(index) as BusinessEntityBase;
                }
                else if (type == typeof(LorraniaDataGrid))
                {
                    LorraniaDataGrid dataGrid = _mainListControl as LorraniaDataGrid;
                    item = dataGrid.Items.GetItemAt(index) as BusinessEntityBase;
                }
            }

            return item;
        }

        /// <summary>
        /// WPF selectors report -1 when nothing is selected, the same value returned when no list
        /// is set.
        /// </summary>
        protected virtual int GetMainListControlSelectedIndex()
        {
            int index = -1;
            if (_mainListControl != null)
            {
                Type type = _mainListControl.GetType();
                if (type == typeof(LorraniaListView))
                {
                    LorraniaListView listView = _mainListControl as LorraniaListView;
                    index = listView.SelectedIndex;
                }
                else if (type == typeof(LorraniaDataGrid))
                {
                    LorraniaDataGrid dataGrid = _mainListControl as LorraniaDataGrid;
                    index = dataGrid.SelectedIndex;
                }
            }

            return index;
        }

        /// <summary>
        /// Returns null when nothing is selected or the selected row is not a BusinessEntityBase.
        /// </summary>
        protected virtual BusinessEntityBase GetMainListControlSelectedItem()
        {
            BusinessEntityBase item = null;
            if (_mainListControl != null)
            {
                Type type = _mainListControl.GetType();
                if (type == typeof(LorraniaListView))
                {
                    LorraniaListView listView = _mainListControl as LorraniaListView;
                    item = listView.SelectedItem as BusinessEntityBase;
                }
                else if (type == typeof(LorraniaDataGrid))
                {
                    LorraniaDataGrid dataGrid = _mainListControl as LorraniaDataGrid;
                    item = dataGrid.SelectedItem as BusinessEntityBase;
                }
            }

            return item;
        }

        protected virtual void SelectMainListControlItem(int index)
        {
            if (_mainListControl != null)
            {
                Type type = _mainListControl.GetType();
                if (type == typeof(LorraniaListView))
                {
                    LorraniaListView listView = _mainListControl as LorraniaListView;
                    listView.SelectedIndex = index;
                }
                else if (type == typeof(LorraniaDataGrid))
                {
                    LorraniaDataGrid dataGrid = _mainListControl as LorraniaDataGrid;
                    dataGrid.SelectedIndex = index;
                }
            }
        }

        /// <summary>
        /// Passing null clears the selection; Delete does this when the list becomes empty.
        /// </summary>
        protected virtual void SelectMainListControlItem(BusinessEntityBase item)
        {
            if (_mainListControl != null)
            {
                Type type = _mainListControl.GetType();
                if (type == typeof(LorraniaListView))
                {
                    LorraniaListView listView = _mainListControl as LorraniaListView;
                    listView.SelectedItem = item;
                }
                else if (type == typeof(LorraniaDataGrid))
                {
                    LorraniaDataGrid dataGrid = _mainListControl as LorraniaDataGrid;
                    dataGrid.SelectedItem = item;
                }
            }
        }

        #endregion

        #region Main Events

        protected void MainListControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection changes made by code inside IsProcessing blocks are ignored here; only
            // user-driven changes update WorkingData.
            if (IsProcessing)
                return;

            WorkingData = GetMainListControlSelectedItem();

            SetMainButtonsStatus();
        }

        protected void MainListControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Acts on WorkingData, which the selection handler has already moved to the clicked
            // row.
            Edit();
        }

        #endregion

        #region Data Handling

        #region Edit

        /// <summary>
        /// Needs a current item. A null dialog result counts as cancel and returns false. A false
        /// SaveData aborts before the list is touched.
        /// </summary>
        protected virtual bool Edit()
        {
            if (WorkingData != null)
            {
                BusinessEntityBase editedItem = ShowEditDataDialog();
                if (editedItem != null)
                {
                    // Passed by ref so the correction and save hooks can swap in another instance;
                    // that instance is what goes into the list.
                    CorrectSaveData(ref editedItem);
                    if (!SaveData(ref editedItem))
                    {
                        return false;
                    }

                    IsProcessing = true;
                    // ReplaceData swaps the old row for the saved one, which then becomes the
                    // selection and WorkingData without triggering the selection handler.
                    ReplaceData(WorkingData, editedItem);
                    SelectMainListControlItem(editedItem);
                    WorkingData = editedItem;
                    IsProcessing = false;

                    SetMainButtonsStatus();

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns null by default, so Edit does nothing until a subclass shows a real dialog.
        /// </summary>
        protected virtual BusinessEntityBase ShowEditDataDialog()
        {
            BusinessEntityBase editedItem = null;

            return editedItem;
        }

        protected virtual void CorrectSaveData(ref BusinessEntityBase data)
        {
        }

        /// <summary>
        /// Reports success by default without persisting anything.
        /// </summary>
        protected virtual bool SaveData(ref BusinessEntityBase data)
        {
            return true;
        }

        protected virtual void ReplaceData(BusinessEntityBase oldData, BusinessEntityBase newData)
        {
        }

        #endregion

        #region Add

        protected void AddButton_Click(object sender, RoutedEventArgs e)
        {
            Add();
        }

        protected virtual bool Add()
        {
            // Same save sequence as Edit, but it needs no current item because the dialog supplies
            // a new one.
            BusinessEntityBase addedItem = ShowAddDataDialog();
            if (addedItem != null)
            {
                CorrectSaveData(ref addedItem);
                if (!SaveData(ref addedItem))
                {
                    return false;
                }

                IsProcessing = true;
                AddData(addedItem);
                SelectMainListControlItem(addedItem);
                WorkingData = addedItem;
                IsProcessing = false;

                SetMainButtonsStatus();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns null by default, so Add returns false.
        /// </summary>
        protected virtual BusinessEntityBase ShowAddDataDialog()
        {
            BusinessEntityBase addedItem = null;

            return addedItem;
        }

        protected virtual void AddData(BusinessEntityBase data)
        {
        }

        #endregion

        #region Delete

        protected void EditButton_Click(object sender, RoutedEventArgs e)
        {
            Edit();
        }

        protected void DeleteButton_Click(object sender, RoutedEventArgs e)
        {
            Delete();
        }

        protected virtual bool Delete()
        {
            // The conditions short-circuit left to right: no prompt without a current item, and
            // validation runs only after the user confirms.
            if (WorkingData != null
            && ConfirmDeleteData() && ValidateDeleteData())
            {
                // The position is read before deletion, because the item is gone from the list
                // afterwards.
                int indexAfterDelete = GetMainListControlItemIndexOf(WorkingData);
                // A false result aborts with the list unchanged.
                if (!DeleteData())
                {
                    return false;
                }

                IsProcessing = true;
                RemoveData(WorkingData);
                // With rows [A,B,C], deleting B (index 1) moves the index to 0 and selects A.
                // Deleting A (index 0) keeps 0 and selects B, now first. Deleting C (index 2)
                // selects B at 1. Deleting the only row gives -1, so the selection and WorkingData
                // become null.
                if (GetMainListControlItemCount() > 0)
                {
                    if (indexAfterDelete > 0)
                    {
                        indexAfterDelete -= 1;
                    }
                }
                else
                {
                    indexAfterDelete = -1;
                }
                BusinessEntityBase itemAfterDelete = null;
                if (indexAfterDelete >= 0)
                {
                    itemAfterDelete = GetMainListControlItem(indexAfterDelete);
                }
                SelectMainListControlItem(itemAfterDelete);
                WorkingData = itemAfterDelete;
                IsProcessing = false;

                SetMainButtonsStatus();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Asks the user with a localized message and returns true only when they confirm.
        /// </summary>
        protected virtual bool ConfirmDeleteData()
        {
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage"));
        }

        protected virtual bool ValidateDeleteData()
        {
            return true;
        }

        /// <summary>
        /// Reports success by default without deleting anything.
        /// </summary>
        protected virtual bool DeleteData()
        {
            return true;
        }

        /// <summary>
        /// Must actually remove the row, since Delete counts and indexes the list right after this
        /// call.
        /// </summary>
        protected virtual void RemoveData(BusinessEntityBase data)
        {
        }

        #endregion

        #endregion
    }
}
