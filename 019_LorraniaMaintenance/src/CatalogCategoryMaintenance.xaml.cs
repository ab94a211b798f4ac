/*
 * Shows a maintenance screen for catalog categories, with the catalogs in one list and the
 * categories of the selected catalog in another. Both lists and the catalog combo box are filled
 * from CachedData. Changing the catalog filters the cached category list by CatalogFK. The edit
 * fields bind to the working CatalogCategory, and save and delete go through
 * ICatalogCategoryManager and then reload the cached category list. IsProcessing is raised around
 * each change the code makes to the lists, so that CatalogListListView_SelectionChanged ignores
 * those changes.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Lorrania.BusinessObjects;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Setup = Lorrania.Client.Setup;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for CatalogCategoryMaintenance.xaml
    /// </summary>
    public partial class CatalogCategoryMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region Variables Declaration

        /// <summary>
        /// Obtained in Initialize; later methods check it for null before calling the manager.
        /// </summary>
        private ICatalogCategoryManager _catalogCategoryManager;
        /// <summary>
        /// The catalog whose categories fill the main list. It is set from the first catalog row on
        /// load and from the selection afterwards; null empties the main list.
        /// </summary>
        private Catalog _catalog;

        /// <summary>
        /// Typed view of the base WorkingData; the "as" cast gives null when WorkingData holds
        /// anything other than a CatalogCategory.
        /// </summary>
        private CatalogCategory CatalogCategory
        {
            get { return WorkingData as CatalogCategory; }
            set { WorkingData = value; }
        }

        #endregion

        #region Constructor

        public CatalogCategoryMaintenance()
        {
            InitializeComponent();
        }

        #endregion

        #region Global Methods


        /// <summary>
        /// The manager, module codes and MainListControl are set first, so they are in place when
        /// base.Initialize runs.
        /// </summary>
        public override void Initialize()
        {
            _catalogCategoryManager = ManagerFactory.GetInstance().GetManager<ICatalogCategoryManager>();
            MaintenanceModuleCode = "003";
            MaintenanceModulePermissionCode = "003001";

            MainListControl = categoryListListView;

            base.Initialize();
        }

        /// <summary>
        /// The catalog list is loaded before _catalog is chosen, because the first row becomes the
        /// current catalog; an empty cache leaves _catalog null.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadCatalogListListViewData();

            #region Setup SelectedIndex

            // This marks the selection below as made by the code, so the selection-changed handler
            // returns early instead of running its save prompt.
            IsProcessing = true;
            int newIndex = -1;
            if (catalogListListView.Items.Count > 0)
            {
                newIndex = 0;
            }
            catalogListListView.SelectedIndex = newIndex;
            if (newIndex != -1)
            {
                _catalog = catalogListListView.Items.GetItemAt(newIndex) as Catalog;
            }
            else
            {
                _catalog = null;
            }
            IsProcessing = false;

            #endregion

            LoadCatalogComboBoxData();

            base.LoadControlsData();
        }

        #region CatalogListListView

        private void LoadCatalogListListViewData()
        {
            IsProcessing = true;

            // Setting ItemsSource to null first makes the list rebind even if CatalogList returns
            // the same collection instance as before.
            catalogListListView.ItemsSource = null;
            catalogListListView.ItemsSource = CachedData.CatalogList;
            SetupCatalogListView();

            IsProcessing = false;
        }

        /// <summary>
        /// Builds a new GridView with Name and Description fill columns on each call, replacing the
        /// previous View.
        /// </summary>
        private void SetupCatalogListView()
        {
            GridView catalogListGridView = new GridView();
            catalogListGridView.AllowsColumnReorder = true;
            catalogListGridView.Columns.Clear();

            // ADD NAME COLUMN
            GridViewColumn gridViewColumn = Setup.Setup.AddListViewTextColumn
            (
                ColumnMode.Fill,
                LorraniaGUILanguage.GetGUIText("Common", "Name"),
                TextAlignment.Center,
                "Name",
                TextAlignment.Left,
                null,
                double.NaN
            );
            catalogListGridView.Columns.Insert(0, gridViewColumn);

            // ADD DESCRIPTION COLUMN
            gridViewColumn = Setup.Setup.AddListViewTextColumn
            (
                ColumnMode.Fill,
                LorraniaGUILanguage.GetGUIText("Common", "Description"),
                TextAlignment.Center,
                "Description",
                TextAlignment.Left,
                null,
                double.NaN
            );
            catalogListGridView.Columns.Insert(1, gridViewColumn);

            catalogListListView.View = catalogListGridView;
        }

        #endregion

        #region Catalog ComboBox

        private void LoadCatalogComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<Catalog>.LoadComboBoxCachedData
            (
                CachedData.CatalogList,
                new ComboBox[] { catalogComboBox.ComboBox }
            );
            // The sort applies to the combo box's item view and leaves the order of the cached
            // list as it is.
            catalogComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));

            catalogComboBox.DisplayMemberPath = "Name";

            IsProcessing = false;
        }

        #endregion

        /// <summary>
        /// Shows only the categories of the current catalog. If the catalog, manager or main list
        /// is missing, the list is cleared instead.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            if (_catalog != null && _catalogCategoryManager != null && MainListControl != null)
            {
                IsProcessing = true;

                // For example, with a catalog whose Id is 5, only cached categories with CatalogFK
                // 5 are copied into a new collection. The list therefore does not see later cache
                // reloads until this method runs again.
                ObservableCollection<CatalogCategory> categoryCollection = new ObservableCollection<CatalogCategory>(CachedData.CatalogCategoryList.Where(CC => CC.CatalogFK == _catalog.Id).ToList());
                GenericUtil<CatalogCategory>.LoadListViewCachedData(categoryCollection, MainListControl as LorraniaListView);

                IsProcessing = false;

                base.LoadMainListControlData();
            }
            else
            {
                LorraniaListView mainListView = MainListControl as LorraniaListView;

                IsProcessing = true;
                mainListView.ItemsSource = null;
                IsProcessing = false;

                base.LoadMainListControlData();
            }
        }

        protected override void SetupMainListControl()
        {
            // The category list shows a single Name column.
            GridView personGridView = new GridView();
            personGridView.AllowsColumnReorder = true;
            personGridView.Columns.Clear();

            GridViewColumn gridViewColumn = Setup.Setup.AddListViewTextColumn
            (
                ColumnMode.Fill,
                LorraniaGUILanguage.GetGUIText("Common", "Name"),
                TextAlignment.Center,
                "Name",
                TextAlignment.Left,
                null,
                double.NaN
            );
            personGridView.Columns.Insert(0, gridViewColumn);

            categoryListListView.View = personGridView;
        }

        protected override void CreateData()
        {
            CatalogCategory = new CatalogCategory();
        }

        /// <summary>
        /// Binding paths resolve against the controls' data context, so each field edits the
        /// property of the same name.
        /// </summary>
        protected override void SetBinding()
        {
            nameTextBox.SetBinding(TextBox.TextProperty, "Name");
            descriptionTextBox.SetBinding(TextBox.TextProperty, "Description");
            catalogComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "Catalog");
            externalReferenceNumberTextBox.SetBinding(TextBox.TextProperty, "ExternalReferenceNumber");
        }

        /// <summary>
        /// Unless AccessPrivilege is exactly true, the window is closed and no field states are
        /// set. New records follow AddPrivilege and existing ones follow ModifyPrivilege.
        /// </summary>
        protected override void SetControlsStatus()
        {
            if (MaintenancePermission.AccessPrivilege != true)
            {
                CloseWindow();
                return;
            }

            if (IsNew)
            {
                nameTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                descriptionTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                catalogComboBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                externalReferenceNumberTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
            }
            else
            {
                nameTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                descriptionTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                catalogComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                externalReferenceNumberTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
            }
        }

        /// <summary>
        /// For a new record, New and Delete are off, and Save and Reset need both an edit in
        /// progress and add rights. For an existing record, New follows add rights, Delete follows
        /// delete rights, and Save and Reset need an edit and modify rights.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (IsNew)
            {
                newButton.IsEnabled = false;

                if (IsEdit)
                {
                    saveButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    resetButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                }
                else
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                deleteButton.IsEnabled = false;
            }
            else
            {
                newButton.IsEnabled = MaintenancePermission.AddPrivilege == true;

                if (IsEdit)
                {
                    saveButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    resetButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                }
                else
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                deleteButton.IsEnabled = MaintenancePermission.DeletePrivilege == true;
            }
        }

        /// <summary>
        /// Preselects the catalog chosen on the left, or the first combo item if none is chosen, or
        /// nothing if the combo is empty. IsProcessing keeps these changes from reaching the
        /// handlers.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            IsProcessing = true;
            if (catalogComboBox.ComboBox.Items.Count > 0)
            {
                if (catalogListListView.SelectedIndex > -1)
                {
                    catalogComboBox.ComboBox.SelectedItem = catalogListListView.SelectedItem as Catalog;
                }
                else
                {
                    catalogComboBox.ComboBox.SelectedIndex = 0;
                }
            }
            else
            {
                catalogComboBox.ComboBox.SelectedItem = null;
            }
            IsProcessing = false;

            nameTextBox.Focus();

            base.SetupControlsForCreateNew();
        }

        protected override bool ValidateSaveData()
        {
            return true;
        }

        /// <summary>
        /// Reloads the record by Id through the manager. The result is null if existData is not a
        /// CatalogCategory or if there is no manager.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase modifedData = null;

            CatalogCategory cCategory = existData as CatalogCategory;

            if ((cCategory != null) && (_catalogCategoryManager != null))
            {
                modifedData = _catalogCategoryManager.FindById(cCategory.Id);
            }

            return modifedData;
        }

        protected override void SetupControlsForOpenExist()
        {
            nameTextBox.Focus();

            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Returns true without saving when there is no working record or no manager. On failure it
        /// shows the exception text, lowers IsProcessing and returns false, so callers skip
        /// EndSaveData.
        /// </summary>
        protected override bool SaveData()
        {
            if (CatalogCategory != null && _catalogCategoryManager != null)
            {
                IsProcessing = true;

                try
                {
                    _catalogCategoryManager.Save(CatalogCategory);
                    // Cleared only after a successful save, so a failed save leaves the edit
                    // pending.
                    IsEdit = false;
                }
                catch (Exception exc)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", exc.ToString()));

                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        protected override void EndSaveData()
        {
            // The cache is reloaded so the next CatalogFK filter in LoadMainListControlData
            // includes the saved change.
            CachedData.LoadCatalogCategoryList();

            base.EndSaveData();
        }

        /// <summary>
        /// Follows the same pattern as SaveData: true when there is nothing to delete or the delete
        /// succeeds, false after a failed delete with its message shown.
        /// </summary>
        protected override bool DeleteData()
        {
            if (CatalogCategory != null && _catalogCategoryManager != null)
            {
                IsProcessing = true;

                try
                {
                    _catalogCategoryManager.Delete(CatalogCategory);
                    IsEdit = false;
                }
                catch (Exception exc)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", exc.ToString()));

                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }
            return true;
        }

        protected override void EndDeleteData()
        {
            // Refreshes the cache so the deleted category drops out of the next filtered list.
            CachedData.LoadCatalogCategoryList();

            base.EndDeleteData();
        }

        #region EVENT
        /// <summary>
        /// Before switching catalogs, an unsaved edit is either saved after confirmation or
        /// dropped. The main list is then reloaded for the new catalog.
        /// </summary>
        private void CatalogListListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //Avoid procesing if the change is not made
            if (IsProcessing) return;

            if (IsEdit)
            {
                // If the user declines in ConfirmSave, IsEdit is cleared and the pending changes
                // are not saved.
                if (ConfirmSave())
                {
                    if (ValidateSaveData())
                    {
                        //Correct Data based on user dialog confirmation
                        CorrectSaveData();

                        if (SaveData())
                        {
                            EndSaveData();
                        }
                    }
                }
                else
                {
                    IsEdit = false;
                }
            }

            // Changed only after the pending edit is handled, so any save uses the record from the
            // previous catalog.
            _catalog = catalogListListView.SelectedItem as Catalog;
            LoadMainListControlData();

            // If the new catalog has categories, the first one is selected. Otherwise the fields
            // are blanked quietly and the combo is set to the chosen catalog, ready for a new
            // entry.
            if (categoryListListView.Items.Count > 0)
            {
                categoryListListView.SelectedIndex = 0;
            }
            else
            {
                IsProcessing = true;
                nameTextBox.Text = String.Empty;
                descriptionTextBox.Text = String.Empty;
                catalogComboBox.ComboBox.SelectedItem = _catalog;
                externalReferenceNumberTextBox.Text = string.Empty;
                IsProcessing = false;
            }
        }
        #endregion

        #endregion
    }
}
