/*
 * Handles the sales order report screen's behaviour after a search has run. Double-clicking a grid
 * cell opens the item, party or sales order behind that row. Report output is built from data
 * already bound to the selected grid rather than from a new query: CreateReport picks a layout by
 * report type code, LoadReportData supplies the grid's data, and SetReportParameters copies
 * captured column headers into the summary layouts' period parameters. Search criteria can be
 * saved under a name: the controls are read into _searchCriteria, which is stored through the
 * filter criteria manager and reloaded. The reloaded criteria are then put into the predefined
 * criteria combo box. The navigation pane's dock width is remembered and restored as its criteria
 * pane collapses and expands.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Maintenance.UIManager;
using Lorrania.Persistence.QueryParameters;
using Lorrania.SalesOrders.Report.Design;
using Lorrania.SalesOrders.UIManager;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.SalesOrders.Service;
using Lorrania.Resources;

namespace Lorrania.SalesOrders
{
    public partial class SalesOrdersReport : LorraniaQueryWindowUserControl
    {
        #region Event Handlers

        #region Miscellaneous
        

        /// <summary>
        /// Drill-down from a result row: the column under the current cell decides what opens, and
        /// the record key is read from a hidden key column of the same DataRow.
        /// </summary>
        void DataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Marking the routed event handled keeps the double click from bubbling on to handlers
            // on parent elements.
            e.Handled = true;

            LorraniaDataGrid dataGrid = sender as LorraniaDataGrid;

            if (dataGrid != null)
            {
                DataRowView drv = dataGrid.SelectedItem as DataRowView;

                if (drv != null)
                {
                    DataRow dr = drv.Row;

                    if (dr != null)
                    {
                        var currentCell = dataGrid.CurrentCell;

                        // Column is null when the grid has no current cell, and then nothing
                        // opens.
                        if (currentCell.Column != null)
                        {
                            // Only these three column paths open a window; a double click on any
                            // other column does nothing.
                            switch (dataGrid.CurrentCell.Column.SortMemberPath)
                            {
                                case "Item_PartNumber":
                                    {
                                        // The key is found by column name in the DataTable, not by
                                        // position in the grid, so reordering grid columns does
                                        // not affect it. The table must have this column, and
                                        // Convert.ToInt32 throws on a DBNull value.
                                        int index = dr.Table.Columns["Item_ItemPK"].Ordinal;
                                        int itemID = Convert.ToInt32(dr[index]);

                                        Item item = _itemManager.FindById(itemID);

                                        if (item != null)
                                        {
                                            Maintenance.UIManager.UIManager.ShowItemMaintenanceWindow(item);
                                        }
                                        break;
                                    }
                                case "Party_Name":
                                    {
                                        int index = dr.Table.Columns["Party_PartyPK"].Ordinal;
                                        int partyID = Convert.ToInt32(dr[index]);

                                        // The party is taken from the in-memory cached party list
                                        // rather than loaded again; a party that is not in the
                                        // cache opens nothing.
                                        Party party = CachedData.PartyList.Where(P => P.Id == partyID).FirstOrDefault();

                                        if (party != null)
                                        {
                                            Maintenance.UIManager.UIManager.ShowPartyMaintenanceWindow(party);
                                        }
                                        break;
                                    }
                                case "Line_JobNumber":
                                    {
                                        // Both managers are fetched from the factory on the first
                                        // job-number click and kept in fields for later clicks.
                                        if (_salesOrderLineManager == null)
                                        {
                                            _salesOrderLineManager = ManagerFactory.GetInstance().GetManager<ISalesOrderLineManager>();
                                        }

                                        if (_salesOrderManager == null)
                                        {
                                            _salesOrderManager = ManagerFactory.GetInstance().GetManager<ISalesOrderManager>();
                                        }

                                        int index = dr.Table.Columns["Line_SalesOrderLinePK"].Ordinal;
                                        int salesOrderLineID = Convert.ToInt32(dr[index]);

                                        SalesOrderLine salesOrderLine = _salesOrderLineManager.FindById(salesOrderLineID);

                                        // SalesOrderFK is nullable, so a line with no parent order
                                        // opens nothing. Otherwise a second lookup loads the order
                                        // header, and the order window is shown rather than the
                                        // line.
                                        if (salesOrderLine != null && salesOrderLine.SalesOrderFK != null)
                                        {
                                            SalesOrder salesOrder = _salesOrderManager.FindById(salesOrderLine.SalesOrderFK.Value);

                                            if (salesOrder != null)
                                            {
                                                UIManager.UIManager.ShowSalesOrderWindow(salesOrder);
                                            }

                                        }
                                        break;
                                    }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #endregion        

        #region Abstract Method Overrides

        /// <summary>
        /// Maps the report's type code to one of four layout classes. It returns null for an
        /// unknown code, a null division or a division without a report.
        /// </summary>
        protected override Lorrania.Controls.LorraniaReport CreateReport(ReportDivision reportDivision)
        {   
            LorraniaReport report = null;

            if (reportDivision != null)
            {
                Lorrania.BusinessObjects.Report currentReport = reportDivision.Report;

                if (currentReport != null)
                {
                    switch (currentReport.ReportType.Code)
                    {
                        case "046001":
                            report =  new SalesOrderListReport();
                            break;
                        case "046002":
                            report = new SalesOrderListReportAmount();
                            break;
                        case "046003":
                            report = new SalesOrderQueryByCustomer();
                            break;
                        case "046004":
                            report = new SalesOrderQueryByItem();
                            break;
                    }
                }
            }

            return report;
        }

        /// <summary>
        /// The report shows what is already on screen, using the selected grid's bound data.
        /// </summary>
        protected override object LoadReportData(ReportDivision reportDivision)
        {
            return GetCurrentDataTable(reportDivision);
        }
        
        #endregion

        #region Methods

        /// <summary>
        /// Returns one of two data shapes depending on the report type code. The first two codes
        /// get the DataTable behind the grid's DataView. The last two get the grid's bound
        /// List&lt;SummarybyCustomerItemResults&gt;. It returns null when no grid is selected, when
        /// ItemsSource is of another type, or for any other code. reportDivision and its Report are
        /// dereferenced with no null check, so callers must supply both.
        /// </summary>
        private object GetCurrentDataTable(ReportDivision reportDivision)
        {
            LorraniaDataGrid dataGrid = GetSelectedLorraniaDataGrid();
            ReportType reportTypeReportDivision = reportDivision.Report.ReportType;            


            if (dataGrid == null)
            {
                return null;
            }

            switch (reportTypeReportDivision.Code)
            {
                case "046001":
                case "046002":
                    DataTable dataTable = null;
                    DataView dataViewItemsSource = dataGrid.ItemsSource as DataView;

                    if (dataViewItemsSource != null)
                    {
                        dataTable = dataViewItemsSource.Table;
                    }

                    // Clearing the headers makes SetReportParameters skip the period parameters
                    // for these list layouts, so headers captured for an earlier summary report
                    // are not reused.
                    _columnHeaders = null;
                    if (dataTable != null)
                    {
                        // DataView.Table is the grid's own table, not a copy, so the rename stays
                        // on the bound table after the report is produced.
                        dataTable.TableName = "ReportDataTable";
                    }
                    return dataTable;

                case "046003":
                case "046004":

                    // The as-cast yields null if ItemsSource is some other collection, but the
                    // headers are still captured.
                    List<SummarybyCustomerItemResults> results = dataGrid.ItemsSource as List<SummarybyCustomerItemResults>;
                    // Headers are captured here, before the report is built, because
                    // SetReportParameters reads only the stored list.
                    SetupParamters(dataGrid);
                    return results;
            }

            return null;
        }

        /// <summary>
        /// Collects the header text of grid columns 2 to 14 in order, skipping columns 0 and 1 and
        /// ignoring any column past 14, so at most 13 entries are added. Each header at those
        /// positions must be non-null for ToString. Example: a grid with 9 columns yields the
        /// headers of columns 2 to 8 (7 entries), and the padding below adds 6 empty strings.
        /// </summary>
        protected override void SetupParamters(LorraniaDataGrid lorraniaDataGrid)
        {
            _columnHeaders = new List<string>();
            string columnHeader = null;

            for (int i = 0; i < lorraniaDataGrid.Columns.Count; i++)
            {
                switch (i)
                {
                    case 2:
                        columnHeader = lorraniaDataGrid.Columns[2].Header.ToString();
                        _columnHeaders.Add(columnHeader);
                        break;
                    case 3:
                        columnHeader = lorraniaDataGrid.Columns[3].Header.ToString();
                        _columnHeaders.Add(columnHeader);
                        break;
                    case 4:
                        columnHeader = lorraniaDataGrid.Columns[4].Header.ToString();
                        _columnHeaders.Add(columnHeader);
                        break;
                    case 5:
                        columnHeader = lorraniaDataGrid.Columns[5].Header.ToString();
                        _columnHeaders.Add(columnHeader);
                        break;
                    case 6:
                        columnHeader = lorraniaDataGrid.Columns[6].Header.ToString();
                        _columnHeaders.Add(columnHeader);
                        break;
                    case 7:
                        columnHeader = lorraniaDataGrid.Columns[7].Header.ToString();
                        _columnHeaders.Add(columnHeader);
                        break;
                    case 8:
                        columnHeader = lorraniaDataGrid.Columns[8].Header.ToString();
                        _columnHeaders.Add(columnHeader);
                        break;
                    case 9:
                        columnHeader = lorraniaDataGrid.Columns[9].Header.ToString();
                        _columnHeaders.Add(columnHeader);
                        break;
                    case 10:
                        columnHeader = lorraniaDataGrid.Columns[10].Header.ToString();
                        _columnHeaders.Add(columnHeader);
                        break;
                    case 11:
                        columnHeader = lorraniaDataGrid.Columns[11].Header.ToString();
                        _columnHeaders.Add(columnHeader);
                        break;
                    case 12:
                        columnHeader = lorraniaDataGrid.Columns[12].Header.ToString();
                        _columnHeaders.Add(columnHeader);
                        break;
                    case 13:
                        columnHeader = lorraniaDataGrid.Columns[13].Header.ToString();
                        _columnHeaders.Add(columnHeader);
                        break;
                    case 14:
                        columnHeader = lorraniaDataGrid.Columns[14].Header.ToString();
                        _columnHeaders.Add(columnHeader);
                        break;
                }
            }

            // Padding leaves exactly 13 entries, which SetReportParameters needs because it reads
            // indexes 0 to 12 without checking the count.
            if (_columnHeaders.Count < 13)
            {
                for (int i = _columnHeaders.Count; i < 13; i++)
                {
                    _columnHeaders.Add(string.Empty);
                }
            }

            
        }

        /// <summary>
        /// Copies the 13 captured headers into Period01 to Period13, so Period01 holds the header
        /// of grid column 2. A null list, as set for the list layouts, leaves the parameters
        /// untouched. Any report reaching this point with headers must define all thirteen
        /// parameters.
        /// </summary>
        protected override void SetReportParameters(LorraniaReport report)
        {
            if (_columnHeaders == null)
            {
                return;
            }

            report.Parameters["Period01"].Value = _columnHeaders[0];
            report.Parameters["Period02"].Value = _columnHeaders[1];
            report.Parameters["Period03"].Value = _columnHeaders[2];
            report.Parameters["Period04"].Value = _columnHeaders[3];
            report.Parameters["Period05"].Value = _columnHeaders[4];
            report.Parameters["Period06"].Value = _columnHeaders[5];
            report.Parameters["Period07"].Value = _columnHeaders[6];
            report.Parameters["Period08"].Value = _columnHeaders[7];
            report.Parameters["Period09"].Value = _columnHeaders[8];
            report.Parameters["Period10"].Value = _columnHeaders[9];
            report.Parameters["Period11"].Value = _columnHeaders[10];
            report.Parameters["Period12"].Value = _columnHeaders[11];
            report.Parameters["Period13"].Value = _columnHeaders[12];
        }

        #endregion

        /// <summary>
        /// While the criteria pane is collapsed, a resize whose previous width differs from the
        /// remembered width records the current dock size and expands the pane. The expand then
        /// goes through SearchCriteriaNavigationPane_Expanded.
        /// </summary>
        private void NavigationPane_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (!searchCriteriaNavigationPane.IsExpanded)
            {
                if (e.PreviousSize.Width != _oldDockSize)
                {
                    _oldDockSize = DevComponents.WpfDock.DockSite.GetDockSize(navigationPane);
                    searchCriteriaNavigationPane.IsExpanded = true;
                }
            }
        }

        /// <summary>
        /// Remembers the full dock width before shrinking the dock to the collapsed width plus an
        /// 8-unit margin.
        /// </summary>
        private void SearchCriteriaNavigationPane_Collapsed(object sender, RoutedEventArgs e)
        {
            _oldDockSize = DevComponents.WpfDock.DockSite.GetDockSize(navigationPane);
            DevComponents.WpfDock.DockSite.SetDockSize(navigationPane, searchCriteriaNavigationPane.CollapsedWidth + 8);
        }

        /// <summary>
        /// Restores the width saved at collapse or in NavigationPane_SizeChanged, adding the same
        /// 8-unit margin.
        /// </summary>
        private void SearchCriteriaNavigationPane_Expanded(object sender, RoutedEventArgs e)
        {
            DevComponents.WpfDock.DockSite.SetDockSize(navigationPane, _oldDockSize + 8);
        }

        /// <summary>
        /// Opens (true) or closes (false) all the criteria expanders together.
        /// </summary>
        protected override void SetExpansion(bool p)
        {
            calendarExpander.IsExpanded = p;
            customerExpander.IsExpanded = p;
            dateExpander.IsExpanded = p;
            
            divisionExpander.IsExpanded = p;
            itemExpander.IsExpanded = p;
            itemClassExpander.IsExpanded = p;
            locationExpander.IsExpanded = p;
            catalogExpander.IsExpanded = p;
            sortByExpander.IsExpanded = p;
            statusOptionsExpander.IsExpanded = p;
            summaryByExpander.IsExpanded = p;
            typeOptionsExpander.IsExpanded = p;
            viewOptionsExpander.IsExpanded = p;
        }

        /// <summary>
        /// Saves the current criteria. A missing or new filter is first given a name, and
        /// cancelling the dialog (null) ends the save with nothing changed. An existing filter is
        /// updated and keeps its position in the list, while a new one is appended.
        /// </summary>
        protected override void Save()
        {
            string nameForFilter;

            if (FilterCriteria == null || FilterCriteria.IsNew)
            {
                nameForFilter = Client.UIManager.UIManager.ShowNameDialog();

                if (nameForFilter == null)
                {
                    return;
                }

                FilterCriteria = new ReportFilterCriteria();
                FilterCriteria.ReportFilterName = nameForFilter;

            }

            SetCriteriaForSearchSave();
            // The object returned by SetFilterCriteria replaces FilterCriteria, so the IsNew check
            // below applies to that returned object.
            FilterCriteria = SetFilterCriteria();
            int selectedIndex = -1;

            if (!FilterCriteria.IsNew)
            {
                FilterCriteria.IsChanged = true;
                // The list position is taken before the save and reload, because afterwards
                // FilterCriteria refers to the object returned by FindById.
                selectedIndex = _reportFilterCriteria.IndexOf(FilterCriteria);
            }

            // On failure the error has already been shown, and the list and combo box stay as they
            // were.
            if (!SaveReportFilterCriteriaData())
            {
                return;
            }

            // Reloads the saved record by Id, so the list and combo box hold the stored version
            // rather than the edited object.
            FilterCriteria = _reportFilterCriterialManager.FindById(FilterCriteria.Id);

            if (selectedIndex > -1)
            {
                // Replacing the entry at the remembered index keeps the combo box order; a new
                // filter (index -1) goes to the end instead.
                _reportFilterCriteria.RemoveAt(selectedIndex);
                _reportFilterCriteria.Insert(selectedIndex, FilterCriteria);
            }
            else
            {
                _reportFilterCriteria.Add(FilterCriteria);
            }

            predefinedCriterialComboBox.SelectedItem = FilterCriteria;
        }

        /// <summary>
        /// Always creates new criteria under a freshly entered name, even when saved criteria are
        /// loaded. The loaded entry stays in the list and the new one is appended.
        /// </summary>
        protected override void SaveAs()
        {
            string nameForFilter = Client.UIManager.UIManager.ShowNameDialog();

            if (nameForFilter == null)
            {
                return;
            }

            FilterCriteria = new ReportFilterCriteria();
            FilterCriteria.ReportFilterName = nameForFilter;

            SetCriteriaForSearchSave();
            FilterCriteria = SetFilterCriteria();

            if (!SaveReportFilterCriteriaData())
            {
                return;
            }

            FilterCriteria = _reportFilterCriterialManager.FindById(FilterCriteria.Id);
            
            _reportFilterCriteria.Add(FilterCriteria);
            predefinedCriterialComboBox.SelectedItem = FilterCriteria;
        }

        /// <summary>
        /// Returns false only when the manager's Save throws. It also returns true when nothing was
        /// saved because FilterCriteria or the manager is null. IsProcessing is set around the call
        /// and reset on both the success and the error path.
        /// </summary>
        protected override bool SaveReportFilterCriteriaData()
        {
            if (FilterCriteria != null && _reportFilterCriterialManager != null)
            {
                IsProcessing = true;

                try
                {
                    _reportFilterCriterialManager.Save(FilterCriteria);
                }
                catch (Exception ex)
                {
                    // Exception.ToString passes the full exception text, including the stack
                    // trace, into the localized message.
                    Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveReportFilterCriteriaErrorDialogMessage", new string[] { ex.ToString() }));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Rebuilds _searchCriteria from the controls. Data is corrected first, all fields are
        /// reset, and then the basic fields and the range, enum and flag fields are filled in.
        /// Because of the reset, a control left empty does not keep a value from an earlier save.
        /// </summary>
        private void SetCriteriaForSearchSave()
        {
            CorrectSearchData();
            _searchCriteria.ResetAll();

            SetBasic();

            // In each range pair the To value is read only when a From item is selected. It is
            // copied as is and may be null, while a To chosen without a From is ignored.
            if (itemClassRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.ItemClassRangeFrom = itemClassRangeFromComboBox.ComboBox.SelectedItem as ItemClass;
                _searchCriteria.ItemClassRangeTo = itemClassRangeToComboBox.ComboBox.SelectedItem as ItemClass;
            }

            if (customerRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.CustomerRangeFrom = customerRangeFromComboBox.ComboBox.SelectedItem as Party;
                _searchCriteria.CustomerRangeTo = customerRangeToComboBox.ComboBox.SelectedItem as Party;
            }

            if (divisionComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.Division = divisionComboBox.ComboBox.SelectedItem as Division;
            }
            
            // The test runs on the untrimmed text, so a From of only spaces passes and is stored
            // as an empty string after Trim.
            if (searchPartNumberFromTextBox.Text != String.Empty)
            {
                _searchCriteria.ItemRangeFrom = searchPartNumberFromTextBox.Text.Trim();
                _searchCriteria.ItemRangeTo = searchPartNumberToTextBox.Text.Trim();
            }

            // Casting the nullable IsChecked to bool requires the check box to have a true or
            // false value.
            _searchCriteria.ExactMatch = (bool)exactMatchCheckBox.IsChecked;

            if (locationRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.LocationRangeFrom = locationRangeFromComboBox.ComboBox.SelectedItem as Location;
                _searchCriteria.LocationRangeTo = locationRangeToComboBox.ComboBox.SelectedItem as Location;
            }

            // Each SelectedValue is unboxed into its enum, so every one of these combo boxes must
            // have a selection when criteria are saved.
            _searchCriteria.WorkOrderReleasedOptionsEnum = (SalesOrderDictionary.WorkOrderReleasedOptionsEnum)orderReleaseStatusComboBox.ComboBox.SelectedValue;
            _searchCriteria.POStatusOptionsEnum = (SalesOrderDictionary.POStatusOptionsEnum)poStatusComboBox.ComboBox.SelectedValue;
            _searchCriteria.SalesOrderViewOptionsEnum = (SalesOrderDictionary.SalesOrderViewOptionsEnum)viewOptionsComboBox.ComboBox.SelectedValue;
            _searchCriteria.SalesOrderSortOptionsEnumOne = (SalesOrderDictionary.SalesOrderSortOptionsEnum)sortByComboBox1.ComboBox.SelectedValue;
            _searchCriteria.SalesOrderSortOptionsEnumTwo = (SalesOrderDictionary.SalesOrderSortOptionsEnum)sortByComboBox2.ComboBox.SelectedValue;
            _searchCriteria.SalesOrderSortOptionsEnumThree = (SalesOrderDictionary.SalesOrderSortOptionsEnum)sortByComboBox3.ComboBox.SelectedValue;
            _searchCriteria.SalesOrderSortOptionsEnumFour = (SalesOrderDictionary.SalesOrderSortOptionsEnum)sortByComboBox4.ComboBox.SelectedValue;
            _searchCriteria.PublicSearch = (bool)publicCheckBox.IsChecked;
        }
    }
}
