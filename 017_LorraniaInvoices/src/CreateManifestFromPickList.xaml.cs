/*
 * Dialog for building manifest lines from pick lists: the user finds pick lists by pick-list group
 * or by sales order number, selects one in the upper grid, ticks its items in the lower grid and
 * confirms. A search fills pickListDataGrid, and its selection change reloads pickListItemDataGrid
 * with that pick list's items; both grids rebuild their columns on every load. On save, SaveData
 * either creates a new Manifest and saves it together with its lines, or saves the lines alone
 * against the manifest id passed to the constructor. _manifest, _manifestID and
 * ManifestLineCollection carry state between the save steps, and a successful save writes activity
 * log entries. Initialize must run before any search, selection or save, because it obtains the
 * managers those handlers call.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
 
using Lorrania.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Invoices.Service;
using Lorrania.Client.UIManager;
using Lorrania.Client.Log;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence;

namespace Lorrania.Invoices
{
    /// <summary>
    /// Interaction logic for CreateManifestFromPickList.xaml
    /// </summary>
    public partial class CreateManifestFromPickList : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Set in Initialize and used by the search, selection, line-building and logging code;
        /// they stay null until Initialize runs.
        /// </summary>
        IActivityLogManager _activityLogManager;
        IPickListItemManager _pickListItemManager;
        IPickListManager _pickListManager;
        IItemManager _itemManager;

        /// <summary>
        /// Non-null only while a new manifest is being created in CreateManifest; when a manifest
        /// id was supplied it stays null, and the save paths branch on this.
        /// </summary>
        Manifest _manifest;

        /// <summary>
        /// Rebuilt on every save. In the existing-manifest path it holds the lines to save; after a
        /// new manifest is saved it holds one line carrying that manifest's Id.
        /// </summary>
        public ObservableCollection<ManifestLine> ManifestLineCollection { get; set; }

        /// <summary>
        /// Null means a new manifest is created on save; a value means the selected items become
        /// lines on that existing manifest.
        /// </summary>
        private int? _manifestID = null;

        /// <summary>
        /// The manifest id decides the mode of the whole dialog, so it is stored here and read
        /// again at save time.
        /// </summary>
        public CreateManifestFromPickList(int? manifestID)
        {
            _manifestID = manifestID;
            this.InitializeComponent();
        }

        /// <summary>
        /// Fetches the managers, lets the base class finish its setup, then puts the cursor in the
        /// pick-list group search box.
        /// </summary>
        public override void Initialize()
        {
            // Each manager is fetched from the shared factory; searching, selection changes and
            // item lookups dereference these without null checks.
            _activityLogManager = ManagerFactory.GetInstance().GetManager<IActivityLogManager>();
            _pickListItemManager = ManagerFactory.GetInstance().GetManager<IPickListItemManager>();
            _pickListManager = ManagerFactory.GetInstance().GetManager<IPickListManager>();
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();

            // The managers above are already set before the base setup runs.
            base.Initialize();

            //Setup search filter
            this.pickListGroupTextBox.Focus();
        }

        /// <summary>
        /// Shows the results of a pick-list search; a null result list is shown as an empty grid
        /// rather than left with the previous rows.
        /// </summary>
        private void LoadPickListDataGrid(List<PickList> results)
        {
            ObservableCollection<PickList> collection = null;

            // Either way a fresh collection is bound, so SelectionChanged and the save code can
            // always cast ItemsSource back to ObservableCollection<PickList>.
            if (results != null)
            {
                collection = new ObservableCollection<PickList>(results);
            }
            else
            {
                collection = new ObservableCollection<PickList>();
            }

            // Clearing ItemsSource first forces the grid to drop its old rows before binding the
            // new collection.
            this.pickListDataGrid.ItemsSource = null;
            this.pickListDataGrid.ItemsSource = collection;

            // Selecting the first row raises SelectionChanged, which loads that pick list's items
            // into the lower grid; with no results nothing is selected.
            if (collection.Count > 0)
            {
                this.pickListDataGrid.SelectedIndex = 0;
            }

            // Columns are rebuilt after every load, so the column set is always the one defined
            // below.
            SetupPickListDataGrid();
        }

        /// <summary>
        /// Defines the read-only pick-list columns in a fixed order using the running index, then
        /// applies the user's saved grid preferences.
        /// </summary>
        private void SetupPickListDataGrid()
        {
            // Clearing first stops columns from piling up, since this runs on every search.
            this.pickListDataGrid.Columns.Clear();

            int index = 0;

            LorraniaDataGridTextColumn descriptionColumn = new LorraniaDataGridTextColumn();
            descriptionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            descriptionColumn.ColumnMode = ColumnMode.View;
            descriptionColumn.Binding = new System.Windows.Data.Binding("Description");
            descriptionColumn.Width = DataGridLength.Auto;
            this.pickListDataGrid.Columns.Insert(index, descriptionColumn);
            index++;

            LorraniaDataGridTextColumn statusColumn = new LorraniaDataGridTextColumn();
            statusColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Status"));
            statusColumn.ColumnMode = ColumnMode.View;
            statusColumn.Binding = new System.Windows.Data.Binding("Status");
            statusColumn.Width = DataGridLength.Auto;
            this.pickListDataGrid.Columns.Insert(index, statusColumn);
            index++;

            LorraniaDataGridTextColumn loaderEmployeeColumn = new LorraniaDataGridTextColumn();
            loaderEmployeeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Employee"));
            loaderEmployeeColumn.ColumnMode = ColumnMode.View;
            // Columns bound to nested paths such as User.FullName have sorting turned off; the
            // direct properties stay sortable.
            loaderEmployeeColumn.Binding = new System.Windows.Data.Binding("User.FullName");
            loaderEmployeeColumn.CanUserSort = false;
            loaderEmployeeColumn.Width = DataGridLength.Auto;
            this.pickListDataGrid.Columns.Insert(index, loaderEmployeeColumn);
            index++;

            LorraniaDataGridTextColumn customerColumn = new LorraniaDataGridTextColumn();
            customerColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Customer"));
            customerColumn.ColumnMode = ColumnMode.View;
            customerColumn.Binding = new System.Windows.Data.Binding("Party.Name");
            customerColumn.CanUserSort = false;
            customerColumn.Width = DataGridLength.Auto;
            this.pickListDataGrid.Columns.Insert(index, customerColumn);
            index++;

            LorraniaDataGridTextColumn workOrderColumn = new LorraniaDataGridTextColumn();
            workOrderColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrder"));
            workOrderColumn.ColumnMode = ColumnMode.View;
            workOrderColumn.Binding = new System.Windows.Data.Binding("WorkOrder.WorkOrderNumber");
            workOrderColumn.CanUserSort = false;
            workOrderColumn.Width = DataGridLength.Auto;
            this.pickListDataGrid.Columns.Insert(index, workOrderColumn);
            index++;

            LorraniaDataGridTextColumn salesOrderColumn = new LorraniaDataGridTextColumn();
            salesOrderColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SalesOrder"));
            salesOrderColumn.ColumnMode = ColumnMode.View;
            salesOrderColumn.Binding = new System.Windows.Data.Binding("SalesOrder.SalesOrderNumber");
            salesOrderColumn.CanUserSort = false;
            salesOrderColumn.Width = DataGridLength.Auto;
            this.pickListDataGrid.Columns.Insert(index, salesOrderColumn);
            index++;

            LorraniaDataGridTextColumn totalWeightColumn = new LorraniaDataGridTextColumn();
            totalWeightColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TotalWeight"));
            totalWeightColumn.ColumnMode = ColumnMode.View;
            totalWeightColumn.Binding = new System.Windows.Data.Binding("TotalWeight");
            totalWeightColumn.Width = DataGridLength.Auto;
            this.pickListDataGrid.Columns.Insert(index, totalWeightColumn);
            index++;

            LorraniaDataGridTextColumn releasedColumn = new LorraniaDataGridTextColumn();
            releasedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Released"));
            releasedColumn.ColumnMode = ColumnMode.View;
            releasedColumn.Binding = new System.Windows.Data.Binding("ReleasedToShippingDate");
            releasedColumn.Width = DataGridLength.Auto;
            this.pickListDataGrid.Columns.Insert(index, releasedColumn);
            index++;

            LorraniaDataGridTextColumn stagedColumn = new LorraniaDataGridTextColumn();
            stagedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StagedDate"));
            stagedColumn.ColumnMode = ColumnMode.View;
            stagedColumn.Binding = new System.Windows.Data.Binding("StagedDate");
            stagedColumn.Width = DataGridLength.Auto;
            this.pickListDataGrid.Columns.Insert(index, stagedColumn);
            index++;

            LorraniaDataGridTextColumn inTransitColumn = new LorraniaDataGridTextColumn();
            inTransitColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "InTransitDate"));
            inTransitColumn.ColumnMode = ColumnMode.View;
            inTransitColumn.Binding = new System.Windows.Data.Binding("InTransitDate");
            inTransitColumn.Width = DataGridLength.Auto;
            this.pickListDataGrid.Columns.Insert(index, inTransitColumn);
            index++;

            LorraniaDataGridTextColumn consignmentColumn = new LorraniaDataGridTextColumn();
            consignmentColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ConsignmentDate"));
            consignmentColumn.ColumnMode = ColumnMode.View;
            consignmentColumn.Binding = new System.Windows.Data.Binding("ConsignmentDate");
            consignmentColumn.Width = DataGridLength.Auto;
            this.pickListDataGrid.Columns.Insert(index, consignmentColumn);
            index++;

            LorraniaDataGridTextColumn completedColumn = new LorraniaDataGridTextColumn();
            completedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CompletedDate"));
            completedColumn.ColumnMode = ColumnMode.View;
            completedColumn.Binding = new System.Windows.Data.Binding("CompletedDate");
            completedColumn.Width = DataGridLength.Auto;
            this.pickListDataGrid.Columns.Insert(index, completedColumn);
            index++;

            LorraniaDataGridTextColumn postedColumn = new LorraniaDataGridTextColumn();
            postedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PostedDate"));
            postedColumn.ColumnMode = ColumnMode.View;
            postedColumn.Binding = new System.Windows.Data.Binding("PostedDate");
            postedColumn.Width = DataGridLength.Auto;
            this.pickListDataGrid.Columns.Insert(index, postedColumn);
            index++;

            // Preferences are loaded only after every column exists, so they apply to the freshly
            // created columns.
            pickListDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Keeps the item grid in step with the selected pick list.
        /// </summary>
        private void PickListDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // While the dialog is processing, selection changes are ignored and the item grid
            // keeps its current rows.
            if (IsProcessing == true)
            {
                return;
            }

            // SelectedItem is null when the grid is empty or nothing is selected.
            PickList pickList = this.pickListDataGrid.SelectedItem as PickList;
            if (pickList == null)
            {
                // With no selection, -1 is passed as the id, so the item grid is reloaded from
                // that lookup instead of keeping the previous pick list's items.
                LoadPickListItemDataGrid(-1);
                return;
            }

            LoadPickListItemDataGrid(pickList.Id);
        }

        /// <summary>
        /// Loads the items of one pick list into the lower grid; a null result from the manager
        /// becomes an empty collection.
        /// </summary>
        private void LoadPickListItemDataGrid(int pickListID)
        {
            // Called again on every selection change, so any ticks on the previous pick list's
            // items are lost with the old collection.
            List<PickListItem> results = _pickListItemManager.FindByPickList(pickListID);

            ObservableCollection<PickListItem> collection = null;

            if (results != null)
            {
                collection = new ObservableCollection<PickListItem>(results);
            }
            else
            {
                collection = new ObservableCollection<PickListItem>();
            }

            // Same null-then-bind order as the pick-list grid, so the old rows are dropped first.
            this.pickListItemDataGrid.ItemsSource = null;
            this.pickListItemDataGrid.ItemsSource = collection;

            SetupPickListItemDataGrid();
        }

        /// <summary>
        /// Builds the item columns: an editable checkbox first, then read-only detail columns, then
        /// the saved preferences.
        /// </summary>
        private void SetupPickListItemDataGrid()
        {
            this.pickListItemDataGrid.Columns.Clear();

            int index = 0;

            // The only editable column; its SelectPickListItem binding is the flag
            // SetupPickListItemLines reads to decide which items become manifest lines.
            LorraniaDataGridCheckBoxColumn selectedColumn = new LorraniaDataGridCheckBoxColumn();
            selectedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Select"));
            selectedColumn.ColumnMode = ColumnMode.Edit;
            selectedColumn.Binding = new System.Windows.Data.Binding("SelectPickListItem");
            selectedColumn.Width = DataGridLength.Auto;
            this.pickListItemDataGrid.Columns.Insert(index, selectedColumn);
            index++;

            LorraniaDataGridTextColumn partNumberColumn = new LorraniaDataGridTextColumn();
            partNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            partNumberColumn.ColumnMode = ColumnMode.View;
            partNumberColumn.Binding = new System.Windows.Data.Binding("Item.PartNumber");
            partNumberColumn.Width = DataGridLength.Auto;
            this.pickListItemDataGrid.Columns.Insert(index, partNumberColumn);
            index++;

            LorraniaDataGridTextColumn quantityColumn = new LorraniaDataGridTextColumn();
            quantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            quantityColumn.ColumnMode = ColumnMode.View;
            quantityColumn.Binding = new System.Windows.Data.Binding("Quantity");
            quantityColumn.Width = DataGridLength.Auto;
            this.pickListItemDataGrid.Columns.Insert(index, quantityColumn);
            index++;

            LorraniaDataGridTextColumn quantityPickedColumn = new LorraniaDataGridTextColumn();
            quantityPickedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityPicked"));
            quantityPickedColumn.ColumnMode = ColumnMode.View;
            quantityPickedColumn.Binding = new System.Windows.Data.Binding("QuantityPicked");
            quantityPickedColumn.Width = DataGridLength.Auto;
            this.pickListItemDataGrid.Columns.Insert(index, quantityPickedColumn);
            index++;

            LorraniaDataGridTextColumn consignmentQuantityColumn = new LorraniaDataGridTextColumn();
            consignmentQuantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ConsignmentQuantity"));
            consignmentQuantityColumn.ColumnMode = ColumnMode.View;
            consignmentQuantityColumn.Binding = new System.Windows.Data.Binding("ConsignmentQuantity");
            consignmentQuantityColumn.Width = DataGridLength.Auto;
            this.pickListItemDataGrid.Columns.Insert(index, consignmentQuantityColumn);
            index++;

            LorraniaDataGridTextColumn issuedQuantityColumn = new LorraniaDataGridTextColumn();
            issuedQuantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "IssuedQuantity"));
            issuedQuantityColumn.ColumnMode = ColumnMode.View;
            issuedQuantityColumn.Binding = new System.Windows.Data.Binding("IssuedQuantity");
            issuedQuantityColumn.Width = DataGridLength.Auto;
            this.pickListItemDataGrid.Columns.Insert(index, issuedQuantityColumn);
            index++;

            // Weight and total weight use the measure column type instead of plain text columns.
            LorraniaDataGridMeasureColumn weightColumn = new LorraniaDataGridMeasureColumn();
            weightColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Weight"));
            weightColumn.ColumnMode = ColumnMode.View;
            weightColumn.Binding = new System.Windows.Data.Binding("Weight");
            weightColumn.Width = DataGridLength.Auto;
            this.pickListItemDataGrid.Columns.Insert(index, weightColumn);
            index++;

            LorraniaDataGridMeasureColumn totalWeightColumn = new LorraniaDataGridMeasureColumn();
            totalWeightColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TotalWeight"));
            totalWeightColumn.ColumnMode = ColumnMode.View;
            totalWeightColumn.Binding = new System.Windows.Data.Binding("TotalWeight");
            totalWeightColumn.Width = DataGridLength.Auto;
            this.pickListItemDataGrid.Columns.Insert(index, totalWeightColumn);
            index++;

            LorraniaDataGridTextColumn unitOfMeasureSetColumn = new LorraniaDataGridTextColumn();
            unitOfMeasureSetColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "UnitOfMeasureSet"));
            unitOfMeasureSetColumn.ColumnMode = ColumnMode.View;
            unitOfMeasureSetColumn.Binding = new System.Windows.Data.Binding("Item.UnitOfMeasureSet.Name");
            unitOfMeasureSetColumn.Width = DataGridLength.Auto;
            this.pickListItemDataGrid.Columns.Insert(index, unitOfMeasureSetColumn);
            index++;

            LorraniaDataGridTextColumn locationColumn = new LorraniaDataGridTextColumn();
            locationColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Location"));
            locationColumn.ColumnMode = ColumnMode.View;
            locationColumn.Binding = new System.Windows.Data.Binding("ItemInventoryLocation.Location.Description");
            locationColumn.Width = DataGridLength.Auto;
            this.pickListItemDataGrid.Columns.Insert(index, locationColumn);
            index++;

            // Applied after all columns are inserted, as in SetupPickListDataGrid.
            pickListItemDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Ticks every item in the lower grid.
        /// </summary>
        private void SelectAllButton_Click(object sender, RoutedEventArgs e)
        {
            ObservableCollection<PickListItem> collection = this.pickListItemDataGrid.ItemsSource as ObservableCollection<PickListItem>;
            if (collection == null)
            {
                return;
            }

            // Each item is removed and reinserted at the same index; ObservableCollection raises
            // change notifications for both, so the grid redraws the row with the new checkbox
            // value. The count is unchanged by each pair, so the loop still visits every index
            // once.
            for (int i = 0; i < collection.Count; i++)
            {
                PickListItem item = collection[i];
                item.SelectPickListItem = true;
                // Reinserting the same object at index i keeps the order: for items A, B, C at i =
                // 1, B is removed and put back at 1.
                collection.RemoveAt(i);
                collection.Insert(i, item);
            }

            // The OK button is enabled even when the collection is empty.
            this.okButton.IsEnabled = true;
        }

        /// <summary>
        /// Clears every item's tick, using the same remove-and-reinsert refresh as
        /// SelectAllButton_Click.
        /// </summary>
        private void UnselectAllButton_Click(object sender, RoutedEventArgs e)
        {
            ObservableCollection<PickListItem> collection = this.pickListItemDataGrid.ItemsSource as ObservableCollection<PickListItem>;
            if (collection == null)
            {
                return;
            }

            for (int i = 0; i < collection.Count; i++)
            {
                PickListItem item = collection[i];
                item.SelectPickListItem = false;
                collection.RemoveAt(i);
                collection.Insert(i, item);
            }

            // OK stays enabled after unselecting; confirming with nothing ticked produces no
            // lines.
            this.okButton.IsEnabled = true;
        }

        /// <summary>
        /// Searches pick lists by group number when Enter or Tab is pressed in the group box.
        /// </summary>
        private void PickListGroupTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // With no value entered, no key triggers a search.
            if (this.pickListGroupTextBox.Value == null)
            {
                return;
            }

            // Only Return and Tab start the search; other keys fall through.
            if (e.Key == Key.Return || e.Key == Key.Return || e.Key == Key.Tab)
            {
                List<PickList> results = _pickListManager.FindByPickListGroup((int)this.pickListGroupTextBox.Value);
                LoadPickListDataGrid(results);

                // The sales order box is cleared so that only the filter that produced the grid's
                // contents still shows a value.
                this.salesOrderNumberTextBox.Value = null;
            }
        }

        /// <summary>
        /// Searches pick lists by sales order number on Enter or Tab, mirroring the group search.
        /// </summary>
        private void SalesOrderNumberTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.salesOrderNumberTextBox.Value == null)
            {
                return;
            }

            if (e.Key == Key.Return || e.Key == Key.Return || e.Key == Key.Tab)
            {
                // Value is cast to int, so the box is expected to hold an integer.
                List<PickList> results = _pickListManager.FindBySalesOrderNumbertNumber((int)this.salesOrderNumberTextBox.Value);
                LoadPickListDataGrid(results);

                // Clears the group box so that only one filter shows a value.
                this.pickListGroupTextBox.Value = null;
            }
        }

        /// <summary>
        /// Runs when the user confirms: creates the manifest if needed, then builds and saves lines
        /// from the ticked items; the bool result reports whether saving succeeded.
        /// </summary>
        protected override bool SaveData()
        {
            // A new collection each time, so a repeated save never re-saves lines from an earlier
            // attempt.
            ManifestLineCollection = new ObservableCollection<ManifestLine>();

            // Without a manifest id a new Manifest is prepared first; the line builder then
            // attaches lines to it instead of using the id.
            if (!_manifestID.HasValue)
            {
                CreateManifest();
            }

            // The result of the save path chosen inside SetupPickListItemLines is passed through
            // to the caller.
            return SetupPickListItemLines();
        }

        /// <summary>
        /// Prepares a new unsaved Manifest with an empty line list, every flag false, today's date
        /// and the user's current division.
        /// </summary>
        private void CreateManifest()
        {
            _manifest = new Manifest();
            _manifest.ManifestLineList = new ObservableCollection<ManifestLine>();
            _manifest.AssignedToLoader = false;
            _manifest.Exported = false;
            _manifest.InspectedLoad = false;
            _manifest.InvoicedFreight = false;
            _manifest.PrintTopLevelPackaging = false;
            _manifest.ReleasedToDispatch = false;
            _manifest.ReservedByVendor = false;
            _manifest.Shipped = false;
            // DateTime.Today stores the date with a midnight time.
            _manifest.CreateDate = DateTime.Today;
            _manifest.DivisionFK = this.UserContext.CurrentDivision.Id;
            // The starting status is looked up in the cached list by code; FirstOrDefault leaves
            // ManifestStatus null if no cached status has that code.
            _manifest.ManifestStatus = CachedData.ManifestStatusList.Where(ms => ms.Code == "001").FirstOrDefault();

            // The customer and shipping address come from the selected pick list; with nothing
            // selected they are left unset.
            PickList pickList = this.pickListDataGrid.SelectedItem as PickList;
            if (pickList != null)
            {
                _manifest.PartyFK = pickList.CustomerFK;
                _manifest.ShippingAddressFK = pickList.AddressFK;
            }
        }

        /// <summary>
        /// Turns every ticked item into a ManifestLine and sends the lines to whichever save path
        /// matches the mode.
        /// </summary>
        private bool SetupPickListItemLines()
        {
            ObservableCollection<PickListItem> pickListItemCollection = this.pickListItemDataGrid.ItemsSource as ObservableCollection<PickListItem>;
            // The items come straight from the grid's bound collection, so only the currently
            // shown pick list's items are considered.
            foreach (PickListItem pickListItem in pickListItemCollection)
            {
                // Any value other than true counts as not ticked, and the item is skipped.
                if (pickListItem.SelectPickListItem != true)
                {
                    continue;
                }

                ManifestLine manifestLine = CreateManifestLine(pickListItem);

                // For a new manifest the lines go into its own ManifestLineList and are saved with
                // it; otherwise they collect in ManifestLineCollection for saving one by one.
                if (_manifest != null)
                {
                    _manifest.ManifestLineList.Add(manifestLine);
                }
                else
                {
                    ManifestLineCollection.Add(manifestLine);
                }
            }

            // With nothing ticked a new manifest is still saved, with no lines; the
            // existing-manifest path then has nothing to save and just returns true.
            if (_manifest != null)
            {
                return SaveManifest();
            }
            else
            {
                return SaveManifestLines();
            }
        }

        /// <summary>
        /// Saves each collected line against the existing manifest inside one transaction, then
        /// logs an activity entry per line.
        /// </summary>
        private bool SaveManifestLines()
        {
            IManifestLineManager manifestLineManager = ManagerFactory.GetInstance().GetManager<IManifestLineManager>();

            // The transaction is completed only after every line has saved; an exception shows an
            // error and returns false before Complete is reached.
            using (LorraniaTransaction transaction = new LorraniaTransaction())
            {
                try
                {
                    // Each line already carries ManifestFK = _manifestID from CreateManifestLine.
                    for (int i = 0; i < this.ManifestLineCollection.Count; i++)
                    {
                        ManifestLine manifestLine = ManifestLineCollection[i];
                        manifestLineManager.Save(manifestLine);
                    }
                }
                catch (Exception exc)
                {
                    // The exception text is passed into the localized message, and false tells
                    // SaveData that saving failed.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveManifestErrorDialogMessage", exc.ToString()));
                    return false;
                }

                // Activity logging below happens after the transaction is completed and outside
                // its using block.
                transaction.Complete();
            }

            // The selected pick list's id, when there is one, is recorded as extra information in
            // each log entry.
            PickList pickList = this.pickListDataGrid.SelectedItem as PickList;
            string extraInfo = string.Empty;
            if (pickList != null)
            {
                extraInfo = "From PickList #" + pickList.Id.ToString();
            }

            // Each entry uses the line's Id after saving and is linked to both the manifest and
            // the line.
            for (int i = 0; i < this.ManifestLineCollection.Count; i++)
            {
                ActivityLog log = LogActivity.CreatedBasicLog("087", ManifestLineCollection[i].Id.ToString(), string.Empty, extraInfo);
                // _manifestID always has a value here, because this path runs only when no new
                // manifest was created.
                log.ManifestFK = _manifestID;
                log.ManifestLineFK = ManifestLineCollection[i].Id;
                // The entry is built even if the activity log manager is null, but then it is not
                // saved.
                if (_activityLogManager != null)
                {
                    _activityLogManager.Save(log);
                }
            }

            return true;
        }

        /// <summary>
        /// Saves the new manifest along with the lines in its ManifestLineList, reloads it and logs
        /// its creation.
        /// </summary>
        private bool SaveManifest()
        {
            IManifestManager manifestManager = ManagerFactory.GetInstance().GetManager<IManifestManager>();

            // If no manifest manager is available, nothing is saved and the save reports failure.
            if (manifestManager == null)
            {
                return false;
            }

            try
            {
                // A failure shows the error dialog and returns false; the manifest is then neither
                // reloaded nor logged.
                manifestManager.Save(_manifest);
            }
            catch (Exception exc)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveManifestErrorDialogMessage", exc.ToString()));
                return false;
            }

            // The reload relies on Save having set _manifest.Id; afterwards _manifest refers to
            // the stored copy.
            _manifest = manifestManager.FindById(_manifest.Id);

            PickList pickList = this.pickListDataGrid.SelectedItem as PickList;
            string extraInfo = string.Empty;
            if (pickList != null)
            {
                extraInfo = "From PickList #" + pickList.Id.ToString();
            }
            // One log entry for the manifest itself, carrying the same pick-list extra information
            // as the line logs.
            ActivityLog manifestLog = LogActivity.CreatedBasicLog("077", _manifest.Id.ToString(), string.Empty, extraInfo);
            manifestLog.ManifestFK = _manifest.Id;

            if (_activityLogManager != null)
            {
                _activityLogManager.Save(manifestLog);
            }

            // Replaces the collection with a single new, unsaved line whose ManifestFK is the
            // saved manifest's Id, so after this path ManifestLineCollection holds only that line.
            ManifestLineCollection = new ObservableCollection<ManifestLine>();
            ManifestLine manifestLine = new ManifestLine();
            manifestLine.ManifestFK = _manifest.Id;
            ManifestLineCollection.Add(manifestLine);

            return true;
        }

        /// <summary>
        /// Copies a picked item's item, part, quantity, revision and weight into a new line, fills
        /// stock size and unit set from the item record, and links the line to the manifest.
        /// </summary>
        private ManifestLine CreateManifestLine(PickListItem pickListItem)
        {
            ManifestLine manifestLine = new ManifestLine();
            manifestLine.ItemFK = pickListItem.ItemFK;
            manifestLine.PartNumber = pickListItem.PartNumber;
            manifestLine.Quantity = pickListItem.Quantity;
            manifestLine.Revision = pickListItem.Revision;
            manifestLine.PieceWeight = pickListItem.Weight;

            // The item lookup runs only when the pick-list item has an ItemFK; if the lookup
            // returns null, the stock fields stay unset.
            if (manifestLine.ItemFK != null)
            {
                Item item = _itemManager.FindById(manifestLine.ItemFK.Value);
                if (item != null)
                {
                    manifestLine.StockLength = item.StockLength;
                    manifestLine.StockWidth = item.StockWidth;
                    manifestLine.UnitOfMeasureSet = item.UnitOfMeasureSet;
                }
            }

            // A new manifest has no Id before saving, so the line holds a reference to the object;
            // for an existing manifest the stored id is used as the foreign key.
            if (_manifest != null)
            {
                manifestLine.Manifest = _manifest;
            }
            else
            {
                manifestLine.ManifestFK = _manifestID;
            }

            return manifestLine;
        }

    }
}
