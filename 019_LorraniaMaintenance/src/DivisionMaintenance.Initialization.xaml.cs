/*
 * Sets up the division maintenance screen, a partial class that overrides the setup hooks of
 * LorraniaMaintenanceWindowUserControl. Initialize gets the manager services from ManagerFactory,
 * sets this screen's module, permission and report group codes, makes divisionListListView the
 * main list, and looks up two import/export types by code from CachedData. The loaders then fill
 * the combo boxes, mostly from CachedData lists, each with an ascending sort and a display member,
 * and the main list from the cached division list. Several loaders read fields that Initialize
 * sets, so Initialize must run before them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lorrania.Client.Controls;
using Lorrania.Client.Security;
using Lorrania.Client.Setup;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for DivisionMaintenance.xaml
    /// </summary>
    public partial class DivisionMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region IReadAndWritable Members

        /// <summary>
        /// Every field and code is assigned before base.Initialize is called at the end, so the
        /// base class runs with them in place. CreateActionList, LoadScriptComboBoxData and
        /// LoadMainListControlData all read manager fields set here.
        /// </summary>
        public override void Initialize()
        {
            // Create service manager references
            _addressManager = ManagerFactory.GetInstance().GetManager<IAddressManager>();
            _divisionManager = ManagerFactory.GetInstance().GetManager<IDivisionManager>();
            _divisionParameterManager = ManagerFactory.GetInstance().GetManager<IDivisionParameterManager>();
            _generalLedgerAccountManager =
                ManagerFactory.GetInstance().GetManager<IGeneralLedgerAccountManager>();
            _importExportScriptManager =
                ManagerFactory.GetInstance().GetManager<IImportExportScriptManager>();
            _userDivisionManager = ManagerFactory.GetInstance().GetManager<IUserDivisionManager>();
            _userManager = ManagerFactory.GetInstance().GetManager<IUserManager>();

            // set the maintenance module code
            MaintenanceModuleCode = "004";

            // set the maintenance module security code
            MaintenanceModulePermissionCode = "004001";

            // set the report group code
            ReportGroupCode = "003";

            // LoadMainListControlData checks this property for null and casts it to
            // LorraniaListView. SetupMainListControl assigns its view to divisionListListView
            // directly, which is the same object once this line has run.
            this.MainListControl = this.divisionListListView;

            // Get the ImportExportTypes to read the parameter values from
            _invSelType = Services.Cache.CachedData.ImportExportTypeList.Where( i => i.Code == "508" ).FirstOrDefault();
            // FirstOrDefault leaves a field null when no cached type has the code.
            // LoadScriptComboBoxData checks each field for null and then leaves that box's
            // ItemsSource unset instead of throwing.
            _poRecSelType = Services.Cache.CachedData.ImportExportTypeList.Where( i => i.Code == "507" ).FirstOrDefault();

            // Called last so the base class sees the managers, codes, main list control and
            // import/export types already assigned.
            base.Initialize();
        }

        /// <summary>
        /// Used to load needed information from the server and compile commonly used functions where appropriate
        /// </summary>
        protected override List<Action> CreateActionList()
        {
            // Returns four separate actions, and each asks a manager to compile named functions
            // ahead of use. The fourth action compiles the two user division functions one after
            // the other inside the same action. This method only builds the list; when and in what
            // order the actions run is up to the caller.
            return new List<Action>
                       {
                           () => { _divisionManager.CompileFunction("FindById"); },
                           () => { _divisionParameterManager.CompileFunction("FindById"); },
                           () => { _generalLedgerAccountManager.CompileFunction("FindAllByDivisionId"); },
                           () =>
                               { 
                                   _userDivisionManager.CompileFunction("FindById");
                                   _userDivisionManager.CompileFunction("FindAllByDivisionId"); 
                               }
                       };
        }

        #endregion IReadAndWritable Members

        #region Load Security

        protected override void LoadSecurityPermissions()
        {
            // This permission is looked up separately from MaintenanceModulePermissionCode. It
            // uses its own module and permission codes for the current user and division, and it
            // is stored before the base class loads this screen's own permissions.
            _addressMaintenancePermission =
                Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision,
                                       "001",
                                       "001001");

            base.LoadSecurityPermissions();
        }

        #endregion Load Security

        #region Load Control Data

        /// <summary>
        /// The calculation type list is cached before any loader runs.
        /// LoadCalculationTypeComboBoxesData filters _calculationTypeList, so running it ahead of
        /// this line would filter an unassigned field. base.LoadControlsData is called only after
        /// every combo box has been filled.
        /// </summary>
        protected override void LoadControlsData()
        {
            _calculationTypeList = CachedData.CalculationTypeList;

            LoadOrganizationComboBoxData();
            LoadCalendarPeriodComboBox();
            LoadFiscalCalendarComboBox();
            LoadScriptComboBoxData();
            LoadCurrencyCodeComboBoxData();
            LoadUnitOfMeasureSetComboBoxesData();
            LoadCalculationTypeComboBoxesData();
            LoadAccountingMethodComboBoxData();
            LoadSalesTaxRoundingTypeComboBoxData();
            LoadDigitComboBox();
            LoadDefaultRequestForQuotePriceTypeComboBoxData();

            base.LoadControlsData();
        }

        /// <summary>
        /// This function loads the Organization ComboBox
        /// </summary>
        private void LoadOrganizationComboBoxData()
        {
            // IsProcessing is set true before the load and back to false after it, the same
            // pattern most loaders in this file use.
            IsProcessing = true;
            GenericUtil<Organization>.LoadComboBoxCachedData(CachedData.OrganizationList, organizationComboBox.ComboBox);
            // The sort description is added to the inner ComboBox's Items view, while
            // DisplayMemberPath is set on the outer organizationComboBox control.
            organizationComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            organizationComboBox.DisplayMemberPath = "Name";
            IsProcessing = false;
        }

        /// <summary>
        /// This function loads the Calendar Period ComboBox
        /// </summary>
        private void LoadCalendarPeriodComboBox()
        {
            // Unlike most loaders here, the calendar period and fiscal calendar loaders do not
            // toggle IsProcessing.
            GenericUtil<CalendarPeriod>.LoadComboBoxCachedData(CachedData.CalendarPeriodList, calendarPeriodComboBox.ComboBox );
            calendarPeriodComboBox.DisplayMemberPath = "Description";
            calendarPeriodComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
        }

        /// <summary>
        /// This function loads the Fiscal Calendar ComboBox
        /// </summary>
        private void LoadFiscalCalendarComboBox()
        {
            GenericUtil<FiscalCalendar>.LoadComboBoxCachedData(CachedData.FiscalCalendarList, fiscalCalendarComboBox.ComboBox);
            fiscalCalendarComboBox.DisplayMemberPath = "Description";
            fiscalCalendarComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
        }

        /// <summary>
        /// This function loads the Currency Code ComboBox
        /// </summary>
        private void LoadCurrencyCodeComboBoxData()
        {
            IsProcessing = true;
            // currencyCodeComboBox is passed to the loader as is, not through an inner ComboBox.
            // Sorting then goes through the control's own Sort method instead of a
            // SortDescription.
            GenericUtil<CurrencyCode>.LoadComboBoxCachedData(CachedData.CurrencyCodeList, currencyCodeComboBox);
            currencyCodeComboBox.DisplayMemberPath = "Description";
            currencyCodeComboBox.Sort("Description", ListSortDirection.Ascending);
            IsProcessing = false;
        }

        /// <summary>
        /// This function loads the invoice and PO receiving export script ComboBoxes
        /// </summary>
        private void LoadScriptComboBoxData()
        {
            IsProcessing = true;
            // Each export box is filled only when Initialize found its import/export type. The
            // scripts come from the script manager queried by that type's Id and are bound through
            // ItemsSource. No sort or display member is set on these two boxes.
            if (_invSelType != null)
            {
                invoiceExportingComboBox.ItemsSource = _importExportScriptManager.FindByImportExportType(_invSelType.Id);
            }
            if (_poRecSelType != null)
            {
                poReceivingExportingComboBox.ItemsSource = _importExportScriptManager.FindByImportExportType(_poRecSelType.Id);
            }
            IsProcessing = false;
        }

        /// <summary>
        /// This function loads the UnitOfMeasureSet ComboBoxes
        /// </summary>
        private void LoadUnitOfMeasureSetComboBoxesData()
        {
            IsProcessing = true;
            // All six inner boxes are filled in one call to the loader overload that takes an
            // array. Each box still needs its own sort and DisplayMemberPath below, so a new unit
            // of measure set box must be added both to this array and to those lines.
            ComboBox[] comboBoxArray = new ComboBox[] { hardwareUnitOfMeasureSetComboBox.ComboBox,
                                                          kitUnitOfMeasureSetComboBox.ComboBox,
                                                          materialUnitOfMeasureSetComboBox.ComboBox,
                                                          miscellaneousUnitOfMeasureSetComboBox.ComboBox,
                                                          outsideProcessUnitOfMeasureSetComboBox.ComboBox,
                                                          standardUnitOfMeasureSetComboBox.ComboBox
            };

            GenericUtil<UnitOfMeasureSet>.LoadComboBoxCachedData(CachedData.UnitOfMeasureSetList, comboBoxArray);

            hardwareUnitOfMeasureSetComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            hardwareUnitOfMeasureSetComboBox.DisplayMemberPath = "Name";

            kitUnitOfMeasureSetComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            kitUnitOfMeasureSetComboBox.DisplayMemberPath = "Name";

            materialUnitOfMeasureSetComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            materialUnitOfMeasureSetComboBox.DisplayMemberPath = "Name";

            miscellaneousUnitOfMeasureSetComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            miscellaneousUnitOfMeasureSetComboBox.DisplayMemberPath = "Name";

            outsideProcessUnitOfMeasureSetComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            outsideProcessUnitOfMeasureSetComboBox.DisplayMemberPath = "Name";

            standardUnitOfMeasureSetComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            standardUnitOfMeasureSetComboBox.DisplayMemberPath = "Name";

            IsProcessing = false;
        }

        /// <summary>
        /// This function loads the CalculationType ComboBoxes
        /// </summary>
        private void LoadCalculationTypeComboBoxesData()
        {
            IsProcessing = true;

            #region Hardware

            // Each region filters the cached list by one ItemType.Code. A type whose ItemType is
            // null would throw a NullReferenceException in the lambda. When no type has the code,
            // the box gets an empty collection.
            List<CalculationType> hardwareCalculationTypeList = _calculationTypeList.Where(c => c.ItemType.Code == "003").ToList();
            // Each box gets its own new ObservableCollection built from its filtered list. The
            // calculationTypeList variable is reused, but no collection is shared between boxes.
            ObservableCollection<CalculationType> calculationTypeList = new ObservableCollection<CalculationType>(hardwareCalculationTypeList);
            GenericUtil<CalculationType>.LoadComboBoxCachedData(calculationTypeList, hardwareCalculationTypeComboBox.ComboBox);

            #endregion Hardware

            #region Kit

            List<CalculationType> kitCalculationTypeList = _calculationTypeList.Where(c => c.ItemType.Code == "006").ToList();
            calculationTypeList = new ObservableCollection<CalculationType>(kitCalculationTypeList);
            GenericUtil<CalculationType>.LoadComboBoxCachedData(calculationTypeList, kitCalculationTypeComboBox.ComboBox);

            #endregion Kit

            #region Material

            List<CalculationType> materialCalculationTypeList = _calculationTypeList.Where(c => c.ItemType.Code == "002").ToList();
            calculationTypeList = new ObservableCollection<CalculationType>(materialCalculationTypeList);
            GenericUtil<CalculationType>.LoadComboBoxCachedData(calculationTypeList, materialCalculationTypeComboBox.ComboBox);

            #endregion Material

            #region Miscellaneous

            List<CalculationType> miscellaneousCalculationTypeList = _calculationTypeList.Where(c => c.ItemType.Code == "004").ToList();
            calculationTypeList = new ObservableCollection<CalculationType>(miscellaneousCalculationTypeList);
            GenericUtil<CalculationType>.LoadComboBoxCachedData(calculationTypeList, miscellaneousCalculationTypeComboBox.ComboBox);

            #endregion Miscellaneous

            #region OutsideProcess

            List<CalculationType> outsideProcessCalculationTypeList = _calculationTypeList.Where(c => c.ItemType.Code == "005").ToList();
            calculationTypeList = new ObservableCollection<CalculationType>(outsideProcessCalculationTypeList);
            GenericUtil<CalculationType>.LoadComboBoxCachedData(calculationTypeList, outsideProcessCalculationTypeComboBox.ComboBox);

            #endregion OutsideProcess

            #region Standard

            List<CalculationType> standardCalculationTypeList = _calculationTypeList.Where(c => c.ItemType.Code == "001").ToList();
            calculationTypeList = new ObservableCollection<CalculationType>(standardCalculationTypeList);
            GenericUtil<CalculationType>.LoadComboBoxCachedData(calculationTypeList, standardCalculationTypeComboBox.ComboBox);

            #endregion Standard

            // Sorting and display paths are applied only after all six boxes have been loaded, all
            // sorted by Description in ascending order.
            hardwareCalculationTypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            hardwareCalculationTypeComboBox.DisplayMemberPath = "Description";

            kitCalculationTypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            kitCalculationTypeComboBox.DisplayMemberPath = "Description";

            materialCalculationTypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            materialCalculationTypeComboBox.DisplayMemberPath = "Description";

            miscellaneousCalculationTypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            miscellaneousCalculationTypeComboBox.DisplayMemberPath = "Description";

            outsideProcessCalculationTypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            outsideProcessCalculationTypeComboBox.DisplayMemberPath = "Description";

            standardCalculationTypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            standardCalculationTypeComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        /// <summary>
        /// This function loads the Accounting Method ComboBox
        /// </summary>
        private void LoadAccountingMethodComboBoxData()
        {
            IsProcessing = true;
            GenericUtil<AccountingMethod>.LoadComboBoxCachedData(CachedData.AccountingMethodList, accountingMethodComboBox);
            accountingMethodComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            accountingMethodComboBox.DisplayMemberPath = "Description";
            IsProcessing = false;
        }

        /// <summary>
        /// This function loads the Sales Tax Rounding Type ComboBox
        /// </summary>
        private void LoadSalesTaxRoundingTypeComboBoxData()
        {
            IsProcessing = true;
            GenericUtil<SalesTaxRoundingType>.LoadComboBoxCachedData(CachedData.SalesTaxRoundingTypeList, salesTaxRoundingTypeComboBox);
            salesTaxRoundingTypeComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            salesTaxRoundingTypeComboBox.DisplayMemberPath = "Description";
            IsProcessing = false;
        }

        /// <summary>
        /// This function loads the Digit ComboBoxes
        /// </summary>
        private void LoadDigitComboBox()
        {
            // Clearing first means a repeated call replaces the entries instead of adding a second
            // set.
            extendedAmountDecimalDigitsComboBox.Items.Clear();
            costDecimalDigitsComboBox.Items.Clear();
            sellPriceDecimalDigitsComboBox.Items.Clear();
            quantityDecimalDigitsComboBox.Items.Clear();
            inventoryQuantityDecimalDigitsComboBox.Items.Clear();
            purchaseOrderQuantityDecimalDigitsComboBox.Items.Clear();

            // The loop runs for i = 0 through 5, so each of the six boxes gets the same six int
            // items, 0, 1, 2, 3, 4 and 5, in ascending order.
            for (int i = 0; i < 6; i++)
            {
                extendedAmountDecimalDigitsComboBox.Items.Add(i);
                costDecimalDigitsComboBox.Items.Add(i);
                sellPriceDecimalDigitsComboBox.Items.Add(i);
                quantityDecimalDigitsComboBox.Items.Add(i);
                inventoryQuantityDecimalDigitsComboBox.Items.Add(i);
                purchaseOrderQuantityDecimalDigitsComboBox.Items.Add(i);
            }
        }

        /// <summary>
        /// Loads the cached price types into the inner ComboBox, then sorts by Description and sets
        /// DisplayMemberPath on that same inner box, unlike the unit of measure boxes, where the
        /// path goes on the outer control.
        /// </summary>
        private void LoadDefaultRequestForQuotePriceTypeComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<PriceType>.LoadComboBoxCachedData(CachedData.PriceTypeList, defaultRequestForQuotePriceTypeComboBox.ComboBox);
            defaultRequestForQuotePriceTypeComboBox.ComboBox.Sort("Description", ListSortDirection.Ascending);
            defaultRequestForQuotePriceTypeComboBox.ComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        #endregion Load Control Data

        #region MainListView Handlers

        protected override void LoadMainListControlData()
        {
            // Does nothing until Initialize has assigned the division manager and the main list
            // control. The rows come from CachedData.DivisionList, not from the manager, which
            // serves only as a readiness check here. The base method is called only when the guard
            // passes.
            if (_divisionManager != null && MainListControl != null)
            {
                IsProcessing = true;
                // Because the cast uses "as", a MainListControl that is not a LorraniaListView
                // reaches the loader as null.
                GenericUtil<Division>.LoadListViewCachedData(CachedData.DivisionList, (MainListControl as LorraniaListView));
                IsProcessing = false;
                base.LoadMainListControlData();
            }
        }

        protected override void SetupMainListControl()
        {
            // Builds a new GridView on each call, so earlier columns are replaced, not added to.
            // Reordering columns is allowed.
            GridView gv = new GridView();
            gv.AllowsColumnReorder = true;
            gv.Columns.Clear();

            // The header text comes from the "Common" section of LorraniaGUILanguage and is
            // centered. The Name cells are left-aligned, while the Phone and Fax cells below are
            // centered.
            GridViewColumn gvc = Setup.AddListViewTextColumn(ColumnMode.None, LorraniaGUILanguage.GetGUIText("Common", "Name"), TextAlignment.Center, "Name", TextAlignment.Left, null, double.NaN);
            // Inserting at indexes 0, 1 and 2 gives the column order Name, Phone, Fax.
            gv.Columns.Insert(0, gvc);

            gvc = Setup.AddListViewTextColumn(ColumnMode.None, LorraniaGUILanguage.GetGUIText("Common", "Phone"), TextAlignment.Center, "Phone", TextAlignment.Center, null, double.NaN);
            gv.Columns.Insert(1, gvc);

            gvc = Setup.AddListViewTextColumn(ColumnMode.None, LorraniaGUILanguage.GetGUIText("Common", "Fax"), TextAlignment.Center, "Fax", TextAlignment.Center, null, double.NaN);
            gv.Columns.Insert(2, gvc);

            // The view is assigned to divisionListListView directly. No base method is called from
            // this override.
            divisionListListView.View = gv;
        }

        #endregion MainListView Handlers

        #region Constructors

        /// <summary>
        /// Only the XAML components are created here. The managers, codes and main list control
        /// stay unset until Initialize runs, so members that use them must not be called before it.
        /// </summary>
        public DivisionMaintenance()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Local Variables

        /// <summary>
        /// A typed view of WorkingData. The getter uses "as", so it returns null when WorkingData
        /// is null or is not a Division. The setter stores the value straight into WorkingData.
        /// </summary>
        private Division Division
        {
            get
            {
                return WorkingData as Division;
            }
            set
            {
                WorkingData = value;
            }
        }

        #endregion Local Variables
    }
}
