/*
 * Holds the sales order window's service managers, its current selections and permission flags,
 * and the setup steps it overrides. Initialize fetches the managers, sets the module, permission
 * and report codes, and then calls the base Initialize. LoadSecurityPermissions fills both
 * permission objects before calling its base. LoadControlsData fills the lookup combo boxes, and
 * LoadData fills the buyers of the order's customer. The order being worked on is read through
 * SalesOrder, which casts WorkingData.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Client.Security;
using Lorrania.Client.Util;
using Lorrania.Persistence.SalesOrdersParameters;
using Lorrania.SalesOrders.Util;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Query.Service;
using Lorrania.Services.SalesOrders.Service;

namespace Lorrania.SalesOrders
{
    /// <summary>
    /// Sales orders and RMAs: search list, order header, lines with lots and kits, addresses,
    /// salespersons, correspondence, quality control, shipments and activity log.
    /// </summary>
    public partial class SalesOrderMain : LorraniaMaintenanceWindowUserControl
    {
        #region Fields

        /// <summary>
        /// These managers stay null until Initialize assigns them, so code that runs before
        /// Initialize cannot use them.
        /// </summary>
        IActivityLogManager _activityLogManager;
        IAddressManager _addressManager;
        IItemKitManager _itemKitManager;
        IItemManager _itemManager;
        IItemShippedQueryManager _itemShippedQueryManager;
        IKitManager _kitManager;
        IProjectManager _projectManager;
        IQualityControlManager _qualityControlManager;
        ISalesOrderCorrespondanceManager _salesOrderCorrespondanceManager;
        ISalesOrderLineLotManager _salesOrderLineLotManager;
        ISalesOrderLineManager _salesOrderLineManager;
        ISalesOrderManager _salesOrderManager;
        ISalesOrderSalespersonManager _salesOrderSalesPersonManager;

        SalesOrderMainSearchCriteria _criteria;
        FileMode _mode = FileMode.NotDefined;
        /// <summary>
        /// Initialize sets this to the cached status whose code is "005". FirstOrDefault leaves it
        /// null when the cache has no such status.
        /// </summary>
        SalesOrderStatus _status;
        SalesOrderStatus _originalStatus;
        /// <summary>
        /// Starts as an empty list rather than null.
        /// </summary>
        List<ActivityLog> _activityLogs = new List<ActivityLog>();
        List<SalesOrderLine> _explodedLines;
        /// <summary>
        /// Starts at -1, a value that no list position can have.
        /// </summary>
        int _index = -1;
        bool _isRMA;

        SalesOrderLine _salesOrderLine;
        SalesOrderSalesperson _salesOrderSalesPerson;
        SalesOrderCorrespondance _salesOrderCorrespondance;
        QualityControl _qualityControl;

        SalesOrderPermissions _salesOrderPermissions;
        QualityControlPermissions _qualityControlPermissions;

        bool _activityLogTabItemLoaded;
        bool _qualityControlTabItemLoaded;
        bool _shippingInformationTabItemLoaded;

        int _itemSearchType;
        int _itemSearchBy;
        int _itemSearchAt;
        bool _itemIncludeArchive;
        bool _itemIncludeAllDivisions;

        #endregion

        #region Constructors

        public SalesOrderMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// EditData is set before InitializeComponent. Initialize later tests EditData against
        /// null, so an order passed here leads to Initialize(true), while the parameterless
        /// constructor leads to Initialize(false).
        /// </summary>
        public SalesOrderMain(SalesOrder salesOrder)
        {
            EditData = salesOrder;
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Null when WorkingData is null or is not a SalesOrder, because of the as cast. LoadData
        /// checks for this before reading the customer.
        /// </summary>
        SalesOrder SalesOrder
        {
            get { return WorkingData as SalesOrder; }
        }

        #region Initialize

        public override void Initialize()
        {
            // Each manager is fetched through the factory's shared instance by its interface type.
            _activityLogManager = ManagerFactory.GetInstance().GetManager<IActivityLogManager>();
            _addressManager = ManagerFactory.GetInstance().GetManager<IAddressManager>();
            _itemKitManager = ManagerFactory.GetInstance().GetManager<IItemKitManager>();
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _itemShippedQueryManager = ManagerFactory.GetInstance().GetManager<IItemShippedQueryManager>();
            _kitManager = ManagerFactory.GetInstance().GetManager<IKitManager>();
            _projectManager = ManagerFactory.GetInstance().GetManager<IProjectManager>();
            _qualityControlManager = ManagerFactory.GetInstance().GetManager<IQualityControlManager>();
            _salesOrderCorrespondanceManager = ManagerFactory.GetInstance().GetManager<ISalesOrderCorrespondanceManager>();
            _salesOrderLineLotManager = ManagerFactory.GetInstance().GetManager<ISalesOrderLineLotManager>();
            _salesOrderLineManager = ManagerFactory.GetInstance().GetManager<ISalesOrderLineManager>();
            _salesOrderManager = ManagerFactory.GetInstance().GetManager<ISalesOrderManager>();
            _salesOrderSalesPersonManager = ManagerFactory.GetInstance().GetManager<ISalesOrderSalespersonManager>();

            // A closed order is not changed.
            _status = CachedData.SalesOrderStatusList.Where(salesOrderStatus1 => salesOrderStatus1.Code == "005").FirstOrDefault();

            // These codes and MainListControl are set before the base Initialize call below.
            MaintenanceModuleCode = "029";
            MaintenanceModulePermissionCode = "029001";
            ReportGroupCode = "019";

            MainListControl = salesOrderListView;

            // The argument is true when an order was handed in, as the second constructor does.
            Initialize(EditData != null);
        }

        protected override void LoadSecurityPermissions()
        {
            // Each flag is read for the current user and division under module "029". All of them
            // are in place before base.LoadSecurityPermissions runs.
            _salesOrderPermissions = new SalesOrderPermissions();
            _salesOrderPermissions.SalesOrderUnlockSalesOrder = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "029", "029002");
            _salesOrderPermissions.SalesOrderChangePrice = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "029", "029003");
            _salesOrderPermissions.SalesOrderShowPrices = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "029", "029004");
            _salesOrderPermissions.SalesOrderChangeSalesPerson = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "029", "029005");
            _salesOrderPermissions.SalesOrderChangePartNumberAndRevision = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "029", "029006");
            _salesOrderPermissions.SalesOrderChangeExpeditor = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "029", "029007");
            _salesOrderPermissions.SalesOrderChangeQuantity = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "029", "029008");
            _salesOrderPermissions.SalesOrderChangeDueDate = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "029", "029009");

            // The quality control flag is read under its own module code, "037", and not under the
            // sales order module.
            _qualityControlPermissions = new QualityControlPermissions();
            _qualityControlPermissions.QualityControlMaintenance = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "037", "037001");

            base.LoadSecurityPermissions();
        }

        protected override void LoadControlsData()
        {
            LoadSearchByComboBoxData();
            LoadSearchAtComboBoxData();
            LoadStatusComboBoxesData();
            LoadShipViaComboBoxData();
            LoadTermsComboBoxData();

            // The currency, division and correspondence type lists come from the cached data. Each
            // DisplayMemberPath, set after its load, picks the property the combo box shows.
            IsProcessing = true;
            GenericUtil<CurrencyCode>.LoadComboBoxCachedData(CachedData.CurrencyCodeList, currencyCodeComboBox);
            currencyCodeComboBox.DisplayMemberPath = "Description";
            GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList, divisionComboBox);
            divisionComboBox.DisplayMemberPath = "Name";
            GenericUtil<SalesOrderCorrespondanceType>.LoadComboBoxCachedData(CachedData.SalesOrderCorrespondanceTypeList, correspondenceTypeComboBox);
            correspondenceTypeComboBox.DisplayMemberPath = "Description";
            IsProcessing = false;

            base.LoadControlsData();
        }

        /// <summary>
        /// The buyers of the order's customer, then the order's data to the controls.
        /// </summary>
        protected override void LoadData()
        {
            IsProcessing = true;
            // Clearing the buyers first means an order without a customer, or no order at all,
            // shows no buyers left over from an order loaded earlier.
            buyerComboBox.ItemsSource = null;
            if (SalesOrder != null && SalesOrder.Customer != null)
            {
                // The buyers are fetched again on every LoadData, using the customer's Id.
                buyerComboBox.ItemsSource = ManagerFactory.GetInstance().GetManager<IPartyManager>().FindBuyers(SalesOrder.Customer.Id);
            }
            buyerComboBox.DisplayMemberPath = "Name";
            IsProcessing = false;

            base.LoadData();
        }

        /// <summary>
        /// Opens salesOrder, chosen in the recent sales orders pane.
        /// </summary>
        public void OpenSalesOrder(SalesOrder salesOrder)
        {
            OpenExist(salesOrder);
        }

        #endregion
    }
}
