/*
 * Provides a WPF maintenance screen for failure type records: it lists them from a client cache
 * and lets the user create, edit, save and delete one record at a time through a manager service.
 * It fills in hooks of the maintenance base class, which calls them; the screen shares its state
 * through the base members WorkingData, IsNew, IsEdit, IsProcessing and MaintenancePermission.
 * Save and delete go through the manager, and the cache is then reloaded so the list shows the
 * change. Permission flags decide which fields and buttons are enabled, and a missing access
 * privilege closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Client.UIManager;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Cache;
using Lorrania.Client.Setup;
using Lorrania.Resources;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for FailureTypeMaintenance.xaml
    /// </summary>
    public partial class FailureTypeMaintenance : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Set in Initialize and null until then; each data method checks it, so data calls made
        /// before Initialize do nothing.
        /// </summary>
        private IFailureTypeManager _failureTypeManager = null;

        #region Properties
        /// <summary>
        /// Typed view over the base WorkingData: the getter's "as" cast returns null when no record
        /// is loaded or the data is another type, and SaveData and DeleteData test for that.
        /// </summary>
        private FailureType FailureType
        {
            get
            {
                return WorkingData as FailureType;
            }
            set
            {
                WorkingData = value;
            }
        }
        #endregion

        #region Init
        public FailureTypeMaintenance()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The manager, module codes and main list control are assigned before base.Initialize, so
        /// they are already in place when the base setup runs.
        /// </summary>
        public override void Initialize()
        {
            _failureTypeManager = ManagerFactory.GetInstance().GetManager<IFailureTypeManager>();
            
            // The permission code starts with the module code and adds three digits.
            MaintenanceModuleCode = "031";
            MaintenanceModulePermissionCode = "031001";

            MainListControl = failureTypeListListView;

            // Initialize
            base.Initialize();
        }
        #endregion

        #region Loading Data
        /// <summary>
        /// Fills the list from the cached failure type list rather than querying the manager, and
        /// does nothing when the manager or list control is missing.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            if (_failureTypeManager != null && MainListControl != null)
            {
                IsProcessing = true;

                // Reads CachedData.FailureTypeList, which EndSaveData and EndDeleteData reload, so
                // this list shows changes only after that reload.
                GenericUtil<FailureType>.LoadListViewCachedData(CachedData.FailureTypeList, MainListControl as LorraniaListView);

                IsProcessing = false;
                base.LoadMainListControlData();
            }               
        }
        #endregion

        #region Setup Controls
        /// <summary>
        /// Builds a two-column grid, Code at index 0 and Description at index 1, with each column
        /// bound by property name and its header text taken from the language resources.
        /// </summary>
        protected override void SetupMainListControl()
        {            
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            GridViewColumn column = null;

            column = Setup.AddListViewTextColumn(ColumnMode.Normal,
                        LorraniaGUILanguage.GetGUIText("Common", "Code"),
                        TextAlignment.Center,
                        "Code",
                        TextAlignment.Left,
                        null,
                        Double.NaN);
            gridView.Columns.Insert(0, column);

            column = Setup.AddListViewTextColumn(ColumnMode.Normal,
                            LorraniaGUILanguage.GetGUIText("Common", "Description"),
                            TextAlignment.Center,
                            "Description",
                            TextAlignment.Left,
                            null,
                            Double.NaN);
            gridView.Columns.Insert(1, column);

            // Sorting
            failureTypeListListView.Sort("Code", ListSortDirection.Ascending);

            failureTypeListListView.View = gridView;
        }

        /// <summary>
        /// A new empty FailureType becomes the working data, and the text boxes bind to its Code,
        /// Description and Notes properties.
        /// </summary>
        protected override void CreateData()
        {
            FailureType = new FailureType();
        }

        protected override void SetBinding()
        {
            // Code and Description bind through the inner TextBox of their controls, while
            // notesTextBox is bound directly.
            codeTextBox.TextBox.SetBinding(TextBox.TextProperty, "Code");            
            descriptionTextBox.TextBox.SetBinding(TextBox.TextProperty, "Description");
            notesTextBox.SetBinding(TextBox.TextProperty, "Notes");
        }

        /// <summary>
        /// The privileges are nullable, and null counts the same as false: without access the
        /// window closes and no field states are set. A new record's fields follow AddPrivilege,
        /// and an existing record's fields follow ModifyPrivilege.
        /// </summary>
        protected override void SetControlsStatus()
        {
            if (MaintenancePermission.AccessPrivilege == false || 
                MaintenancePermission.AccessPrivilege == null)
            {
                CloseWindow();
                return;
            }

            if (IsNew)
            {
                codeTextBox.IsEnabled = (MaintenancePermission.AddPrivilege == true) ? true : false;
                descriptionTextBox.IsEnabled = (MaintenancePermission.AddPrivilege == true) ? true : false;
                notesTextBox.IsEnabled = (MaintenancePermission.AddPrivilege == true) ? true : false;
            }
            else
            {
                codeTextBox.IsEnabled = (MaintenancePermission.ModifyPrivilege == true) ? true : false;
                descriptionTextBox.IsEnabled = (MaintenancePermission.ModifyPrivilege == true) ? true : false;
                notesTextBox.IsEnabled = (MaintenancePermission.ModifyPrivilege == true) ? true : false;
            }
        }

        /// <summary>
        /// Save and Reset stay disabled until IsEdit is set. For example, on an existing record
        /// with ModifyPrivilege true, Save is disabled until the user edits something and then
        /// enabled. New and Delete are always disabled while a new record is open.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (IsNew)
            {
                newButton.IsEnabled = false;

                if (!IsEdit)
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else
                {
                    saveButton.IsEnabled = (MaintenancePermission.AddPrivilege == true) ? true : false;
                    resetButton.IsEnabled = (MaintenancePermission.AddPrivilege == true) ? true : false;
                }

                deleteButton.IsEnabled = false;
            }
            else
            {
                newButton.IsEnabled = (MaintenancePermission.AddPrivilege == true) ? true : false;

                if (!IsEdit)
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else
                {
                    saveButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true) ? true : false;
                    resetButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true) ? true : false;
                }

                deleteButton.IsEnabled = (MaintenancePermission.DeletePrivilege == true) ? true : false;
            }
        }

        /// <summary>
        /// Focus goes to the code field before the base setup runs.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            codeTextBox.Focus();

            base.SetupControlsForCreateNew();
        }
        #endregion

        #region Data Changes
        /// <summary>
        /// Checks Code first and then Description, and stops at the first blank one, showing a
        /// warning and focusing that field. Whitespace such as "  " trims to empty and fails the
        /// check. Notes is not checked.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            string warningDialogTitle = LorraniaGUILanguage.GetGUIText("Common", "WarningDialogTitle");

            if (codeTextBox.Text.Trim() == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "CodeBlankValidationDialogMessage"));
                codeTextBox.Focus();

                return false;
            }            

            if (descriptionTextBox.Text.Trim() == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DescriptionBlankValidationDialogMessage"));
                descriptionTextBox.Focus();

                return false;
            }

            return true;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Reloads the record by its Id from the manager instead of using the instance passed in.
        /// It returns null when existData is not a FailureType or when the manager is missing.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase data = null;

            FailureType trueData = existData as FailureType;
            if (trueData != null && _failureTypeManager != null)
            {
                data = _failureTypeManager.FindById(trueData.Id);
            }

            return data;
        }      
        #endregion

        #region Extras
        protected override void SetupControlsForOpenExist()
        {
            codeTextBox.Focus();

            base.SetupControlsForOpenExist();
        }
        #endregion

        #region Save Data
        /// <summary>
        /// On success IsEdit is cleared, so the button status sees no pending changes. On an
        /// exception the message includes the exception text, IsProcessing is reset, and false is
        /// returned with IsEdit left as it was.
        /// </summary>
        protected override bool SaveData()
        {
            if (FailureType != null && _failureTypeManager != null)
            {
                IsProcessing = true;

                try
                {
                    _failureTypeManager.Save(FailureType);
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Reloads the cached list so the next list load includes the saved record.
        /// </summary>
        protected override void EndSaveData()
        {
            CachedData.LoadFailureTypeList();

            base.EndSaveData();
        }
        #endregion        

        #region Delete Data
        /// <summary>
        /// Follows the same pattern as SaveData: IsEdit is cleared only after Delete succeeds, and
        /// a failure shows an error message and returns false.
        /// </summary>
        protected override bool DeleteData()
        {
            if (FailureType != null && _failureTypeManager != null)
            {
                IsProcessing = true;

                try
                {
                    _failureTypeManager.Delete(FailureType);
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Reloads the cached list so the deleted record drops out of the next list load.
        /// </summary>
        protected override void EndDeleteData()
        {
            CachedData.LoadFailureTypeList();

            base.EndDeleteData();
        }
        #endregion

        #region Fast Keys
        private void descriptionTextBox_LookUp(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
        }
        #endregion
    }
}
