/*
 * Provides the invoice maintenance screen: a searchable invoice list plus editing controls, built
 * on LorraniaMaintenanceWindowUserControl through overrides of its hooks. Initialize resolves
 * every service manager from ManagerFactory, registers invoiceListView as the main list and sets
 * the module, permission and report codes, then hands over to the base Initialize. The overrides
 * then fill in the pieces: LoadSecurityPermissions builds the permission set, LoadControlsData
 * fills the combo boxes from CachedData, SetupMainListControl builds the list columns, and
 * LoadMainListControlData runs FindByCriteria with the stored search criteria. The Invoice
 * property is a typed view of the base class's WorkingData, which both this class and the base
 * read and write.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.Dictionary;
using Lorrania.Client.Security;
using Lorrania.Client.Setup;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Invoices.UIManager;
using Lorrania.Invoices.Util;
using Lorrania.Persistence.InvoicesParameters;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Accounting.Service;
using Lorrania.Services.Cache;
using Lorrania.Services.Invoices.Service;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.SalesOrders.Service;

namespace Lorrania.Invoices
{
    /// <summary>
    /// Interaction logic for InvoiceMain.xaml
    /// </summary>
    public partial class InvoiceMain : LorraniaMaintenanceWindowUserControl
    {
        #region Class -Fields-

        /// <summary>
        /// All managers below are null until Initialize assigns them from ManagerFactory, so any
        /// method that uses them, including the lambdas from CreateActionList, must not run before
        /// Initialize.
        /// </summary>
        private IActivityLogManager _activityLogManager;
        private IAddressManager _addressManager;
        private ICustomerPaymentApplyManager _customerPaymentApplyManager;
        private IInvoiceManager _invoiceManager;
        private IInvoiceLineManager _invoiceLineManager;
        private IInvoicePaymentManager _invoicePaymentManager;
        private IInvoiceSalespersonManager _invoiceSalespersonManager;
        private IItemInventoryLocationManager _itemInventoryLocationManager;
        private IItemInventoryTransactionManager _itemInventoryTransactionManager;
        private IPartyManager _partyManager;
        private IKitManager _kitManager;
        private IDocumentManager _documentManager;
        private ISalesOrderManager _SalesOrderManager;
        private ISalesOrderLineManager _SalesOrderLineManager;
        private ISalesOrderLineLotManager _SalesOrderLineLotManager;
        private List<ActivityLog> _activityLogs;
        /// <summary>
        /// Holds the raw list from the last FindByCriteria call that returned non-null, kept next
        /// to the ObservableCollection copy that the list view shows.
        /// </summary>
        private List<Invoice> _listToExport;
        /// <summary>
        /// Taken from CachedData.InvoiceStatusList in LoadControlsData and bound directly as the
        /// status search combo's ItemsSource.
        /// </summary>
        private ObservableCollection<InvoiceStatus> _invoiceStatusList;
        private InvoiceLine _invoiceLine;
        private InvoicePayment _invoicePayment;
        private InvoiceSalesperson _invoiceSalesperson;
        /// <summary>
        /// _invoiceMode keeps the mode passed to the constructor, while _mode is set back to
        /// FileMode.None each time LoadControlsData runs.
        /// </summary>
        private InvoiceMode _invoiceMode;
        private FileMode _mode;
        private InvoiceMainSearchCriteria _criteria;
        /// <summary>
        /// Built in LoadSecurityPermissions, so it is null before that override has run.
        /// </summary>
        private InvoicePermissions _invoicePermissions;
        private bool _activityLogsTabLoaded;

        #endregion

        #region Properties

        /// <summary>
        /// The as cast makes the getter return null whenever WorkingData is null or holds something
        /// other than an Invoice, and the setter writes straight through, so Invoice and
        /// WorkingData always refer to the same object.
        /// </summary>
        private Invoice Invoice
        {
            get
            {
                return WorkingData as Invoice;
            }
            set
            {
                WorkingData = value;
            }
        }

        #endregion

        #region Constructors

        public InvoiceMain(Invoice invoice, InvoiceMode mode)
        {
            // EditData is stored before InitializeComponent, so it is already set when Initialize
            // later tests EditData != null. A null invoice therefore leads to the base Initialize
            // being called with false.
            EditData = invoice;
            _invoiceMode = mode;

            InitializeComponent();
        }

        #endregion

        #region Methods

        #region Initialize

        public override void Initialize()
        {
            _activityLogManager = ManagerFactory.GetInstance().GetManager<IActivityLogManager>();
            _addressManager = ManagerFactory.GetInstance().GetManager<IAddressManager>();
            _customerPaymentApplyManager = ManagerFactory.GetInstance().GetManager<ICustomerPaymentApplyManager>();
            _invoiceManager = ManagerFactory.GetInstance().GetManager<IInvoiceManager>();
            _invoiceLineManager = ManagerFactory.GetInstance().GetManager<IInvoiceLineManager>();
            _invoicePaymentManager = ManagerFactory.GetInstance().GetManager<IInvoicePaymentManager>();
            _invoiceSalespersonManager = ManagerFactory.GetInstance().GetManager<IInvoiceSalespersonManager>();
            _itemInventoryLocationManager = ManagerFactory.GetInstance().GetManager<IItemInventoryLocationManager>();
            _itemInventoryTransactionManager = ManagerFactory.GetInstance().GetManager<IItemInventoryTransactionManager>();
            _kitManager = ManagerFactory.GetInstance().GetManager<IKitManager>();
            _partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();
            _documentManager = ManagerFactory.GetInstance().GetManager<IDocumentManager>();
            _SalesOrderLineManager = ManagerFactory.GetInstance().GetManager<ISalesOrderLineManager>();
            _SalesOrderLineLotManager = ManagerFactory.GetInstance().GetManager<ISalesOrderLineLotManager>();
            _SalesOrderManager = ManagerFactory.GetInstance().GetManager<ISalesOrderManager>();

            // Tells the base class which control is the main list. It must be set before
            // Initialize(bool) below, so that the base sees invoiceListView.
            MainListControl = invoiceListView;

            // The module code and permission code here are the same strings that
            // LoadSecurityPermissions passes for the maintenance permission, so the two must stay
            // in step if either changes.
            MaintenanceModuleCode = "030";
            MaintenanceModulePermissionCode = "030001";
            ReportGroupCode = "007";

            // Passes true only when an invoice was given to the constructor.
            Initialize(EditData != null);
        }

        protected override List<Action> CreateActionList()
        {
            // Each lambda reads the manager fields when it is invoked, not when the list is
            // created, so the actions only work after Initialize has assigned those fields. The
            // line and salesperson managers each compile two functions inside a single action.
            return new List<Action>
                {
                    () => _invoiceManager.CompileFunction("FindById"),
                    () =>
                        {
                            _invoiceLineManager.CompileFunction("FindById");
                            _invoiceLineManager.CompileFunction("FindByInvoiceId");
                        },
                    () => _invoicePaymentManager.CompileFunction("FindByInvoiceId"),
                    () =>
                        {
                            _invoiceSalespersonManager.CompileFunction("FindById");
                            _invoiceSalespersonManager.CompileFunction("FindByInvoiceId");
                        }
                };
        }

        protected override void LoadSecurityPermissions()
        {
            // Every permission is looked up for the current user and division under module "030",
            // and each uses its own permission code, from "030001" to "030015".
            _invoicePermissions = new InvoicePermissions
            {
                InvoiceMaintenance = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "030", "030001"),
                InvoiceConfirm = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "030", "030002"),
                InvoiceUnconfirm = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "030", "030003"),
                InvoicePost = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "030", "030004"),
                InvoiceUnpost = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "030", "030005"),
                InvoiceDebit = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "030", "030006"),
                InvoiceCredit = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "030", "030007"),
                InvoiceChangeDueDate = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "030", "030008"),
                InvoiceChangeGeneralLedgerAccount = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "030", "030009"),
                InvoiceChangePrice = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "030", "030010"),
                InvoiceChangeCost = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "030", "030011"),
                InvoiceChangeTerm = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "030", "030012"),
                InvoiceShowPrices = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "030", "030013"),
                InvoiceShowAmounts = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "030", "030014"),
                InvoiceUnlockInvoice = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "030", "030015")
            };

            // The base permissions are loaded only after _invoicePermissions is fully built.
            base.LoadSecurityPermissions();
        }

        protected override void LoadControlsData()
        {
            // Resets the file mode each time the controls are reloaded, before any combo box is
            // filled.
            _mode = FileMode.None;
            _invoiceStatusList = CachedData.InvoiceStatusList;

            LoadInvoiceStatusComboBoxData();
            LoadSearchByComboBoxData();
            LoadCurrencyCodeComboBoxData();
            LoadDivisionComboBoxData();
            LoadFreightCodeComboBoxData();
            LoadShipViaComboBoxData();
            LoadTermComboBox();

            base.LoadControlsData();
        }

        private void LoadInvoiceStatusComboBoxData()
        {
            IsProcessing = true;

            searchInvoiceStatusComboBox.ItemsSource = _invoiceStatusList;
            searchInvoiceStatusComboBox.DisplayMemberPath = "Description";
            // Adding the sort description to Items sorts the control's collection view rather than
            // reordering the cached collection. In WPF that default view is shared by other
            // controls bound to the same collection.
            searchInvoiceStatusComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));

            IsProcessing = false;
        }

        private void LoadSearchByComboBoxData()
        {
            IsProcessing = true;

            // Because of these two paths, the user sees each entry's Value, and SelectedValue
            // returns its Key.
            searchByComboBox.ItemsSource = Client.Dictionary.InvoiceDictionary.InvoiceSearchBy;
            searchByComboBox.DisplayMemberPath = "Value";
            searchByComboBox.SelectedValuePath = "Key";

            IsProcessing = false;
        }

        private void LoadCurrencyCodeComboBoxData()
        {
            IsProcessing = true;

            // The combo box is passed inside an array, so the same helper can fill several combo
            // boxes from one cached list.
            GenericUtil<CurrencyCode>.LoadComboBoxCachedData(CachedData.CurrencyCodeList, new[] { currencyCodeComboBox });

            currencyCodeComboBox.DisplayMemberPath = "Description";
            currencyCodeComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));

            IsProcessing = false;
        }

        private void LoadDivisionComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList, new[] { divisionComboBox });

            divisionComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            divisionComboBox.DisplayMemberPath = "Name";

            IsProcessing = false;
        }

        private void LoadFreightCodeComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<FreightCode>.LoadComboBoxCachedData(CachedData.FreightCodeList, new[] { freightCodeComboBox });

            freightCodeComboBox.DisplayMemberPath = "Description";
            freightCodeComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));

            IsProcessing = false;
        }

        private void LoadShipViaComboBoxData()
        {
            IsProcessing = false;

            GenericUtil<ShipVia>.LoadComboBoxCachedData(CachedData.ShipViaList, new[] { shipViaComboBox });

            shipViaComboBox.DisplayMemberPath = "Description";
            shipViaComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));

            IsProcessing = false;
        }

        private void LoadTermComboBox()
        {
            IsProcessing = true;

            GenericUtil<Term>.LoadComboBoxCachedData(CachedData.TermList, new[] { termsComboBox });

            termsComboBox.DisplayMemberPath = "Description";
            termsComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));

            IsProcessing = false;
        }

        protected override void LoadMainListControlData()
        {
            IsProcessing = true;

            // The list is cleared first. If there are no criteria, no manager, or FindByCriteria
            // returns null, the view stays empty instead of showing the previous results.
            invoiceListView.ItemsSource = null;

            if (_criteria != null && _invoiceManager != null)
            {
                var invoiceList = _invoiceManager.FindByCriteria(_criteria);

                if (invoiceList != null)
                {
                    // The result is wrapped in a new ObservableCollection for binding, while
                    // _listToExport keeps the list object itself. When the result is null,
                    // _listToExport is left unchanged.
                    invoiceListView.ItemsSource = new ObservableCollection<Invoice>(invoiceList);
                    _listToExport = invoiceList;
                }
            }

            IsProcessing = false;

            base.LoadMainListControlData();
        }
        #endregion

        #region Setup Main List View

        protected override void SetupMainListControl()
        {
            // AllowsColumnReorder lets the user drag columns into a new order. The code below only
            // fixes their starting positions.
            var gridView = new GridView { AllowsColumnReorder = true };

            gridView.Columns.Clear
                ();

            int columnOrder = 0;

            // Each column is inserted at columnOrder, which goes 0, 1, 2, 3. The columns therefore
            // appear in this order: invoice Id, customer name (Party1.Name), purchase order
            // number, and status description.
            var gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "InvoiceNumber"), TextAlignment.Center, "Id", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnOrder, gridViewColumn);
            columnOrder = columnOrder + 1;

            // The header texts come from LorraniaGUILanguage under "Common", while the binding
            // paths such as Party1.Name refer to Invoice properties and must match the Invoice
            // class.
            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "Customer"), TextAlignment.Center, "Party1.Name", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnOrder, gridViewColumn);
            columnOrder = columnOrder + 1;

            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrder"), TextAlignment.Center, "PurchaseOrderNumber", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnOrder, gridViewColumn);
            columnOrder = columnOrder + 1;

            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "Status"), TextAlignment.Center, "InvoiceStatus.Description", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnOrder, gridViewColumn);
            columnOrder = columnOrder + 1;

            // The GridView is only attached to the list once all four columns have been added.
            invoiceListView.View = gridView;
        }

        #endregion

        #region SetupControls

        /// <summary>
        /// Sets up the search controls first and then the lines data grid.
        /// </summary>
        protected override void SetupControls()
        {
            SetupSearchControls();
            SetupLinesDataGrid();
        }

        protected override void CreateNew()
        {
            // A null result means no invoice was created, and then nothing else happens.
            var newInvoice = UIManager.UIManager.ShowInvoiceNewAdd();

            if (newInvoice != null)
            {
                // Search runs before OpenExist, so the list is refreshed with the current criteria
                // before the new invoice is opened for editing.
                Search();
                OpenExist(newInvoice);
            }
        }

        #endregion
        #endregion
    }
}
