/*
 * Base for maintenance screens that show business entities in a LorraniaListView or a
 * LorraniaDataGrid, and let the user add, edit and delete them through dialogs. Every list access
 * goes through the GetMainListControl and SelectMainListControlItem helpers, which branch on the
 * exact runtime type of MainListControl, so derived screens only assign the control and override
 * the virtual hooks. WorkingData holds the entity the commands act on. It follows the user's
 * selection and is also set directly after each add, edit or delete. IsProcessing is raised around
 * selection changes made by the code so the SelectionChanged handler does not overwrite
 * WorkingData mid-update. Add and edit run a dialog, then CorrectSaveData, then SaveData, then an
 * End step. Delete runs a confirmation, then validation, then DeleteData, then EndDelete. Each End
 * step updates the shown list, the selection and the button states.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Services.Cache;
using Lorrania.Client.Security;
using Lorrania.Client.Report;
using Lorrania.Resources;

namespace Lorrania.Client.Controls
{
    public class LorraniaListMaintenanceWindowUserControl : LorraniaMaintenanceBaseControl
    {
        #region Private Variables

        /// <summary>
        /// Index of the selected tab, with -1 meaning none; the setter only stores the value.
        /// </summary>
        private int _tabSelected = -1;

        private bool _isNew = false;
        private bool _isEdit = false;

        /// <summary>
        /// Entity the caller wants preselected; when it is not null, SetupControls uses it in place
        /// of the first list row.
        /// </summary>
        private BusinessEntityBase _editData = null;
        /// <summary>
        /// Entity that Edit and Delete act on; EndEdit, EndAdd and EndDelete reassign it after the
        /// list changes.
        /// </summary>
        private BusinessEntityBase _workingData = null;

        /// <summary>
        /// Expected to be a LorraniaListView or a LorraniaDataGrid. Any other type, including a
        /// subclass of either, makes the list helpers return their defaults (0, -1 or null) and
        /// ignore selection requests.
        /// </summary>
        private object _mainListControl = null;

        /// <summary>
        /// Both codes are passed to Security.GetPermission in LoadSecurityPermissions, so they must
        /// be set before that call runs.
        /// </summary>
        private string _maintenanceModuleCode = string.Empty;
        private string _maintenaceModulePermissionCode = string.Empty;

        /// <summary>
        /// Permission resolved for the current user and division. Edit treats null as allowed and
        /// blocks only when ModifyPrivilege is false.
        /// </summary>
        private SecurityGroupModulePermission _maintenancePermission = null;

        private int _mainListControlDeletedItemIndex = -1;

        #endregion

        #region Constructor

        /// <summary>
        /// Binds the screen to the user context that is current when it is constructed.
        /// </summary>
        public LorraniaListMaintenanceWindowUserControl() : base(UIManager.UIManager.CurrentUserContext)
        {
        }

        #endregion

        #region Properties

        public int TabSelected
        {
            get { return _tabSelected; }
            set
            {
                if (!_tabSelected.Equals(value))
                {
                    this._tabSelected = value;                    
                }
            }
        }

        public BusinessEntityBase EditData
        {
            get { return _editData; }
            set
            {
                if (!object.ReferenceEquals(_editData, value))
                {
                    _editData = value;
                }
            }
        }

        protected BusinessEntityBase WorkingData
        {
            get { return _workingData; }
            set
            {
                if (!object.ReferenceEquals(_workingData, value))
                {
                    _workingData = value;
                }
            }
        }

        protected object MainListControl
        {
            get { return this._mainListControl; }
            set
            {
                if (!object.ReferenceEquals(_mainListControl, value))
                {
                    this._mainListControl = value;
                }
            }
        }

        public string MaintenanceModuleCode
        {
            get { return _maintenanceModuleCode; }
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
            get { return _maintenaceModulePermissionCode; }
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
            get { return _maintenancePermission; }
            set
            {
                if (!object.ReferenceEquals(_maintenancePermission, value))
                {
                    _maintenancePermission = value;
                }
            }
        }

        protected int MainListControlDeletedItemIndex
        {
            get { return _mainListControlDeletedItemIndex; }
            set
            {
                if (!_mainListControlDeletedItemIndex.Equals(value))
                {
                    _mainListControlDeletedItemIndex = value;
                }
            }
        }

        #endregion

        #region Initialize / Loads

        /// <summary>
        /// Reloads the latest cached table list before base initialization, so the base
        /// initialization runs against refreshed cache data.
        /// </summary>
        public override void Initialize()
        {
            //force all cached data to be refreshed
            CachedData.LoadLatestCachedTableList();

            base.Initialize();
        }

        /// <summary>
        /// Resolves the permission from the current user, the current division and the two module
        /// codes before the base permissions load.
        /// </summary>
        protected override void LoadSecurityPermissions()
        {
            //Populate Permissions
            this._maintenancePermission = Security.Security.GetPermission(
                this.UserContext.CurrentUser, this.UserContext.CurrentDivision,
                this.MaintenanceModuleCode, this.MaintenanceModulePermissionCode);

            base.LoadSecurityPermissions();
        }

        protected override void LoadControlsData()
        {
            base.LoadControlsData();

            this.LoadMainListControlData();
        }

        /// <summary>
        /// IsProcessing is raised while the derived SetupMainListControl fills the list, so
        /// selection changes fired during the fill are ignored by MainListControl_SelectionChanged.
        /// </summary>
        protected virtual void LoadMainListControlData()
        {
            this.IsProcessing = true;

            this.SetupMainListControl();

            this.IsProcessing = false;
        }

        protected virtual void SetupMainListControl()
        {            
        }

        /// <summary>
        /// Picks the entity to show first: EditData when it is supplied, otherwise the first row.
        /// With three rows and no EditData, index 0 gives the first row. With an empty list the
        /// index stays -1, GetMainListControlItem returns null, and nothing is selected.
        /// </summary>
        protected override void SetupControls()
        {
            this.IsProcessing = true;

            //Select EditData or first shown item in the list
            if (EditData != null)
            {
                this.WorkingData = this.EditData;
            }
            else
            {
                int selectedIndex = -1;
                if (this.GetMainListControlItemCount() > 0)
                    selectedIndex = 0;

                this.WorkingData = this.GetMainListControlItem(selectedIndex);
            }

            #region Select Dialog Result item

            //Select Dialog Result item
            this.SelectMainListControlItem(this.WorkingData);                   

            #endregion

            // IsProcessing is lowered only after the selection is applied and before the status
            // updates, so the buttons reflect the final WorkingData.
            this.IsProcessing = false;

            this.SetControlsStatus();
            this.SetMainButtonsStatus();
        }

        #endregion
       
        #region Main List Control Methods

        /// <summary>
        /// Counts the Items of whichever supported control is assigned; returns 0 when no control
        /// is set or its type is neither supported class.
        /// </summary>
        protected virtual int GetMainListControlItemCount()
        {
            int itemCount = 0;

            if (this._mainListControl != null)
            {
                Type dataType = this._mainListControl.GetType();

                if (dataType == typeof(LorraniaListView))
                {
                   LorraniaListView listView = this._mainListControl as LorraniaListView;
                    itemCount = listView.Items.Count;
                }
                else if (dataType == typeof(LorraniaDataGrid))
                {
                    LorraniaDataGrid dataGrid = this._mainListControl as LorraniaDataGrid;
                    itemCount = dataGrid.Items.Count;
                }
            }
            return itemCount;
        }

        /// <summary>
        /// Position of the entity in the control's Items, or -1 when the entity is absent or no
        /// supported control is set. Delete calls this before DeleteData, so the position is
        /// captured while the entity is still listed.
        /// </summary>
        protected virtual int GetMainListControlItemIndexOf(BusinessEntityBase selectedItem)
        {
            int itemIndex = -1;
            if (this._mainListControl != null)
            {
                Type dataType = this._mainListControl.GetType();
                if (dataType == typeof(LorraniaListView))
                {
                    LorraniaListView listView = this._mainListControl as LorraniaListView;
                    itemIndex = listView.Items.IndexOf(selectedItem);
                }
                else if (dataType == typeof(LorraniaDataGrid))
                {
                    LorraniaDataGrid dataGrid = this._mainListControl as LorraniaDataGrid;
                    itemIndex = dataGrid.Items.IndexOf(selectedItem);
                }
            }
            return itemIndex;
        }

        /// <summary>
        /// Only -1 is guarded and yields null; any other index goes straight to Items.GetItemAt, so
        /// callers must pass an index below the current count. A row that is not a
        /// BusinessEntityBase comes back as null through the as cast.
        /// </summary>
        protected virtual BusinessEntityBase GetMainListControlItem(int index)
        {
            BusinessEntityBase  item = null;
            if (this._mainListControl != null && index != -1)
            { 
                Type dataType = this._mainListControl.GetType();
                if (dataType == typeof(LorraniaListView))
                {
                    LorraniaListView listView = this._mainListControl as LorraniaListView;
                    item = listView.Items.GetItemAt(index) as BusinessEntityBase;
                }
                else if (dataType == typeof(LorraniaDataGrid))
                {
                    LorraniaDataGrid dataGrid = this._mainListControl as LorraniaDataGrid;
                    item = dataGrid.Items.GetItemAt(index) as BusinessEntityBase;
                }
            }

            return item;
        }

        /// <summary>
        /// Returns the control's SelectedIndex, or -1 when no supported control is set.
        /// </summary>
        protected virtual int GetMainListControlSelectedIndex()
        {
            int selectedIndex = -1;
            if (this._mainListControl != null)
            {
                Type dataType = this._mainListControl.GetType();
                if (dataType == typeof(LorraniaListView))
                {
                    LorraniaListView listView = this._mainListControl as LorraniaListView;
                    selectedIndex = listView.SelectedIndex;
                }
                else if (dataType == typeof(LorraniaDataGrid))
                {
                    LorraniaDataGrid dataGrid = this._mainListControl as LorraniaDataGrid;
                    selectedIndex = dataGrid.SelectedIndex;
                }
            }
            return selectedIndex;
        }

        /// <summary>
        /// The selected row cast to BusinessEntityBase. It is null when nothing is selected, no
        /// supported control is set, or the row is of another type.
        /// </summary>
        protected virtual BusinessEntityBase GetMainListControlSelectedItem()
        {
            BusinessEntityBase item = null;
            if (this._mainListControl != null)
            {
                Type dataType = this._mainListControl.GetType();
                if (dataType == typeof(LorraniaListView))
                {
                    LorraniaListView listView = this._mainListControl as LorraniaListView;
                    item = listView.SelectedItem as BusinessEntityBase;
                }
                else if (dataType == typeof(LorraniaDataGrid))
                {
                    LorraniaDataGrid dataGrid = this._mainListControl as LorraniaDataGrid;
                    item = dataGrid.SelectedItem as BusinessEntityBase;
                }
            }

            return item;
        }

        protected virtual void SelectMainListControlItem(int index)
        {
            if (this._mainListControl != null)
            {
                Type dataType = this._mainListControl.GetType();
                if (dataType == typeof(LorraniaListView))
                {
                    LorraniaListView listView = this._mainListControl as LorraniaListView;
                    listView.SelectedIndex = index;
                }
                else if (dataType == typeof(LorraniaDataGrid))
                {
                    LorraniaDataGrid dataGrid = this._mainListControl as LorraniaDataGrid;
                    dataGrid.SelectedIndex = index;
                }
            }
        }

        /// <summary>
        /// Selects by entity instead of position. Passing null clears the selection, which the else
        /// branch of EndEdit relies on, and EndDelete when no row is left to select.
        /// </summary>
        protected virtual void SelectMainListControlItem(BusinessEntityBase item)
        {
            if (this._mainListControl != null)
            {
                Type dataType = this._mainListControl.GetType();
                if (dataType == typeof(LorraniaListView))
                {
                    LorraniaListView listView = this._mainListControl as LorraniaListView;
                    listView.SelectedItem = item;
                }
                else if (dataType == typeof(LorraniaDataGrid))
                {
                    LorraniaDataGrid dataGrid = this._mainListControl as LorraniaDataGrid;
                    dataGrid.SelectedItem = item;
                }
            }
        }

        /// <summary>
        /// Ignored while IsProcessing is true, so selection changes made by the code itself do not
        /// overwrite WorkingData. Otherwise WorkingData follows the user's selection and the main
        /// buttons are refreshed.
        /// </summary>
        protected void MainListControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsProcessing)
                return;

            WorkingData = this.GetMainListControlSelectedItem();
            this.SetMainButtonsStatus();
        }

        /// <summary>
        /// Double-clicking a row runs the same Edit path as the Edit button, including its
        /// permission check.
        /// </summary>
        protected void MainListControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            this.Edit();
        }

        #endregion

        #region Edit

        /// <summary>
        /// Returns true only when the dialog returned an entity, SaveData succeeded and EndEdit
        /// updated the list. A null permission lets the edit through; only an explicit
        /// ModifyPrivilege of false blocks it. With no WorkingData, or a dialog that returns null,
        /// nothing is saved.
        /// </summary>
        protected virtual bool Edit()
        {
            if (MaintenancePermission != null && MaintenancePermission.ModifyPrivilege == false)
                return false;

            if (WorkingData != null)
            {
                BusinessEntityBase returnData = this.ShowEditDataDialog();
                if (returnData != null)
                {
                    // CorrectSaveData and SaveData take the entity by ref, so an override may swap
                    // in a different instance and the later steps use the replacement.
                    this.CorrectSaveData(ref returnData);

                    // A failed save returns before EndEdit, leaving the list and WorkingData as
                    // they were.
                    if (!this.SaveData(ref returnData))
                        return false;

                    this.EndEdit(returnData);

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The default returns null, so Edit does nothing until a derived screen shows a dialog and
        /// returns the edited entity.
        /// </summary>
        protected virtual BusinessEntityBase ShowEditDataDialog()
        {
            BusinessEntityBase returnData = null;
            return returnData;
        }

        protected virtual void CorrectSaveData(ref BusinessEntityBase data)
        {            
        }

        /// <summary>
        /// After Data is saved to database and perform other additional processing
        /// Replace data, reselect data and other additional processing
        /// </summary>
        protected virtual void EndEdit(BusinessEntityBase returnData)
        {
            // IsProcessing keeps the SelectionChanged handler from reassigning WorkingData while
            // the row is replaced or removed; WorkingData is then set directly below.
            this.IsProcessing = true;

            //Refresh only if the edited data still fall withint the condition of the shown list
            if (this.IsSatifySearchCondition(returnData))
            {
                //Replace with new shown data
                ReplaceData(WorkingData, returnData); //re-Shown Data

                //Reselect data
                this.SelectMainListControlItem(returnData);
                // WorkingData moves to the returned entity because the old instance was replaced
                // in the list.
                this.WorkingData = returnData;
            }
            else
            {
                //remove data
                this.RemoveData(WorkingData);

                //Reselect data
                this.SelectMainListControlItem(null);
                // The edited entity no longer matches the list's condition, so it is removed and
                // nothing stays selected.
                this.WorkingData = null;
            }

            this.IsProcessing = false;
            this.SetMainButtonsStatus();
        }

        /// <summary>
        /// Save Data to database
        /// </summary>
        protected virtual bool SaveData(ref BusinessEntityBase data)
        {
            // The default reports success without storing anything. Overrides return false to stop
            // the add or edit flow before the list changes.
            return true;
        }

        /// <summary>
        /// Check which data satisfy the current data list condition
        /// </summary>
        protected virtual bool IsSatifySearchCondition(BusinessEntityBase newData)
        {
            // The default of true keeps every saved entity in the shown list. Overrides decide
            // whether EndEdit replaces or removes the entity and whether EndAdd inserts it.
            return true;
        }

        /// <summary>
        /// Hook that swaps oldData for newData in the shown list; the default does nothing.
        /// </summary>
        protected virtual void ReplaceData(BusinessEntityBase oldData, BusinessEntityBase newData)
        {
        }

        /// <summary>
        /// Remove data from shown list
        /// </summary>
        protected virtual void RemoveData(BusinessEntityBase oldData) 
        {            
        }

        #endregion

        #region Add

        protected void AddButton_Click(object sender, RoutedEventArgs e)
        {
            Add();
        }

        /// <summary>
        /// Follows the same dialog, correct, save and end sequence as Edit, but does not need
        /// WorkingData. Returns false when the dialog returns null or the save fails.
        /// </summary>
        protected virtual bool Add()
        {

            BusinessEntityBase returnData = this.ShowAddDataDialog();
            if (returnData != null)
            {
                this.CorrectSaveData(ref returnData);

                if (!this.SaveData(ref returnData))
                    return false;

                this.EndAdd(returnData);

                return true;
            }

            return false;
        }

        protected virtual BusinessEntityBase ShowAddDataDialog()
        {
            BusinessEntityBase returnData = null;

            return returnData;
        }

        /// <summary>
        /// When the new entity falls outside the list's condition, the list and WorkingData are
        /// left unchanged; the buttons are refreshed in both cases.
        /// </summary>
        protected virtual void EndAdd(BusinessEntityBase returnData)
        {
            //Refresh only if the edited data still fall withint the condition of the shown list
            if (IsSatifySearchCondition(returnData))
            {
                // Raised only around AddData and the reselection, so the selection change caused
                // by inserting the row does not overwrite WorkingData.
                this.IsProcessing = true;

                //Add new shown data                
                this.AddData(returnData);

                //Reselect data
                this.SelectMainListControlItem(returnData);
                this.WorkingData = returnData;

                this.IsProcessing = false;
            }

            this.SetMainButtonsStatus();
        }

        /// <summary>
        /// Add Data
        /// </summary>
        protected virtual void AddData(BusinessEntityBase data)
        {            
        }

        #endregion

        #region Delete
        
        protected void EditButton_Click(object sender, RoutedEventArgs e)
        {
            this.Edit();
        }

        protected void DeleteButton_Click(object sender, RoutedEventArgs e)
        {
            this.Delete();
        }

        /// <summary>
        /// Runs only when WorkingData is set, the user confirms and ValidateDeleteData passes.
        /// Returns false when any step declines or DeleteData fails, and leaves the list untouched
        /// in those cases.
        /// </summary>
        protected virtual bool Delete()
        {
            if (WorkingData != null)
            {
                if (this.ConfirmDeleteData())
                {
                    //Validate Delete
                    if (this.ValidateDeleteData())
                    {
                        //Get Deleted Item's Index
                        int deletedItemIndex = this.GetMainListControlItemIndexOf(WorkingData);

                        //Delete Item
                        if (!this.DeleteData())
                            return false;

                        // deletedItemIndex is -1 if WorkingData was not found in the list, and
                        // EndDelete then selects nothing.
                        this.EndDelete(deletedItemIndex);

                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Removes WorkingData from the shown list, then selects a neighbouring row. The count is
        /// read after RemoveData, so it reflects the list without the deleted row once an override
        /// removes it.
        /// </summary>
        protected virtual void EndDelete(int index)
        {
            this.IsProcessing = true;

            //Remove Shown 
            this.RemoveData(WorkingData);

            BusinessEntityBase selectedData = null;
            // Position 0 stays 0, which is now the row that followed the deleted one; any later
            // position moves back by one. Deleting row 3 of 5 selects row 2. Deleting row 0 of 5
            // selects the former row 1. Deleting the only row leaves index -1 and selects nothing.
            if (this.GetMainListControlItemCount() > 0)
            {
                //select next if available
                if (index > 0)
                    index -= 1;
            }
            else
            {
                index = -1;
            }

            //Select New Item
            if (index >= 0)
                selectedData = this.GetMainListControlItem(index);

            //Select next item
            this.SelectMainListControlItem(selectedData);
            // WorkingData is set directly because SelectionChanged is suppressed while
            // IsProcessing is true.
            this.WorkingData = selectedData;

            this.IsProcessing = false;
            this.SetMainButtonsStatus();
        }

        /// <summary>
        /// Ask user for delete confirm
        /// </summary>
        protected virtual bool ConfirmDeleteData()
        {
            // Shows the localized DeleteConfirmationDialogMessage text from the Common section and
            // returns the user's answer.
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage"));           
        }

        /// <summary>
        /// Validate Delete Action
        /// </summary>
        protected virtual bool ValidateDeleteData()
        {
            // The default allows every delete; an override returning false stops Delete before
            // anything is removed.
            return true;
        }

        /// <summary>
        /// Delete selected data
        /// </summary>
        protected virtual bool DeleteData()
        {
            // The default reports success without deleting anything; returning false stops Delete
            // before EndDelete runs.
            return true;
        }

        #endregion
    }
}
