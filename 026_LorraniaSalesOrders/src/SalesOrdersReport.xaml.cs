#region

using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Persistence.QueryParameters;
using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Query.Service;
using Lorrania.Services.SalesOrders.Service;
using Lorrania.Client.Dictionary;
using Lorrania.Services.Cache;
using System.Windows;
using System.Windows.Controls;

#endregion

namespace Lorrania.SalesOrders
{
    /// <summary>
    /// Interaction logic for SalesOrdersReport.xaml
    /// </summary>
    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    public partial class SalesOrdersReport : LorraniaQueryWindowUserControl
    {
        #region Members

        private IItemManager _itemManager;
        private IReportTypeManager _reportTypeManager;
        private IReportFilterCriteriaManager _reportFilterCriterialManager;
        private ISalesOrderLineManager _salesOrderLineManager;
        private ISalesOrderManager _salesOrderManager;
        private ISalesOrderQueryManager _salesOrderQueryManager;
        private ObservableCollection<ReportFilterCriteria> _reportFilterCriteria;
        private SalesOrderReportSearchCriteria _searchCriteria;
        private Division _division;
        private List<string> _columnHeaders;
        private double _oldDockSize;

        /// <summary>
        /// Constructor.
        /// </summary>
        public SalesOrdersReport()
        {
            InitializeComponent();
        }

        #endregion

        public override void Initialize()
        {
            _reportFilterCriterialManager = ManagerFactory.GetInstance().GetManager<IReportFilterCriteriaManager>();
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _reportTypeManager = ManagerFactory.GetInstance().GetManager<IReportTypeManager>();
            _salesOrderQueryManager = ManagerFactory.GetInstance().GetManager<ISalesOrderQueryManager>();

            FilterCriteria = new ReportFilterCriteria();
            _searchCriteria = new SalesOrderReportSearchCriteria();
            ReportGroupCode = "046";
            _division = UserContext.CurrentDivision;

            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            base.LoadControlsData();

            LoadCatalogComboBox();
            LoadClassComboboxes();
            LoadCustomerComboboxes();
            LoadDateOptionsComboBox();
            LoadDivisionComboBox();
            LoadLocationSearchComboBoxes();
            LoadOrderReleaseStatusComboBox();
            LoadPoStatusComboBox();
            LoadPredefinedCriteriaComboBoxesData();
            LoadSearchComboBoxes();
            LoadViewOptionsComboBox();
        }
        /// <summary>
        /// Loads the catalog combobox with the current catalogs.
        /// </summary>
        private void LoadCatalogComboBox()
        {
            if(_division == null || _division.Id != UserContext.CurrentDivision.Id)
            {
                var catalogManager = ManagerFactory.GetInstance().GetManager<ICatalogManager>();

                ObservableCollection<Catalog> catalogs = new ObservableCollection<Catalog>();

                if(_division != null)
                {
                    List<Catalog> catalogList = catalogManager.FindAllByDivisionId(_division.Id);
                    if(catalogList != null) { catalogs = new ObservableCollection<Catalog>(catalogList); }
                }
                else { catalogs = CachedData.CatalogList; }

                GenericUtil<Catalog>.LoadComboBoxCachedData(catalogs, new ComboBox[] {catalogComboBox.ComboBox});
            }
            else
            {
                GenericUtil<Catalog>.LoadComboBoxCachedData(CachedData.CatalogList, new ComboBox[] {catalogComboBox.ComboBox});
            }

            catalogComboBox.DisplayMemberPath = "Name";
            catalogComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));

            catalogCategoriesComboBox.IsEnabled = false;
        }

        /// <summary>
        /// Load comboboxes for item classes
        /// </summary>
        private void LoadClassComboboxes()
        {
            var classCombos = new[] {itemClassRangeFromComboBox.ComboBox, itemClassRangeToComboBox.ComboBox,};
            GenericUtil<ItemClass>.LoadComboBoxCachedData(CachedData.ItemClassList, classCombos);

            itemClassRangeFromComboBox.DisplayMemberPath = "Name";
            itemClassRangeToComboBox.DisplayMemberPath = "Name";

            itemClassRangeFromComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name",
                                                                                               ListSortDirection.
                                                                                                   Ascending));
            itemClassRangeToComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name",
                                                                                             ListSortDirection.
                                                                                                 Ascending));
        }
        /// <summary>
        /// Loads comboboxes for customers
        /// </summary>        
        private void LoadCustomerComboboxes()
        {
            var customerCombos = new[] {customerRangeFromComboBox.ComboBox, customerRangeToComboBox.ComboBox};

            if(_division == null || _division.Id != UserContext.CurrentDivision.Id)
            {
                var manager = ManagerFactory.GetInstance().GetManager<IPartyManager>();
                ObservableCollection<Party> customers = new ObservableCollection<Party>();

                if(_division != null)
                {
                    List<Party> customerList = manager.FindByDivisionId(_division.Id);
                    if(customerList != null) { customers = new ObservableCollection<Party>(customerList); }
                }
                else { customers = CachedData.PartyActiveList; }

                GenericUtil<Party>.LoadCustomerComboBoxCachedData(customers, customerCombos);
            }
            else
            {
                GenericUtil<Party>.LoadCustomerComboBoxCachedData(CachedData.PartyFromCurrentDivisionList, customerCombos);
            }
            customerRangeFromComboBox.DisplayMemberPath = "Name";
            customerRangeToComboBox.DisplayMemberPath = "Name";
            customerRangeFromComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name",
                                                                                               ListSortDirection.
                                                                                                   Ascending));
            customerRangeToComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name",
                                                                                             ListSortDirection.
                                                                                                 Ascending));

            GenericUtil<CustomerGroup>.LoadComboBoxCachedData(CachedData.CustomerGroupList,
                                                              new[] {customerGroupComboBox.ComboBox});
            customerGroupComboBox.DisplayMemberPath = "Description";
            customerGroupComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description",
                                                                                          ListSortDirection.
                                                                                              Ascending));
        }
        /// <summary>
        /// Loads the dateOptionsComboBox
        /// </summary>
        private void LoadDateOptionsComboBox()
        {
            dateOptionsComboBox.ComboBox.ItemsSource = SalesOrderDictionary.SalesOrderDateRangeOptions;
            dateOptionsComboBox.DisplayMemberPath = "Value";
            dateOptionsComboBox.ComboBox.SelectedValuePath = "Key";
        }
        /// <summary>
        /// Loads the divisionComboBox
        /// </summary>
        private void LoadDivisionComboBox()
        {
            GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList, new[] {divisionComboBox.ComboBox});
            divisionComboBox.DisplayMemberPath = "Name";
            divisionComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name",
                                                                                      ListSortDirection.
                                                                                          Ascending));
        }
        /// <summary>
        /// Loads comboboxes for location seaches.
        /// </summary>
        private void LoadLocationSearchComboBoxes()
        {
            var locationCombos = new ComboBox[] {locationRangeFromComboBox.ComboBox, locationRangeToComboBox.ComboBox};

            if(_division == null || _division.Id != UserContext.CurrentDivision.Id)
            {
                var manager = ManagerFactory.GetInstance().GetManager<ILocationManager>();
                ObservableCollection<Location> locations = new ObservableCollection<Location>();

                if(_division != null)
                {
                    List<Location> locationList = manager.FindAllByDivisionId(_division.Id);
                    if(locationList != null) { locations = new ObservableCollection<Location>(locationList); }
                }
                else { locations = CachedData.LocationList; }

                GenericUtil<Location>.LoadComboBoxCachedData(locations, locationCombos);
            }
            else
            {
                GenericUtil<Location>.LoadComboBoxCachedData(CachedData.LocationFromCurrentDivisionList, locationCombos);
            }

            locationRangeFromComboBox.DisplayMemberPath = "FullLocation";
            locationRangeToComboBox.DisplayMemberPath = "FullLocation";
            locationRangeFromComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("FullLocation",
                                                                                               ListSortDirection.
                                                                                                   Ascending));
            locationRangeToComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("FullLocation",
                                                                                             ListSortDirection.
                                                                                                 Ascending));
        }

        /// <summary>
        /// Loads the orderReleaseStatusComboBox
        /// </summary>
        private void LoadOrderReleaseStatusComboBox()
        {
            orderReleaseStatusComboBox.ComboBox.ItemsSource = SalesOrderDictionary.WorkOrderReleasedOptions;
            orderReleaseStatusComboBox.DisplayMemberPath = "Value";
            orderReleaseStatusComboBox.ComboBox.SelectedValuePath = "Key";
        }

        /// <summary>
        /// Loads the poStatusComboBox
        /// </summary>
        private void LoadPoStatusComboBox()
        {
            poStatusComboBox.ComboBox.ItemsSource = SalesOrderDictionary.POStatusOptions;
            poStatusComboBox.DisplayMemberPath = "Value";
            poStatusComboBox.ComboBox.SelectedValuePath = "Key";
        }

        /// <summary>
        /// Loads the sortByComboBoxes
        /// </summary>
        private void LoadSearchComboBoxes()
        {
            sortByComboBox1.ComboBox.ItemsSource = SalesOrderDictionary.SalesOrderSortOptions;
            sortByComboBox1.DisplayMemberPath = "Value";
            sortByComboBox1.ComboBox.SelectedValuePath = "Key";
            sortByComboBox2.ComboBox.ItemsSource = SalesOrderDictionary.SalesOrderSortOptions;
            sortByComboBox2.DisplayMemberPath = "Value";
            sortByComboBox2.ComboBox.SelectedValuePath = "Key";
            sortByComboBox3.ComboBox.ItemsSource = SalesOrderDictionary.SalesOrderSortOptions;
            sortByComboBox3.DisplayMemberPath = "Value";
            sortByComboBox3.ComboBox.SelectedValuePath = "Key";
            sortByComboBox4.ComboBox.ItemsSource = SalesOrderDictionary.SalesOrderSortOptions;
            sortByComboBox4.DisplayMemberPath = "Value";
            sortByComboBox4.ComboBox.SelectedValuePath = "Key";
        }

        /// <summary>
        /// Loads the viewOptionsComboBox
        /// </summary>
        private void LoadViewOptionsComboBox()
        {
            viewOptionsComboBox.ComboBox.ItemsSource = SalesOrderDictionary.SalesOrderViewOptions;
            viewOptionsComboBox.DisplayMemberPath = "Value";
            viewOptionsComboBox.ComboBox.SelectedValuePath = "Key";
        }

        /// <summary>
        /// Loads the calendarPeriodComboBox
        /// </summary>
        private void LoadCalendarPeriodComboBox()
        {
            if(_division == null || _division.Id != UserContext.CurrentDivision.Id)
            {
                var manager = ManagerFactory.GetInstance().GetManager<ICalendarPeriodManager>();
                ObservableCollection<CalendarPeriod> periods = new ObservableCollection<CalendarPeriod>();

                if(_division != null)
                {
                    List<CalendarPeriod> periodList = manager.FindAllByDivisionId(_division.Id);
                    if(periodList != null) { periods = new ObservableCollection<CalendarPeriod>(periodList); }
                }
                else { periods = CachedData.CalendarPeriodList; }


                GenericUtil<CalendarPeriod>.LoadComboBoxCachedData(periods, new[] {calendarPeriodComboBox.ComboBox});
            }
            else
            {
                GenericUtil<CalendarPeriod>.LoadComboBoxCachedData(CachedData.CalendarPeriodList,
                                                                   new[] {calendarPeriodComboBox.ComboBox});
            }


            calendarPeriodComboBox.DisplayMemberPath = "Description";
            calendarPeriodComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description",
                                                                                            ListSortDirection.
                                                                                                Ascending));
        }
    }
}
