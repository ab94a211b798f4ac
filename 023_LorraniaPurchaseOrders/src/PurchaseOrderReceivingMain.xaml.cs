/*
 * Maintenance screen for purchase order receivings, built on a base maintenance user control that
 * holds the current record in WorkingData. The constructor stores an optional receiving as
 * EditData, builds the XAML and attaches handlers. Initialize then fetches every manager from
 * ManagerFactory, sets the main list control and the module and report codes, and tells
 * base.Initialize whether a receiving was supplied. The overridden setup hooks load permissions,
 * bind cached lookup lists to combo boxes, build the result grid and fill it from a criteria
 * search whose results are also kept for export.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

using Lorrania.Client.Controls;
using Lorrania.Client.Dictionary;
using Lorrania.Client.Security;
using Lorrania.Client.Setup;
using Lorrania.Client.Util;
using Lorrania.Controls;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Persistence.PurchaseOrdersParameters;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.PurchaseOrders.Util;

using MessageBox = System.Windows.Forms.MessageBox;

using Lorrania.Resources;

#endregion // Using Directives

namespace Lorrania.PurchaseOrders
{
    #region Class PurchaseOrderReceivingMain

    /// <summary>
    /// Interaction logic for PurchaseOrderReceivingMain.xaml
    /// </summary>
    public partial class PurchaseOrderReceivingMain : LorraniaMaintenanceWindowUserControl
    {
        #region Fields

        #region Managers

        /// <summary>
        /// Managers stay null until Initialize fills them from ManagerFactory, which is why
        /// LoadMainListControlData checks the receiving manager before searching.
        /// </summary>
        private IActivityLogManager _activityLogManager;
        private IAddressManager _addressManager;
        private IDocumentManager _documentManager;
        private IItemInventoryTransactionManager _itemInventoryTransactionManager;
        private IPurchaseOrderReceivingManager _purchaseOrderReceivingManager;        
        private IPurchaseOrderReceivingLineManager _purchaseOrderReceivingLineManager;
        private IPurchaseOrderReceivingLineRequirementManager _purchaseOrderReceivingLineRequirementManager;
        private IPurchaseOrderReceivingStatusManager _purchaseOrderReceivingStatusManager;
        private IPurchaseOrderReceivingLineStatusManager _purchaseOrderReceivingLineStatusManager;
        private IQualityControlManager _qualityControlManager;
        private IWorkOrderManager _workOrderManager;
        private IWorkOrderIssuingManager _workOrderIssuingManager;

        #endregion // Managers

        #region Collections

        private List<ActivityLog> _activityLogs;
        /// <summary>
        /// Holds the exact List returned by the last non-null search, the same one wrapped for the
        /// list view. A null search result clears the view but leaves the previous results here.
        /// </summary>
        private List<PurchaseOrderReceiving> _listToExport;
        /// <summary>
        /// Taken from CachedData in LoadControlsData and bound as the search status combo's items.
        /// </summary>
        private ObservableCollection<PurchaseOrderReceivingStatus> _purchaseOrderReceivingStatusList;

        #endregion // Collections

        #region Data Members

        /// <summary>
        /// Reset to FileMode.New every time LoadControlsData runs.
        /// </summary>
        private FileMode _mode;
        /// <summary>
        /// Typed view over base.WorkingData. Because it uses "as", it yields null both when nothing
        /// is loaded and when WorkingData holds another type, so callers such as
        /// LoadQualityControlListViewData test it before use.
        /// </summary>
        private PurchaseOrderReceiving PurchaseOrderReceiving
        {
            get { return base.WorkingData as PurchaseOrderReceiving; }
            set { base.WorkingData = value; }
        }

        private int _index = -1;        
        private PurchaseOrderReceivingStatus _originalPurchaseOrderReceivingStatus;
        private Term _originalTerm;
        private PurchaseOrderReceivingLine _purchaseOrderReceivingLine;
        /// <summary>
        /// Set by LoadQualityControlListViewData to the first quality control of the loaded
        /// receiving. It keeps its old value when the list is empty.
        /// </summary>
        private QualityControl _qualityControl;

        /// <summary>
        /// Search criteria for the main list. While it is null, LoadMainListControlData shows an
        /// empty list and skips the manager call.
        /// </summary>
        private PurchaseOrderReceivingMainSearchCriteria _criteria;

        #endregion // Data Members

        #region Security Permissions

        /// <summary>
        /// Rebuilt from scratch by LoadSecurityPermissions, so it reflects only the latest
        /// permission lookup.
        /// </summary>
        private PurchaseOrderPermissions _purchaseOrderPermissions;

        #endregion

        #region Flags

        private bool _activityLogsTabLoaded;
        private bool _createWOIssuings;
        private bool _qualityControlTabItemLoaded;
        private bool _updateLastCost;
        private bool _showLandedCost;

        #endregion // Flags        

        #endregion // Fields

        #region Constructor

        public PurchaseOrderReceivingMain(PurchaseOrderReceiving purchaseOrderReceiving)
        {
            // Stored before the XAML is built. Initialize later tests it for null to tell the base
            // whether a specific receiving was handed in or the screen opens without one.
            base.EditData = purchaseOrderReceiving;

            InitializeComponent();
            AttachEventHandlers();

        }

        #endregion // Constructor

        #region Methods

        #region Setup

        public override void Initialize()
        {
            //Initialize service
            this._addressManager = ManagerFactory.GetInstance().GetManager<IAddressManager>();
            this._activityLogManager = ManagerFactory.GetInstance().GetManager<IActivityLogManager>();
            this._documentManager = ManagerFactory.GetInstance().GetManager<IDocumentManager>();
            this._itemInventoryTransactionManager = ManagerFactory.GetInstance().GetManager<IItemInventoryTransactionManager>();
            this._purchaseOrderReceivingManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderReceivingManager>();
            this._purchaseOrderReceivingLineManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderReceivingLineManager>();
            this._purchaseOrderReceivingLineRequirementManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderReceivingLineRequirementManager>();
            this._qualityControlManager = ManagerFactory.GetInstance().GetManager<IQualityControlManager>();
            this._purchaseOrderReceivingStatusManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderReceivingStatusManager>();
            this._purchaseOrderReceivingLineStatusManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderReceivingLineStatusManager>();
            this._workOrderManager = ManagerFactory.GetInstance().GetManager<IWorkOrderManager>();
            this._workOrderIssuingManager = ManagerFactory.GetInstance().GetManager<IWorkOrderIssuingManager>();
             
            //Set the ListControl
            this.MainListControl = purchaseOrderReceivingListView;

            //Setup search
            this.MaintenanceModuleCode = "603";
            // The permission code sits under module "603", the same module LoadSecurityPermissions
            // queries for the receiving-specific rights 603002 through 603006. The report group
            // uses a separate code.
            this.MaintenanceModulePermissionCode = "603001";
            this.ReportGroupCode = "043";

            // Passes true only when the constructor received a non-null receiving.
            base.Initialize(this.EditData != null);
        }

        /// <summary>
        /// Each action compiles named query functions on a manager ahead of use. The second action
        /// groups the two line-manager functions, so they are compiled together in one step.
        /// </summary>
        protected override List<Action> CreateActionList()
        {
            List<Action> actionList = new List<Action>
            {
                () => { this._purchaseOrderReceivingManager.CompileFunction("FindById"); },
                () => 
                { 
                    this._purchaseOrderReceivingLineManager.CompileFunction("FindById");
                    this._purchaseOrderReceivingLineManager.CompileFunction("FindByPurchaseOrderReceivingId");
                }

            };

            return actionList;
        }

        /// <summary>
        /// Sets the appropriate security permissions to the user
        /// </summary>
        protected override void LoadSecurityPermissions()
        {
            // A fresh object is created on every call, so rights from an earlier user or division
            // never carry over.
            _purchaseOrderPermissions = new PurchaseOrderPermissions();


            // Each right is resolved for the current user and current division under module "603".
            // Only the document right is looked up under module "049".
            this._purchaseOrderPermissions.PurchaseOrderReceivingUnlockPurchaseOrderReceiving = 
                Security.GetPermission(base.UserContext.CurrentUser, base.UserContext.CurrentDivision, "603",
                "603002");
            
            this._purchaseOrderPermissions.PurchaseOrderReceivingChangePrice = 
                Security.GetPermission(base.UserContext.CurrentUser, base.UserContext.CurrentDivision, "603",
                "603003");

            this._purchaseOrderPermissions.PurchaseOrderReceivingConfirm = 
                Security.GetPermission(base.UserContext.CurrentUser, base.UserContext.CurrentDivision, "603",
                "603004");

            this._purchaseOrderPermissions.PurchaseOrderReceivingPost = 
                Security.GetPermission(base.UserContext.CurrentUser, base.UserContext.CurrentDivision, "603",
                "603005");

            this._purchaseOrderPermissions.PurchaseOrderReceivingUnpost = 
                Security.GetPermission(base.UserContext.CurrentUser, base.UserContext.CurrentDivision, "603",
                "603006");

            _purchaseOrderPermissions.PurchaseOrderReceivingDocument = 
                Security.GetPermission(base.UserContext.CurrentUser, base.UserContext.CurrentDivision, "049",
                "049001");

            // Runs after the fields are set, so the base sees a fully populated permissions
            // object.
            base.LoadSecurityPermissions();
        }

        #endregion // Setup

        #region Controls

        /// <summary>
        /// Populate the data in the control
        /// </summary>
        protected override void LoadControlsData()
        {
            this._mode = FileMode.New;

            // Must be assigned before LoadSearchPurchaseOrderStatusComboBoxData, which binds this
            // field; reversing the order would bind the combo to whatever the field held before.
            this._purchaseOrderReceivingStatusList = CachedData.PurchaseOrderReceivingStatusList;

            this.LoadSearchPurchaseOrderStatusComboBoxData();
            this.LoadSearchByComboBoxData();
            this.LoadTermComboBoxData();
            this.LoadCurrencyCodeComboBoxData();
            this.LoadDivisionComboBoxData();

            base.LoadControlsData();
        }

        #region Party

        /// <summary>
        /// Load the data of the PurchaseOrder Status combo box.
        /// </summary>
        private void LoadSearchPurchaseOrderStatusComboBoxData()
        {
            base.IsProcessing = true;
            this.searchPurchaseOrderReceivingStatusComboBox.ItemsSource = this._purchaseOrderReceivingStatusList;
            this.searchPurchaseOrderReceivingStatusComboBox.DisplayMemberPath = "Description";
            // SortDescriptions.Add appends, so calling this method again stacks another identical
            // ascending sort on Description.
            this.searchPurchaseOrderReceivingStatusComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            base.IsProcessing = false;
        }

        /// <summary>
        /// Load the data of the Search By combo box.
        /// </summary>
        private void LoadSearchByComboBoxData()
        {
            base.IsProcessing = true;
            // Items show the dictionary entry's Value, and SelectedValue returns its Key.
            this.searchByComboBox.ItemsSource = Client.Dictionary.PurchaseOrderReceivingDictionary.PurchaseOrderReceivingSearchBy;
            this.searchByComboBox.DisplayMemberPath = "Value";
            this.searchByComboBox.SelectedValuePath = "Key";
            base.IsProcessing = false;
        }

        #endregion // Party       

        /// <summary>
        /// Load the data of the Term combo box.
        /// </summary>
        private void LoadTermComboBoxData()
        {
            base.IsProcessing = true;
			// Loaded through the shared cached-data helper, then sorted with the combo's Sort
			// extension instead of adding to SortDescriptions directly.
			GenericUtil<Term>.LoadComboBoxCachedData(CachedData.TermList, this.termComboBox);
            this.termComboBox.DisplayMemberPath = "Description";
            this.termComboBox.Sort("Description", System.ComponentModel.ListSortDirection.Ascending);
            base.IsProcessing = false;
        }

        /// <summary>
        /// Load the data of the Currency Code combo box.
        /// </summary>
        private void LoadCurrencyCodeComboBoxData()
        {
            base.IsProcessing = true;
			GenericUtil<CurrencyCode>.LoadComboBoxCachedData(CachedData.CurrencyCodeList, this.currencyCodeComboBox);
            this.currencyCodeComboBox.DisplayMemberPath = "Description";
            this.currencyCodeComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            base.IsProcessing = false;
        }

        /// <summary>
        /// Load the data of the Division combo box.
        /// </summary>
        private void LoadDivisionComboBoxData()
        {
            base.IsProcessing = true;
			GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList, this.divisionComboBox);
            // Divisions are sorted and displayed by Name, unlike the other combos, which use
            // Description.
            this.divisionComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            this.divisionComboBox.DisplayMemberPath = "Name";
            base.IsProcessing = false;

        }

        /// <summary>
        /// Populate the data in the list control
        /// </summary>
        protected override void LoadMainListControlData()
        {
            base.IsProcessing = true;

            // Cleared first, so a null criteria, a missing manager or a null search result all
            // leave the list empty rather than showing stale rows.
            this.purchaseOrderReceivingListView.ItemsSource = null;

            if (this._criteria != null && this._purchaseOrderReceivingManager != null)
            {
                List<PurchaseOrderReceiving> purchaseOrderReceivingList = this._purchaseOrderReceivingManager.FindByCriteria(this._criteria);
                ObservableCollection<PurchaseOrderReceiving> purchaseOrderReceivingCollection;

                if (purchaseOrderReceivingList != null)
                {
                    // Wrapped in an ObservableCollection so the view tracks later additions or
                    // removals. The underlying List is also kept as the export source.
                    purchaseOrderReceivingCollection = new ObservableCollection<PurchaseOrderReceiving>(purchaseOrderReceivingList);
                    this.purchaseOrderReceivingListView.ItemsSource = purchaseOrderReceivingCollection;

                    this._listToExport = purchaseOrderReceivingList;
                }
            }

            base.IsProcessing = false;

            // Called after IsProcessing is reset, whether or not a search ran.
            base.LoadMainListControlData();
        }

        /// <summary>
        /// Initializes the MainListview
        /// </summary>
        protected override void SetupMainListControl()
        {
            // Builds a new grid each call with four localized, auto-width text columns in this
            // order: receiving Id, supplier (Party.Name), purchase order number and status
            // description.
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            // Incremented after each Insert, so every column goes at the end. Any new column must
            // follow the same pattern to keep the order.
            int columnIndex = 0;

            GridViewColumn gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Text,
                    LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderReceivingNumberShort"),
                    TextAlignment.Center, "Id", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, gridViewColumn);
            columnIndex++;

            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Text,
                    LorraniaGUILanguage.GetGUIText("Common", "Supplier"),
                    TextAlignment.Center, "Party.Name", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, gridViewColumn);
            columnIndex++;

            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Text,
                    LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrder"),
                    TextAlignment.Center, "PurchaseOrderNumber", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, gridViewColumn);
            columnIndex++;

            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Text,
                    LorraniaGUILanguage.GetGUIText("Common", "Status"),
                    TextAlignment.Center, "PurchaseOrderReceivingStatus.Description", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, gridViewColumn);
            columnIndex++;

            // Replaces the list view's whole view, dropping any column reordering the user made.
            this.purchaseOrderReceivingListView.View = gridView;

        }        

        /// <summary>
        /// Fetches quality controls for the loaded receiving by its Id and stores them on the
        /// receiving. It binds them to the list view, selects the first entry and caches it in
        /// _qualityControl.
        /// </summary>
        private void LoadQualityControlListViewData()
        {
            base.IsProcessing = true;

            this.qualityControlListView.ItemsSource = null;

            if (this.PurchaseOrderReceiving != null)
            {
                List<QualityControl> qualityControlList = this._qualityControlManager.FindByPurchaseOrderReceivingId(this.PurchaseOrderReceiving.Id);

                if (qualityControlList != null)
                {
                    // A non-null result replaces whatever list the receiving already held.
                    this.PurchaseOrderReceiving.QualityControlList = new ObservableCollection<QualityControl>(qualityControlList);
                }

                // Covers a null result when the receiving had no list yet. It guarantees a
                // non-null collection, so the binding and the Count check below cannot fail.
                if (this.PurchaseOrderReceiving.QualityControlList == null)
                {
                    this.PurchaseOrderReceiving.QualityControlList = new ObservableCollection<QualityControl>();
                }

                this.qualityControlListView.ItemsSource = this.PurchaseOrderReceiving.QualityControlList;

                if (this.PurchaseOrderReceiving.QualityControlList.Count > 0)
                {
                    // Setting SelectedIndex first makes SelectedItem return that first row, which
                    // is then cached. For example, with three results, index 0 is selected and the
                    // first QualityControl becomes _qualityControl.
                    this.qualityControlListView.SelectedIndex = 0;
                    this._qualityControl = this.qualityControlListView.SelectedItem as QualityControl;
                }
            }

            // Runs even when no receiving is loaded, so the columns are always configured.
            this.SetupQualityControlListView();

            base.IsProcessing = false;
        }

        #endregion // Controls
        #endregion // Methods

    }

    #endregion // Class PurchaseOrderReceivingMain
}
