/*
 * A WPF dialog that prints MPS planning reports for the items the caller passes in, each of which
 * the user ticks or unticks in a grid. Initialize resolves three data managers and two cached MPS
 * types, and the load overrides fill the two calendar combo boxes, the start date and the item
 * grid. PrintReport checks the inputs, asks the print option dialog for a report division, then
 * builds per-item data through LoadReportData1. LoadReportData1 runs five queries, then calls
 * SetupMPSDataTotals and then SetupAvailableToPromise, which depends on the totals row. Depending
 * on the report type code, each ticked item gets its own report, or all ticked items share one
 * combined report. SetReportParameters fills the report's period header labels from whichever
 * calendar is selected, and each Item's ShipOut flag serves throughout as the "print this item"
 * tick.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Query.Service;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.WorkOrders.Report;
using Lorrania.WorkOrders.Util;


namespace Lorrania.WorkOrders
{
    /// <summary>
    /// Interaction logic for PrintMulitpleItemMPSReports.xaml
    /// </summary>
    public partial class PrintMulitpleItemMPSReports : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// The cached MPS type whose Code is "001". LoadReportData1 passes it to the forecast
        /// manager to build the "Item Forecast" row, and it is null when the cache holds no type
        /// with that code.
        /// </summary>
        ItemMPSType _mpsForecast;
        /// <summary>
        /// The cached MPS type whose Code is "002", passed to the forecast manager to build the
        /// "MPS Quantity" row. It is null when the cache has no such type.
        /// </summary>
        ItemMPSType _mpsQuantity;
        /// <summary>
        /// The caller's own collection, held by reference, so ticks made here are visible to the
        /// caller. Each Item's ShipOut flag is bound to the grid's Print checkbox and read by
        /// CheckForItems and PrintReport.
        /// </summary>
        ObservableCollection<BusinessObjects.Item> _itemList;

        /// <summary>
        /// Used only in SetupMPSDataTotals, to load inventory for an item whose ItemInventory is
        /// not yet populated.
        /// </summary>
        IItemInventoryManager _itemInventoryManager;

        /// <summary>
        /// Supplies the "Item Forecast" and "MPS Quantity" rows; each query passes one of the two
        /// cached MPS types.
        /// </summary>
        IItemMPSForecastManager _itemMPSForecastManager;
        /// <summary>
        /// Supplies the three sales-order rows, queried by an order type code string and the
        /// current division.
        /// </summary>
        ISalesOrderQueryManager _salesOrderQueryManager;

        /// <summary>
        /// Only stores the list and builds the XAML controls; the managers stay null until
        /// Initialize runs, so no data can be loaded before then.
        /// </summary>
        public PrintMulitpleItemMPSReports(ObservableCollection<BusinessObjects.Item> itemList)
        {
            _itemList = itemList;
            InitializeComponent();
        }

        public override void Initialize()
        {
            // All three managers come from the shared factory instance; every print path reaches
            // them through LoadReportData1 and SetupMPSDataTotals.
            _itemInventoryManager = ManagerFactory.GetInstance().GetManager<IItemInventoryManager>();
            _itemMPSForecastManager = ManagerFactory.GetInstance().GetManager<IItemMPSForecastManager>();
            _salesOrderQueryManager = ManagerFactory.GetInstance().GetManager<ISalesOrderQueryManager>();

            // PrintReport passes this group code to the print option dialog. Both report type
            // codes checked later, "051001" and "051002", start with the same three characters.
            ReportGroupCode = "051";
            // FirstOrDefault yields null when no cached type matches, and that null reaches
            // FindForMPS without a check.
            _mpsForecast = CachedData.ItemMPSTypeList.Where(imt => imt.Code == "001").FirstOrDefault();
            _mpsQuantity = CachedData.ItemMPSTypeList.Where(imt => imt.Code == "002").FirstOrDefault();


            // The base call comes last, so the managers, group code and MPS types are already set
            // when it runs.
            base.Initialize();
        }

        #region Data Handling and Control Format Methods

        /// <summary>
        /// Both calendar combo boxes are filled before the base class load step is called.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadCalendarPeriodComboBox();
            LoadFiscalCalendarComboBox();
            base.LoadControlsData();
        }

        private void LoadCalendarPeriodComboBox()
        {
            // Copies the cached calendar periods into the inner ComboBox and displays each one by
            // its Description property.
            GenericUtil<BusinessObjects.CalendarPeriod>.LoadComboBoxCachedData(
                Lorrania.Services.Cache.CachedData.CalendarPeriodList,
                calendarPeriodComboBox.ComboBox);

            calendarPeriodComboBox.DisplayMemberPath = "Description";
            // Sorts the combo box's item view alphabetically by Description. The order of the
            // cached list itself is not changed.
            calendarPeriodComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
        }

        private void LoadFiscalCalendarComboBox()
        {
            // Same pattern for fiscal calendars. ValidatePrinting accepts a selection in either
            // this combo box or the calendar period one.
            GenericUtil<BusinessObjects.FiscalCalendar>.LoadComboBoxCachedData(
                Lorrania.Services.Cache.CachedData.FiscalCalendarList,
                fiscalCalendarComboBox.ComboBox);

            fiscalCalendarComboBox.DisplayMemberPath = "Description";
            fiscalCalendarComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
        }

        protected override void LoadControlsDataForCreateNew()
        {
            // Today is the default start date. LoadReportData1 and SetupPeriodOption also fall
            // back to today if the picker is later cleared.
            startDatePicker.Value = DateTime.Today;
            LoadItemGridData();
            base.LoadControlsDataForCreateNew();
        }
        private void LoadItemGridData()
        {
            // IsProcessing is raised for the duration of the rebind and lowered afterwards.
            IsProcessing = true;
            
            // Clearing ItemsSource first makes the grid drop its old binding and rebind, even
            // though _itemList is the same instance each time.
            itemDataGrid.ItemsSource = null;
            itemDataGrid.ItemsSource = _itemList;
            // Rebuilds the grid columns after the rebind, so the grid always shows exactly the
            // three columns defined below.
            SetupWorkOrderReleasesDataGrid();

            IsProcessing = false;

        }

        private void SetupWorkOrderReleasesDataGrid()
        {
            // Columns are cleared first so repeated calls do not add duplicate columns. Inserting
            // at the running index i puts the Print checkbox first, then PartNumber, then
            // Description.
            itemDataGrid.Columns.Clear();
            int i = 0;
            LorraniaDataGridCheckBoxColumn chkBoxColumn = new LorraniaDataGridCheckBoxColumn();
            chkBoxColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Print"));
            chkBoxColumn.ColumnMode = ColumnMode.Editable;
            // The only editable column. It writes straight into Item.ShipOut, which decides
            // whether an item is validated and printed.
            chkBoxColumn.Binding = new System.Windows.Data.Binding("ShipOut");
            chkBoxColumn.Width = DataGridLength.Auto;
            itemDataGrid.Columns.Insert(i, chkBoxColumn);
            i++;

            LorraniaDataGridTextColumn partNumberColumn = new LorraniaDataGridTextColumn();
            partNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            // PartNumber and Description are read-only, so the user can change only the Print tick
            // in this grid.
            partNumberColumn.ColumnMode = ColumnMode.ReadOnly;
            partNumberColumn.Binding = new System.Windows.Data.Binding("PartNumber");
            partNumberColumn.Width = DataGridLength.Auto;
            itemDataGrid.Columns.Insert(i, partNumberColumn);
            i++;

            LorraniaDataGridTextColumn nameColumn = new LorraniaDataGridTextColumn();
            nameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            nameColumn.ColumnMode = ColumnMode.ReadOnly;
            nameColumn.Binding = new System.Windows.Data.Binding("Description");
            nameColumn.Width = DataGridLength.Auto;
            itemDataGrid.Columns.Insert(i, nameColumn);
            i++;

        }

        private void SelectAllButton_Click(object sender, RoutedEventArgs e)
        {
            // Both select-all and unselect-all go through ChangeSelctionStatus, which rewrites
            // ShipOut on every item.
            ChangeSelctionStatus(true);
        }

        private void UnselectAllButton_Click(object sender, RoutedEventArgs e)
        {
            ChangeSelctionStatus(false);
        }

        /// <summary>
        /// Sets ShipOut to p on every item in _itemList. Each item is removed and reinserted at the
        /// same index, so the ObservableCollection raises remove and add notifications and the
        /// bound grid redraws that row with the new checkbox state. Count and order are unchanged
        /// after each pair of calls, so the index loop stays valid.
        /// </summary>
        private void ChangeSelctionStatus(bool p)
        {
            for (int i = 0; i < _itemList.Count; i++)
            {
                BusinessObjects.Item item = _itemList[i];
                item.ShipOut = p;
                _itemList.RemoveAt(i);
                _itemList.Insert(i, item);
            }
            

        }

        #endregion //Data Handling and Control Format Methods

        #region Control Events
        /// <summary>
        /// One handler for both calendar radio buttons. The checked one enables its own combo box,
        /// while the other combo box is cleared and disabled. Clearing matters because
        /// LoadReportData1 and SetReportParameters read both selections, so a leftover choice would
        /// otherwise still reach the queries and the header labels.
        /// </summary>
        private void CalendarOptionsRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            IsProcessing = true;

            // Fiscal option: the calendar period selection is set to null so that only the fiscal
            // calendar reaches LoadReportData1 and SetReportParameters.
            if (calendarOptionsFiscalRadioButton.IsChecked.Value)
            {
                calendarPeriodComboBox.ComboBox.SelectedItem = null;
                fiscalCalendarComboBox.IsEnabled = true;
                calendarPeriodComboBox.IsEnabled = false;
            }

            // Period option: the mirror case, which clears the fiscal selection and enables the
            // calendar period combo box.
            if (calendarOptionsPeriodRadioButton.IsChecked.Value)
            {
                fiscalCalendarComboBox.ComboBox.SelectedItem = null;
                fiscalCalendarComboBox.IsEnabled = false;
                calendarPeriodComboBox.IsEnabled = true;
            }

            IsProcessing = false;
        }
        private void CalendarComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        #endregion Control Events

        #region Print Report Methods

        /// <summary>
        /// Runs the whole print flow: validate, ask the user for a report division and output
        /// options, then build data and process reports for the ticked items. Nothing is printed
        /// when validation fails or when the dialog leaves reportDivision null.
        /// </summary>
        protected override void PrintReport()
        {
            // Stops here with a warning when neither calendar is selected or no item is ticked.
            if (ValidatePrinting())
            {
                
                // Starting values for the four ref arguments, which the option dialog may
                // overwrite with the user's choices.
                ReportDivision reportDivision = null;
                Lorrania.Client.Report.Report.ReportOutput output = Lorrania.Client.Report.Report.ReportOutput.Standard;
                Lorrania.Client.Report.Report.ReportAction action = Lorrania.Client.Report.Report.ReportAction.Preview;
                bool showPageRange = false;

                // The dialog receives CreateReport as a callback, so it can build a report
                // instance for whichever division is chosen.
                Lorrania.Client.UIManager.UIManager.ShowPrintReportOptionDialog(ReportGroupCode, ref reportDivision, ref output, ref action, ref showPageRange, CreateReport);
                if (reportDivision != null)
                {
                    // One report per ticked item. Each item gets a fresh report instance loaded
                    // from the division's binary layout, its own eight-row data list and its own
                    // ProcessReport call, so three ticked items give three separate outputs.
                    if (reportDivision.Report.ReportType.Code == "051001")
                    {
                        for (int i = 0; i < _itemList.Count; i++)
                        {
                            if (_itemList[i].ShipOut)
                            {
                                BusinessObjects.Item item = _itemList[i];
                                object data = LoadReportData1(item);
                                // A null data source ends the whole print run, so ticked items
                                // after it are not processed.
                                if (data == null)
                                    return;

                                //Send data to report
                                LorraniaReport lorraniaReport = new LorraniaReport();
                                Lorrania.Client.Report.Report.LoadReportFromBinary(lorraniaReport, reportDivision.ReportContent);
                                lorraniaReport.DataSource = data;
                                // The header labels depend only on the calendar selection and
                                // start date, so every item's report gets the same period labels.
                                SetReportParameters(lorraniaReport);
                                string screenReportPath = string.Empty;
                                int pageCount = 0;
                                // Passes true where the combined branch passes showPageRange. The
                                // returned path and page count are not used afterwards.
                                Lorrania.Client.Report.Report.ProcessReport(lorraniaReport, reportDivision.Description, output, action, true, out screenReportPath, out pageCount);


                            }

                        }
                    }

                    // A separate if, but a code cannot equal both strings, so at most one of the
                    // two branches runs. Here each ticked item's rows are wrapped in an
                    // MPSDataByPeriodList, and all wrappers become the data source of a single
                    // report.
                    if (reportDivision.Report.ReportType.Code == "051002")
                    {
                        List<MPSDataByPeriodList> MPSDataMultipleList = new List<MPSDataByPeriodList>();
                        MPSDataByPeriodList mpsDataList;
                        for (int i2 = 0; i2 < _itemList.Count; i2++)
                        {
                            if (_itemList[i2].ShipOut)
                            {
                                mpsDataList = new MPSDataByPeriodList();
                                mpsDataList.MPSDataList = new List<MPSDataByPeriod>();
                                BusinessObjects.Item item = _itemList[i2];
                                // The cast holds because LoadReportData1 always builds and returns
                                // a List<MPSDataByPeriod>, even though its declared return type is
                                // object.
                                mpsDataList.MPSDataList = (List<MPSDataByPeriod>)LoadReportData1(item);

                                
                                // The wrappers are added in list order, so items appear in the
                                // combined report in the same order as in the grid.
                                MPSDataMultipleList.Add(mpsDataList);
                            }

                        }
                        // Created once, after the loop has collected every ticked item, even when
                        // only one item is ticked.
                        LorraniaReport lorraniaReportM = new LorraniaReport();
                        Lorrania.Client.Report.Report.LoadReportFromBinary(lorraniaReportM, reportDivision.ReportContent);
                        lorraniaReportM.DataSource = MPSDataMultipleList;
                        SetReportParameters(lorraniaReportM);
                        string path = string.Empty;
                        int pageCount2 = 0;
                        // Unlike the per-item branch, this call passes the user's showPageRange
                        // choice through.
                        Lorrania.Client.Report.Report.ProcessReport(lorraniaReportM, reportDivision.Description, output, action, showPageRange, out path, out pageCount2);
                    }

                }
            }
        }
        /// <summary>
        /// Callback given to the print option dialog. It maps the division's report type code to a
        /// report class: "051001" gives ItemMPSMainReport and "051002" gives MPSMultipleMainReport.
        /// Any other code, a null division or a division without a Report returns null. Because it
        /// is virtual, a subclass can override it to map further codes.
        /// </summary>
        protected virtual LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            LorraniaReport report = null;

            if (reportDivision != null && reportDivision.Report != null)
            {
                switch (reportDivision.Report.ReportType.Code)
                {
                    case "051001":
                        report = new ItemMPSMainReport();
                        break;
                    case "051002":
                        report = new MPSMultipleMainReport();
                        break;
                }
            }

            return report;
        }

        /// <summary>
        /// Builds the eight rows of one item's MPS data. Five query rows come first, then
        /// SetupMPSDataTotals adds two derived rows, and SetupAvailableToPromise adds the last one.
        /// The Type strings given here are lookup keys later: SetupMPSDataTotals and GetATP find
        /// rows by exact text, so a renamed label makes FirstOrDefault return null and the
        /// arithmetic that follows fail.
        /// </summary>
        private object LoadReportData1(BusinessObjects.Item item)
        {

            List<MPSDataByPeriod> mpsDataByPeriodList = new List<MPSDataByPeriod>();
            // Both selections are read. The radio handler normally leaves one of them null, and
            // both values go to the managers unchanged.
            CalendarPeriod calendarPeriod = calendarPeriodComboBox.ComboBox.SelectedItem as CalendarPeriod;
            FiscalCalendar fiscalCalendar = fiscalCalendarComboBox.ComboBox.SelectedItem as FiscalCalendar;

            // The start date falls back to today when the picker has no value, the same rule
            // SetupPeriodOption uses for its labels.
            DateTime dt1 = DateTime.Today;
            if (startDatePicker.Value != null)
                dt1 = startDatePicker.Value.Value;
            // First query: the forecast manager with _mpsForecast, which becomes the "Item
            // Forecast" row that caps demand in SetupMPSDataTotals.
            DataTable dataTable = _itemMPSForecastManager.FindForMPS(item.Id, calendarPeriod, fiscalCalendar, dt1, _mpsForecast);
            mpsDataByPeriodList.Add(SetupMPSDataByPeriod(dataTable, "Item Forecast",item));
            // The sales-order manager is queried three times, with the codes "003", "001" and
            // "002", labelled "Firm", "Forecast" and "Planned" in that order. Each query is
            // limited to the current user's division.
            dataTable = _salesOrderQueryManager.FindForMPS("003", item.Id, calendarPeriod, fiscalCalendar,UserContext.CurrentDivision.Id, dt1);
            mpsDataByPeriodList.Add(SetupMPSDataByPeriod(dataTable, "Firm", item));
            dataTable = _salesOrderQueryManager.FindForMPS("001", item.Id, calendarPeriod, fiscalCalendar, UserContext.CurrentDivision.Id, dt1);
            mpsDataByPeriodList.Add(SetupMPSDataByPeriod(dataTable, "Forecast", item));
            dataTable = _salesOrderQueryManager.FindForMPS("002", item.Id, calendarPeriod, fiscalCalendar, UserContext.CurrentDivision.Id, dt1);
            mpsDataByPeriodList.Add(SetupMPSDataByPeriod(dataTable, "Planned", item));
            // The forecast manager again, this time with _mpsQuantity. The result becomes the "MPS
            // Quantity" row that adds supply to projected stock and drives the ATP calculation.
            dataTable = _itemMPSForecastManager.FindForMPS(item.Id, calendarPeriod, fiscalCalendar, dt1, _mpsQuantity);
            mpsDataByPeriodList.Add(SetupMPSDataByPeriod(dataTable, "MPS Quantity", item));

            // Must run before the ATP step, because GetATP reads the "Sales Order Totals" row this
            // call adds. Afterwards the list holds Item Forecast, Firm, Forecast, Planned, Sales
            // Order Totals, Projected On Hand and MPS Quantity, and the ATP row is then appended
            // eighth.
            mpsDataByPeriodList = SetupMPSDataTotals(item, mpsDataByPeriodList);
            mpsDataByPeriodList.Add(SetupAvailableToPromise("Available to Promise", item, mpsDataByPeriodList));

            return mpsDataByPeriodList;
        }
        /// <summary>
        /// Builds the ATP row for periods 1 to 26. A period with a nonzero MPS quantity gets
        /// GetATP's value and every other period gets zero. The loop also visits i = 0, which falls
        /// through to default and writes nothing.
        /// </summary>
        private MPSDataByPeriod SetupAvailableToPromise(string type, BusinessObjects.Item item, List<MPSDataByPeriod> mpsDataByPeriod)
        {
            MPSDataByPeriod mpsData = new MPSDataByPeriod();
            mpsData.Type = type;
            mpsData.PartNumber = item.PartNumber;
            mpsData.Revision = item.Revision;
            // The MPS Quantity row, found by its Type text. It decides which periods get an ATP
            // value.
            MPSDataByPeriod mpsQ = mpsDataByPeriod.Where(mps => mps.Type == "MPS Quantity").FirstOrDefault();

            for (int i = 0; i <= 26; i++)
            {
                switch (i)
                {
                    // Every case has the same shape. For example, if MPS Quantity for period 3 is
                    // 50, Period03 gets GetATP(3, ...); if it is 0, Period03 is 0 whatever the
                    // sales demand in that period.
                    case 1:
                        if (mpsQ.Period01 != new decimal(0))
                        {
                            mpsData.Period01 = GetATP(i, mpsDataByPeriod);
                        }
                        else mpsData.Period01 = new decimal(0);
                        break;

                    case 2:
                        if (mpsQ.Period02 != new decimal(0))
                        {
                            mpsData.Period02 = GetATP(i, mpsDataByPeriod);
                        }
                        else mpsData.Period02 = new decimal(0);
                        break;

                    case 3:
                        if (mpsQ.Period03 != new decimal(0))
                        {
                            mpsData.Period03 = GetATP(i, mpsDataByPeriod);
                        }
                        else mpsData.Period03 = new decimal(0);
                        break;

                    case 4:
                        if (mpsQ.Period04 != new decimal(0))
                        {
                            mpsData.Period04 = GetATP(i, mpsDataByPeriod);
                        }
                        else mpsData.Period04 = new decimal(0);
                        break;

                    case 5:
                        if (mpsQ.Period05 != new decimal(0))
                        {
                            mpsData.Period05 = GetATP(i, mpsDataByPeriod);
                        }
                        else mpsData.Period05 = new decimal(0);
                        break;

                    case 6:
                        if (mpsQ.Period06 != new decimal(0))
                        {
                            mpsData.Period06 = GetATP(i, mpsDataByPeriod);
                        }
                        else mpsData.Period06 = new decimal(0);
                        break;

                    case 7:
                        if (mpsQ.Period07 != new decimal(0))
                        {
                            mpsData.Period07 = GetATP(i, mpsDataByPeriod);
                        }
                        else mpsData.Period07 = new decimal(0);
                        break;

                    case 8:
                        if (mpsQ.Period08 != new decimal(0))
                        {
                            mpsData.Period08 = GetATP(i, mpsDataByPeriod);
                        }
                        else mpsData.Period08 = new decimal(0);
                        break;

                    case 9:
                        if (mpsQ.Period09 != new decimal(0))
                        {
                            mpsData.Period09 = GetATP(i, mpsDataByPeriod);
                        }
                        else mpsData.Period09 = new decimal(0);
                        break;

                    case 10:
                        if (mpsQ.Period10 != new decimal(0))
                        {
                            mpsData.Period10 = GetATP(i, mpsDataByPeriod);
                        }
                        else mpsData.Period10 = new decimal(0);
                        break;

                    case 11:
                        if (mpsQ.Period11 != new decimal(0))
                        {
                            mpsData.Period11 = GetATP(i, mpsDataByPeriod);
                        }
                        else mpsData.Period11 = new decimal(0);
                        break;

                    case 12:
                        if (mpsQ.Period12 != new decimal(0))
                        {
                            mpsData.Period12 = GetATP(i, mpsDataByPeriod);
                        }
                        else mpsData.Period12 = new decimal(0);
                        break;

                    case 13:
                        if (mpsQ.Period13 != new decimal(0))
                        {
                            mpsData.Period13 = GetATP(i, mpsDataByPeriod);
                        }
                        else mpsData.Period13 = new decimal(0);
                        break;

                    case 14:
                        if (mpsQ.Period14 != new decimal(0))
                        {
                            mpsData.Period14 = GetATP(i, mpsDataByPeriod);
                        }
                        else mpsData.Period14 = new decimal(0);
                        break;

                    case 15:
                        if (mpsQ.Period15 != new decimal(0))
                        {
                            mpsData.Period15 = GetATP(i, mpsDataByPeriod);
                        }
                        else mpsData.Period15 = new decimal(0);
                        break;

                    case 16:
                        if (mpsQ.Period16 != new decimal(0))
                        {
                            mpsData.Period16 = GetATP(i, mpsDataByPeriod);
                        }
                        else mpsData.Period16 = new decimal(0);
                        break;

                    case 17:
                        if (mpsQ.Period17 != new decimal(0))
                        {
                            mpsData.Period17 = GetATP(i, mpsDataByPeriod);
                        }
                        else mpsData.Period17 = new decimal(0);
                        break;

                    case 18:
                        if (mpsQ.Period18 != new decimal(0))
                        {
                            mpsData.Period18 = GetATP(i, mpsDataByPeriod);
                        }
                        else mpsData.Period18 = new decimal(0);
                        break;

                    case 19:
                        if (mpsQ.Period19 != new decimal(0))
                        {
                            mpsData.Period19 = GetATP(i, mpsDataByPeriod);
                        }
                        else mpsData.Period19 = new decimal(0);
                        break;

                    case 20:
                        if (mpsQ.Period20 != new decimal(0))
                        {
                            mpsData.Period20 = GetATP(i, mpsDataByPeriod);
                        }
                        else mpsData.Period20 = new decimal(0);
                        break;

                    case 21:
                        if (mpsQ.Period21 != new decimal(0))
                        {
                            mpsData.Period21 = GetATP(i, mpsDataByPeriod);
                        }
                        else mpsData.Period21 = new decimal(0);
                        break;

                    case 22:
                        if (mpsQ.Period22 != new decimal(0))
                        {
                            mpsData.Period22 = GetATP(i, mpsDataByPeriod);
                        }
                        else mpsData.Period22 = new decimal(0);
                        break;

                    case 23:
                        if (mpsQ.Period23 != new decimal(0))
                        {
                            mpsData.Period23 = GetATP(i, mpsDataByPeriod);
                        }
                        else mpsData.Period23 = new decimal(0);
                        break;

                    case 24:
                        if (mpsQ.Period24 != new decimal(0))
                        {
                            mpsData.Period24 = GetATP(i, mpsDataByPeriod);
                        }
                        else mpsData.Period24 = new decimal(0);
                        break;

                    case 25:
                        if (mpsQ.Period25 != new decimal(0))
                        {
                            mpsData.Period25 = GetATP(i, mpsDataByPeriod);
                        }
                        else mpsData.Period25 = new decimal(0);
                        break;

                    case 26:
                        if (mpsQ.Period26 != new decimal(0))
                        {
                            mpsData.Period26 = GetATP(i, mpsDataByPeriod);
                        }
                        else mpsData.Period26 = new decimal(0);
                        break;

                    // Reached only for i = 0, since cases 1 to 26 cover every other value of the
                    // loop.
                    default:
                        break;
                        
                }
            }


            // The row carries PartNumber and Revision like the query rows, so the report can group
            // it with the rest of the item's rows.
            return mpsData;
        }


        /// <summary>
        /// Computes ATP for period i: MPS quantity minus sales order totals in period i, then minus
        /// the sales order totals of each following period until a period with a nonzero MPS
        /// quantity appears. For example, with MPS quantity 50 in period 3, 0 in periods 4 and 5
        /// and 40 in period 6, and totals of 10, 15 and 5 in periods 3 to 5, ATP for period 3 is 50
        /// - 10 - 15 - 5 = 20, and the scan stops at period 6.
        /// </summary>
        private decimal GetATP(int i, List<MPSDataByPeriod> mpsDataByPeriod)
        {
            // The two rows are looked up by Type text. Both must exist, so this can run only after
            // SetupMPSDataTotals has added "Sales Order Totals".
            MPSDataByPeriod mpsQ = mpsDataByPeriod.Where(mps => mps.Type == "MPS Quantity").FirstOrDefault();
            MPSDataByPeriod mpsSOT = mpsDataByPeriod.Where(mps => mps.Type == "Sales Order Totals").FirstOrDefault();
            decimal ATP = new decimal(0);

            Type typePPuc = mpsQ.GetType();
            Type typeSOT = mpsSOT.GetType();

            // Zero-pads the period number to build the property name for reflection: 7 becomes
            // "Period07" and 12 stays "Period12", matching the PeriodNN properties.
            string Num = i.ToString();
            if (Num.Length < 2)
            {
                Num = "0" + Num;
            }
            string text = "Period" + Num;
            System.Reflection.PropertyInfo propInfo = typePPuc.GetProperty(text);
            // The property values are unboxed as decimal, consistent with these periods being
            // combined by Math.Max in SetupMPSDataTotals.
            decimal firstOne = (decimal)propInfo.GetValue(mpsQ, null);

            propInfo = typeSOT.GetProperty(text);
            decimal secondOne = (decimal)propInfo.GetValue(mpsSOT, null);

            // Supply in the period itself minus that period's own sales demand.
            ATP = firstOne - secondOne;

            // The look-ahead starts at the next period and never goes past period 26.
            for (int j = i + 1; j <= 26; j++)
            {
                Num = j.ToString();
                if (Num.Length < 2)
                {
                    Num = "0" + Num;
                }
                text = "Period" + Num;
                propInfo = typePPuc.GetProperty(text);
                firstOne = (decimal)propInfo.GetValue(mpsQ, null);

                // A following period with no MPS quantity has no supply of its own, so its sales
                // demand is charged against this period's ATP.
                if (firstOne == new decimal(0))
                {
                    propInfo = typeSOT.GetProperty(text);
                    firstOne = (decimal)propInfo.GetValue(mpsSOT, null);
                    ATP = ATP - firstOne;
                }
                else
                {
                    // The next period with its own MPS quantity ends the look-ahead. That period
                    // computes its own ATP when SetupAvailableToPromise reaches it.
                    return ATP;
                }
            }

            // Reached when no later period has an MPS quantity, so demand through period 26 has
            // been subtracted.
            return ATP;


        }
        
        /// <summary>
        /// Adds two derived rows and moves the MPS Quantity row to the end. "Sales Order Totals" is
        /// Firm + Forecast + Planned for each period. "Projected On Hand" is a running balance that
        /// starts at the item's quantity on hand, adds each period's MPS quantity and subtracts the
        /// larger of the item forecast and the sales order total. The input list is changed in
        /// place and also returned.
        /// </summary>
        private List<MPSDataByPeriod> SetupMPSDataTotals(BusinessObjects.Item item,List<MPSDataByPeriod> mpsDataByPeriod)
        {
            MPSDataByPeriod mpsData = new MPSDataByPeriod();
            MPSDataByPeriod mpsDataProj = new MPSDataByPeriod();
            mpsData.Type = "Sales Order Totals";
            mpsData.PartNumber = item.PartNumber;
            mpsData.Revision = item.Revision;
            mpsDataProj.Type = "Projected On Hand";

            // Inventory is loaded on demand and stored on the Item itself, so later prints of the
            // same item reuse it. This path relies on ItemInventoryFK having a value.
            if (item.ItemInventory == null)
            {
                item.ItemInventory = _itemInventoryManager.FindById(item.ItemInventoryFK.Value);
            }
            // The running balance starts from the current quantity on hand and is carried from
            // period to period in this local.
            decimal quantityOnHand = item.ItemInventory.QuantityOnHand.Value;
            // The five rows LoadReportData1 created, found by their Type text. Any missing label
            // gives null here.
            MPSDataByPeriod mpsForecast = mpsDataByPeriod.Where(mps => mps.Type == "Item Forecast").FirstOrDefault();
            MPSDataByPeriod mpsFirm = mpsDataByPeriod.Where(mps => mps.Type == "Firm").FirstOrDefault();
            MPSDataByPeriod mpsForecastSO = mpsDataByPeriod.Where(mps => mps.Type == "Forecast").FirstOrDefault();
            MPSDataByPeriod mpsPlanned = mpsDataByPeriod.Where(mps => mps.Type == "Planned").FirstOrDefault();
            MPSDataByPeriod mpsMPSQ = mpsDataByPeriod.Where(mps => mps.Type == "MPS Quantity").FirstOrDefault();

            //Remove MPS Quantity from dataPeriod

            mpsDataByPeriod.Remove(mpsMPSQ);

           

            // Before this loop the MPS Quantity row is taken out of the list. It is re-added after
            // the two new rows, so it ends up after Projected On Hand. Like the other period
            // loops, i = 0 hits default and does nothing.
            for (int i = 0; i <= 26; i++)
            {
                switch (i)
                {
                    // Example with 100 on hand: Firm 10, Forecast 5 and Planned 0 give a total of
                    // 15. MPS quantity 20 brings the balance to 120. The item forecast of 30 beats
                    // 15 in Math.Max, so 30 is subtracted and Period01 of Projected On Hand is 90,
                    // which becomes the opening balance for period 2.
                    case 1:
                        mpsData.Period01 = mpsFirm.Period01 + mpsForecastSO.Period01 + mpsPlanned.Period01;
                        quantityOnHand += mpsMPSQ.Period01;
                        // Taking the larger value means whichever demand is higher, forecast or
                        // booked orders, is subtracted once rather than both being added together.
                        quantityOnHand -= Math.Max(mpsForecast.Period01, mpsData.Period01);
                        // The projection can go negative; nothing here clamps the balance at zero.
                        mpsDataProj.Period01 = quantityOnHand;
                        break;
                    case 2:
                        mpsData.Period02 = mpsFirm.Period02 + mpsForecastSO.Period02 + mpsPlanned.Period02;
                        quantityOnHand += mpsMPSQ.Period02;
                        quantityOnHand -= Math.Max(mpsForecast.Period02, mpsData.Period02);
                        mpsDataProj.Period02 = quantityOnHand;
                        break;
                    case 3:
                        mpsData.Period03 = mpsFirm.Period03 + mpsForecastSO.Period03 + mpsPlanned.Period03;
                        quantityOnHand += mpsMPSQ.Period03;
                        quantityOnHand -= Math.Max(mpsForecast.Period03, mpsData.Period03);
                        mpsDataProj.Period03 = quantityOnHand;
                        break;
                    case 4:
                        mpsData.Period04 = mpsFirm.Period04 + mpsForecastSO.Period04 + mpsPlanned.Period04;
                        quantityOnHand += mpsMPSQ.Period04;
                        quantityOnHand -= Math.Max(mpsForecast.Period04, mpsData.Period04);
                        mpsDataProj.Period04 = quantityOnHand;
                        break;
                    case 5:
                        mpsData.Period05 = mpsFirm.Period05 + mpsForecastSO.Period05 + mpsPlanned.Period05;
                        quantityOnHand += mpsMPSQ.Period05;
                        quantityOnHand -= Math.Max(mpsForecast.Period05, mpsData.Period05);
                        mpsDataProj.Period05 = quantityOnHand;
                        break;
                    case 6:
                        mpsData.Period06 = mpsFirm.Period06 + mpsForecastSO.Period06 + mpsPlanned.Period06;
                        quantityOnHand += mpsMPSQ.Period06;
                        quantityOnHand -= Math.Max(mpsForecast.Period06, mpsData.Period06);
                        mpsDataProj.Period06 = quantityOnHand;
                        break;
                    case 7:
                        mpsData.Period07 = mpsFirm.Period07 + mpsForecastSO.Period07 + mpsPlanned.Period07;
                        quantityOnHand += mpsMPSQ.Period07;
                        quantityOnHand -= Math.Max(mpsForecast.Period07, mpsData.Period07);
                        mpsDataProj.Period07 = quantityOnHand;
                        break;
                    case 8:
                        mpsData.Period08 = mpsFirm.Period08 + mpsForecastSO.Period08 + mpsPlanned.Period08;
                        quantityOnHand += mpsMPSQ.Period08;
                        quantityOnHand -= Math.Max(mpsForecast.Period08, mpsData.Period08);
                        mpsDataProj.Period08 = quantityOnHand;
                        break;
                    case 9:
                        mpsData.Period09 = mpsFirm.Period09 + mpsForecastSO.Period09 + mpsPlanned.Period09;
                        quantityOnHand += mpsMPSQ.Period09;
                        quantityOnHand -= Math.Max(mpsForecast.Period09, mpsData.Period09);
                        mpsDataProj.Period09 = quantityOnHand;
                        break;
                    case 10:
                        mpsData.Period10 = mpsFirm.Period10 + mpsForecastSO.Period10 + mpsPlanned.Period10;
                        quantityOnHand += mpsMPSQ.Period10;
                        quantityOnHand -= Math.Max(mpsForecast.Period10, mpsData.Period10);
                        mpsDataProj.Period10 = quantityOnHand;
                        break;
                    case 11:
                        mpsData.Period11 = mpsFirm.Period11 + mpsForecastSO.Period11 + mpsPlanned.Period11;
                        quantityOnHand += mpsMPSQ.Period11;
                        quantityOnHand -= Math.Max(mpsForecast.Period11, mpsData.Period11);
                        mpsDataProj.Period11 = quantityOnHand;
                        break;
                    case 12:
                        mpsData.Period12 = mpsFirm.Period12 + mpsForecastSO.Period12 + mpsPlanned.Period12;
                        quantityOnHand += mpsMPSQ.Period12;
                        quantityOnHand -= Math.Max(mpsForecast.Period12, mpsData.Period12);
                        mpsDataProj.Period12 = quantityOnHand;
                        break;
                    case 13:
                        mpsData.Period13 = mpsFirm.Period13 + mpsForecastSO.Period13 + mpsPlanned.Period13;
                        quantityOnHand += mpsMPSQ.Period13;
                        quantityOnHand -= Math.Max(mpsForecast.Period13, mpsData.Period13);
                        mpsDataProj.Period13 = quantityOnHand;
                        break;
                    case 14:
                        mpsData.Period14 = mpsFirm.Period14 + mpsForecastSO.Period14 + mpsPlanned.Period14;
                        quantityOnHand += mpsMPSQ.Period14;
                        quantityOnHand -= Math.Max(mpsForecast.Period14, mpsData.Period14);
                        mpsDataProj.Period14 = quantityOnHand;
                        break;
                    case 15:
                        mpsData.Period15 = mpsFirm.Period15 + mpsForecastSO.Period15 + mpsPlanned.Period15;
                        quantityOnHand += mpsMPSQ.Period15;
                        quantityOnHand -= Math.Max(mpsForecast.Period15, mpsData.Period15);
                        mpsDataProj.Period15 = quantityOnHand;
                        break;
                    case 16:
                        mpsData.Period16 = mpsFirm.Period16 + mpsForecastSO.Period16 + mpsPlanned.Period16;
                        quantityOnHand += mpsMPSQ.Period16;
                        quantityOnHand -= Math.Max(mpsForecast.Period16, mpsData.Period16);
                        mpsDataProj.Period16 = quantityOnHand;
                        break;
                    case 17:
                        mpsData.Period17 = mpsFirm.Period17 + mpsForecastSO.Period17 + mpsPlanned.Period17;
                        quantityOnHand += mpsMPSQ.Period17;
                        quantityOnHand -= Math.Max(mpsForecast.Period17, mpsData.Period17);
                        mpsDataProj.Period17 = quantityOnHand;
                        break;
                    case 18:
                        mpsData.Period18 = mpsFirm.Period18 + mpsForecastSO.Period18 + mpsPlanned.Period18;
                        quantityOnHand += mpsMPSQ.Period18;
                        quantityOnHand -= Math.Max(mpsForecast.Period18, mpsData.Period18);
                        mpsDataProj.Period18 = quantityOnHand;
                        break;
                    case 19:
                        mpsData.Period19 = mpsFirm.Period19 + mpsForecastSO.Period19 + mpsPlanned.Period19;
                        quantityOnHand += mpsMPSQ.Period19;
                        quantityOnHand -= Math.Max(mpsForecast.Period19, mpsData.Period19);
                        mpsDataProj.Period19 = quantityOnHand;
                        break;
                    case 20:
                        mpsData.Period20 = mpsFirm.Period20 + mpsForecastSO.Period20 + mpsPlanned.Period20;
                        quantityOnHand += mpsMPSQ.Period20;
                        quantityOnHand -= Math.Max(mpsForecast.Period20, mpsData.Period20);
                        mpsDataProj.Period20 = quantityOnHand;
                        break;
                    case 21:
                        mpsData.Period21 = mpsFirm.Period21 + mpsForecastSO.Period21 + mpsPlanned.Period21;
                        quantityOnHand += mpsMPSQ.Period21;
                        quantityOnHand -= Math.Max(mpsForecast.Period21, mpsData.Period21);
                        mpsDataProj.Period21 = quantityOnHand;
                        break;
                    case 22:
                        mpsData.Period22 = mpsFirm.Period22 + mpsForecastSO.Period22 + mpsPlanned.Period22;
                        quantityOnHand += mpsMPSQ.Period22;
                        quantityOnHand -= Math.Max(mpsForecast.Period22, mpsData.Period22);
                        mpsDataProj.Period22 = quantityOnHand;
                        break;
                    case 23:
                        mpsData.Period23 = mpsFirm.Period23 + mpsForecastSO.Period23 + mpsPlanned.Period23;
                        quantityOnHand += mpsMPSQ.Period23;
                        quantityOnHand -= Math.Max(mpsForecast.Period23, mpsData.Period23);
                        mpsDataProj.Period23 = quantityOnHand;
                        break;
                    case 24:
                        mpsData.Period24 = mpsFirm.Period24 + mpsForecastSO.Period24 + mpsPlanned.Period24;
                        quantityOnHand += mpsMPSQ.Period24;
                        quantityOnHand -= Math.Max(mpsForecast.Period24, mpsData.Period24);
                        mpsDataProj.Period24 = quantityOnHand;
                        break;
                    case 25:
                        mpsData.Period25 = mpsFirm.Period25 + mpsForecastSO.Period25 + mpsPlanned.Period25;
                        quantityOnHand += mpsMPSQ.Period25;
                        quantityOnHand -= Math.Max(mpsForecast.Period25, mpsData.Period25);
                        mpsDataProj.Period25 = quantityOnHand;
                        break;
                    case 26:
                        mpsData.Period26 = mpsFirm.Period26 + mpsForecastSO.Period26 + mpsPlanned.Period26;
                        quantityOnHand += mpsMPSQ.Period26;
                        quantityOnHand -= Math.Max(mpsForecast.Period26, mpsData.Period26);
                        mpsDataProj.Period26 = quantityOnHand;
                        break;
                    default:
                        break;
                }
            }


            // The final order is Sales Order Totals, Projected On Hand, then MPS Quantity, after
            // the four remaining query rows. LoadReportData1 then appends ATP after them.
            mpsDataByPeriod.Add(mpsData);
            mpsDataByPeriod.Add(mpsDataProj);
            mpsDataByPeriod.Add(mpsMPSQ);

            return mpsDataByPeriod;
        }
        /// <summary>
        /// Turns the first row of a query result into one MPSDataByPeriod with the given Type label
        /// and the item's PartNumber and Revision. Column 0 is skipped, columns 1 to 26 fill
        /// Period01 to Period26 in order, and any further columns are ignored.
        /// </summary>
        private MPSDataByPeriod SetupMPSDataByPeriod(System.Data.DataTable dt, string type, BusinessObjects.Item iten)
        {
            MPSDataByPeriod mpsDataByPeriod = new MPSDataByPeriod();
            mpsDataByPeriod.Type = type;
            mpsDataByPeriod.PartNumber = iten.PartNumber;
            mpsDataByPeriod.Revision = iten.Revision;
            // With no rows, every period keeps the decimal default of zero, so an item with no
            // data for a query shows a zero row rather than failing.
            if (dt.Rows.Count > 0)
            {
                // The loop is bounded by the column count, so a result with fewer than 27 columns
                // fills only the periods it has; the rest stay zero.
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    switch (i)
                    {
                        case 1:
                            // A null cell or an empty string gives zero. DBNull.ToString() returns
                            // an empty string, so database nulls land here too. Other text is
                            // parsed with Convert.ToDecimal in the current culture, and
                            // non-numeric text throws a FormatException.
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {

                                mpsDataByPeriod.Period01 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else mpsDataByPeriod.Period01 = new decimal(0);
                            break;

                        case 2:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {

                                mpsDataByPeriod.Period02 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else mpsDataByPeriod.Period02 = new decimal(0);
                            break;

                        case 3:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {

                                mpsDataByPeriod.Period03 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else mpsDataByPeriod.Period03 = new decimal(0);
                            break;

                        case 4:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {

                                mpsDataByPeriod.Period04 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else mpsDataByPeriod.Period04 = new decimal(0);
                            break;

                        case 5:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {

                                mpsDataByPeriod.Period05 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else mpsDataByPeriod.Period05 = new decimal(0);
                            break;

                        case 6:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {

                                mpsDataByPeriod.Period06 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else mpsDataByPeriod.Period06 = new decimal(0);
                            break;

                        case 7:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {

                                mpsDataByPeriod.Period07 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else mpsDataByPeriod.Period07 = new decimal(0);
                            break;

                        case 8:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {

                                mpsDataByPeriod.Period08 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else mpsDataByPeriod.Period08 = new decimal(0);
                            break;

                        case 9:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {

                                mpsDataByPeriod.Period09 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else mpsDataByPeriod.Period09 = new decimal(0);
                            break;

                        case 10:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {

                                mpsDataByPeriod.Period10 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else mpsDataByPeriod.Period10 = new decimal(0);
                            break;

                        case 11:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {

                                mpsDataByPeriod.Period11 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else mpsDataByPeriod.Period11 = new decimal(0);
                            break;

                        case 12:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {

                                mpsDataByPeriod.Period12 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else mpsDataByPeriod.Period12 = new decimal(0);
                            break;

                        case 13:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {

                                mpsDataByPeriod.Period13 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else mpsDataByPeriod.Period13 = new decimal(0);
                            break;

                        case 14:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {

                                mpsDataByPeriod.Period14 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else mpsDataByPeriod.Period14 = new decimal(0);
                            break;

                        case 15:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {

                                mpsDataByPeriod.Period15 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else mpsDataByPeriod.Period15 = new decimal(0);
                            break;

                        case 16:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {

                                mpsDataByPeriod.Period16 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else mpsDataByPeriod.Period16 = new decimal(0);
                            break;

                        case 17:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {

                                mpsDataByPeriod.Period17 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else mpsDataByPeriod.Period17 = new decimal(0);
                            break;

                        case 18:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {

                                mpsDataByPeriod.Period18 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else mpsDataByPeriod.Period18 = new decimal(0);
                            break;

                        case 19:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {

                                mpsDataByPeriod.Period19 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else mpsDataByPeriod.Period19 = new decimal(0);
                            break;

                        case 20:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {

                                mpsDataByPeriod.Period20 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else mpsDataByPeriod.Period20 = new decimal(0);
                            break;

                        case 21:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {

                                mpsDataByPeriod.Period21 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else mpsDataByPeriod.Period21 = new decimal(0);
                            break;

                        case 22:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {

                                mpsDataByPeriod.Period22 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else mpsDataByPeriod.Period22 = new decimal(0);
                            break;

                        case 23:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {

                                mpsDataByPeriod.Period23 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else mpsDataByPeriod.Period23 = new decimal(0);
                            break;

                        case 24:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {

                                mpsDataByPeriod.Period24 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else mpsDataByPeriod.Period24 = new decimal(0);
                            break;

                        case 25:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {

                                mpsDataByPeriod.Period25 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else mpsDataByPeriod.Period25 = new decimal(0);
                            break;

                        case 26:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {

                                mpsDataByPeriod.Period26 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else mpsDataByPeriod.Period26 = new decimal(0);
                            break;

                        default:
                            break;
                    }
                }
            }


            return mpsDataByPeriod;
        }
        /// <summary>
        /// Returns false and shows a warning when neither calendar combo box has a selection, or
        /// when no item is ticked. Returns true otherwise.
        /// </summary>
        private bool ValidatePrinting()
        {
            // Either combo box alone is enough, since LoadReportData1 and the header setup accept
            // whichever one is set.
            if (calendarPeriodComboBox.ComboBox.SelectedItem == null && fiscalCalendarComboBox.ComboBox.SelectedItem == null)
            {
                //No CalendarPeriod Error
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PrintMulitpleMPSReports", "NoCalendarSelectedDialogBox"));
                return false;
            }
            // The item check comes second, so with no calendar chosen and no item ticked only the
            // calendar warning appears.
            if (!CheckForItems())
            {
                //No item Picked
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PrintMulitpleMPSReports", "NoCalendarSelectedDialogBox"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true at the first item whose ShipOut is set. An empty list or one with nothing
        /// ticked gives false.
        /// </summary>
        private bool CheckForItems()
        {
            for (int i = 0; i < _itemList.Count; i++)
            {
                if (_itemList[i].ShipOut)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Fills the Period01 to Period13 header parameters from whichever calendar is selected. If
        /// both were selected, the fiscal labels would be written last and overwrite the period
        /// ones. The helpers change the same report object, so the reassignment to report has no
        /// further effect here.
        /// </summary>
        private void SetReportParameters(LorraniaReport report)
        {
            if (calendarPeriodComboBox.ComboBox.SelectedItem != null)
            {
                report = SetupPeriodOption(report, calendarPeriodComboBox.ComboBox.SelectedItem as CalendarPeriod);
            }
            if (fiscalCalendarComboBox.ComboBox.SelectedItem != null)
            {
                report = SetupFiscalOption(report, fiscalCalendarComboBox.ComboBox.SelectedItem as FiscalCalendar);
            }
            
        }

        /// <summary>
        /// Labels Period01 to Period13 from a fiscal calendar. For periods 1 to 12, a period with a
        /// start date shows its description when that description is exactly the matching month
        /// name; otherwise it shows "from - to" short dates. Parameters for periods without a start
        /// date are left as they were.
        /// </summary>
        private LorraniaReport SetupFiscalOption(LorraniaReport report, FiscalCalendar period)
        {
            if (period.Period1DateFrom.HasValue)
            {
                // For example, a first period described exactly "January" is labelled "January".
                // One with any other description shows its from and to dates joined by " - ".
                if (period.Period1Description == "January")
                {
                    report.Parameters["Period01"].Value = "January";
                }
                else
                {
                    // Convert.ToDateTime on the nullable end date gives DateTime.MinValue when it
                    // has no value, so a missing end date prints as that minimum date.
                    report.Parameters["Period01"].Value = Convert.ToDateTime(period.Period1DateFrom).ToShortDateString() + " - " + Convert.ToDateTime(period.Period1DateTo).ToShortDateString();
                }

            }
            if (period.Period2DateFrom.HasValue)
            {if (period.Period2Description == "February")
            {
                report.Parameters["Period02"].Value = "February";
            }
            else
            {
                report.Parameters["Period02"].Value = Convert.ToDateTime(period.Period2DateFrom).ToShortDateString() + " - " + Convert.ToDateTime(period.Period2DateTo).ToShortDateString();
            }
            }
            if (period.Period3DateFrom.HasValue)
            {if (period.Period3Description == "March")
            {
                report.Parameters["Period03"].Value = "March";
            }
            else
            {
                report.Parameters["Period03"].Value = Convert.ToDateTime(period.Period3DateFrom).ToShortDateString() + " - " + Convert.ToDateTime(period.Period3DateTo).ToShortDateString();
            }
            }
            if (period.Period4DateFrom.HasValue)
            {if (period.Period4Description == "April")
            {
                report.Parameters["Period04"].Value = "April";
            }
            else
            {
                report.Parameters["Period04"].Value = Convert.ToDateTime(period.Period4DateFrom).ToShortDateString() + " - " + Convert.ToDateTime(period.Period4DateTo).ToShortDateString();
            }
            }
            if (period.Period5DateFrom.HasValue)
            {if (period.Period5Description == "May")
            {
                report.Parameters["Period05"].Value = "May";
            }
            else
            {
                report.Parameters["Period05"].Value = Convert.ToDateTime(period.Period5DateFrom).ToShortDateString() + " - " + Convert.ToDateTime(period.Period5DateTo).ToShortDateString();
            }
            }
            if (period.Period6DateFrom.HasValue)
            {if (period.Period6Description == "June")
            {
                report.Parameters["Period06"].Value = "June";
            }
            else
            {
                report.Parameters["Period06"].Value = Convert.ToDateTime(period.Period6DateFrom).ToShortDateString() + " - " + Convert.ToDateTime(period.Period6DateTo).ToShortDateString();
            }}
            if (period.Period7DateFrom.HasValue)
            {if (period.Period7Description == "July")
            {
                report.Parameters["Period07"].Value = "July";
            }
            else
            {
                report.Parameters["Period07"].Value = Convert.ToDateTime(period.Period7DateFrom).ToShortDateString() + " - " + Convert.ToDateTime(period.Period7DateTo).ToShortDateString();
            }}
            if (period.Period8DateFrom.HasValue)
            {if (period.Period8Description == "August")
            {
                report.Parameters["Period08"].Value = "August";
            }
            else
            {
                report.Parameters["Period08"].Value = Convert.ToDateTime(period.Period8DateFrom).ToShortDateString() + " - " + Convert.ToDateTime(period.Period8DateTo).ToShortDateString();
            }}
            if (period.Period9DateFrom.HasValue)
            {if (period.Period9Description == "September")
            {
                report.Parameters["Period09"].Value = "September";
            }
            else
            {
                report.Parameters["Period09"].Value = Convert.ToDateTime(period.Period9DateFrom).ToShortDateString() + " - " + Convert.ToDateTime(period.Period9DateTo).ToShortDateString();
            }}
            if (period.Period10DateFrom.HasValue)
            {if (period.Period10Description == "October")
            {
                report.Parameters["Period10"].Value = "October";
            }
            else
            {
                report.Parameters["Period10"].Value = Convert.ToDateTime(period.Period10DateFrom).ToShortDateString() + " - " + Convert.ToDateTime(period.Period10DateTo).ToShortDateString();
            }}
            if (period.Period11DateFrom.HasValue)
            {if (period.Period11Description == "November")
            {
                report.Parameters["Period11"].Value = "November";
            }
            else
            {
                report.Parameters["Period11"].Value = Convert.ToDateTime(period.Period11DateFrom).ToShortDateString() + " - " + Convert.ToDateTime(period.Period11DateTo).ToShortDateString();
            }}
            if (period.Period12DateFrom.HasValue)
            {
                if (period.Period12Description == "December")
                {
                    report.Parameters["Period12"].Value = "December";
                }
                else
                {
                    report.Parameters["Period12"].Value = Convert.ToDateTime(period.Period12DateFrom).ToShortDateString() + " - " + Convert.ToDateTime(period.Period12DateTo).ToShortDateString();
                }
            }
            // Period 13 has no month-name check and always uses the date range form when it has a
            // start date.
            if (period.Period13DateFrom.HasValue)
            {
                report.Parameters["Period13"].Value = Convert.ToDateTime(period.Period13DateFrom).ToShortDateString() + " - " + Convert.ToDateTime(period.Period13DateTo).ToShortDateString();
            }
            

            return report;
        }
        /// <summary>
        /// Labels Period01 to Period13 with the start date of each period. Labelling begins at the
        /// picker date (or today), and after each labelled period the date moves on by that
        /// period's value times 7 days. For example, Period1 = 2 and Period2 = 1 give Period01 the
        /// start date, Period02 the start date plus 14 days, and Period03 the start date plus 21
        /// days.
        /// </summary>
        private LorraniaReport SetupPeriodOption(LorraniaReport report, CalendarPeriod period)
        {
            //First Day on Calendar
            DateTime hmm = DateTime.Today;
            if (startDatePicker.Value != null)
                hmm = startDatePicker.Value.Value;

            // A period without a value gets an empty label and does not move the date, so the next
            // valued period starts from the same date.
            if (period.Period1.HasValue)
            {
                report.Parameters["Period01"].Value = hmm.ToShortDateString();
                // The running date is what the next period's label shows, so each step depends on
                // every earlier step.
                hmm = hmm.AddDays(Convert.ToInt32(period.Period1) * 7);
            }
            else
            {
                // Unlike SetupFiscalOption, a missing period here writes an empty string, clearing
                // any earlier value.
                report.Parameters["Period01"].Value = string.Empty;
            }

            if (period.Period2.HasValue)
            {
                report.Parameters["Period02"].Value = hmm.ToShortDateString();
                hmm = hmm.AddDays(Convert.ToInt32(period.Period2) * 7);
            }
            else
            {
                report.Parameters["Period02"].Value = string.Empty;
            }

            if (period.Period3.HasValue)
            {
                report.Parameters["Period03"].Value = hmm.ToShortDateString();
                hmm = hmm.AddDays(Convert.ToInt32(period.Period3) * 7);
            }
            else
            {
                report.Parameters["Period03"].Value = string.Empty;
            }

            if (period.Period4.HasValue)
            {
                report.Parameters["Period04"].Value = hmm.ToShortDateString();
                hmm = hmm.AddDays(Convert.ToInt32(period.Period4) * 7);
            }
            else
            {
                report.Parameters["Period04"].Value = string.Empty;
            }

            if (period.Period5.HasValue)
            {
                report.Parameters["Period05"].Value = hmm.ToShortDateString();
                hmm = hmm.AddDays(Convert.ToInt32(period.Period5) * 7);
            }
            else
            {
                report.Parameters["Period05"].Value = string.Empty;
            }

            if (period.Period6.HasValue)
            {
                report.Parameters["Period06"].Value = hmm.ToShortDateString();
                hmm = hmm.AddDays(Convert.ToInt32(period.Period6) * 7);
            }
            else
            {
                report.Parameters["Period06"].Value = string.Empty;
            }

            if (period.Period7.HasValue)
            {
                report.Parameters["Period07"].Value = hmm.ToShortDateString();
                hmm = hmm.AddDays(Convert.ToInt32(period.Period7) * 7);
            }
            else
            {
                report.Parameters["Period07"].Value = string.Empty;
            }
            if (period.Period8.HasValue)
            {
                report.Parameters["Period08"].Value = hmm.ToShortDateString();
                hmm = hmm.AddDays(Convert.ToInt32(period.Period8) * 7);
            }
            else
            {
                report.Parameters["Period08"].Value = string.Empty;
            }
            if (period.Period9.HasValue)
            {
                report.Parameters["Period09"].Value = hmm.ToShortDateString();
                hmm = hmm.AddDays(Convert.ToInt32(period.Period9) * 7);
            }
            else
            {
                report.Parameters["Period09"].Value = string.Empty;
            }

            if (period.Period10.HasValue)
            {
                report.Parameters["Period10"].Value = hmm.ToShortDateString();
                hmm = hmm.AddDays(Convert.ToInt32(period.Period10) * 7);
            }
            else
            {
                report.Parameters["Period10"].Value = string.Empty;
            }

            if (period.Period11.HasValue)
            {
                report.Parameters["Period11"].Value = hmm.ToShortDateString();
                hmm = hmm.AddDays(Convert.ToInt32(period.Period11) * 7);
            }
            else
            {
                report.Parameters["Period11"].Value = string.Empty;
            }

            if (period.Period12.HasValue)
            {
                report.Parameters["Period12"].Value = hmm.ToShortDateString();
                hmm = hmm.AddDays(Convert.ToInt32(period.Period12) * 7);
            }
            else
            {
                report.Parameters["Period12"].Value = string.Empty;
            }
            // The last header parameter set here. Only thirteen labels are written, although the
            // data rows carry 26 periods.
            if (period.Period13.HasValue)
            {
                report.Parameters["Period13"].Value = hmm.ToShortDateString();
                // The date advanced here is not read again before the method returns.
                hmm = hmm.AddDays(Convert.ToInt32(period.Period13) * 7);
            }
            else
            {
                report.Parameters["Period13"].Value = string.Empty;
            }

            return report;
        }

      


        #endregion Print Report Methods

       
    }
}
