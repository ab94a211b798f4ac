/*
 * Provides the maintenance screen for requests for quote. Initialize resolves the service
 * managers, sets module codes and the list view, then hands off to the base Initialize with a flag
 * saying whether a request was supplied. LoadSecurityPermissions, LoadControlsData and
 * SetupControls fill the permission fields, the lookup combo boxes and the default search
 * criteria. LoadMainListControlData reads the shared search fields (status, search-by, value, date
 * range) for a server query, then narrows the results by agency and contractor text. SetupControls
 * reads _requestForQuoteStatusList, which LoadControlsData assigns, so LoadControlsData must run
 * first.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Security;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Client.Controls;
using S = Lorrania.BusinessObjects.Enums.QuoteDictionary;
using Lorrania.Client.Report;

#endregion

namespace Lorrania.Quoting
{
    public partial class RequestForQuoteMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region Fields

        IAddressManager _addressManager;
        IActivityLogManager _activityLogManager;
        IDocumentManager _documentManager;
        IPartyManager _partyManager;
        IPartySalespersonManager _partySalespersonManager;
        /// <summary>
        /// Resolved when the object is constructed rather than in Initialize, so this manager
        /// exists even before Initialize runs.
        /// </summary>
        IProjectManager _projectManager = ManagerFactory.GetInstance().GetManager<IProjectManager>();
        IQuoteManager _quoteManager;
        IQuoteAssemblyManager _quoteAssemblyManager;
        IQuoteAssemblyFormulaVariableManager _quoteAssemblyFormulaVariableManager;
        IQuoteQuantityManager _quoteQuantityManager;
        IRequestForQuoteLineManager _requestForQuoteLineManager;
        IRequestForQuoteLineQuantityManager _requestForQuoteLineQuantityManager;
        IKitManager _kitManager;
        IRequestForQuoteManager _requestForQuoteManager;
        IItemManager _itemManager;

        /// <summary>
        /// Assigned from the cache in LoadControlsData; SetupControls queries it for the default
        /// status, and a LINQ query over a null list would throw.
        /// </summary>
        ObservableCollection<RequestForQuoteStatus> _requestForQuoteStatusList;
        List<ActivityLog> _activityLogs;

        /// <summary>
        /// Status filter passed to FindByCondition. SetupControls only sets it while it is null, so
        /// a status chosen earlier survives a later SetupControls call.
        /// </summary>
        RequestForQuoteStatus _searchRequestForQuoteStatus;

        /// <summary>
        /// Each is filled in LoadSecurityPermissions for the current user and division before the
        /// base permissions are loaded.
        /// </summary>
        SecurityGroupModulePermission
          _approveRequestForQuotePermission,
          _createSalesOrderPermission,
          _completeRequestForQuotePermission,
          _submitRequestForQuotePermission,
          _documentPermission;

        Nullable<decimal>
          _orginalFreightPerPound = null,
          _orginalFreightAmount = null;

        /// <summary>
        /// Date bounds passed to FindByCondition; both start null, meaning no date restriction is
        /// sent from here.
        /// </summary>
        Nullable<DateTime>
          _searchFromDate = null,
          _searchToDate = null;

        Nullable<S.RequestForQuoteSearchByEnum>
          _searchBy = null;

        /// <summary>
        /// Declared as object so it can hold either typed text or a combo box selection;
        /// SetupControls resets it to an empty string and shows it through ToString.
        /// </summary>
        object
          _searchValue = string.Empty;

        RequestForQuoteLine
          _requestForQuoteLine;

        Lorrania.BusinessObjects.Quote
          _quote;

        bool _disableControls;

        #endregion

        #region Properties

        /// <summary>
        /// The "as" cast yields null when WorkingData is null or not a RequestForQuote, so callers
        /// must check for null.
        /// </summary>
        RequestForQuote RequestForQuote
        {
            get { return WorkingData as RequestForQuote; }
            set { WorkingData = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The request is stored in EditData before InitializeComponent, and Initialize later tests
        /// it for null to choose how the base initializes.
        /// </summary>
        public RequestForQuoteMaintenance(RequestForQuote requestForQuote)
        {
            // Set list context.
            EditData = requestForQuote;
            InitializeComponent();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Every manager is assigned before the base Initialize call, so the load methods it may
        /// trigger already have them; LoadMainListControlData still skips its query if
        /// _requestForQuoteManager is null.
        /// </summary>
        public override void Initialize()
        {
            // Load managers.
            _addressManager = ManagerFactory.GetInstance().GetManager<IAddressManager>();
            _activityLogManager = ManagerFactory.GetInstance().GetManager<IActivityLogManager>();
            _documentManager = ManagerFactory.GetInstance().GetManager<IDocumentManager>();
            _partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();
            _partySalespersonManager = ManagerFactory.GetInstance().GetManager<IPartySalespersonManager>();
            _quoteManager = ManagerFactory.GetInstance().GetManager<IQuoteManager>();
            _quoteAssemblyManager = ManagerFactory.GetInstance().GetManager<IQuoteAssemblyManager>();
            _quoteAssemblyFormulaVariableManager = ManagerFactory.GetInstance().GetManager<IQuoteAssemblyFormulaVariableManager>();
            _quoteQuantityManager = ManagerFactory.GetInstance().GetManager<IQuoteQuantityManager>();
            _requestForQuoteManager = ManagerFactory.GetInstance().GetManager<IRequestForQuoteManager>();
            _requestForQuoteLineManager = ManagerFactory.GetInstance().GetManager<IRequestForQuoteLineManager>();
            _requestForQuoteLineQuantityManager = ManagerFactory.GetInstance().GetManager<IRequestForQuoteLineQuantityManager>();
            _kitManager = ManagerFactory.GetInstance().GetManager<IKitManager>();
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();

            // Set Module Codes.
            MaintenanceModuleCode = "202";
            MaintenanceModulePermissionCode = "202001";
            ReportGroupCode = "016";

            // Set main list control.
            MainListControl = requestForQuoteListListView;

            // Passes true only when the constructor received a non-null request.
            Initialize(EditData != null);
        }

        /// <summary>
        /// Builds a new list of three delegates on each call. Each delegate asks one manager to
        /// compile named lookup functions: one function for the request manager and two each for
        /// the line and line-quantity managers.
        /// </summary>
        protected override List<Action> CreateActionList()
        {
            return new List<Action>()
			{
				() => {
					_requestForQuoteManager.CompileFunction("FindById");
				},
				() => {
					_requestForQuoteLineManager.CompileFunction("FindById");
					_requestForQuoteLineManager.CompileFunction("FindByRequestForQuoteId");
				},				
				() => {
					_requestForQuoteLineQuantityManager.CompileFunction("FindById");
					_requestForQuoteLineQuantityManager.CompileFunction("FindByRequestForQuoteId");
				}
			};
        }

        private void InitReport()
        {
            // Get a local instance of a LorraniaReport.
            LorraniaReport report = new LorraniaReport();

            // Load report data for reports like Invoice, Purchase Order, Packing List, etc.
            Lorrania.Client.Report.Report.LoadReportFromBinary(report, null);

            // Print a report.
            string outputFilePath = string.Empty;
            int numberOfCopies = 0;
            Lorrania.Client.Report.Report.ProcessReport(null, string.Empty, Lorrania.Client.Report.Report.ReportOutput.Print,
                                 Lorrania.Client.Report.Report.ReportAction.Print, true, out outputFilePath, out numberOfCopies);
        }

        /// <summary>
        /// Permissions come from module "202" with codes 202002 to 202005, and the document
        /// permission from module "049"; base is called last, after all five fields are set.
        /// </summary>
        protected override void LoadSecurityPermissions()
        {
            _approveRequestForQuotePermission = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision,
                                                                             "202", "202002");

            _completeRequestForQuotePermission = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision,
                                                                                "202", "202003");

            _createSalesOrderPermission = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision,
                                                                          "202", "202005");

            _submitRequestForQuotePermission = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision,
                                                                               "202", "202004");

            _documentPermission = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision,
                                                                                      "049", "049001");

            base.LoadSecurityPermissions();
        }

        protected override void LoadControlsData()
        {
            // Set before any combo box is loaded; nothing else in this method reads it.
            _disableControls = true;

            // Cached before the combo loaders and SetupControls run, because SetupControls
            // searches this list for the default status.
            _requestForQuoteStatusList = CachedData.RequestForQuoteStatusList;

            LoadDiscountComboBoxData();
            LoadDivisionComboBoxData();
            LoadCurrencyCodeComboBoxData();
            LoadShipViaComboBoxData();
            LoadSearchByComboBoxData();
            LoadSearchRequestForQuoteStatusComboBox();
            LoadTermComboBoxData();
            LoadUserComboBoxData();

            base.LoadControlsData();
        }

        /// <summary>
        /// Each combo loader sets IsProcessing to true while it fills its box from cached data and
        /// back to false when done.
        /// </summary>
        private void LoadDiscountComboBoxData()
        {
            IsProcessing = true;

            // Load Discount combo box data.
            GenericUtil<Discount>.LoadComboBoxCachedData(CachedData.DiscountList, new ComboBox[] { discountComboBox });
            // Sorting is applied to the control's item view, so the displayed order by Name does
            // not depend on the order of the cached list.
            discountComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            discountComboBox.DisplayMemberPath = "Name";

            IsProcessing = false;

        }

        private void LoadDivisionComboBoxData()
        {
            IsProcessing = true;

            // Load Division combo box data.
            GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList, new ComboBox[] { divisionComboBox });
            divisionComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            divisionComboBox.DisplayMemberPath = "Name";

            IsProcessing = false;

        }

        private void LoadCurrencyCodeComboBoxData()
        {
            IsProcessing = true;

            // Load Currency Code combo box data.
            GenericUtil<CurrencyCode>.LoadComboBoxCachedData(CachedData.CurrencyCodeList, new ComboBox[] { currencyCodeComboBox });
            currencyCodeComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            currencyCodeComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        private void LoadShipViaComboBoxData()
        {
            IsProcessing = true;

            // Load Ship Via combo box data.
            GenericUtil<ShipVia>.LoadComboBoxCachedData(CachedData.ShipViaList, new ComboBox[] { shipViaComboBox });
            shipViaComboBox.DisplayMemberPath = "Description";
            shipViaComboBox.Sort("Description", ListSortDirection.Ascending);

            IsProcessing = false;

        }

        private void LoadSearchByComboBoxData()
        {
            IsProcessing = true;

            // Items are key/value pairs. The box shows Value and maps SelectedValue to Key, so
            // SetupControls can select an entry by assigning _searchBy.
            searchByComboBox.ItemsSource = Lorrania.Client.Dictionary.QuoteDictionary.RequestForQuoteSearchBy;
            searchByComboBox.DisplayMemberPath = "Value";
            searchByComboBox.SelectedValuePath = "Key";

            IsProcessing = false;
        }

        private void LoadSearchRequestForQuoteStatusComboBox()
        {
            IsProcessing = true;

            GenericUtil<RequestForQuoteStatus>.LoadComboBoxCachedData(CachedData.RequestForQuoteStatusList, new ComboBox[] { searchRequestForQuoteStatusComboBox });
            searchRequestForQuoteStatusComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            searchRequestForQuoteStatusComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        private void LoadTermComboBoxData()
        {
            IsProcessing = true;

            // Load Term combo box data.
            GenericUtil<Term>.LoadComboBoxCachedData(CachedData.TermList, new ComboBox[] { termComboBox });
            termComboBox.DisplayMemberPath = "Description";
            termComboBox.Sort("Description", ListSortDirection.Ascending);

            IsProcessing = false;

        }

        private void LoadUserComboBoxData()
        {
            IsProcessing = true;

            // Load assigned estimator combo box control data.
            GenericUtil<User>.LoadComboBoxCachedData(CachedData.UserFromCurrentDivisionList, new ComboBox[] { assignedEstimatorComboBox });
            // Estimators are shown by FullName and sorted on that same property.
            assignedEstimatorComboBox.DisplayMemberPath = "FullName";
            assignedEstimatorComboBox.Sort("FullName", ListSortDirection.Ascending);

            IsProcessing = false;
        }

        /// <summary>
        /// Restores the default search: status code "001" if no status has been chosen yet, search
        /// by Customer, an empty text value, the text box shown instead of the combo, and the date
        /// picker disabled. It then runs Search.
        /// </summary>
        protected override void SetupControls()
        {
            IsProcessing = true;

            if (_searchRequestForQuoteStatus == null)
            {
                // FirstOrDefault returns null when no status has code "001". The status combo then
                // shows no selection, and null is the status passed to FindByCondition.
                _searchRequestForQuoteStatus = (from requestForQuote1 in _requestForQuoteStatusList
                                                where requestForQuote1.Code == "001"
                                                select requestForQuote1).FirstOrDefault();
            }

            searchRequestForQuoteStatusComboBox.SelectedItem = _searchRequestForQuoteStatus;

            // Unlike the status, the search-by choice is reset to Customer every time this method
            // runs.
            _searchBy = S.RequestForQuoteSearchByEnum.Customer;
            searchByComboBox.SelectedValue = _searchBy;

            // Initialize search value & search range.
            _searchValue = string.Empty;
            searchValueTextBox.Text = _searchValue.ToString();
            // The value input starts as the free-text box; the combo box alternative stays hidden
            // until another mode shows it.
            searchValueTextBox.Visibility = Visibility.Visible;
            searchValueComboBox.Visibility = Visibility.Hidden;

            // Only the picker is disabled; _searchFromDate and _searchToDate keep whatever values
            // they already hold.
            searchDateRangePicker.IsEnabled = false;
            searchDateRangePicker.IsEnabled = false;

            IsProcessing = false;

            // Called after IsProcessing is cleared, so the search runs with the defaults set
            // above.
            Search();

        }

        protected override void LoadMainListControlData()
        {
            IsProcessing = true;

            // Cleared first, so the list stays empty when the manager is missing or the query
            // returns null.
            requestForQuoteListListView.ItemsSource = null;

            if (_requestForQuoteManager != null)
            {
                // The server query uses the status, search-by choice, value, date range and
                // current division id; the agency and contractor filters below run locally on its
                // result.
                List<RequestForQuote> requestForQuotes
                    = _requestForQuoteManager.FindByCondition(_searchRequestForQuoteStatus, _searchBy, _searchValue,
                                                                      _searchFromDate, _searchToDate, UserContext.CurrentDivision.Id);
                if (requestForQuotes != null)
                {
                    // Project Agency filter.
                    if (!String.IsNullOrEmpty(searchProjectAgencyTextBox.Text.Trim()))
                    {
                        // Case-insensitive substring match: trimmed text " Roads " becomes "roads"
                        // and matches an agency "City Roads Dept". When filter text is entered,
                        // requests with no project or no agency are dropped.
                        string agencyName = searchProjectAgencyTextBox.Text.Trim().ToLower();
                        requestForQuotes = requestForQuotes.Where(rfq => rfq.Project != null && 
                                                                         rfq.Project.ProjectOwnerAgency != null &&
                                                                         rfq.Project.ProjectOwnerAgency.ToLower().Contains(agencyName)).ToList();
                    }

                    // Contractor filter.
                    if (!String.IsNullOrEmpty(searchPrimaryContractorNameTextBox.Text.Trim()))
                    {
                        // Filters the output of the agency filter, so when both boxes have text a
                        // request must match both (for example agency "roads" and contractor
                        // "paving").
                        string contractorName = searchPrimaryContractorNameTextBox.Text.Trim().ToLower();
                        requestForQuotes = requestForQuotes.Where(rfq => rfq.Project != null &&
                                                                         rfq.Project.PrimaryContractorName != null &&
                                                                         rfq.Project.PrimaryContractorName.ToLower().Contains(contractorName)).ToList();
                    }

                    // The results are wrapped in a new ObservableCollection, so the list view gets
                    // its own collection instead of the filtered list.
                    requestForQuoteListListView.ItemsSource = new ObservableCollection<RequestForQuote>(requestForQuotes);
                }
            }

            IsProcessing = false;

            // The base method is called only after ItemsSource holds the new results.
            base.LoadMainListControlData();
        }

        #endregion
    }
}
