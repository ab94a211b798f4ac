/*
 * Lets the user assign a vendor to each work order assembly row before a purchase order is
 * created. It does this through a grid with one editable vendor column and many read-only detail
 * columns. The constructor stores the caller's list by reference, and that list becomes the grid's
 * items, so every vendor choice is written straight into the caller's WorkOrderAssembly objects.
 * Initialize gathers the supplier parties and the item and router managers. SetupControls then
 * builds the grid and fills each row's default vendor from the vendor recorded on its item, or on
 * its router's item. A combo box can push one vendor onto all rows at once, and ValidateSaveData
 * refuses to finish while any row still has no vendor.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Utilities;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Services.Cache;

namespace Lorrania.Client.CreateWindows
{
    /// <summary>
    /// Interaction logic for SelectVendorForPOWindow.xaml
    /// </summary>
    public partial class SelectVendorForPOWindow : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Used by SetupDefaultVenders to load an Item by its key when a row, or the row's router,
        /// has only the foreign key filled in.
        /// </summary>
        private IItemManager _itemManager;
        /// <summary>
        /// Used by SetupDefaultVenders to load a router by ItemRouterFK when the row's ItemRouter
        /// object is not yet attached.
        /// </summary>
        private IRouterManager _routerManager;

        /// <summary>
        /// Backing field for WorkOrderAssemblyList. After LoadWorkOrderBOMDataGrid it is the same
        /// object the grid uses as ItemsSource, so the selection handler and the grid work on one
        /// list.
        /// </summary>
        private List<WorkOrderAssembly> _workOrderAssemblyList;
        /// <summary>
        /// Only its DateOptions value is read, in SetUpWorkOrderBOMDataGrid, to decide which
        /// optional date column appears.
        /// </summary>
        private CreatePOParameter _createPOParameter;
        /// <summary>
        /// Supplier parties of the current division. They are the items source of the editable
        /// vendor column and the lookup table used to find default vendors.
        /// </summary>
        private List<Party> _vendors;
        /// <summary>
        /// Exposes the list reference the caller passed in. StartClose sets it to null, which drops
        /// only this window's reference and leaves the caller's list and the vendors written into
        /// its objects intact.
        /// </summary>
        public List<WorkOrderAssembly> WorkOrderAssemblyList
        {
            get { return _workOrderAssemblyList; }
            set { _workOrderAssemblyList = value; }
        }

        /// <summary>
        /// Keeps the caller's list by reference rather than copying it, so the Party values chosen
        /// here are visible to the caller afterwards through the same WorkOrderAssembly objects.
        /// Both fields are set before InitializeComponent, so they are already in place when later
        /// setup steps read them.
        /// </summary>
        public SelectVendorForPOWindow(List<WorkOrderAssembly> workOrderAssemblyList, CreatePOParameter createPOParameter)
        {
            this.WorkOrderAssemblyList = workOrderAssemblyList;
            _createPOParameter = createPOParameter;
            InitializeComponent();
        }

        /// <summary>
        /// Fills the vendor list and the managers before calling base.Initialize().
        /// SetUpWorkOrderBOMDataGrid and SetupDefaultVenders read _vendors and the managers, so
        /// these assignments must stay ahead of any step that builds the grid.
        /// </summary>
        public override void Initialize()
        {
            
            // Keeps only parties whose Supplier equals true. Every other party of the current
            // division is left out of the grid's vendor column and can never be matched as a
            // default vendor.
            _vendors = CachedData.PartyFromCurrentDivisionList.Where(p => p.Supplier == true).ToList();
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _routerManager = ManagerFactory.GetInstance().GetManager<IRouterManager>();

            base.Initialize();
        }

        /// <summary>
        /// Only the send-to combo box is filled here; the grid's rows and columns are built later
        /// in SetupControls.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadVendorComboBox();
        }

        private void LoadVendorComboBox()
        {
            // Hands the whole current-division party list to the shared loader, whereas the grid's
            // vendor column uses _vendors, the list filtered in Initialize.
            GenericUtil<Party>.LoadSupplierComboBoxCachedData(CachedData.PartyFromCurrentDivisionList, new ComboBox[] { vendorSendToComboBox.ComboBox });

            // Orders the entries by Name from A to Z and shows each party by its Name.
            vendorSendToComboBox.ComboBox.Sort("Name", ListSortDirection.Ascending);
            vendorSendToComboBox.DisplayMemberPath = "Name";
        }

        /// <summary>
        /// The grid must be loaded before defaults are set, because SetupDefaultVenders reads its
        /// rows back from workOrderBOMDataGrid.ItemsSource rather than from the field.
        /// </summary>
        protected override void SetupControls()
        {
            LoadWorkOrderBOMDataGrid();
            SetupDefaultVenders();
            
            base.SetupControls();
            
        }

        /// <summary>
        /// Clearing ItemsSource first and then assigning the list forces the grid to rebuild its
        /// rows. A List&lt;T&gt; raises no change notifications, and assigning the same reference
        /// again would not count as a change, so Party values changed in code would otherwise not
        /// appear. Columns are rebuilt too, so every call, including each one from the vendor combo
        /// box, recreates the full column set.
        /// </summary>
        private void LoadWorkOrderBOMDataGrid()
        {
            workOrderBOMDataGrid.ItemsSource = null;
            workOrderBOMDataGrid.ItemsSource = WorkOrderAssemblyList;
            
            SetUpWorkOrderBOMDataGrid();
        }

        /// <summary>
        /// Builds the columns in display order, with index tracking the next insert position. Only
        /// the primary vendor column is editable: it lists _vendors by Name and binds to the row's
        /// Party, so picking a vendor in a cell writes that Party object into the
        /// WorkOrderAssembly. All other columns are read-only views of row data.
        /// </summary>
        private void SetUpWorkOrderBOMDataGrid()
        {
            // Removes the columns from any previous call so that reloading the grid does not stack
            // a second set of columns.
            workOrderBOMDataGrid.Columns.Clear();

            int index = 0;

            // Primary Vendor
            LorraniaDataGridComboBoxColumn primaryVendorDataGridColumn = new LorraniaDataGridComboBoxColumn();
            primaryVendorDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("CreatePOFromWOWindow", "PrimaryVendorDataGridColumn"));
            primaryVendorDataGridColumn.ColumnMode = ColumnMode.Editable;
            primaryVendorDataGridColumn.ItemsSource = _vendors;
            primaryVendorDataGridColumn.DisplayMemberPath = "Name";
            primaryVendorDataGridColumn.Binding = new System.Windows.Data.Binding("Party");
            primaryVendorDataGridColumn.Width = DataGridLength.Auto;
            workOrderBOMDataGrid.Columns.Insert(index, primaryVendorDataGridColumn);
            index++;

            // Work Order BOM Status
            LorraniaDataGridTextColumn workOrderBOMStatusDataGridColumn = new LorraniaDataGridTextColumn();
            workOrderBOMStatusDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Status"));
            workOrderBOMStatusDataGridColumn.ColumnMode = ColumnMode.ReadOnly;
            workOrderBOMStatusDataGridColumn.Binding = new System.Windows.Data.Binding("WorkOrderAssemblyBOMStatus.Description");
            workOrderBOMStatusDataGridColumn.Width = DataGridLength.Auto;
            workOrderBOMDataGrid.Columns.Insert(index, workOrderBOMStatusDataGridColumn);
            index++;

            // Part Number
            LorraniaDataGridTextColumn partNumberDataGridColumn = new LorraniaDataGridTextColumn();
            partNumberDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            partNumberDataGridColumn.ColumnMode = ColumnMode.ReadOnly;
            partNumberDataGridColumn.Binding = new System.Windows.Data.Binding("CurrentItem.PartNumber");
            partNumberDataGridColumn.Width = DataGridLength.Auto;
            workOrderBOMDataGrid.Columns.Insert(index, partNumberDataGridColumn);
            index++;
            
            // At most one date column is added here, chosen by DateOptions. When it is null, or
            // holds a value none of the cases handle, no column is added and every later column
            // sits one place further left. With OnDockDate, for example, the order is vendor 0,
            // status 1, part number 2, on-dock date 3, router 4. Without a date option the router
            // column is at 3, giving 22 columns in all instead of 23.
            if (_createPOParameter.DateOptions.HasValue)
            {
                switch (_createPOParameter.DateOptions.Value)
                {
                    case CreatePOEnum.OnDockDate:
                        // On Dock Date
                        LorraniaDataGridDateColumn onDockDateDataGridColumn = new LorraniaDataGridDateColumn();
                        onDockDateDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "OnDockDate"));
                        onDockDateDataGridColumn.ColumnMode = ColumnMode.ReadOnly;
                        // Binds the row's own OnDockDate, while the due date and release date
                        // options bind properties of the row's WorkOrder.
                        onDockDateDataGridColumn.Binding = new System.Windows.Data.Binding("OnDockDate");
                        onDockDateDataGridColumn.Width = DataGridLength.Auto;
                        workOrderBOMDataGrid.Columns.Insert(index, onDockDateDataGridColumn);
                        index++;
                        break;
                    case CreatePOEnum.DueDate:
                        // Due Date
                        LorraniaDataGridDateColumn dueDateDataGridColumn = new LorraniaDataGridDateColumn();
                        dueDateDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
                        dueDateDataGridColumn.ColumnMode = ColumnMode.ReadOnly;
                        dueDateDataGridColumn.Binding = new System.Windows.Data.Binding("WorkOrder.DueDate");
                        dueDateDataGridColumn.Width = DataGridLength.Auto;
                        workOrderBOMDataGrid.Columns.Insert(index, dueDateDataGridColumn);
                        index++;
                        break;
                    case CreatePOEnum.ReleaseDate:
                        // Released Date
                        LorraniaDataGridDateColumn releaseDateDataGridColumn = new LorraniaDataGridDateColumn();
                        releaseDateDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ReleaseDate"));
                        releaseDateDataGridColumn.ColumnMode = ColumnMode.ReadOnly;
                        releaseDateDataGridColumn.Binding = new System.Windows.Data.Binding("WorkOrder.ReleasedDate");
                        releaseDateDataGridColumn.Width = DataGridLength.Auto;
                        workOrderBOMDataGrid.Columns.Insert(index, releaseDateDataGridColumn);
                        index++;
                        break;
                }
            }

            // Router Number
            LorraniaDataGridTextColumn routerDataGridColumn = new LorraniaDataGridTextColumn();
            routerDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "RouterNumberShort1"));
            routerDataGridColumn.ColumnMode = ColumnMode.ReadOnly;
            routerDataGridColumn.Binding = new System.Windows.Data.Binding("Router.RouterNumber");
            routerDataGridColumn.Width = DataGridLength.Auto;
            workOrderBOMDataGrid.Columns.Insert(index, routerDataGridColumn);
            index++;
            
            // Quantiy Required
            LorraniaDataGridQuantityColumn quantityRequiredDataGridColumn = new LorraniaDataGridQuantityColumn();
            quantityRequiredDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityRequiredShort"));
            quantityRequiredDataGridColumn.ColumnMode = ColumnMode.ReadOnly;
            quantityRequiredDataGridColumn.Binding = new System.Windows.Data.Binding("QuantityRequired");
            quantityRequiredDataGridColumn.Width = DataGridLength.Auto;
            workOrderBOMDataGrid.Columns.Insert(index, quantityRequiredDataGridColumn);
            index++;
            
            //  Total Quantiy Required
            LorraniaDataGridQuantityColumn totalQuantityRequiredDataGridColumn = new LorraniaDataGridQuantityColumn();
            totalQuantityRequiredDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "TotalQuantityRequiredDataColumn"));
            totalQuantityRequiredDataGridColumn.ColumnMode = ColumnMode.ReadOnly;
            totalQuantityRequiredDataGridColumn.Binding = new System.Windows.Data.Binding("TotalQuantityRequired");
            totalQuantityRequiredDataGridColumn.Width = DataGridLength.Auto;
            workOrderBOMDataGrid.Columns.Insert(index, totalQuantityRequiredDataGridColumn);
            index++;

            // Quantitiy Ordered
            LorraniaDataGridQuantityColumn quantityOrderedDataGridColumn = new LorraniaDataGridQuantityColumn();
            quantityOrderedDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityOrderedShort"));
            quantityOrderedDataGridColumn.ColumnMode = ColumnMode.ReadOnly;
            quantityOrderedDataGridColumn.Binding = new System.Windows.Data.Binding("QuantityOrdered");
            quantityOrderedDataGridColumn.Width = DataGridLength.Auto;
            workOrderBOMDataGrid.Columns.Insert(index, quantityOrderedDataGridColumn);
            index++;
            
            //  Quantitiy to Pull
            LorraniaDataGridQuantityColumn quantityPullDataGridColumn = new LorraniaDataGridQuantityColumn();
            quantityPullDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityToPullShort"));
            quantityPullDataGridColumn.ColumnMode = ColumnMode.ReadOnly;
            quantityPullDataGridColumn.Binding = new System.Windows.Data.Binding("QuantityPull");
            quantityPullDataGridColumn.Width = DataGridLength.Auto;
            workOrderBOMDataGrid.Columns.Insert(index, quantityPullDataGridColumn);
            index++;

            //  Quantitiy to Fabricate
            LorraniaDataGridQuantityColumn quantityFabricatedDataGridColumn = new LorraniaDataGridQuantityColumn();
            quantityFabricatedDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityFabricatedShort"));
            quantityFabricatedDataGridColumn.ColumnMode = ColumnMode.ReadOnly;
            quantityFabricatedDataGridColumn.Binding = new System.Windows.Data.Binding("QuantityToFabricate");
            quantityFabricatedDataGridColumn.Width = DataGridLength.Auto;
            workOrderBOMDataGrid.Columns.Insert(index, quantityFabricatedDataGridColumn);
            index++;

            // Quantitiy Issued
            LorraniaDataGridQuantityColumn quantityIssuedDataGridColumn = new LorraniaDataGridQuantityColumn();
            quantityIssuedDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityIssued"));
            quantityIssuedDataGridColumn.ColumnMode = ColumnMode.ReadOnly;
            quantityIssuedDataGridColumn.Binding = new System.Windows.Data.Binding("QuantityIssued");
            quantityIssuedDataGridColumn.Width = DataGridLength.Auto;
            workOrderBOMDataGrid.Columns.Insert(index, quantityIssuedDataGridColumn);
            index++;

            // Quantitiy Received
            LorraniaDataGridQuantityColumn quantityReceivedDataGridColumn = new LorraniaDataGridQuantityColumn();
            quantityReceivedDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityReceivedShort"));
            quantityReceivedDataGridColumn.ColumnMode = ColumnMode.ReadOnly;
            quantityReceivedDataGridColumn.Binding = new System.Windows.Data.Binding("QuantityReceived");
            quantityReceivedDataGridColumn.Width = DataGridLength.Auto;
            workOrderBOMDataGrid.Columns.Insert(index, quantityReceivedDataGridColumn);
            index++;

            // Stock Width
            LorraniaDataGridQuantityColumn stockWidthDataGridColumn = new LorraniaDataGridQuantityColumn();
            stockWidthDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockWidthShort"));
            stockWidthDataGridColumn.ColumnMode = ColumnMode.ReadOnly;
            stockWidthDataGridColumn.Binding = new System.Windows.Data.Binding("StockWidth");
            stockWidthDataGridColumn.Width = DataGridLength.Auto;
            workOrderBOMDataGrid.Columns.Insert(index, stockWidthDataGridColumn);
            index++;
            
            // Stock Length
            LorraniaDataGridQuantityColumn stockLengthDataGridColumn = new LorraniaDataGridQuantityColumn();
            stockLengthDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockLengthShort"));
            stockLengthDataGridColumn.ColumnMode = ColumnMode.ReadOnly;
            stockLengthDataGridColumn.Binding = new System.Windows.Data.Binding("StockLength");
            stockLengthDataGridColumn.Width = DataGridLength.Auto;
            workOrderBOMDataGrid.Columns.Insert(index, stockLengthDataGridColumn);
            index++;

            // Days Out
            LorraniaDataGridIntegerColumn daysOutDataGridColumn = new LorraniaDataGridIntegerColumn();
            daysOutDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DaysOut"));
            daysOutDataGridColumn.ColumnMode = ColumnMode.ReadOnly;
            daysOutDataGridColumn.Binding = new System.Windows.Data.Binding("DaysOut");
            daysOutDataGridColumn.Width = DataGridLength.Auto;
            workOrderBOMDataGrid.Columns.Insert(index, daysOutDataGridColumn);
            index++;

            // Part Width
            LorraniaDataGridQuantityColumn partWidthDataGridColumn = new LorraniaDataGridQuantityColumn();
            partWidthDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartWidth"));
            partWidthDataGridColumn.ColumnMode = ColumnMode.ReadOnly;
            partWidthDataGridColumn.Binding = new System.Windows.Data.Binding("PartWidth");
            partWidthDataGridColumn.Width = DataGridLength.Auto;
            workOrderBOMDataGrid.Columns.Insert(index, partWidthDataGridColumn);
            index++;

            // Part Length
            LorraniaDataGridQuantityColumn partLengthDataGridColumn = new LorraniaDataGridQuantityColumn();
            partLengthDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartLength"));
            partLengthDataGridColumn.ColumnMode = ColumnMode.ReadOnly;
            partLengthDataGridColumn.Binding = new System.Windows.Data.Binding("PartLength");
            partLengthDataGridColumn.Width = DataGridLength.Auto;
            workOrderBOMDataGrid.Columns.Insert(index, partLengthDataGridColumn);
            index++;

            // Blanke Width 
            LorraniaDataGridQuantityColumn blankWidthDataGridColumn = new LorraniaDataGridQuantityColumn();
            blankWidthDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "BlankWidth"));
            blankWidthDataGridColumn.ColumnMode = ColumnMode.ReadOnly;
            blankWidthDataGridColumn.Binding = new System.Windows.Data.Binding("BlankWidth");
            blankWidthDataGridColumn.Width = DataGridLength.Auto;
            workOrderBOMDataGrid.Columns.Insert(index, blankWidthDataGridColumn);
            index++;

            // Blanke Length 
            LorraniaDataGridQuantityColumn blankLengthDataGridColumn = new LorraniaDataGridQuantityColumn();
            blankLengthDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "BlankLength"));
            blankLengthDataGridColumn.ColumnMode = ColumnMode.ReadOnly;
            blankLengthDataGridColumn.Binding = new System.Windows.Data.Binding("BlankLength");
            blankLengthDataGridColumn.Width = DataGridLength.Auto;
            workOrderBOMDataGrid.Columns.Insert(index, blankLengthDataGridColumn);
            index++;

            // Price
            LorraniaDataGridQuantityColumn priceDataGridColumn = new LorraniaDataGridQuantityColumn();
            priceDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Price"));
            priceDataGridColumn.ColumnMode = ColumnMode.ReadOnly;
            priceDataGridColumn.Binding = new System.Windows.Data.Binding("Price");
            priceDataGridColumn.Width = DataGridLength.Auto;
            workOrderBOMDataGrid.Columns.Insert(index, priceDataGridColumn);
            index++;

             // Customer On-Dock Date
            LorraniaDataGridDateColumn customerOnDockDateDataGridColumn = new LorraniaDataGridDateColumn();
            customerOnDockDateDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CustomerOnDockDate"));
            customerOnDockDateDataGridColumn.ColumnMode = ColumnMode.ReadOnly;
            // Binds the same OnDockDate property as the optional on-dock column above, so when
            // DateOptions is OnDockDate the row's value appears in two columns.
            customerOnDockDateDataGridColumn.Binding = new System.Windows.Data.Binding("OnDockDate");
            customerOnDockDateDataGridColumn.Width = DataGridLength.Auto;
            workOrderBOMDataGrid.Columns.Insert(index, customerOnDockDateDataGridColumn);
            index++;

            // Comments
            LorraniaDataGridTextColumn commentsDataGridColumn = new LorraniaDataGridTextColumn();
            commentsDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Comments"));
            commentsDataGridColumn.ColumnMode = ColumnMode.ReadOnly;
            commentsDataGridColumn.Binding = new System.Windows.Data.Binding("Comment");
            commentsDataGridColumn.Width = DataGridLength.Auto;
            workOrderBOMDataGrid.Columns.Insert(index, commentsDataGridColumn);
            index++;

            // Tooling
            LorraniaDataGridTextColumn toolingDataGridColumn = new LorraniaDataGridTextColumn();
            toolingDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Tooling"));
            toolingDataGridColumn.ColumnMode = ColumnMode.ReadOnly;
            toolingDataGridColumn.Binding = new System.Windows.Data.Binding("ToolingComment");
            toolingDataGridColumn.Width = DataGridLength.Auto;
            workOrderBOMDataGrid.Columns.Insert(index, toolingDataGridColumn);
            index++;
            // Called after the last column is inserted, so the stored preferences are applied to
            // the complete column set.
            workOrderBOMDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Gives each row a default vendor taken from its part's record. A row with ItemFK set uses
        /// its Item. Only a row without ItemFK but with ItemRouterFK uses the Item of its router,
        /// because every path of the first branch ends with continue. Missing Item or router
        /// objects are loaded through the managers and stored on the row itself. Rows whose item
        /// carries no PartyFK, or that have neither key, keep whatever Party they already had.
        /// </summary>
        private void SetupDefaultVenders()
        {
            
            // Reads the rows back from the grid, so this must run after LoadWorkOrderBOMDataGrid
            // has set ItemsSource to the list.
            List<WorkOrderAssembly> workOrderAssemblies = workOrderBOMDataGrid.ItemsSource as List<WorkOrderAssembly>;
            int count = workOrderAssemblies.Count;
            for (int i = 0; i < count; i++)
            {
                WorkOrderAssembly woa = workOrderAssemblies[i];
                if (woa != null && woa.ItemFK != null)
                {
                    // Loads the item only when it is not already attached. If the lookup returns
                    // nothing, the row is skipped and its Party is left unchanged.
                    if (woa.Item == null)
                        woa.Item = _itemManager.FindById(woa.ItemFK.Value);
                    if (woa.Item == null)
                        continue;
                    if (woa.Item.PartyFK == null)
                        continue;
                    // Assigns the matching supplier, or null when the item's PartyFK is not the Id
                    // of any party in _vendors, such as a party not flagged as a supplier. For
                    // instance, PartyFK 42 gives the supplier with Id 42 if _vendors holds it, and
                    // otherwise null. A row left with null then fails ValidateSaveData until a
                    // vendor is picked.
                    woa.Party = _vendors.Where(p => p.Id == woa.Item.PartyFK.Value).FirstOrDefault();
                    continue;
                }
                // Reached only when ItemFK is null, since the branch above continues in every
                // case.
                if (woa != null && woa.ItemRouterFK != null)
                {
                    if (woa.ItemRouter == null)
                        woa.ItemRouter = _routerManager.FindById(woa.ItemRouterFK.Value);
                    if (woa.ItemRouter == null)
                        continue;
                    // The router's item is loaded by the router's own ItemFK when it is not
                    // attached. If the router has no ItemFK, the row is skipped by the check that
                    // follows.
                    if (woa.ItemRouter.Item == null)
                    {
                        if (woa.ItemRouter.ItemFK != null)
                            woa.ItemRouter.Item = _itemManager.FindById(woa.ItemRouter.ItemFK.Value);
                    }
                    if (woa.ItemRouter.Item == null)
                        continue;
                    if (woa.ItemRouter.Item.PartyFK == null)
                        continue;
                    // Uses the same matching as for a direct item. For example, a row with ItemFK
                    // null and ItemRouterFK 7 loads router 7, then that router's item, and takes
                    // the supplier whose Id equals the item's PartyFK, or null when none matches.
                    woa.Party = _vendors.Where(p => p.Id == woa.ItemRouter.Item.PartyFK.Value).FirstOrDefault();
                    continue;
                }

            }
        }

        /// <summary>
        /// Blocks completion while any row has no Party, whether no default was found or the
        /// default lookup matched no supplier. It shows a warning and returns false. An empty list
        /// passes, since FirstOrDefault then returns null.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            List<WorkOrderAssembly> workOrderAssemblies = workOrderBOMDataGrid.ItemsSource as List<WorkOrderAssembly>;

            var template = workOrderAssemblies.Where(r => r.Party == null).FirstOrDefault();
            if (template != null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("SelectVendorForPOWindow", "NoVendorOptionsMessageBox"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true without storing anything here; the chosen vendors already sit on the
        /// WorkOrderAssembly objects the caller passed in.
        /// </summary>
        protected override bool SaveData()
        {
            return true;
        }

        #region SEARCH DATA

        /// <summary>
        /// Returns true unconditionally.
        /// </summary>
        private bool ValidateSearch()
        {
            return true;
        }

        #endregion SEARCH DATA

        /// <summary>
        /// Applies the selected party to every row, replacing both the defaults and any per-row
        /// choice made in the grid. A selection that is not a Party, such as a cleared selection,
        /// changes nothing.
        /// </summary>
        private void VendorSendToComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Party party = vendorSendToComboBox.ComboBox.SelectedItem as Party;
            if (party != null)
            {
                for (int i = 0; i < _workOrderAssemblyList.Count; i++)
                {
                    WorkOrderAssembly woa = _workOrderAssemblyList[i];
                    woa.Party = party;
                    // Removing and reinserting the same object at the same index keeps the count
                    // and order unchanged, so the loop bound and i stay valid. The grid shows the
                    // new vendors only after the reload below.
                    _workOrderAssemblyList.RemoveAt(i);
                    _workOrderAssemblyList.Insert(i, woa);
                }
                // Reassigns ItemsSource and rebuilds every column, which also reapplies the user's
                // column preferences.
                LoadWorkOrderBOMDataGrid();
            }
        }

        /// <summary>
        /// Drops this window's reference to the list when closing. The caller's list object and the
        /// Party values in its rows are not changed.
        /// </summary>
        protected override void StartClose()
        {
            WorkOrderAssemblyList = null;
        }
    }
}// end of namespace
