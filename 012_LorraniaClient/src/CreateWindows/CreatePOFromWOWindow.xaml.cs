/*
 * Lets a user filter work order bill-of-material rows (WorkOrderAssembly), tick some of them, and
 * turn the ticked rows into purchasing records. LoadWorkOrderBOMDataGrid copies the filter
 * controls into a CreatePOParameter, asks the assembly manager for matching rows, binds them to
 * the grid and rebuilds the grid's columns. Ticking rows enables OK. The grid's
 * ObservableCollection is the state that every save step reads: ValidateSaveData requires a vendor
 * source, CorrectSaveData assigns a Party to rows, and SaveData works in one of three modes set
 * through the constructors. It saves requirements against a given PurchaseOrderLine, builds
 * unsaved lines for a passed-in vendor, or creates and saves one purchase order per vendor.
 * IsProcessing is raised during changes made in code so that handlers which test it ignore those
 * events.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.BusinessObjects.Utilities;
using Lorrania.Services.Cache;
using Lorrania.Client.Controls;
using Lorrania.Client.Dictionary;
using Lorrania.Client.Log;
using Lorrania.Client.Util;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Services.WorkOrders.Service;

namespace Lorrania.Client.CreateWindows
{
    public partial class CreatePOFromWOWindow : LorraniaMaintenanceDialogUserControl
    {
        #region Service

        /// <summary>
        /// Managers are obtained from ManagerFactory in Initialize and are null until then; of
        /// these four fields, only _activityLogManager is null-checked before use.
        /// </summary>
        private IActivityLogManager _activityLogManager;
        private IItemManager _itemManager;
        private IWorkOrderManager _workOrderManager;
        private IWorkOrderAssemblyManager _workOrderAssemblyManager;

        #endregion

        #region DataMembers

        /// <summary>
        /// Item filter for the search. It is set by the part-number lookup, by the advanced search
        /// dialog or by the PurchaseOrderLine passed in, and it is cleared when the part-number box
        /// is emptied or the data is reset.
        /// </summary>
        private Item _item;
        private PurchaseOrder _purchaseOrder;
        private Party _vendor;
        /// <summary>
        /// Follows the grid's current row through SelectionChanged; the save logic reads the grid's
        /// items, not this field.
        /// </summary>
        private WorkOrderAssembly _workOrderAssembly;

        /// <summary>
        /// Built fresh on every search and also handed to the vendor-selection dialog in
        /// CorrectSaveData, so it reflects the last search that filled the grid.
        /// </summary>
        private CreatePOParameter _createPOParameter;

        #endregion

        #region Properties

        #region Other Window

        /// <summary>
        /// Output of a save when no PurchaseOrderLine was given. It holds either the unsaved lines
        /// built for the passed-in vendor, or one bare line per saved order whose
        /// PurchaseOrderLinePK holds that order's Id.
        /// </summary>
        public ObservableCollection<PurchaseOrderLine> PurchaseOrderCollection { get; set; }
        /// <summary>
        /// When set, the window works in requirement mode: the item is fixed to this line's Item,
        /// and the selected rows are saved as PurchaseOrderLineRequirement records pointing at this
        /// line.
        /// </summary>
        public PurchaseOrderLine PurchaseOrderLine { get; set; }

        #endregion

        /// <summary>
        /// Last date range chosen by the user, kept so that WorkOrderTextBox_LostFocus can restore
        /// it after the work-order number is cleared.
        /// </summary>
        private DateTime? _startDate = null;
        private DateTime? _endDate = null;


        #endregion

        #region Constructors

        /// <summary>
        /// Default mode: on save, one purchase order per vendor is created and saved.
        /// </summary>
        public CreatePOFromWOWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Vendor mode: the send-to vendor is preset and locked, and saving builds lines into
        /// PurchaseOrderCollection without persisting them.
        /// </summary>
        public CreatePOFromWOWindow(Party vendor)
        {
            _vendor = vendor;
            
            InitializeComponent();
        }

        /// <summary>
        /// Requirement mode; see the PurchaseOrderLine property for what it changes.
        /// </summary>
        public CreatePOFromWOWindow(PurchaseOrderLine purchaseOrderLine)
        {
            this.PurchaseOrderLine = purchaseOrderLine;

            this.InitializeComponent();
        }

        #endregion

        #region Initialize

        /// <summary>
        /// Initialize Service
        /// </summary>
        public override void Initialize()
        {
            // Each manager is looked up once here and reused by the load, search and save paths;
            // all four are assigned before base.Initialize is called.
            _activityLogManager = ManagerFactory.GetInstance().GetManager<IActivityLogManager>();
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _workOrderManager = ManagerFactory.GetInstance().GetManager<IWorkOrderManager>();
            _workOrderAssemblyManager = ManagerFactory.GetInstance().GetManager<IWorkOrderAssemblyManager>();

            base.Initialize();
        }

        /// <summary>
        /// Fills the four filter combo boxes from cached data; the default selections are applied
        /// separately in SetupControlsForCreateNew.
        /// </summary>
        protected override void LoadControlsData()
        {
            this.LoadBomStatusComboBox();

            this.LoadDateOptionsComboBox();

            this.LoadItemTypeComboBom();

            this.LoadVendorComboBox();
        }

        private void LoadBomStatusComboBox()
        {
            ObservableCollection<WorkOrderAssemblyBOMStatus> bomStatusList = CachedData.WorkOrderAssemblyBOMStatusList;

            // The status whose Code is "007" is taken out of the list before binding, so it cannot
            // be chosen as a filter. If no entry has that code, FirstOrDefault gives null and
            // Remove finds nothing to take out.
            WorkOrderAssemblyBOMStatus workOrderAssemblyBom = bomStatusList.Where(bom => bom.Code == "007").FirstOrDefault();
            bomStatusList.Remove(workOrderAssemblyBom);

            GenericUtil<WorkOrderAssemblyBOMStatus>.LoadComboBoxCachedData(
                bomStatusList,
                  bomStatusComboBox);
            bomStatusComboBox.DisplayMemberPath = "Description";
            // Items are sorted through the combo's item view by Description, the same property the
            // combo displays.
            bomStatusComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
        }

        private void LoadDateOptionsComboBox()
        {
            // Each entry exposes Key and Value. Value is shown, and Key is what SelectedValue
            // returns; LoadWorkOrderBOMDataGrid casts it to CreatePOEnum, and
            // SetupControlsForCreateNew presets it with CreatePOEnum.DueDate.
            dateOptionsComboBox.ItemsSource = CreatePODictionary.DateRangeOptions;
            dateOptionsComboBox.DisplayMemberPath = "Value";
            dateOptionsComboBox.SelectedValuePath = "Key";
        }

        private void LoadItemTypeComboBom()
        {
            // IsProcessing is raised while the combo is filled so that handlers which test it,
            // such as the grid cell handler and the date picker handler, ignore events raised by
            // this load.
            IsProcessing = true;

            GenericUtil<ItemType>.LoadComboBoxCachedData(CachedData.ItemTypeList,
                itemTypeComboBox);

            itemTypeComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));

            itemTypeComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        private void LoadVendorComboBox()
        {
            // The same cached party list feeds two combos. vendorComboBox narrows the search by
            // vendor, while vendorSendToComboBox picks the vendor that CorrectSaveData assigns to
            // rows on save.
            GenericUtil<Party>.LoadSupplierComboBoxCachedData(CachedData.PartyFromCurrentDivisionList,
                vendorComboBox.ComboBox);

            vendorComboBox.ComboBox.Sort("Name", ListSortDirection.Ascending);
            vendorComboBox.DisplayMemberPath = "Name";

            GenericUtil<Party>.LoadSupplierComboBoxCachedData(CachedData.PartyFromCurrentDivisionList,
                vendorSendToComboBox.ComboBox);

            vendorSendToComboBox.ComboBox.Sort("Name", ListSortDirection.Ascending);
            vendorSendToComboBox.DisplayMemberPath = "Name";
        }

        /// <summary>
        /// Load Value to Component
        /// </summary>
        private void LoadWorkOrderBOMDataGrid()
        {
            // Each search starts from a new, reset parameter object, and each filter below is
            // copied in only when its control has a value, so an empty control adds no condition.
            // The result is bound to the grid and the columns are rebuilt to match.
            _createPOParameter = new CreatePOParameter();
            _createPOParameter.ResetAll();

            if (vendorComboBox.ComboBox.SelectedItem != null)
            {
                _createPOParameter.Vendor = vendorComboBox.ComboBox.SelectedItem as Party;
            }

            // In requirement mode the fixed line's Item replaces any item found by search.
            if (PurchaseOrderLine != null)
            {
                _item = PurchaseOrderLine.Item;
            }

            if (_item != null)
            {
                _createPOParameter.Item = _item;
            }


            // The work-order box's Value is cast straight to Int32 when present.
            if (workOrderTextBox.Value != null)
            {
                _createPOParameter.WONumber = (Int32)workOrderTextBox.Value;
            }

            if (itemTypeComboBox.SelectedItem != null)
            {
                _createPOParameter.ItemType = itemTypeComboBox.SelectedItem as ItemType;
            }

            if (bomStatusComboBox.SelectedItem != null)
            {
                _createPOParameter.WorkOrderAssemblyBOMStatus = bomStatusComboBox.SelectedItem as WorkOrderAssemblyBOMStatus;
            }

            // The date filter needs all three parts: an option and both ends of the range. If any
            // one is missing, DateOptions, StartDate and EndDate are not written here.
            if (dateOptionsComboBox.SelectedItem != null && woDateRangePicker.StartDate.HasValue && woDateRangePicker.EndDate.HasValue)
            {
                _createPOParameter.DateOptions = (CreatePOEnum)(dateOptionsComboBox.SelectedValue);
                    

                _createPOParameter.StartDate = woDateRangePicker.StartDate.Value;
                _createPOParameter.EndDate = woDateRangePicker.EndDate.Value;
            }

            _createPOParameter.ShowWhereQtyReqGTQtyIssued = showWhereQtyReqGTQtyIssuedCheckBox.IsChecked.Value;
            
            _createPOParameter.ShowWhenQtyReqEqlsZero = showWhenQtyReqEqlsZeroCheckBox.IsChecked.Value;

            // The manager does the actual filtering; a null result is treated as an empty list of
            // rows.
            List<WorkOrderAssembly> resultsList = _workOrderAssemblyManager.FindToCreatePO(_createPOParameter);

            ObservableCollection<WorkOrderAssembly> workOrderBomList = null;

            if (resultsList != null)
            {
                workOrderBomList = new ObservableCollection<WorkOrderAssembly>(resultsList);
            }
            else
            {
                workOrderBomList = new ObservableCollection<WorkOrderAssembly>();
            }

            // A row whose Party is not flagged as a supplier loses that Party, and the grid and
            // save steps then see the row as having no vendor. For example, a row whose Party has
            // Supplier false ends up with Party null. Under send-to-primary-vendor, that row goes
            // to the vendor dialog unless its router item has a party.
            for (Int32 i = 0; i < workOrderBomList.Count; i++)
            {
                WorkOrderAssembly woa = workOrderBomList[i];

                if (woa.Party != null)
                {
                    if (!woa.Party.Supplier.Value)
                    {
                        woa.Party = null;
                    }
                }

                // Replacing the row at the same index raises the collection's remove and add
                // notifications. The same remove-then-insert pattern is used throughout this class
                // wherever a row or child object is changed.
                workOrderBomList.RemoveAt(i);
                workOrderBomList.Insert(i, woa);
            }

            // Clearing ItemsSource first makes the grid drop its old rows before the new
            // collection is bound.
            workOrderBOMDataGrid.ItemsSource = null;
            workOrderBOMDataGrid.ItemsSource = workOrderBomList;


            // Columns are rebuilt after binding because the date column depends on
            // _createPOParameter.DateOptions from this search.
            SetUpWorkOrderBOMDataGrid();
        }

        /// <summary>
        /// Set up the DataGrid
        /// </summary>
        private void SetUpWorkOrderBOMDataGrid()
        {
            // All columns are rebuilt on each search. n tracks the next insert position, so the
            // order below is the display order before user preferences are applied.
            workOrderBOMDataGrid.Columns.Clear();

            Int32 n = 0;

            LorraniaDataGridCheckBoxColumn selectDataColumn = new LorraniaDataGridCheckBoxColumn();
            selectDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Select"));
            selectDataColumn.ColumnMode = ColumnMode.Edit;
            // This is the only editable column; it edits SelectForPo, which the cell handler, the
            // select buttons and every save path read or set.
            selectDataColumn.Binding = new System.Windows.Data.Binding("SelectForPo");
            selectDataColumn.Width = DataGridLength.Auto;

            this.workOrderBOMDataGrid.Columns.Insert(n, selectDataColumn);
            n += 1;

            LorraniaDataGridTextColumn primaryVendorDataColumn = new LorraniaDataGridTextColumn();
            primaryVendorDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("CreatePOFromWOWindow", "PrimaryVendorDataGridColumn"));
            primaryVendorDataColumn.ColumnMode = ColumnMode.View;
            primaryVendorDataColumn.Binding = new System.Windows.Data.Binding("VendorForShow");
            primaryVendorDataColumn.Width = DataGridLength.Auto;

            this.workOrderBOMDataGrid.Columns.Insert(n, primaryVendorDataColumn);
            n += 1;

            LorraniaDataGridTextColumn statusDataColumn = new LorraniaDataGridTextColumn();
            statusDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Status"));
            statusDataColumn.ColumnMode = ColumnMode.View;
            statusDataColumn.Binding = new System.Windows.Data.Binding("WorkOrderAssemblyBOMStatus.Description");
            statusDataColumn.Width = DataGridLength.Auto;

            this.workOrderBOMDataGrid.Columns.Insert(n, statusDataColumn);
            n += 1;

            LorraniaDataGridTextColumn partNumberDataColumn = new LorraniaDataGridTextColumn();
            partNumberDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            partNumberDataColumn.ColumnMode = ColumnMode.View;
            partNumberDataColumn.Binding = new System.Windows.Data.Binding("CurrentItem.PartNumberExtend");
            partNumberDataColumn.Width = DataGridLength.Auto;

            this.workOrderBOMDataGrid.Columns.Insert(n, partNumberDataColumn);
            n += 1;

            // One date column is inserted after the part number, chosen by the date option.
            // ReceivedDate shows OnDockDate, OrderDate shows WorkOrder.DueDate, and DueDate shows
            // WorkOrder.ReleasedDate. Any other value adds no column.
            if (_createPOParameter.DateOptions != null)
            {
                switch (_createPOParameter.DateOptions)
                {
                    case CreatePOEnum.ReceivedDate:
                        LorraniaDataGridDateColumn onDockDateDataColumn = new LorraniaDataGridDateColumn();
                        onDockDateDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "OnDockDate"));
                        onDockDateDataColumn.ColumnMode = ColumnMode.View;
                        onDockDateDataColumn.Binding = new System.Windows.Data.Binding("OnDockDate");
                        onDockDateDataColumn.Width = DataGridLength.Auto;

                        this.workOrderBOMDataGrid.Columns.Insert(n, onDockDateDataColumn);
                        n += 1;
                        break;

                    case CreatePOEnum.OrderDate:
                        LorraniaDataGridDateColumn dueDateDataColumn = new LorraniaDataGridDateColumn();
                        dueDateDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
                        dueDateDataColumn.ColumnMode = ColumnMode.View;
                        dueDateDataColumn.Binding = new System.Windows.Data.Binding("WorkOrder.DueDate");
                        dueDateDataColumn.Width = DataGridLength.Auto;

                        this.workOrderBOMDataGrid.Columns.Insert(n, dueDateDataColumn);
                        n += 1;
                        break;
                    case CreatePOEnum.DueDate:
                        LorraniaDataGridDateColumn releaseDateDataColumn = new LorraniaDataGridDateColumn();
                        releaseDateDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ReleaseDate"));
                        releaseDateDataColumn.ColumnMode = ColumnMode.View;
                        releaseDateDataColumn.Binding = new System.Windows.Data.Binding("WorkOrder.ReleasedDate");
                        releaseDateDataColumn.Width = DataGridLength.Auto;

                        this.workOrderBOMDataGrid.Columns.Insert(n, releaseDateDataColumn);
                        n += 1;
                        break;
                }
            }

            LorraniaDataGridTextColumn routerDataColumn = new LorraniaDataGridTextColumn();
            routerDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "RouterNumberShort1"));
            routerDataColumn.ColumnMode = ColumnMode.View;
            routerDataColumn.Binding = new System.Windows.Data.Binding("Router.RouterNumber");
            routerDataColumn.Width = DataGridLength.Auto;

            this.workOrderBOMDataGrid.Columns.Insert(n, routerDataColumn);
            n += 1;

            LorraniaDataGridQuantityColumn quantityRequiredDataColumn = new LorraniaDataGridQuantityColumn();
            quantityRequiredDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityRequiredShort"));
            quantityRequiredDataColumn.ColumnMode = ColumnMode.View;
            quantityRequiredDataColumn.Binding = new System.Windows.Data.Binding("QuantityRequired");
            quantityRequiredDataColumn.Width = DataGridLength.Auto;

            this.workOrderBOMDataGrid.Columns.Insert(n, quantityRequiredDataColumn);
            n += 1;


            LorraniaDataGridQuantityColumn totalRequidedDataColumn = new LorraniaDataGridQuantityColumn();
            totalRequidedDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "TotalQuantityRequiredDataColumn"));
            totalRequidedDataColumn.ColumnMode = ColumnMode.View;
            totalRequidedDataColumn.Binding = new System.Windows.Data.Binding("TotalQuantityRequired");
            totalRequidedDataColumn.Width = DataGridLength.Auto;

            this.workOrderBOMDataGrid.Columns.Insert(n, totalRequidedDataColumn);
            n += 1;

            LorraniaDataGridQuantityColumn quantityOrderedDataColumn = new LorraniaDataGridQuantityColumn();
            quantityOrderedDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityOrderedShort"));
            quantityOrderedDataColumn.ColumnMode = ColumnMode.View;
            quantityOrderedDataColumn.Binding = new System.Windows.Data.Binding("QuantityOrdered");
            quantityOrderedDataColumn.Width = DataGridLength.Auto;

            this.workOrderBOMDataGrid.Columns.Insert(n, quantityOrderedDataColumn);
            n += 1;

            LorraniaDataGridQuantityColumn toBePulledDataColumn = new LorraniaDataGridQuantityColumn();
            toBePulledDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityToPullShort"));
            toBePulledDataColumn.ColumnMode = ColumnMode.View;
            toBePulledDataColumn.Binding = new System.Windows.Data.Binding("QuantityPull");
            toBePulledDataColumn.Width = DataGridLength.Auto;

            this.workOrderBOMDataGrid.Columns.Insert(n, toBePulledDataColumn);
            n += 1;


            LorraniaDataGridQuantityColumn toBeFabricatedDataColumn = new LorraniaDataGridQuantityColumn();
            toBeFabricatedDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityFabricatedShort"));
            toBeFabricatedDataColumn.ColumnMode = ColumnMode.View;
            toBeFabricatedDataColumn.Binding = new System.Windows.Data.Binding("QuantityToFabricate");
            toBeFabricatedDataColumn.Width = DataGridLength.Auto;

            this.workOrderBOMDataGrid.Columns.Insert(n, toBeFabricatedDataColumn);
            n += 1;

            LorraniaDataGridQuantityColumn quantityIssuedDataColumn = new LorraniaDataGridQuantityColumn();
            quantityIssuedDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityIssued"));
            quantityIssuedDataColumn.ColumnMode = ColumnMode.View;
            quantityIssuedDataColumn.Binding = new System.Windows.Data.Binding("QuantityIssued");
            quantityIssuedDataColumn.Width = DataGridLength.Auto;

            this.workOrderBOMDataGrid.Columns.Insert(n, quantityIssuedDataColumn);
            n += 1;

            LorraniaDataGridQuantityColumn quantityReceivedDataColumn = new LorraniaDataGridQuantityColumn();
            quantityReceivedDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityReceivedShort"));
            quantityReceivedDataColumn.ColumnMode = ColumnMode.View;
            quantityReceivedDataColumn.Binding = new System.Windows.Data.Binding("QuantityReceived");
            quantityReceivedDataColumn.Width = DataGridLength.Auto;

            this.workOrderBOMDataGrid.Columns.Insert(n, quantityReceivedDataColumn);
            n += 1;

            LorraniaDataGridIntegerColumn daysOutDataColumn = new LorraniaDataGridIntegerColumn();
            daysOutDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DaysOut"));
            daysOutDataColumn.ColumnMode = ColumnMode.View;
            daysOutDataColumn.Binding = new System.Windows.Data.Binding("DaysOut");
            daysOutDataColumn.Width = DataGridLength.Auto;

            this.workOrderBOMDataGrid.Columns.Insert(n, daysOutDataColumn);
            n += 1;

            LorraniaDataGridQuantityColumn partWidthDataColumn = new LorraniaDataGridQuantityColumn();
            partWidthDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartWidth"));
            partWidthDataColumn.ColumnMode = ColumnMode.View;
            partWidthDataColumn.Binding = new System.Windows.Data.Binding("PartWidth");
            partWidthDataColumn.Width = DataGridLength.Auto;

            this.workOrderBOMDataGrid.Columns.Insert(n, partWidthDataColumn);
            n += 1;

            LorraniaDataGridQuantityColumn partLengthDataColumn = new LorraniaDataGridQuantityColumn();
            partLengthDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartLength"));
            partLengthDataColumn.ColumnMode = ColumnMode.View;
            partLengthDataColumn.Binding = new System.Windows.Data.Binding("PartLength");
            partLengthDataColumn.Width = DataGridLength.Auto;

            this.workOrderBOMDataGrid.Columns.Insert(n, partLengthDataColumn);
            n += 1;

            LorraniaDataGridQuantityColumn blankWidthDataColumn = new LorraniaDataGridQuantityColumn();
            blankWidthDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "BlankWidth"));
            blankWidthDataColumn.ColumnMode = ColumnMode.View;
            blankWidthDataColumn.Binding = new System.Windows.Data.Binding("BlankWidth");
            blankWidthDataColumn.Width = DataGridLength.Auto;

            this.workOrderBOMDataGrid.Columns.Insert(n, blankWidthDataColumn);
            n += 1;

            LorraniaDataGridQuantityColumn blankLengthDataColumn = new LorraniaDataGridQuantityColumn();
            blankLengthDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "BlankLength"));
            blankLengthDataColumn.ColumnMode = ColumnMode.View;
            blankLengthDataColumn.Binding = new System.Windows.Data.Binding("BlankLength");
            blankLengthDataColumn.Width = DataGridLength.Auto;

            this.workOrderBOMDataGrid.Columns.Insert(n, blankLengthDataColumn);
            n += 1;

            LorraniaDataGridQuantityColumn priceDataColumn = new LorraniaDataGridQuantityColumn();
            priceDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Price"));
            priceDataColumn.ColumnMode = ColumnMode.View;
            priceDataColumn.Binding = new System.Windows.Data.Binding("Price");
            priceDataColumn.Width = DataGridLength.Auto;

            this.workOrderBOMDataGrid.Columns.Insert(n, priceDataColumn);
            n += 1;

            // OnDockDate is bound again here under the CustomerOnDockDate header, so with the
            // ReceivedDate option it appears in two columns.
            LorraniaDataGridDateColumn onDockDataColumn = new LorraniaDataGridDateColumn();
            onDockDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CustomerOnDockDate"));
            onDockDataColumn.ColumnMode = ColumnMode.View;
            onDockDataColumn.Binding = new System.Windows.Data.Binding("OnDockDate");
            onDockDataColumn.Width = DataGridLength.Auto;

            this.workOrderBOMDataGrid.Columns.Insert(n, onDockDataColumn);
            n += 1;

            LorraniaDataGridTextColumn commentDataColumn = new LorraniaDataGridTextColumn();
            commentDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Comments"));
            commentDataColumn.ColumnMode = ColumnMode.View;
            commentDataColumn.Binding = new System.Windows.Data.Binding("Comment");
            commentDataColumn.Width = DataGridLength.Auto;

            this.workOrderBOMDataGrid.Columns.Insert(n, commentDataColumn);
            n += 1;

            LorraniaDataGridTextColumn toolingDataColumn = new LorraniaDataGridTextColumn();
            toolingDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Tooling"));
            toolingDataColumn.ColumnMode = ColumnMode.View;
            toolingDataColumn.Binding = new System.Windows.Data.Binding("ToolingComment");
            toolingDataColumn.Width = DataGridLength.Auto;

            this.workOrderBOMDataGrid.Columns.Insert(n, toolingDataColumn);
            n += 1;

            // Hooks the handler that recomputes whether OK is enabled after a cell edit.
            this.workOrderBOMDataGrid.CellValueChanged += new RoutedEventHandler(WorkOrderBOMDataGrid_CellValueChanged);

            // Called after every column exists, so the saved user layout is applied to the final
            // set of columns.
            this.workOrderBOMDataGrid.LoadUserPreferences();
        }

        private void WorkOrderBOMDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _workOrderAssembly = this.workOrderBOMDataGrid.SelectedItem as WorkOrderAssembly;
        }

        private void WorkOrderBOMDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
        {
            // Marks the routed event as handled so it does not bubble on to parent elements.
            e.Handled = true;

            // Cell changes made while IsProcessing is set leave the OK button as it is.
            if (IsProcessing)
                return;

            ObservableCollection<WorkOrderAssembly> woaList = this.workOrderBOMDataGrid.ItemsSource as ObservableCollection<WorkOrderAssembly>;

            if (woaList == null)
            {
                return;
            }

            Boolean selectedRow = false;

            // OK is enabled as soon as any row has SelectForPo true, and the loop stops at the
            // first such row. For example, with rows unchecked, checked and unchecked, OK is
            // enabled at the second row; with every row unchecked it stays disabled.
            for (Int32 i = 0; i < woaList.Count; i++)
            {
                if (woaList[i].SelectForPo == true)
                {
                    selectedRow = true;
                    break;
                }
            }

            okButton.IsEnabled = selectedRow;
            
            IsProcessing = false;
        }

        #endregion

        protected override void SetupControls()
        {
            base.SetupControls();
        }

        protected override void SetupControlsForCreateNew()
        {
            // Defaults for a new dialog: checkboxes cleared, status preset to the cached entry
            // with Code "001", date option DueDate, a range from one month before today to today,
            // and no item type.
            this.showWhereQtyReqGTQtyIssuedCheckBox.IsChecked = false;

            this.showWhenQtyReqEqlsZeroCheckBox.IsChecked = false;

            this.putCommonLinesOnSeperateLineItemsCheckBox.IsChecked = false;

            this.bomStatusComboBox.SelectedItem = CachedData.WorkOrderAssemblyBOMStatusList.Where(bom => bom.Code == "001").FirstOrDefault();

            this.dateOptionsComboBox.SelectedValue = CreatePOEnum.DueDate;

            this.woDateRangePicker.StartDate = DateTime.Today.AddMonths(-1);
            this.woDateRangePicker.EndDate = DateTime.Today;

            // The default range is remembered so that clearing the work-order box restores it.
            this._startDate = this.woDateRangePicker.StartDate;
            this._endDate = this.woDateRangePicker.EndDate;

            this.itemTypeComboBox.SelectedIndex = -1;

            // Vendor mode locks the send-to vendor to the one passed in.
            if (_vendor != null)
            {
                this.vendorSendToComboBox.ComboBox.SelectedItem = _vendor;
                this.vendorSendToComboBox.IsEnabled = false;
            }

            // Requirement mode fixes the item to the line's part number and disables the vendor
            // choices; the requirement save path reads only SelectForPo, not Party.
            if (PurchaseOrderLine != null)
            {
                this.searchItemTextBox.Text = PurchaseOrderLine.Item.PartNumber;
                this.searchItemTextBox.IsReadOnly = true;
                this.searchItemButton.IsEnabled = false;

                this.vendorOptionsGroupBox.IsEnabled = false;

                this.vendorSendToComboBox.IsEnabled = false;

                _item = PurchaseOrderLine.Item;
            }

            
            base.SetupControlsForCreateNew();
        }

        protected override void SetControlsStatus()
        {
            base.SetControlsStatus();
        }

        protected override void SetMainButtonsStatus()
        {
            // OK starts disabled and is enabled only once a row is selected, either by the cell
            // handler or by Select All.
            this.okButton.IsEnabled = false;

            base.SetMainButtonsStatus();
        }

        private void SetButtons(Boolean status)
        {
            this.selectAllButton.IsEnabled = status;
            this.unselectAllButton.IsEnabled = status;
        }

        #region TemplateRelate

        /// <summary>
        /// Returns null whatever existData holds; this dialog's results come from SaveData instead.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase businessEntityBase = null;

            return businessEntityBase;
        }

        #endregion

        #region Save

        /// <summary>
        /// Saving requires a vendor source: send-to-primary-vendor ticked, a send-to vendor chosen,
        /// or requirement mode. For example, with the box unticked, no vendor picked and no
        /// PurchaseOrderLine, a warning is shown and false is returned.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            if (sendToPrimaryVendorCheckBox.IsChecked.Value == false &&
                vendorSendToComboBox.ComboBox.SelectedItem == null &&
                PurchaseOrderLine == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("CreatePOFromWOWindow",
                                                                                    "NoVendorOptionsMessageBox"));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Assigns a Party to grid rows before SaveData; the default-mode save skips rows that
        /// still have none.
        /// </summary>
        protected override void CorrectSaveData()
        {
            ObservableCollection<WorkOrderAssembly> woaList = this.workOrderBOMDataGrid.ItemsSource as ObservableCollection<WorkOrderAssembly>;

            // Primary-vendor branch: unselected rows are dropped. Selected rows keep their own
            // Party, take the party of their router's item, or are collected so the user can pick
            // a vendor in a dialog.
            if (sendToPrimaryVendorCheckBox.IsChecked.Value == true)
            {
                List<WorkOrderAssembly> poLineList = new List<WorkOrderAssembly>();

                for (Int32 i = 0; i < woaList.Count; i++)
                {
                    WorkOrderAssembly poLine = woaList[i];

                    if (poLine.SelectForPo == true)
                    {
                        // A selected row with neither its own Party nor a router item party is
                        // collected for the vendor dialog.
                        if (poLine.Party == null)
                        {
                            if (poLine.ItemRouter == null || (poLine.ItemRouter != null && poLine.ItemRouter.Item.Party == null))
                            {
                                poLineList.Add(poLine);
                            }
                        }

                        // When the router's item carries a party, the row takes both that party
                        // and that item.
                        if (poLine.Party == null && poLine.ItemRouter != null && poLine.ItemRouter.Item.Party != null)
                        {
                            poLine.Party = poLine.ItemRouter.Item.Party;
                            poLine.Item = poLine.ItemRouter.Item;

                            woaList.RemoveAt(i);
                            woaList.Insert(i, poLine);
                        }
                    }
                    else
                    {
                        // Decrementing after RemoveAt keeps i on the row that slid into this
                        // index, so no row is skipped. For example, removing index 2 of 5 rows
                        // leaves 4, and the loop next checks the new row at index 2.
                        woaList.RemoveAt(i--);
                    }
                }

                if (poLineList.Count > 0)
                {
                    // The dialog receives the rows needing a vendor plus the last search
                    // parameters and returns the list to act on. A null return leaves those rows
                    // in the grid list, still without a Party.
                    poLineList = UIManager.UIManager.ShowSelectVendorForPOWindow(poLineList, _createPOParameter);

                    if (poLineList != null)
                    {
                        Int32 n = poLineList.Count;

                        for (Int32 i = 0; i < n; i++)
                        {
                            WorkOrderAssembly poLine = poLineList[i];
                            // Each returned row is found in the grid list by IndexOf and removed.
                            // It is put back at the same place only if a Party was chosen, so rows
                            // still without a vendor leave the list.
                            Int32 j = woaList.IndexOf(poLine);

                            woaList.RemoveAt(j);

                            if (poLine.Party != null)
                            {
                                woaList.Insert(j, poLine);
                            }
                        }
                    }
                }
            }
            else
            {
                // Send-to branch: every row, selected or not, gets the chosen vendor. The save
                // methods turn only rows with SelectForPo set into lines or requirements.
                Party party = vendorSendToComboBox.ComboBox.SelectedItem as Party;

                for (Int32 i = 0; i < woaList.Count; i++)
                {
                    WorkOrderAssembly poLine = woaList[i];

                    poLine.Party = party;

                    woaList.RemoveAt(i);
                    woaList.Insert(i, poLine);
                }
            }
        }

        protected override Boolean SaveData()
        {
            // Picks the save path by mode: requirement mode saves requirements, vendor mode builds
            // lines without saving, and default mode creates and saves orders.
            // PurchaseOrderCollection is reset for the last two modes.
            Boolean result = false;

            if (PurchaseOrderLine != null)
            {
                result = this.SavePurchaseOrderLineRequirments();
            }
            else
            {
                if (_vendor != null)
                {
                    this.PurchaseOrderCollection = new ObservableCollection<PurchaseOrderLine>();

                    result = this.SetupPurchaseOrderLines();
                }
                else
                {
                    this.PurchaseOrderCollection = new ObservableCollection<PurchaseOrderLine>();

                    result = this.SavePurchaseOrderLines();
                }
            }

            return result;
        }

        /// <summary>
        /// Creates one requirement per selected row, each linked to the existing PurchaseOrderLine
        /// and its item, and saves them all in one transaction. Returns false when the grid has no
        /// list, the manager is unavailable, or a save throws.
        /// </summary>
        private Boolean SavePurchaseOrderLineRequirments()
        {
            ObservableCollection<WorkOrderAssembly> woaList = this.workOrderBOMDataGrid.ItemsSource as ObservableCollection<WorkOrderAssembly>;

            List<PurchaseOrderLineRequirement> polrList = new List<PurchaseOrderLineRequirement>();


            if (woaList == null)
            {
                return false;
            }

            for (Int32 i = 0; i < woaList.Count; i++)
            {
                WorkOrderAssembly woa = woaList[i];

                if (woa.SelectForPo == true)
                {
                    PurchaseOrderLineRequirement polr = new PurchaseOrderLineRequirement();

                    polr.PurchaseOrderLine = this.PurchaseOrderLine;
                    polr.Description = PurchaseOrderLine.Item.Description;
                    polr.ItemFK = PurchaseOrderLine.Item.Id;
                    polr.PartNumber = PurchaseOrderLine.Item.PartNumber;
                    polr.Revision = PurchaseOrderLine.Item.Revision;

                    polr.WorkOrderAssemblyFK = woa.Id;
                    // WorkOrderNumber holds the text form of the row's WorkOrderFK.
                    polr.WorkOrderNumber = woa.WorkOrderFK.ToString();
                    // The requirement asks for the row's TotalQuantityRequired and starts with
                    // nothing received.
                    polr.Quantity = woa.TotalQuantityRequired;
                    polr.Received = 0;


                    polrList.Add(polr);
                }
            }

            IPurchaseOrderLineRequirementManager polrManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderLineRequirementManager>();

            if (polrManager == null)
            {
                return false;
            }

            using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
            {
                try
                {
                    for (Int32 i = 0; i < polrList.Count; i++)
                    {
                        PurchaseOrderLineRequirement polr = polrList[i];

                        polrManager.Save(polr);
                    }

                    // Complete is reached only after every Save has returned. An exception jumps
                    // to the catch, which shows the error, clears IsProcessing and returns false
                    // without calling Complete.
                    lorraniaTransaction.Complete();

                    // IsEdit is cleared only after Complete has been called on the transaction.
                    this.IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));

                    IsProcessing = false;

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Default-mode save: creates and saves one purchase order per vendor. Only rows with a
        /// Party are kept, and they are ordered by Party.Id so each vendor's rows sit together. For
        /// example, with every row selected, rows for parties 7, 3 and 7 become 3, 7, 7. That gives
        /// one order for party 3 with one line and one order for party 7 with two lines.
        /// </summary>
        private Boolean SavePurchaseOrderLines()
        {
            ObservableCollection<WorkOrderAssembly> woaList = this.workOrderBOMDataGrid.ItemsSource as ObservableCollection<WorkOrderAssembly>;

            List<WorkOrderAssembly> woaSubList = woaList.ToList();

            woaSubList = woaSubList.Where(p => p.Party != null).ToList();

            woaSubList = woaSubList.OrderBy(r => r.Party.Id).ToList();

            woaList = new ObservableCollection<WorkOrderAssembly>(woaSubList);

            if (woaList == null)
            {
                return false;
            }

            Party tempParty = null;
            PurchaseOrder purchaseOrder = null;

            for (Int32 i = 0; i < woaList.Count; i++)
            {
                WorkOrderAssembly workOrderAssembly = woaList[i];

                // The first row, or a change of vendor, closes the order being built (if there is
                // one) and starts a new one. The final order is closed after the loop.
                if (tempParty == null || tempParty.Id != workOrderAssembly.Party.Id)
                {
                    if (purchaseOrder != null)
                    {
                        // Unless separate lines were requested, lines for the same item are merged
                        // before saving.
                        if (putCommonLinesOnSeperateLineItemsCheckBox.IsChecked == false)
                        {
                            List<PurchaseOrderLine> purchaseOrderLineList = purchaseOrder.PurchaseOrderLineList.ToList();

                            purchaseOrderLineList = this.CombineCommonItems(purchaseOrderLineList);

                            purchaseOrder.PurchaseOrderLineList = new ObservableCollection<PurchaseOrderLine>(purchaseOrderLineList);
                        }

                        purchaseOrder = this.SetPurchaseOrderChildren(purchaseOrder);

                        // Each order is saved before the next vendor's order is started. A failure
                        // returns false at once, and no later vendor is processed.
                        Boolean status = this.SavePurchaseOrderLines(purchaseOrder);

                        // A bare line whose PurchaseOrderLinePK carries the saved order's Id is
                        // recorded in PurchaseOrderCollection; inside the loop this happens before
                        // the status check.
                        PurchaseOrderLine purchaseOrderLine = new PurchaseOrderLine();
                        purchaseOrderLine.PurchaseOrderLinePK = purchaseOrder.Id;
                        this.PurchaseOrderCollection.Add(purchaseOrderLine);


                        if (status == false)
                        {
                            return false;
                        }
                    }

                    
                    // The new order's supplier details are copied from the active cached party
                    // that has the row's Party Id, and the current user is set as the orderer.
                    tempParty = CachedData.PartyActiveList.Where(p => p.Id == workOrderAssembly.Party.Id).FirstOrDefault();
                    purchaseOrder = PurchaseOrderParameter.CreatePurchaseOrder(this.UserContext, false);
                    PurchaseOrderParameter.CopyFromSupplier(purchaseOrder, tempParty);
                    purchaseOrder.OrderByFK = this.UserContext.CurrentUser.Id;
                    purchaseOrder.PurchaseOrderLineList = new ObservableCollection<PurchaseOrderLine>();
                }

                // Only selected rows become lines. Line numbers restart at 1 in each order because
                // they come from that order's current line count.
                if (woaList[i].SelectForPo && woaList[i].Party != null)
                {
                    PurchaseOrderLine purchaseOrderLine = this.CreatePOLine(woaList[i], purchaseOrder.PurchaseOrderLineList.Count + 1);
                    purchaseOrder.PurchaseOrderLineList.Add(purchaseOrderLine);
                }
            }


            IsEdit = false;

            // purchaseOrder is null only when no row had a Party; nothing is saved then.
            if (purchaseOrder == null)
            {
                return false;
            }

            // The last vendor's order gets the same merge, back-reference and save steps as the
            // orders closed inside the loop, but its collection entry is added only after a
            // successful save.
            if (putCommonLinesOnSeperateLineItemsCheckBox.IsChecked == false)
            {
                List<PurchaseOrderLine> purchaseOrderLineList = purchaseOrder.PurchaseOrderLineList.ToList();

                purchaseOrderLineList = this.CombineCommonItems(purchaseOrderLineList);

                purchaseOrder.PurchaseOrderLineList = new ObservableCollection<PurchaseOrderLine>(purchaseOrderLineList);
            }

            purchaseOrder = this.SetPurchaseOrderChildren(purchaseOrder);

            Boolean saveStatus = this.SavePurchaseOrderLines(purchaseOrder);

            if (saveStatus)
            {
                PurchaseOrderLine purchaseOrderLine = new PurchaseOrderLine();
                purchaseOrderLine.PurchaseOrderLinePK = purchaseOrder.Id;
                this.PurchaseOrderCollection.Add(purchaseOrderLine);
            }

            return saveStatus;
        }

        /// <summary>
        /// Sets the back-references each requirement needs to its line and each line needs to its
        /// order before the order is saved. Items are replaced in place so collection observers see
        /// the change.
        /// </summary>
        private PurchaseOrder SetPurchaseOrderChildren(PurchaseOrder purchaseOrder)
        {
            for (Int32 i = 0; i < purchaseOrder.PurchaseOrderLineList.Count; i++)
            {
                PurchaseOrderLine poLine = purchaseOrder.PurchaseOrderLineList[i];

                for (Int32 j = 0; j < poLine.PurchaseOrderLineRequirementList.Count; j++)
                {
                    PurchaseOrderLineRequirement poReq = poLine.PurchaseOrderLineRequirementList[j];

                    poReq.PurchaseOrderLine = poLine;

                    poLine.PurchaseOrderLineRequirementList.RemoveAt(j);
                    poLine.PurchaseOrderLineRequirementList.Insert(j, poReq);
                }

                poLine.PurchaseOrder = purchaseOrder;

                purchaseOrder.PurchaseOrderLineList.RemoveAt(i);
                purchaseOrder.PurchaseOrderLineList.Insert(i, poLine);
            }

            return purchaseOrder;
        }

        /// <summary>
        /// Merges lines that share an item. The list is sorted by ItemFK so equal items sit
        /// together. Each following line with the same Item.Id adds its Quantity and its first
        /// requirement to the earlier line and is removed, and i steps back to recheck that index.
        /// For example, item 5 qty 2, item 9 qty 1 and item 5 qty 3 become item 5 qty 5 with two
        /// requirements, plus item 9 qty 1.
        /// </summary>
        private List<PurchaseOrderLine> CombineCommonItems(List<PurchaseOrderLine> resultsList)
        {
            PurchaseOrderLine tempSplitLineItem = null;

            resultsList = resultsList.OrderBy(r => r.ItemFK).ToList();

            for (Int32 i = 0; i < resultsList.Count; i++)
            {
                if (tempSplitLineItem == null || tempSplitLineItem.Item.Id != resultsList[i].Item.Id)
                {
                    tempSplitLineItem = resultsList[i];
                }
                else
                {
                    PurchaseOrderLine SplitLineItem = resultsList[i];
                    tempSplitLineItem.Quantity = tempSplitLineItem.Quantity + SplitLineItem.Quantity;

                    // Only index 0 is moved because each line from CreatePOLine holds exactly one
                    // requirement, and merging adds requirements only to the line that is kept.
                    PurchaseOrderLineRequirement porLR = SplitLineItem.PurchaseOrderLineRequirementList[0];
                    tempSplitLineItem.PurchaseOrderLineRequirementList.Add(porLR);

                    resultsList.RemoveAt(i);
                    i--;
                }
            }

            return resultsList;
        }

        /// <summary>
        /// Saves one order and, on success, writes an activity log entry built with code "053" and
        /// the order's Id. On failure it shows the error and returns false.
        /// </summary>
        private Boolean SavePurchaseOrderLines(PurchaseOrder purchaseOrder)
        {
            try
            {
                PurchaseOrderParameter.SavePurchaseOrder(purchaseOrder);
            }
            catch (Exception ex)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                                                            "UnableSavePurchaseOrderErrorDialogMessage",
                                                            ex.ToString()));
                return false;
            }

            //Save Log Activity
            ActivityLog activityLog = LogActivity.CreatedBasicLog("053", purchaseOrder.Id.ToString(), string.Empty, string.Empty);
            activityLog.PurchaseOrderFK = purchaseOrder.Id;

            // Logging is skipped when the activity log manager was not obtained; the save still
            // counts as successful.
            if (_activityLogManager != null)
                _activityLogManager.Save(activityLog);

            return true;
        }


        /// <summary>
        /// Send WOA to create new POL
        /// </summary>
        /// <returns></returns>
        private Boolean SetupPurchaseOrderLines()
        {
            // Vendor mode: builds lines for the selected rows that have a Party, numbered from 1
            // in collection order. It merges common items unless separate lines were asked for,
            // links each requirement to its line, and leaves the result in
            // PurchaseOrderCollection; nothing is persisted here.
            ObservableCollection<WorkOrderAssembly> woaList = this.workOrderBOMDataGrid.ItemsSource as ObservableCollection<WorkOrderAssembly>;

            if (woaList == null)
            {
                return false;
            }

            for (Int32 i = 0; i < woaList.Count; i++)
            {
                WorkOrderAssembly workOrderAssembly = woaList[i];

                if (workOrderAssembly.SelectForPo && workOrderAssembly.Party != null)
                {
                    this.PurchaseOrderCollection.Add(this.CreatePOLine(woaList[i], this.PurchaseOrderCollection.Count + 1));
                }
            }


            List<PurchaseOrderLine> poLineList = this.PurchaseOrderCollection.ToList();
            
            if (putCommonLinesOnSeperateLineItemsCheckBox.IsChecked != true)
            {
                poLineList = this.CombineCommonItems(poLineList);
            }

            for (Int32 i = 0; i < poLineList.Count; i++)
            {
                PurchaseOrderLine poLine = poLineList[i];

                for (Int32 j = 0; j < poLine.PurchaseOrderLineRequirementList.Count; j++)
                {
                    PurchaseOrderLineRequirement poReq = poLine.PurchaseOrderLineRequirementList[j];

                    poReq.PurchaseOrderLine = poLine;

                    poLine.PurchaseOrderLineRequirementList.RemoveAt(j);
                    poLine.PurchaseOrderLineRequirementList.Insert(j, poReq);
                }

                poLineList.RemoveAt(i);
                poLineList.Insert(i, poLine);
            }

            // The collection is replaced with the processed list, so lines merged away by
            // CombineCommonItems are no longer in it.
            this.PurchaseOrderCollection = new ObservableCollection<PurchaseOrderLine>(poLineList);
            
            
            
            IsEdit = false;

            return true;
        }

        /// <summary>
        /// Create POL
        /// </summary>
        /// <param name="workOrderAssembly"></param>
        /// <param name="lineNumber"></param>
        /// <returns></returns>
        private PurchaseOrderLine CreatePOLine(WorkOrderAssembly workOrderAssembly, Int32 lineNumber)
        {
            // Builds an unsaved purchase order line from one row, plus a single requirement that
            // ties the line back to the row and its work order.
            PurchaseOrderLine poLine = new PurchaseOrderLine();

            if (workOrderAssembly.ItemFK != null)
            {
                poLine.Item = _itemManager.FindById((Int32)workOrderAssembly.ItemFK);
            }
            
            // The router's item, when present, overrides the row's own ItemFK, so the line buys
            // the router's item.
            if (workOrderAssembly.ItemRouter != null && workOrderAssembly.ItemRouter.ItemFK != null)
            {
                poLine.Item = _itemManager.FindById((Int32)(workOrderAssembly.ItemRouter.ItemFK));
            }
            // Item fields are copied only when an item was found; otherwise they stay unset.
            if (poLine.Item != null)
            {
                poLine.Description = poLine.Item.Description;
                poLine.GeneralLedgerAccountFK = poLine.Item.PurchaseGeneralLedgerAccountFK;
                poLine.PartNumber = poLine.Item.PartNumber;
                poLine.Revision = poLine.Item.Revision;
                poLine.SerialNumber = poLine.Item.SerialNumber;
                poLine.StockLength = poLine.Item.StockLength;
                poLine.StockWidth = poLine.Item.StockWidth;
                poLine.VendorPartNumber = poLine.Item.VendorPartNumber;
                poLine.VendorUnit = poLine.Item.VendorUnit;
            }

            poLine.BlanketPurchaseOrder = false;
            poLine.Comment = workOrderAssembly.Comment;
            poLine.CreateDate = DateTime.Today;
            poLine.LineReferenceNumber = lineNumber;
            poLine.LotPrice = false;
            poLine.Picked = false;
            poLine.PopUpNotifyComment = false;
            poLine.Price = workOrderAssembly.Price;
            // The line status is the cached entry whose Code is "002", or null if no entry has
            // that code.
            poLine.PurchaseOrderLineStatus = CachedData.PurchaseOrderLineStatusList.Where(po => po.Code == "002").FirstOrDefault();
            poLine.Quantity = workOrderAssembly.TotalQuantityRequired;
            // A missing QuantityReceived becomes 0.
            poLine.QuantityReceived = workOrderAssembly.QuantityReceived.HasValue ? workOrderAssembly.QuantityReceived : 0;
            poLine.ReceivingHold = false;
            poLine.Rejected = false;
            poLine.RestrictionOfHazardousSubstancesCompliant = false;
            poLine.Taxable = false;

            // The unit of measure comes from the row first and falls back to the item.
            if (workOrderAssembly.UnitOfMeasureSetFK != null)
            {
                poLine.UnitOfMeasureSetFK = workOrderAssembly.UnitOfMeasureSetFK;
            }
            else if(poLine.Item!= null)
            {
                poLine.UnitOfMeasureSetFK = poLine.Item.UnitOfMeasureSetFK;
            }

            // Computed once here from the row's quantity and price; for example, Quantity 4 at
            // Price 2.5 gives 10.
            poLine.ExtendedAmount = poLine.Quantity * poLine.Price;

            PurchaseOrderLineRequirement poLineRequirment = new PurchaseOrderLineRequirement();
            if (poLine.Item != null)
            {
                poLineRequirment.Description = poLine.Item.Description;
                poLineRequirment.ItemFK = poLine.Item.Id;
                poLineRequirment.PartNumber = poLine.Item.PartNumber;
                poLineRequirment.Revision = poLine.Item.Revision;
            }

            poLineRequirment.WorkOrderAssemblyFK = workOrderAssembly.Id;
            poLineRequirment.WorkOrderNumber = workOrderAssembly.WorkOrderFK.ToString();
            poLineRequirment.Quantity = workOrderAssembly.TotalQuantityRequired;
            poLineRequirment.Received = 0;

            // Exactly one requirement is attached; CombineCommonItems relies on this when it moves
            // index 0.
            poLine.PurchaseOrderLineRequirementList = new ObservableCollection<PurchaseOrderLineRequirement>();
            poLine.PurchaseOrderLineRequirementList.Add(poLineRequirment);

            return poLine;
        }

        #endregion

        #region Events

        /// <summary>
        ///  Event handler for clicking select all button
        /// </summary>
        private void SelectAllButton_Click(Object sender, RoutedEventArgs e)
        {
            // Ticks every row, replacing each in place so the grid shows the change, and then
            // enables OK directly. Does nothing when the grid has no list.
            ObservableCollection<WorkOrderAssembly> woaList = this.workOrderBOMDataGrid.ItemsSource as ObservableCollection<WorkOrderAssembly>;

            if (woaList == null)
            {
                return;
            }

            for (Int32 i = 0; i < woaList.Count; i++)
            {
                WorkOrderAssembly woa = woaList[i];
                woa.SelectForPo = true;

                woaList.RemoveAt(i);
                woaList.Insert(i, woa);
            }

            okButton.IsEnabled = true;
        }

        /// <summary>
        /// Event handler for clicking unselect all button
        /// </summary>
        private void UnselectAllButton_Click(Object sender, RoutedEventArgs e)
        {
            // Unticks every row in the same way and disables OK, since no row is left selected.
            ObservableCollection<WorkOrderAssembly> woaList = this.workOrderBOMDataGrid.ItemsSource as ObservableCollection<WorkOrderAssembly>;

            if (woaList == null)
            {
                return;
            }

            for (Int32 i = 0; i < woaList.Count; i++)
            {
                WorkOrderAssembly woa = woaList[i];
                woa.SelectForPo = false;

                woaList.RemoveAt(i);
                woaList.Insert(i, woa);
            }

            okButton.IsEnabled = false;
        }

        /// <summary>
        /// Event handler for pressing Enter in the Part Number text box
        /// </summary>
        private void SearchPartNumberTextBox_KeyDown(Object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Enter looks the part number up directly, and the advanced search dialog opens only
            // when no item has that exact number. An empty box resets the filters and clears the
            // grid instead.
            if (e.Key == System.Windows.Input.Key.Enter)
            {
                String itemPartNumber = this.searchItemTextBox.Text.Trim();

                if (itemPartNumber.Length > 0)
                {
                    _item = _itemManager.FindByPartNumber(itemPartNumber);

                    if (_item == null)
                    {
                        this.SearchItem();
                    }
                }
                else
                {
                    this.ResetData();
                }
            }
        }

        /// <summary>
        /// Event handler for clicking the item search button
        /// </summary>
        private void SearchItemButton_Click(Object sender, RoutedEventArgs e)
        {
            this.SearchItem();
        }

        /// <summary>
        /// Search Item
        /// </summary>
        private void SearchItem()
        {
            // The current search settings are passed by ref so the dialog can both use and change
            // them, and _item receives the chosen item.
            Int32 searchType = this.ItemSearchType;
            Int32 searchBy = this.ItemSearchBy;
            Int32 searchAt = this.ItemSearchAt;
            String keyWord = this.searchItemTextBox.Text.Trim();
            Boolean includeArchive = this.ItemIncludeArchive;
            Boolean includeAllDivision = this.ItemIncludeAllDivisions;

            UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref keyWord, ref includeArchive, ref _item, ref includeAllDivision,false);

            if (_item != null)
            {
                // The chosen item is reloaded by Id before its InactiveDate is checked.
                _item = _itemManager.FindById(_item.Id);

                // The search settings and the text box are updated only for an active item; an
                // inactive item only brings a warning.
                if (_item.InactiveDate.HasValue == false)
                {
                    this.ItemSearchType = searchType;
                    this.ItemSearchBy = searchBy;
                    this.ItemSearchAt = searchAt;
                    this.ItemIncludeArchive = includeArchive;
                    this.ItemIncludeAllDivisions = includeAllDivision;

                    this.searchItemTextBox.Text = _item.PartNumber;
                }
                else
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderNewAdd", "ItemInactiveDialogMessage"));
                }
            }
        }

        private void WorkOrderNumberTextBox_KeyDown(Object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Enter)
            {
                // Enter searches by work order alone. The date range and date option are cleared
                // first so they do not filter, and the grid loads only if a work order with that
                // number exists. This path does not go through ValidateSearch.
                String woValue = this.workOrderTextBox.Text.Trim();

                this.woDateRangePicker.StartDate = null;
                this.woDateRangePicker.EndDate = null;
                this.dateOptionsComboBox.SelectedItem = null;

                if (woValue.Length > 0)
                {
                    // Convert.ToInt32 turns the trimmed text into the Id to look up.
                    WorkOrder workOrder = _workOrderManager.FindById(Convert.ToInt32(woValue));

                    if (workOrder != null)
                    {
                        this.LoadWorkOrderBOMDataGrid();
                    }
                }
            }
        }

        private void WorkOrderTextBox_LostFocus(Object sender, RoutedEventArgs e)
        {
            // IsProcessing stops WODateRangePicker_DateChanged from overwriting the remembered
            // range while these values are set in code. An empty work-order box restores the
            // remembered range, and a filled one clears it.
            IsProcessing = true;

            if (this.workOrderTextBox.Value == null)
            {
                this.woDateRangePicker.StartDate = this._startDate;
                this.woDateRangePicker.EndDate = this._endDate;
            }
            else
            {
                this.woDateRangePicker.StartDate = null;
                this.woDateRangePicker.EndDate = null;
            }

            IsProcessing = false;
        }

        protected override void ResetData()
        {
            // Clears the search inputs and the grid and sets the range back to one month before
            // today through today. The BOM status, date option and vendor controls keep their
            // current state.
            this.putCommonLinesOnSeperateLineItemsCheckBox.IsChecked = false;

            this.searchItemTextBox.Text = String.Empty;

            this.showWhereQtyReqGTQtyIssuedCheckBox.IsChecked = false;

            this.showWhenQtyReqEqlsZeroCheckBox.IsChecked = false;
            
            this.itemTypeComboBox.SelectedIndex = -1;

            this.woDateRangePicker.StartDate = DateTime.Today.AddMonths(-1);
            this.woDateRangePicker.EndDate = DateTime.Today;

            this.workOrderBOMDataGrid.ItemsSource = null;

            this.workOrderTextBox.Text = String.Empty;

            

            this._item = null;
        }

        private void SearchButton_Click(Object sender, RoutedEventArgs e)
        {
            // The grid reloads only when the search inputs pass ValidateSearch.
            if (this.ValidateSearch())
            {
                this.LoadWorkOrderBOMDataGrid();
            }
        }

        private Boolean ValidateSearch()
        {
            // A start date without a date option is rejected, since the option decides which date
            // the range applies to. For example, a range that is set with the option blank shows a
            // warning and moves focus to the option combo. An option with no dates passes, and the
            // search then applies no date filter.
            if (woDateRangePicker.StartDate != null && dateOptionsComboBox.SelectedItem == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("CreatePOFromWOWindow", "NoDateOptionMessageBox"));
                this.dateOptionsComboBox.Focus();

                return false;
            }

            return true;
        }

        private void WODateRangePicker_DateChanged(Object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
            // Only changes made by the user are remembered; changes made while IsProcessing is
            // set, as in WorkOrderTextBox_LostFocus, are ignored.
            if (IsProcessing)
                return;

            this._startDate = woDateRangePicker.StartDate;
            this._endDate = woDateRangePicker.EndDate;
        }

        private void SearchItemTextBox_TextChanged(Object sender, TextChangedEventArgs e)
        {
            // Emptying the part-number box drops the item filter, so the next search is not
            // limited to one item.
            if (this.searchItemTextBox.Text == String.Empty)
            {
                this._item = null;
            }
        }

        private void VendorSendToComboBox_SelectionChanged(Object sender, SelectionChangedEventArgs e)
        {
            // The primary-vendor checkbox can be ticked only while no send-to vendor is chosen,
            // and ticking it disables the send-to combo; unticking it enables the combo again.
            sendToPrimaryVendorCheckBox.IsEnabled = (this.vendorSendToComboBox.ComboBox.SelectedItem as Party) == null;
        }

        private void SendToPrimaryVendorCheckBox_Checked(Object sender, RoutedEventArgs e)
        {
            this.vendorSendToComboBox.IsEnabled = false;
        }

        private void SendToPrimaryVendorCheckBox_Unchecked(Object sender, RoutedEventArgs e)
        {
            this.vendorSendToComboBox.IsEnabled = true;
        }
        #endregion
    }
}
