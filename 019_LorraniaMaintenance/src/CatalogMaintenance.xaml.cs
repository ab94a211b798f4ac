/*
 * Maintains catalog records in a WPF screen built on a shared maintenance base class, by filling
 * in that class's protected hooks. Initialize gets the catalog manager and sets the module code,
 * permission code and main list before handing over to the base class. The record being edited
 * lives in the base class's WorkingData and is read through the Catalog property. Text, combo and
 * checkbox fields are bound to it by property name, but the four date pickers are copied out in
 * SetBinding and copied back in CorrectSaveData. Cached catalog and catalog type lists feed the
 * list and combo box, and the catalog cache is reloaded after every save or delete.
 */
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Client.UIManager;
using Lorrania.Client.Setup;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using System;
using System.Windows;
using System.Windows.Controls;

using ListViewSetup = Lorrania.Client.Setup.Setup;

namespace Lorrania.Maintenance {
	public partial class CatalogMaintenance : LorraniaMaintenanceWindowUserControl {
		#region Variables
		/// <summary>
		/// Assigned in Initialize. The load, GetData, save and delete paths all check it for null,
		/// so before Initialize they load nothing, return null, or return true without calling the
		/// manager.
		/// </summary>
		private ICatalogManager _catalogManager;
        #endregion

        #region Properties
        /// <summary>
        /// Typed view over WorkingData. The 'as' cast gives null when WorkingData is empty or holds
        /// another type, which is why SaveData and DeleteData check it before use.
        /// </summary>
        private Catalog Catalog {
            get {return WorkingData as Catalog;}
            set { WorkingData = value; }
        }
        #endregion

        #region Constructor
        public CatalogMaintenance()
        {
            InitializeComponent();
        }
        #endregion

        #region Initialize
        public override void Initialize() {
            // The manager and the three settings below are assigned before base.Initialize, so
            // they are already in place when the base class runs.
            _catalogManager = ManagerFactory.GetInstance().GetManager<ICatalogManager>();

            //Setup maintenance module code
            MaintenanceModuleCode = "003";

            //Setup maintenance module's permission code
            MaintenanceModulePermissionCode = "003001";

            //Setup main list control
            MainListControl = catalogListListView;

            base.Initialize();
        }
        #endregion

        #region LoadControlsData
        protected override void LoadControlsData() {
            // The catalog type combo is filled before base.LoadControlsData runs.
            LoadCatalogTypeComboBoxData();

            base.LoadControlsData();
        }

        /// <summary>
        /// Fills the catalog type combo from the cached list. The Description sort is applied
        /// through the items view, and the same path is the display member, so entries appear and
        /// are ordered by description.
        /// </summary>
        private void LoadCatalogTypeComboBoxData() {
            IsProcessing = true;
            // Takes an array of combo boxes so one cached list can fill several controls. Only one
            // is passed here.
            GenericUtil<CatalogType>.LoadComboBoxCachedData(CachedData.CatalogTypeList, new ComboBox[] {catalogTypeComboBox.ComboBox});
            catalogTypeComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            catalogTypeComboBox.DisplayMemberPath = "Description";
            IsProcessing = false;
        }
        #endregion

        #region LoadMainListControlData
        protected override void LoadMainListControlData() {
    		// When the manager or the main list is missing, nothing is loaded and
    		// base.LoadMainListControlData is skipped as well.
    		if (_catalogManager != null && MainListControl != null) {
                IsProcessing = true;

                // The list view shows the cached catalog list. It does not query the manager.
                GenericUtil<Catalog>.LoadListViewCachedData(CachedData.CatalogList, MainListControl as LorraniaListView);

                IsProcessing = false;
                base.LoadMainListControlData();
            }
        }
        #endregion

        #region SetupMainListControl
        /// <summary>
        /// Builds a new GridView with two columns, Name as text and Viewable as a boolean. Headers
        /// come from the GUI language resources and users may reorder the columns.
        /// </summary>
        protected override void SetupMainListControl() {
            // Create GridView column definitions for the ListView control and bind them to the Catalog properties
            GridView gridView = new GridView();
            {
                gridView.AllowsColumnReorder = true;

                gridView.Columns.Clear();

                // Name
                GridViewColumn gridViewColumn = ListViewSetup.AddListViewTextColumn(ColumnMode.Auto, LorraniaGUILanguage.GetGUIText("Common", "Name"), TextAlignment.Center, "Name", TextAlignment.Left, null, Double.NaN);
                // Inserting at index 0 and then at index 1 leaves the columns ordered Name,
                // Viewable.
                gridView.Columns.Insert(0, gridViewColumn);

                // Viewable
                gridViewColumn = ListViewSetup.AddListViewBooleanColumn(ColumnMode.Auto, LorraniaGUILanguage.GetGUIText("CatalogMaintenance", "Viewable"), TextAlignment.Center, "Viewable", null, null, Double.NaN);
                gridView.Columns.Insert(1, gridViewColumn);

                catalogListListView.View = gridView;
            }
        }
        #endregion

        #region CreateData
        protected override void CreateData() {
        	// A new record starts with Viewable set to true. All other fields keep the Catalog
        	// type's own defaults.
        	Catalog = new Catalog();

            Catalog.Viewable = true;
        }
        #endregion

        #region SetBinding
        protected override void SetBinding() {
            // Binding paths resolve against each control's data context. The names must match
            // Catalog property names exactly, or the field will stay blank without raising an
            // error.
            nameTextBox.TextBox.SetBinding(TextBox.TextProperty, "Name");
            descriptionTextBox.SetBinding(TextBox.TextProperty, "Description");
            catalogTypeComboBox.ComboBox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, "CatalogType");
            titleTextBox.SetBinding(TextBox.TextProperty, "Title");
            // The date pickers get one-time values, not bindings, so edits to them reach Catalog
            // only when CorrectSaveData copies them back. Catalog must be non-null here, or this
            // line throws.
            createDateDatePicker.Value = Catalog.CreateDate;
            lastUpdateDateDatePicker.Value = Catalog.LastUpdateDate;
            effectiveStartDateDatePicker.Value = Catalog.EffectiveStartDate;
            effectiveEndDateDatePicker.Value = Catalog.EffectiveEndDate;
            externalReferenceNumberTextBox.SetBinding(TextBox.TextProperty, "ExternalReferenceNumber");
            viewableCheckBox.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "Viewable");
        }
        #endregion

        #region SetupControlsForCreateNew
        protected override void SetupControlsForCreateNew() {
            // Focus goes to the name field, the only field ValidateSaveData requires.
            nameTextBox.Focus();

            base.SetupControlsForCreateNew();
        }
        #endregion

        #region SetControlsStatus
        protected override void SetControlsStatus() {
            // AccessPrivilege is compared with true, so both false and null close the window and
            // skip the rest of the setup.
            if (MaintenancePermission.AccessPrivilege != true) {
                CloseWindow();
                return;
            }

            // New records are gated by AddPrivilege and existing ones by ModifyPrivilege. The null
            // check before the cast treats a null privilege as false, so with AddPrivilege null
            // every field of a new record is disabled.
            if (IsNew) {
                // Setup access rights
            	nameTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && (bool) MaintenancePermission.AddPrivilege;
                descriptionTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && (bool) MaintenancePermission.AddPrivilege;
                catalogTypeComboBox.IsEnabled = MaintenancePermission.AddPrivilege != null && (bool) MaintenancePermission.AddPrivilege;
                titleTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && (bool) MaintenancePermission.AddPrivilege;
                createDateDatePicker.IsEnabled = MaintenancePermission.AddPrivilege != null && (bool) MaintenancePermission.AddPrivilege;
                lastUpdateDateDatePicker.IsEnabled = MaintenancePermission.AddPrivilege != null && (bool)MaintenancePermission.AddPrivilege;
                effectiveEndDateDatePicker.IsEnabled = MaintenancePermission.AddPrivilege != null && (bool) MaintenancePermission.AddPrivilege;
                effectiveStartDateDatePicker.IsEnabled = MaintenancePermission.AddPrivilege != null && (bool) MaintenancePermission.AddPrivilege;
                externalReferenceNumberTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && (bool) MaintenancePermission.AddPrivilege;
                viewableCheckBox.IsEnabled = MaintenancePermission.AddPrivilege != null && (bool) MaintenancePermission.AddPrivilege;
            }
            else {
                nameTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && (bool) MaintenancePermission.ModifyPrivilege;
                descriptionTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && (bool) MaintenancePermission.ModifyPrivilege;
                catalogTypeComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && (bool) MaintenancePermission.ModifyPrivilege;
                titleTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && (bool) MaintenancePermission.ModifyPrivilege;
                createDateDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege != null && (bool) MaintenancePermission.ModifyPrivilege;
                lastUpdateDateDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege != null && (bool)MaintenancePermission.ModifyPrivilege;
                effectiveEndDateDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege != null && (bool) MaintenancePermission.ModifyPrivilege;
                effectiveStartDateDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege != null && (bool) MaintenancePermission.ModifyPrivilege;
                externalReferenceNumberTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && (bool) MaintenancePermission.ModifyPrivilege;
                viewableCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && (bool) MaintenancePermission.ModifyPrivilege;
            }
        }
        #endregion

        #region SetMainButtonsStatus
        /// <summary>
        /// For a new record, New and Delete are always disabled, and Save and Reset are enabled
        /// only while IsEdit is set and AddPrivilege is true. For an existing record, New follows
        /// AddPrivilege, Save and Reset need IsEdit plus ModifyPrivilege, and Delete follows
        /// DeletePrivilege whatever IsEdit is.
        /// </summary>
        protected override void SetMainButtonsStatus() {
            if (IsNew) {
                newButton.IsEnabled = false;

                if (!IsEdit) {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else {
                    // Setup access rights
                    saveButton.IsEnabled = (MaintenancePermission.AddPrivilege != null && (bool) MaintenancePermission.AddPrivilege);
                    resetButton.IsEnabled = (MaintenancePermission.AddPrivilege != null && (bool)MaintenancePermission.AddPrivilege);
                }

                deleteButton.IsEnabled = false;
            }
            else {
                // Setup access rights
                newButton.IsEnabled = (MaintenancePermission.AddPrivilege != null && (bool) MaintenancePermission.AddPrivilege);

                if (!IsEdit) {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else {
                    // Setup access rights
                    saveButton.IsEnabled = (MaintenancePermission.ModifyPrivilege != null && (bool) MaintenancePermission.ModifyPrivilege);
                    resetButton.IsEnabled = (MaintenancePermission.ModifyPrivilege != null && (bool)MaintenancePermission.ModifyPrivilege);
                }

                // Setup access rights
                deleteButton.IsEnabled = (MaintenancePermission.DeletePrivilege != null && (bool) MaintenancePermission.DeletePrivilege);
            }
        }
        #endregion

        #region GetData
        /// <summary>
        /// Fetches a fresh copy by Id from the manager. Returns null when existData is null or not
        /// a Catalog, or when the manager is missing.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData) {
            BusinessEntityBase businessEntityBase = null;

            if (existData is Catalog && _catalogManager != null)
                businessEntityBase = _catalogManager.FindById(existData.Id);

            return businessEntityBase;
        }
        #endregion

        #region SetupControlsForOpenExist
        protected override void SetupControlsForOpenExist() {
            // Existing records also open with focus on the name field.
            nameTextBox.Focus();

            base.SetupControlsForOpenExist();
        }
        #endregion

        #region CorrectSaveData
        /// <summary>
        /// If data is required to correct before save, then this should be overridden in derive class
        /// </summary>
        protected override void CorrectSaveData() {
            // The date pickers are not bound, so their values are copied into the record here. The
            // organization is always overwritten with the current division's organization,
            // whatever the record held before.
            IsProcessing = true;

            Catalog.CreateDate = createDateDatePicker.Value;
            Catalog.LastUpdateDate = lastUpdateDateDatePicker.Value;
            Catalog.EffectiveStartDate = effectiveStartDateDatePicker.Value;
            Catalog.EffectiveEndDate = effectiveEndDateDatePicker.Value;
            Catalog.Organization = UserContext.CurrentDivision.Organization;

            IsProcessing = false;
        }
        #endregion

        #region SaveData
        /// <summary>
        /// If data is required to judge before save, then this method should be overridden in derive class
        /// </summary>
        protected override bool SaveData() {
            // On success, IsEdit is cleared so SetMainButtonsStatus can disable Save and Reset. If
            // the record or the manager is null, nothing is saved but true is still returned.
            if (Catalog != null && _catalogManager != null) {
                IsProcessing = true;

                try {
                    _catalogManager.Save(Catalog);
                    IsEdit = false;
                }
                catch (Exception exception) {
                    // The full exception text is passed as the message argument. IsProcessing is
                    // then reset and false is returned, so the caller can tell the save failed.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", new string[] { exception.ToString() }));

                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }
        #endregion

        #region EndSaveData
        /// <summary>
        /// If any data needs to be reloaded after save, then this method should be overridden in derive class
        /// </summary>
        protected override void EndSaveData() {
            // update the CachedData.CatalogList
            CachedData.LoadCatalogList();

            // The shared cache is reloaded first, so the catalog list already includes the saved
            // record when base.EndSaveData runs.
            base.EndSaveData();
        }
        #endregion

        #region ValidateSaveData
        /// <summary>
        /// Reads the text box directly rather than Catalog.Name. After trimming, a name of three
        /// spaces becomes empty, so it shows the warning, refocuses the field and returns false.
        /// </summary>
        protected override bool ValidateSaveData() {
            // Check whether the name textbox is blank
            if (nameTextBox.TextBox.Text.Trim() == string.Empty) {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NameBlankValidationDialogMessage"));
                nameTextBox.Focus();
                return false;
            }

            return true;
        }
        #endregion

        #region DeleteData
        /// <summary>
        /// If data is required to judge before delete, then this method should be overridden in derive class
        /// </summary>
        protected override bool DeleteData() {
            // Same pattern as SaveData. A null record or manager returns true without deleting,
            // and a thrown exception shows an error and returns false.
            if (Catalog != null && _catalogManager != null) {
                IsProcessing = true;

                try {
                    _catalogManager.Delete(Catalog);
                    IsEdit = false;
                }
                catch (Exception exception) {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", new string[] { exception.ToString() }));

                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }
        #endregion

        #region EndDeleteData
        /// <summary>
        /// If any data needs to be reloaded after delete, then this method should be overridden in derive class
        /// </summary>
        protected override void EndDeleteData() {
            // update the CachedData.CatalogList
            CachedData.LoadCatalogList();

            // The cache is reloaded before the base call, so the deleted catalog is already gone
            // from CachedData.CatalogList when base.EndDeleteData runs.
            base.EndDeleteData();
        }
        #endregion
    }
}
