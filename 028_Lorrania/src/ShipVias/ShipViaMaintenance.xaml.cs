/*
 * Runs the ship-via maintenance screen on top of a shared maintenance base that calls back into
 * the overrides here. Loading fills the shipping-method combo and the list from the client cache.
 * Selecting an entry reloads it by Id into WorkingData, and the detail fields bind to that record.
 * Permissions decide which fields and buttons are enabled. Save, delete and import go through the
 * manager, and each then reloads the cached ship-via list so the list matches the stored data.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Client.Setup;
using Lorrania.Client.Controls;

namespace Lorrania.ShipVias
{
    using ShipVia = Lorrania.BusinessObjects.ShipVia;

    public partial class ShipViaMaintenance : LorraniaMaintenanceWindowUserControl
    {

        /// <summary>
        /// Obtained in Initialize; save, delete and reload do nothing while it is null.
        /// </summary>
        IShipViaManager _shipViaManager;
        /// <summary>
        /// Typed view of the base's WorkingData; the as-cast yields null when the working data is
        /// not a ShipVia.
        /// </summary>
        ShipVia ShipVia
        {
            get { return WorkingData as ShipVia; }
            set { WorkingData = value; }
        }

        public ShipViaMaintenance()
        {
            InitializeComponent();
        }

        public override void Initialize()
        {
            // The module and permission codes and the list control are assigned before
            // base.Initialize(), so they are already in place when the base runs.
            _shipViaManager = ManagerFactory.GetInstance().GetManager<IShipViaManager>();
            this.MaintenanceModuleCode = "010";
            this.MaintenanceModulePermissionCode = "010001";
            this.MainListControl = shipViaListListView;
            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            LoadShippingMethodComboBoxData();
            LoadMainListControlData();
            base.LoadControlsData();
        }

        private void LoadShippingMethodComboBoxData()
        {
            this.IsProcessing = true;
            // Fills the combo from the cached shipping-method list, with IsProcessing raised while
            // it loads.
            GenericUtil<ShippingMethodType>.LoadComboBoxCachedData(CachedData.ShippingMethodTypeList,
                                               new ComboBox[] { shippingMethodComboBox.ComboBox });
            // Sorts only the combo's view by Description, so the cached list keeps its order;
            // DisplayMemberPath makes each item show its Description text.
            shippingMethodComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", ListSortDirection.Ascending));
            shippingMethodComboBox.DisplayMemberPath = "Description";
            this.IsProcessing = false;
        }

        protected override void LoadMainListControlData()
        {
            this.IsProcessing = true;

            // Clears the source before assigning a fresh sorted sequence, so the view rebuilds
            // from the reloaded cache.
            shipViaListListView.ItemsSource = null;
            // OrderBy is deferred, so the cache is read and sorted by Description when the list
            // view enumerates it; for example, "Truck", "Air" and "Ground" appear as Air, Ground,
            // Truck.
            shipViaListListView.ItemsSource = CachedData.ShipViaList.OrderBy(s => s.Description);

            this.IsProcessing = false;

            base.LoadMainListControlData();
        }

        protected override void SetupMainListControl()
        {
            GridView shipViaGridView = new GridView();
            shipViaGridView.AllowsColumnReorder = true;
            shipViaGridView.Columns.Clear();

            // Three fixed columns in the order description, ship-to code and shipping method, each
            // header centred and its values left-aligned.
            GridViewColumn shipViaGridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Fixed,
                LorraniaGUILanguage.GetGUIText("Common", "Description"), System.Windows.TextAlignment.Center,
                "Description", System.Windows.TextAlignment.Left, null);
            shipViaGridView.Columns.Insert(0, shipViaGridViewColumn);

            shipViaGridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Fixed,
                LorraniaGUILanguage.GetGUIText("Common", "ShipToCode"), System.Windows.TextAlignment.Center,
                "ShipToCode", System.Windows.TextAlignment.Left, null);
            shipViaGridView.Columns.Insert(1, shipViaGridViewColumn);

            // The nested path reads the method's Description, so an entry with no
            // ShippingMethodType shows an empty cell.
            shipViaGridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Fixed,
                LorraniaGUILanguage.GetGUIText("Common", "ShippingMethod"), System.Windows.TextAlignment.Center,
                "ShippingMethodType.Description", System.Windows.TextAlignment.Left, null);
            shipViaGridView.Columns.Insert(2, shipViaGridViewColumn);

            shipViaListListView.View = shipViaGridView;
        }

        protected override void SetBinding()
        {
            // Paths resolve against the controls' DataContext, so these fields edit the working
            // ShipVia directly.
            descriptionTextBox.SetBinding(TextBox.TextProperty, "Description");
            shipToCodeTextBox.SetBinding(TextBox.TextProperty, "ShipToCode");
            // The combo shows a selection only when the record's ShippingMethodType equals one of
            // the cached items loaded into it.
            shippingMethodComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "ShippingMethodType");
        }

        protected override void CreateData()
        {
            // A blank record becomes the working data, so the bound fields start empty.
            ShipVia = new ShipVia();
        }

        protected override void SetupControlsForCreateNew()
        {
            this.descriptionTextBox.Focus();
            base.SetupControlsForCreateNew();
        }

        protected override void SetControlsStatus()
        {
            // AccessPrivilege is nullable, so both null and false count as no access and close the
            // window.
            if ((MaintenancePermission.AccessPrivilege == null) || (!(bool)MaintenancePermission.AccessPrivilege))
            {
                //Should not even be able to open up this maintenance form, close the form.
                this.CloseWindow();
            }
            else
            {
                // New records depend on Add rights and existing ones on Modify rights; a null
                // privilege disables the fields.
                if (this.IsNew)
                {
                    descriptionTextBox.IsEnabled = ((MaintenancePermission.AddPrivilege != null) && ((bool)MaintenancePermission.AddPrivilege));
                    shipToCodeTextBox.IsEnabled = ((MaintenancePermission.AddPrivilege != null) && ((bool)MaintenancePermission.AddPrivilege));
                    shippingMethodComboBox.IsEnabled = ((MaintenancePermission.AddPrivilege != null) && ((bool)MaintenancePermission.AddPrivilege));
                }
                else
                {
                    descriptionTextBox.IsEnabled = ((MaintenancePermission.ModifyPrivilege != null) && ((bool)MaintenancePermission.ModifyPrivilege));
                    shipToCodeTextBox.IsEnabled = ((MaintenancePermission.ModifyPrivilege != null) && ((bool)MaintenancePermission.ModifyPrivilege));
                    shippingMethodComboBox.IsEnabled = ((MaintenancePermission.ModifyPrivilege != null) && ((bool)MaintenancePermission.ModifyPrivilege));
                }
            }
        }

        protected override void SetMainButtonsStatus()
        {
            // A new record has nothing stored yet, so New and Delete are off, and Save and Reset
            // come on only after an edit and with Add rights.
            if (this.IsNew)
            {
                newButton.IsEnabled = false;
                if (this.IsEdit)
                {
                    saveButton.IsEnabled = ((MaintenancePermission.AddPrivilege != null) && ((bool)MaintenancePermission.AddPrivilege));
                    resetButton.IsEnabled = ((MaintenancePermission.AddPrivilege != null) && ((bool)MaintenancePermission.AddPrivilege));
                }
                else
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                deleteButton.IsEnabled = false;
            }
            else
            {
                // For an existing record, New follows Add rights, Save and Reset follow Modify
                // rights once edited, and Delete follows Delete rights whether or not anything has
                // been edited.
                newButton.IsEnabled = ((MaintenancePermission.AddPrivilege != null) && ((bool)MaintenancePermission.AddPrivilege));
                if (this.IsEdit)
                {
                    saveButton.IsEnabled = ((MaintenancePermission.ModifyPrivilege != null) && ((bool)MaintenancePermission.ModifyPrivilege));
                    resetButton.IsEnabled = ((MaintenancePermission.ModifyPrivilege != null) && ((bool)MaintenancePermission.ModifyPrivilege));
                }
                else
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                deleteButton.IsEnabled = ((MaintenancePermission.DeletePrivilege != null) && ((bool)MaintenancePermission.DeletePrivilege));
            }
        }

        /// <summary>
        /// Refetches the selected entry by Id from the manager, so the editor works on a fresh copy
        /// rather than the cached list item; it returns null when the input is not a ShipVia or
        /// there is no manager.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase busEntity = null;

            ShipVia shipViaHasValidId = existData as ShipVia;
            if ((shipViaHasValidId != null) && (_shipViaManager != null))
            {
                busEntity = _shipViaManager.FindById(shipViaHasValidId.Id);
            }
            return busEntity;
        }

        protected override void SetupControlsForOpenExist()
        {
            this.descriptionTextBox.Focus();
            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// When there is no working record or no manager, nothing is sent and true is returned.
        /// </summary>
        protected override Boolean SaveData()
        {
            if ((ShipVia != null) && (_shipViaManager != null))
            {
                this.IsProcessing = true;
                try
                {
                    _shipViaManager.Save(ShipVia);
                    // IsEdit is cleared only after a successful save; on failure it stays set, an
                    // error box shows the exception text, IsProcessing is lowered, and false is
                    // returned.
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    this.IsProcessing = false;
                    return false;
                }
                this.IsProcessing = false;
            }
            return true;
        }

        protected override void EndSaveData()
        {
            // Reloads the cached list that LoadMainListControlData reads, so a saved entry shows
            // up in the list.
            CachedData.LoadShipViaList();
            base.EndSaveData();
        }

        /// <summary>
        /// Follows the same pattern as SaveData: IsEdit is cleared only on success, and a failure
        /// shows the error and returns false.
        /// </summary>
        protected override Boolean DeleteData()
        {
            if ((ShipVia != null) && (_shipViaManager != null))
            {
                this.IsProcessing = true;
                try
                {
                    _shipViaManager.Delete(ShipVia);
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));
                    this.IsProcessing = false;
                    return false;
                }
                this.IsProcessing = false;
            }
            return true;
        }

        protected override void EndDeleteData()
        {
            // Reloads the cache so a deleted entry drops out of the list.
            CachedData.LoadShipViaList();
            base.EndDeleteData();
        }

        private void ImportButton_Click(object sender, RoutedEventArgs e)
        {
            // Opens the import dialog under code "005"; the cache is reloaded once this call
            // returns.
            Lorrania.Client.UIManager.UIManager.ShowImportExportDialog("005", Lorrania.Client.ImportExport.IEMode.Import);
            CachedData.LoadShipViaList();
            base.EndDeleteData();
        }

        private void ExportButton_Click(object sender, RoutedEventArgs e)
        {
            // Exports a snapshot copy of the cached list in cache order, not in the sorted order
            // of the list view; nothing happens while the cache is null.
            if (CachedData.ShipViaList != null)
            {
                ShipVias.UIManager.UIManager.ShowShipViaExportDialog(CachedData.ShipViaList.ToList());
                base.EndDeleteData();
            }
        }
    }
}
