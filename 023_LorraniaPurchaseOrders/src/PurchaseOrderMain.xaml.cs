/*
 * Lists purchase orders that match the search criteria and supports maintaining a selected or
 * supplied order, built on the hooks of LorraniaMaintenanceWindowUserControl. Initialize resolves
 * the service managers from ManagerFactory, sets the module, permission and report codes,
 * registers purchaseOrderListView as the main list, then hands control to the base Initialize with
 * whether an order was supplied. The override hooks then fill permissions, combo boxes, the main
 * list's columns and rows, and the search and line controls. State shared across the hooks
 * includes _criteria, which drives the list query, _mode, which LoadControlsData resets to View,
 * and IsProcessing, which each loader raises and lowers around its work.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;


using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Client.Security;
using Lorrania.Client.Util;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Dictionary;
using Lorrania.Client.Setup;
using Lorrania.Client;
using Lorrania.PurchaseOrders.Util;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Services.Cache;
using Lorrania.Persistence.Maintenance;
using Lorrania.Persistence.PurchaseOrdersParameters;
using Lorrania.Resources;

#endregion NameSpaces

namespace Lorrania.PurchaseOrders
{
    public partial class PurchaseOrderMain : LorraniaMaintenanceWindowUserControl
    {
        #region Fields

        /// <summary>
        /// Each manager stays null until Initialize resolves it from ManagerFactory, so no hook
        /// that uses one can run before Initialize.
        /// </summary>
        IActivityLogManager _activityLogManager;
        IAddressManager _addressManager;
        IDocumentManager _documentManager;
        IPurchaseOrderManager _purchaseOrderManager;
        IPurchaseOrderLineManager _purchaseOrderLineManager;
        IPurchaseOrderLineRequirementManager _purchaseOrderLineRequirementManager;
        IPurchaseOrderSupplierManager _purchaseOrderSupplierManager;
        IReportDivisionManager _reportDivisionManager;
        IPartyBuyerManager _partyBuyerManager;

        /// <summary>
        /// Assigned from CachedData in LoadControlsData and bound unfiltered to the search status
        /// combo, unlike the editor status combo, which gets a filtered copy.
        /// </summary>
        ObservableCollection<PurchaseOrderStatus> _purchaseOrderStatusList;
        List<ActivityLog> _activityLogs;

        PurchaseOrderLine _purchaseOrderLine;
        PurchaseOrderSupplier _purchaseOrderSupplier;

        PurchaseOrderStatus _originalStatus;

        /// <summary>
        /// Starts in View and is set back to View by every LoadControlsData call.
        /// </summary>
        FileMode _mode = FileMode.View;
        /// <summary>
        /// While this is null, LoadMainListControlData runs no query and leaves the list empty.
        /// </summary>
        PurchaseOrderMainSearchCriteria _criteria;

        PurchaseOrderPermissions _purchaseOrderPermissions;
        const string PROGRAM_CODE = "003";

        bool _activityLogTabItemLoaded = false;
        /// <summary>
        /// NewButton_Click clears this before calling New, so an order started from the New button
        /// is not blanket.
        /// </summary>
        bool _blanketPurchaseOrder;
        bool _deletedPO = false;
        decimal _reportTotalValue = 0;
        decimal _reportForeignTotal = 0;

        #endregion Fields

        #region Constructors

        /// <summary> Constructor </summary>
        public PurchaseOrderMain(PurchaseOrder purchaseOrder)
        {
            // EditData is stored before InitializeComponent; a null order is accepted, and
            // Initialize later passes EditData != null to the base Initialize(bool).
            EditData = purchaseOrder;
            InitializeComponent();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Typed view of WorkingData; the as-cast yields null when WorkingData holds anything other
        /// than a PurchaseOrder.
        /// </summary>
        PurchaseOrder PurchaseOrder
        {
            get { return WorkingData as PurchaseOrder; }
            set { WorkingData = value; }
        }

        #endregion Properties

        #region Initialize, Actions

        public override void Initialize()
        {
            _activityLogManager = ManagerFactory.GetInstance().GetManager<IActivityLogManager>();
            _addressManager = ManagerFactory.GetInstance().GetManager<IAddressManager>();
            _documentManager = ManagerFactory.GetInstance().GetManager<IDocumentManager>();
            _purchaseOrderManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderManager>();
            _purchaseOrderLineManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderLineManager>();
            _purchaseOrderLineRequirementManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderLineRequirementManager>();
            _purchaseOrderSupplierManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderSupplierManager>();
            _reportDivisionManager = ManagerFactory.GetInstance().GetManager<IReportDivisionManager>();
            _partyBuyerManager = ManagerFactory.GetInstance().GetManager<IPartyBuyerManager>();

            // As in the Security.GetPermission calls below, the permission code begins with its
            // module code.
            MaintenanceModuleCode = "601";
            MaintenanceModulePermissionCode = "601001";
            ReportGroupCode = "020";

            // Must be assigned before Initialize(bool) runs, so the base class has a main list
            // control to work with.
            MainListControl = purchaseOrderListView;

            Initialize(EditData != null);
        }

        /// <summary>
        /// Each delegate calls CompileFunction on one manager for the lookup function names it
        /// uses, grouped so that one action covers one manager.
        /// </summary>
        protected override List<Action> CreateActionList()
        {
            return new List<Action>()
            {
                delegate() { _purchaseOrderManager.CompileFunction("FindById"); }
                ,delegate() 
                {
                    _purchaseOrderLineManager.CompileFunction("FindById"); 
                    _purchaseOrderLineManager.CompileFunction("FindByPurchaseOrderId"); 
                }
                ,delegate() 
                {
                    _purchaseOrderSupplierManager.CompileFunction("FindById"); 
                    _purchaseOrderSupplierManager.CompileFunction("FindByPurchaseOrderId"); 
                }
            };
        }

        protected override void LoadSecurityPermissions()
        {
            // A fresh permissions object is built on every call, so a reload drops earlier results
            // rather than merging with them.
            _purchaseOrderPermissions = new PurchaseOrderPermissions();
            // Permissions are read for the current user and current division; the document
            // permission is looked up under a different module code from the other two.
            _purchaseOrderPermissions.PurchaseOrderUnlockPurchaseOrder = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "601", "601002");
            _purchaseOrderPermissions.PurchaseOrderChangePrice = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "601", "601004");
            _purchaseOrderPermissions.PurchaseOrderDocument = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "049", "049001");

            base.LoadSecurityPermissions();
        }

        protected override void LoadControlsData()
        {
            _mode = FileMode.View;

            // The full cached list is kept here for the search combo, while
            // LoadPurchaseOrderStatusComboBoxData builds its own filtered list for the editor
            // combo.
            _purchaseOrderStatusList = CachedData.PurchaseOrderStatusList;

            LoadSearchPurchaseOrderStatusComboBoxData();
            LoadSearchByComboBoxData();
            LoadSearchAtComboBoxData();
            LoadPurchaseOrderStatusComboBoxData();
            LoadConfirmingStatementComboBoxData();
            LoadShipViaComboBoxData();
            LoadTermComboBoxData();            
            LoadFreightCodeComboBoxData();
            LoadCurrencyCodeComboBoxData();
            LoadDivisionComboBoxData();

            base.LoadControlsData();
        }

        private void LoadSearchPurchaseOrderStatusComboBoxData()
        {
            IsProcessing = true; 

            GenericUtil<PurchaseOrderStatus>.LoadComboBoxCachedData(_purchaseOrderStatusList, searchPurchaseOrderStatusComboBox);
            searchPurchaseOrderStatusComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            searchPurchaseOrderStatusComboBox.DisplayMemberPath = "Description";
            
            IsProcessing = false;
        }

        private void LoadSearchByComboBoxData()
        {
            IsProcessing = true;

            // The dictionary entries are key/value pairs: the combo shows Value and reports Key as
            // its SelectedValue.
            searchByComboBox.ItemsSource = Client.Dictionary.PurchaseOrderDictionary.PurchaseOrderSearchBy;
            searchByComboBox.DisplayMemberPath = "Value";
            searchByComboBox.SelectedValuePath = "Key";
            
            IsProcessing = false;
        }

        private void LoadSearchAtComboBoxData()
        {
            IsProcessing = true;

            // ItemsSource is cleared first, so the combo rebinds even when the same dictionary
            // instance is assigned again.
            searchAtComboBox.ItemsSource = null;
            searchAtComboBox.ItemsSource = Client.Dictionary.SearchDictionary.SearchAtBasic;
            searchAtComboBox.DisplayMemberPath = "Value";
            searchAtComboBox.SelectedValuePath = "Key";

            IsProcessing = false;
        }

        private void LoadPurchaseOrderStatusComboBoxData()
        {
            IsProcessing = true;

            // Statuses with code "001" are left out of the editor combo, so that status cannot be
            // chosen while editing, though the search combo still offers it.
            List<PurchaseOrderStatus> list = CachedData.PurchaseOrderStatusList.Where(
                purchaseOrderStatus1 =>
                    purchaseOrderStatus1.Code != "001"
                    ).ToList();

            // The filtered list is wrapped in a new ObservableCollection, so the cached status
            // collection is left unchanged.
            ObservableCollection<PurchaseOrderStatus> data = new ObservableCollection<PurchaseOrderStatus>(list);

            GenericUtil<PurchaseOrderStatus>.LoadComboBoxCachedData(data, purchaseOrderStatusComboBox);
            purchaseOrderStatusComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            purchaseOrderStatusComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        private void LoadConfirmingStatementComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<ConfirmingStatement>.LoadComboBoxCachedData(CachedData.ConfirmingStatementList, confirmingStatementComboBox);
            confirmingStatementComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            confirmingStatementComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        private void LoadShipViaComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<ShipVia>.LoadComboBoxCachedData(CachedData.ShipViaList, shipViaComboBox);
            shipViaComboBox.DisplayMemberPath = "Description";
            shipViaComboBox.Sort("Description", ListSortDirection.Ascending);
            IsProcessing = false;
        }

        private void LoadTermComboBoxData()
        {
            IsProcessing = true; 

            GenericUtil<Term>.LoadComboBoxCachedData(CachedData.TermList, termComboBox);
            termComboBox.DisplayMemberPath = "Description";
            termComboBox.Sort("Description", ListSortDirection.Ascending);
            IsProcessing = false;
        }

        private void LoadFreightCodeComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<FreightCode>.LoadComboBoxCachedData(CachedData.FreightCodeList, freightCodeComboBox);
            freightCodeComboBox.DisplayMemberPath = "Description";
            freightCodeComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            IsProcessing = false;
        }

        private void LoadCurrencyCodeComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<CurrencyCode>.LoadComboBoxCachedData(CachedData.CurrencyCodeList, currencyCodeComboBox);
            currencyCodeComboBox.DisplayMemberPath = "Description";
            currencyCodeComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            IsProcessing = false; 

        }

        private void LoadDivisionComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList, divisionComboBox);
            // Divisions are sorted and displayed by Name, whereas the other cached combos use
            // Description.
            divisionComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            divisionComboBox.DisplayMemberPath = "Name";
            IsProcessing = false; 
        }

        protected override void LoadMainListControlData()
        {
            IsProcessing = true;

            // Cleared before querying, so when _criteria or the manager is null, or FindByCriteria
            // returns null, the list shows nothing instead of earlier results.
            purchaseOrderListView.ItemsSource = null;

            if (_criteria != null && _purchaseOrderManager != null)
            {
                List<PurchaseOrder> purchaseOrders = _purchaseOrderManager.FindByCriteria(_criteria);
                if (purchaseOrders != null)
                {                    
                    // Results are wrapped in an ObservableCollection so the list view is bound to
                    // an observable copy of the returned list.
                    purchaseOrderListView.ItemsSource = new ObservableCollection<PurchaseOrder>(purchaseOrders);
                }
            }

            IsProcessing = false;

            // The base call comes after IsProcessing is lowered.
            base.LoadMainListControlData();
        }

        /// <summary> Sets up the main list control, adding its columns. </summary>
        protected override void SetupMainListControl()
        {
            // Builds three columns bound by property path: Id, then Party1.Name for the supplier,
            // then PurchaseOrderStatus.Description; headers come from LorraniaGUILanguage under
            // "Common".
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;

            gridView.Columns.Clear();

            // gridIndex rises by one after each insert, so columns appear in the order they are
            // created: 0 number, 1 supplier, 2 status.
            Int32 gridIndex = 0;

            GridViewColumn column = Setup.AddListViewTextColumn(
                ColumnMode.Standard,
                LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderNumber"),
                TextAlignment.Center,
                "Id");
            gridView.Columns.Insert(gridIndex, column);
            gridIndex++;

            column = Setup.AddListViewTextColumn(
                ColumnMode.Standard,
                LorraniaGUILanguage.GetGUIText("Common", "Supplier"),
                TextAlignment.Center,
                "Party1.Name");
            gridView.Columns.Insert(gridIndex, column);
            gridIndex++;

            column = Setup.AddListViewTextColumn(
                ColumnMode.Standard,
                LorraniaGUILanguage.GetGUIText("Common", "Status"),
                TextAlignment.Center,
                "PurchaseOrderStatus.Description");
            gridView.Columns.Insert(gridIndex, column);
            gridIndex++;

            // The view is assigned only once all columns are in place.
            purchaseOrderListView.View = gridView;
        }

        protected override void SetupControls()
        {
            // Search controls are set up first, then the purchase order lines grid is loaded, then
            // the document amount.
            SetupSearchControls();            
            LoadPurchaseOrderLinesDataGridData();
            LoadDocumentAmount();
        }

        protected override void NewButton_Click(object sender, RoutedEventArgs e)
        {
            // The flag is reset before New so a blanket setting from an earlier order does not
            // carry over.
            _blanketPurchaseOrder = false;
            New();
        }

        #endregion Initialize, Actions
    }
}
