/*
 * Builds the item window's history tab and the period captions used by its report. SetupParamters
 * copies the header text of grid columns 1 to 14 into _columnHeaders and pads it to at least 13
 * entries, and SetReportParameters later hands the first 13 to the report as Period01 to Period13.
 * On the history side, the radio buttons pick one of four views: invoice lines, router work
 * centers, sales order lines or work orders. The first focus of the tab, the search button or a
 * Checked event runs the matching loader, and _historyTabLoad stops focus events from loading
 * again. Each loader marks the control busy, creates its manager on first use, empties
 * historyDataGrid, queries by the current Item and then rebuilds the grid's columns for that row
 * type.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Security;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Invoices.Service;
using Lorrania.Services.SalesOrders.Service;
using Lorrania.Services.WorkOrders.Service;

#endregion

namespace Lorrania.WorkOrders
{
    public partial class ItemMPSMain : LorraniaMaintenanceWindowUserControl
    {
        #region Methods

        /// <summary>
        /// Captures the header text of a grid's period columns for later use by
        /// SetReportParameters. Column 0 is skipped and columns after index 14 are ignored, so the
        /// list holds at most 14 entries before padding. For example, a grid with 8 columns gives
        /// headers from indices 1 to 7, which is 7 entries, and padding then brings the list to 13.
        /// Each header at indices 1 to 14 must be non-null, because ToString is called on it
        /// directly.
        /// </summary>
        private void SetupParamters(LorraniaDataGrid lorraniaDataGrid)
        {
            // A new list replaces any headers captured by an earlier call, so report parameters
            // always reflect the grid most recently passed in.
            _columnHeaders = new List<string>();
            string period = null;
            for (int i = 0; i < lorraniaDataGrid.Columns.Count; i++)
            {
                // Only the listed indices take part, so index 0 and any index above 14 fall
                // through the switch and add nothing.
                switch (i)
                {
                    case 1:
                        period = lorraniaDataGrid.Columns[1].Header.ToString();
                        // Removes this literal type-name prefix from the header's string form and
                        // keeps the text after it. If the prefix is not present, Replace returns
                        // the string unchanged.
                        period = period.Replace("Lorrania.Controls.LorraniaDataGridColumnHeader: ", string.Empty);
                        _columnHeaders.Add(period);
                        break;
                    case 2:
                        period = lorraniaDataGrid.Columns[2].Header.ToString();
                        period = period.Replace("Lorrania.Controls.LorraniaDataGridColumnHeader: ", string.Empty);
                        _columnHeaders.Add(period);
                        break;
                    case 3:
                        period = lorraniaDataGrid.Columns[3].Header.ToString();
                        period = period.Replace("Lorrania.Controls.LorraniaDataGridColumnHeader: ", string.Empty);
                        _columnHeaders.Add(period);
                        break;
                    case 4:
                        period = lorraniaDataGrid.Columns[4].Header.ToString();
                        period = period.Replace("Lorrania.Controls.LorraniaDataGridColumnHeader: ", string.Empty);
                        _columnHeaders.Add(period);
                        break;
                    case 5:
                        period = lorraniaDataGrid.Columns[5].Header.ToString();
                        period = period.Replace("Lorrania.Controls.LorraniaDataGridColumnHeader: ", string.Empty);
                        _columnHeaders.Add(period);
                        break;
                    case 6:
                        period = lorraniaDataGrid.Columns[6].Header.ToString();
                        period = period.Replace("Lorrania.Controls.LorraniaDataGridColumnHeader: ", string.Empty);
                        _columnHeaders.Add(period);
                        break;
                    case 7:
                        period = lorraniaDataGrid.Columns[7].Header.ToString();
                        period = period.Replace("Lorrania.Controls.LorraniaDataGridColumnHeader: ", string.Empty);
                        _columnHeaders.Add(period);
                        break;
                    case 8:
                        period = lorraniaDataGrid.Columns[8].Header.ToString();
                        period = period.Replace("Lorrania.Controls.LorraniaDataGridColumnHeader: ", string.Empty);
                        _columnHeaders.Add(period);
                        break;
                    case 9:
                        period = lorraniaDataGrid.Columns[9].Header.ToString();
                        period = period.Replace("Lorrania.Controls.LorraniaDataGridColumnHeader: ", string.Empty);
                        _columnHeaders.Add(period);
                        break;
                    case 10:
                        period = lorraniaDataGrid.Columns[10].Header.ToString();
                        period = period.Replace("Lorrania.Controls.LorraniaDataGridColumnHeader: ", string.Empty);
                        _columnHeaders.Add(period);
                        break;
                    case 11:
                        period = lorraniaDataGrid.Columns[11].Header.ToString();
                        period = period.Replace("Lorrania.Controls.LorraniaDataGridColumnHeader: ", string.Empty);
                        _columnHeaders.Add(period);
                        break;
                    case 12:
                        period = lorraniaDataGrid.Columns[12].Header.ToString();
                        period = period.Replace("Lorrania.Controls.LorraniaDataGridColumnHeader: ", string.Empty);
                        _columnHeaders.Add(period);
                        break;
                    case 13:
                        period = lorraniaDataGrid.Columns[13].Header.ToString();
                        period = period.Replace("Lorrania.Controls.LorraniaDataGridColumnHeader: ", string.Empty);
                        _columnHeaders.Add(period);
                        break;
                    case 14:
                        period = lorraniaDataGrid.Columns[14].Header.ToString();
                        period = period.Replace("Lorrania.Controls.LorraniaDataGridColumnHeader: ", string.Empty);
                        _columnHeaders.Add(period);
                        break;
                }
            }

            // Pads the list so that SetReportParameters can always read indices 0 to 12. With a
            // 16-column grid the list already holds 14 entries and nothing is added, and the
            // fourteenth entry is never passed to the report.
            if (_columnHeaders.Count < 13)
            {
                for (int i = _columnHeaders.Count; i < 13; i++)
                {
                    _columnHeaders.Add(string.Empty);
                }
            }
        }

        /// <summary>
        /// Copies the captured period captions into the report's thirteen named parameters, in
        /// order, so Period01 gets the header of grid column 1. It relies on SetupParamters having
        /// run first, which guarantees at least 13 entries.
        /// </summary>
        protected override void SetReportParameters(LorraniaReport report)
        {
            // If headers were never captured, the report's period parameters keep whatever values
            // they already had.
            if (_columnHeaders == null) return;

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
        
        #region History

        #region History Event Handlers

        /// <summary>
        /// GotFocus is a bubbling routed event in WPF, so it also fires whenever focus moves to any
        /// control inside the tab. The _historyTabLoad flag limits the automatic load to the first
        /// time the tab gets focus, which keeps the query from repeating each time the user clicks
        /// a control.
        /// </summary>
        private void HistoryLogTabItem_GotFocus(object sender, RoutedEventArgs e)
        {
            if (!_historyTabLoad)
            {
                // Each checked view runs its own loader in this order. Every loader replaces the
                // grid's rows and columns, so if more than one button were checked, the last
                // loader to run decides what is shown.
                if (invoiceHistoryRadioButton.IsChecked == true)
                {
                    LoadInvoiceHistoryDataGridData();
                }

                if (routerHistoryRadioButton.IsChecked == true)
                {
                    RouterHistoryDataGridData();
                }

                if (salesOrderHistoryRadioButton.IsChecked == true)
                {
                    LoadSalesOrderHistoryDataGridData();
                }

                if (workOrderHistoryRadioButton.IsChecked == true)
                {
                    LoadWorkOrderHistoryDataGridData();
                }

                // This is set only after the loaders have run, so a failure in a loader leaves the
                // flag false and the next focus tries again.
                _historyTabLoad = true;
            }
        }

        /// <summary>
        /// Reloads the selected view on demand, unlike GotFocus, which loads only once. This is the
        /// way to apply a changed date range from the date picker.
        /// </summary>
        private void SearchHistoryButton_Click(object sender, RoutedEventArgs e)
        {
            if (invoiceHistoryRadioButton.IsChecked == true)
            {
                LoadInvoiceHistoryDataGridData();
            }

            if (routerHistoryRadioButton.IsChecked == true)
            {
                RouterHistoryDataGridData();
            }

            if (salesOrderHistoryRadioButton.IsChecked == true)
            {
                LoadSalesOrderHistoryDataGridData();
            }

            if (workOrderHistoryRadioButton.IsChecked == true)
            {
                LoadWorkOrderHistoryDataGridData();
            }

            // Marking the tab as loaded here stops a later GotFocus from running the automatic
            // load again and replacing the search results.
            if (!_historyTabLoad)
            {
                _historyTabLoad = true;
            }
        }

        #endregion

        #region Invoices

        #region Event Handlers

        /// <summary>
        /// Loads invoice history as soon as the invoice view is selected, without waiting for the
        /// search button.
        /// </summary>
        private void InvoiceHistoryRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            LoadInvoiceHistoryDataGridData();
        }

        #endregion

        #region Load

        /// <summary>
        /// Fills the grid with invoice lines for the current Item within the picker's date range.
        /// The manager and the permission are fetched only once and cached in fields, so later
        /// loads reuse them. Both picker dates must hold values, because .Value is read on them
        /// directly.
        /// </summary>
        private void LoadInvoiceHistoryDataGridData()
        {
            IsProcessing = true;

            if (_invoiceLineManager == null)
            {
                _invoiceLineManager = ManagerFactory.GetInstance().GetManager<IInvoiceLineManager>();
            }

            // The permission must be set before SetupInvoiceHistoryDataGrid runs, because that
            // method reads _invoicePermission to decide whether to show the price columns.
            if (_invoicePermission == null)
            {
                SetInvoicePermissions();
            }

            // Clears rows left over from another history view before the query. When Item is null,
            // the grid stays empty but keeps the columns of the previous view.
            historyDataGrid.ItemsSource = new ObservableCollection<InvoiceLine>();

            if (Item != null)
            {
                // The start is cut to midnight and the end becomes midnight at the start of the
                // day after the end date. For example, a start of day D1 at 14:30 becomes D1
                // 00:00, and an end of day D2 becomes D2+1 00:00, so lines dated at any time
                // during D2 come before the upper bound.
                List<InvoiceLine> workCenterItemHistory =
                    _invoiceLineManager.FindByDatesAndItemId(Item.Id, historyDateRangePicker.StartDate.Value.Date, historyDateRangePicker.EndDate.Value.Date.AddDays(1d));
                // The grid is bound to a plain List, so WPF does not see items added to or removed
                // from it later. A refresh needs a new load.
                historyDataGrid.ItemsSource = workCenterItemHistory;
                // Columns are rebuilt after the binding because each history view uses different
                // property paths on its row type.
                SetupInvoiceHistoryDataGrid();
            }

            IsProcessing = false;
        }

        /// <summary>
        /// Looks up the current user's invoice permission for the current division and caches it in
        /// _invoicePermission, then calls LoadSecurityPermissions once the field is set.
        /// </summary>
        private void SetInvoicePermissions()
        {
            _invoicePermission = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "030", "030014");
            LoadSecurityPermissions();
        }

        /// <summary>
        /// Rebuilds the grid's columns for InvoiceLine rows. columnAdd is the next insert position,
        /// so columns appear in the order they are built: four always, and three more when the
        /// permission allows. The method reads _invoicePermission, so it must run after
        /// SetInvoicePermissions.
        /// </summary>
        private void SetupInvoiceHistoryDataGrid()
        {
            historyDataGrid.Columns.Clear();

            int columnAdd = 0;

            #region Invoice Number

            LorraniaDataGridTextColumn invoiceNumber = new LorraniaDataGridTextColumn();
            invoiceNumber.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "InvoiceNumber"));
            invoiceNumber.ColumnMode = ColumnMode.Star;
            // The nested path reads through the line's Invoice. WPF binding shows an empty cell
            // when a step in the path is null, instead of throwing.
            invoiceNumber.Binding = new Binding("Invoice.InvoiceNumber");
            invoiceNumber.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnAdd, invoiceNumber);
            columnAdd++;

            #endregion

            #region Invoice Ship Date

            LorraniaDataGridDateColumn shipDate = new LorraniaDataGridDateColumn();
            shipDate.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ShipDate"));
            shipDate.ColumnMode = ColumnMode.Star;
            shipDate.Binding = new Binding("Invoice.ShipDate");
            shipDate.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnAdd, shipDate);
            columnAdd++;

            #endregion

            #region Invoice Billing Party

            LorraniaDataGridTextColumn billingPartyCoreId = new LorraniaDataGridTextColumn();
            billingPartyCoreId.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Customer"));
            billingPartyCoreId.ColumnMode = ColumnMode.Star;
            // The Customer column shows the name reached through Invoice.Party1, which is a
            // different path from the Party.Name used in the sales order view.
            billingPartyCoreId.Binding = new Binding("Invoice.Party1.Name");
            billingPartyCoreId.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnAdd, billingPartyCoreId);
            columnAdd++;

            #endregion

            #region Invoice Line Quantity

            LorraniaDataGridDecimalColumn quantity = new LorraniaDataGridDecimalColumn();
            quantity.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            quantity.ColumnMode = ColumnMode.Star;
            quantity.Binding = new Binding("Quantity");
            quantity.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnAdd, quantity);
            columnAdd++;

            #endregion

            #region Invoice Line Price

            // Price, Cost and ExtendedAmount are added only when AccessPrivilege compares equal to
            // true. Otherwise the grid ends after Quantity with four columns.
            if (_invoicePermission.AccessPrivilege == true)
            {
                LorraniaDataGridDecimalColumn price = new LorraniaDataGridDecimalColumn();
                price.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Price"));
                price.ColumnMode = ColumnMode.Star;
                price.Binding = new Binding("Price");
                price.Width = DataGridLength.Auto;
                historyDataGrid.Columns.Insert(columnAdd, price);
                columnAdd++;

                #endregion

                #region Invoice Line Cost

                LorraniaDataGridDecimalColumn cost = new LorraniaDataGridDecimalColumn();
                cost.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Cost"));
                cost.ColumnMode = ColumnMode.Star;
                cost.Binding = new Binding("Cost");
                cost.Width = DataGridLength.Auto;
                historyDataGrid.Columns.Insert(columnAdd, cost);
                columnAdd++;

                #endregion

                #region Invoice Line Extended Amount

                LorraniaDataGridTextColumn extendedAmount = new LorraniaDataGridTextColumn();
                extendedAmount.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ExtendedAmount"));
                extendedAmount.ColumnMode = ColumnMode.Star;
                extendedAmount.Binding = new Binding("ExtendedAmount");
                extendedAmount.Width = DataGridLength.Auto;
                historyDataGrid.Columns.Insert(columnAdd, extendedAmount);
                columnAdd++;
            }

            #endregion
        }

        #endregion

        #endregion

        #region Router

        #region Event Handlers

        /// <summary>
        /// Loads router history as soon as the router view is selected.
        /// </summary>
        private void RouterHistoryRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            RouterHistoryDataGridData();
        }

        #endregion

        #region Load

        /// <summary>
        /// Fills the grid with router work center rows for the current Item. This query takes only
        /// the item id, so the date range picker has no effect on this view. The manager is created
        /// on first use and cached.
        /// </summary>
        private void RouterHistoryDataGridData()
        {
            IsProcessing = true;

            if (_routerWorkCenterManager == null)
            {
                _routerWorkCenterManager = ManagerFactory.GetInstance().GetManager<IRouterWorkCenterManager>();
            }

            // Empties the grid before the query so that rows from the previous view do not stay
            // visible when Item is null.
            historyDataGrid.ItemsSource = new ObservableCollection<InvoiceLine>();

            if (Item != null)
            {
                List<RouterWorkCenter> workCenterItemHistory = _routerWorkCenterManager.FindByItemId(Item.Id);
                historyDataGrid.ItemsSource = workCenterItemHistory;
                SetupRouterHistoryDataGrid();
            }

            IsProcessing = false;
        }

        /// <summary>
        /// Rebuilds four columns for RouterWorkCenter rows. Three of them read through the row's
        /// Router1 navigation and one reads QuantityRequired on the row itself.
        /// </summary>
        private void SetupRouterHistoryDataGrid()
        {
            historyDataGrid.Columns.Clear();

            int columnAdd = 0;

            #region Router Number

            LorraniaDataGridTextColumn routerNumber = new LorraniaDataGridTextColumn();
            routerNumber.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "RouterNumber"));
            routerNumber.ColumnMode = ColumnMode.Star;
            routerNumber.Binding = new Binding("Router1.RouterNumber");
            routerNumber.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnAdd, routerNumber);
            columnAdd++;

            #endregion

            #region Router Status

            LorraniaDataGridTextColumn status = new LorraniaDataGridTextColumn();
            status.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Status"));
            status.ColumnMode = ColumnMode.Star;
            // A two-step path through Router1 and RouterStatus. A null at either step shows a
            // blank cell.
            status.Binding = new Binding("Router1.RouterStatus.Description");
            status.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnAdd, status);
            columnAdd++;

            #endregion

            #region Router PartNumber

            LorraniaDataGridTextColumn partNumber = new LorraniaDataGridTextColumn();
            partNumber.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            partNumber.ColumnMode = ColumnMode.Star;
            partNumber.Binding = new Binding("Router1.PartNumber");
            partNumber.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnAdd, partNumber);
            columnAdd++;

            #endregion

            #region Router QuantityRequired

            LorraniaDataGridDecimalColumn quantityRequired = new LorraniaDataGridDecimalColumn();
            quantityRequired.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityRequired"));
            quantityRequired.ColumnMode = ColumnMode.Star;
            quantityRequired.Binding = new Binding("QuantityRequired");
            quantityRequired.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnAdd, quantityRequired);
            columnAdd++;

            #endregion
        }

        #endregion

        #endregion

        #region Sales Order Lines

        #region Event Handlers

        /// <summary>
        /// Loads sales order history as soon as the sales order view is selected.
        /// </summary>
        private void SalesOrderHistoryRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            LoadSalesOrderHistoryDataGridData();
        }

        #endregion

        #region Load

        /// <summary>
        /// Fills the grid with sales order lines for the current Item within the picker's date
        /// range. It uses the same midnight-to-midnight bounds as the invoice loader, so both
        /// picker dates must hold values. No permission is read here, so every column is always
        /// shown.
        /// </summary>
        private void LoadSalesOrderHistoryDataGridData()
        {
            IsProcessing = true;

            if (_salesOrderLineManager == null)
            {
                _salesOrderLineManager = ManagerFactory.GetInstance().GetManager<ISalesOrderLineManager>();
            }

            // Empties the grid before the query, so a null Item leaves no rows from the previous
            // view.
            historyDataGrid.ItemsSource = new ObservableCollection<SalesOrderLine>();

            if (Item != null)
            {
                // The end date is moved to midnight of the next day, so lines from any time on the
                // last picked day come before the upper bound.
                List<SalesOrderLine> workCenterItemHistory =
                    _salesOrderLineManager.FindByDatesAndItemId(Item.Id, historyDateRangePicker.StartDate.Value.Date, historyDateRangePicker.EndDate.Value.Date.AddDays(1d));
                historyDataGrid.ItemsSource = workCenterItemHistory;
                SetupSalesOrderHistoryDataGrid();
            }

            IsProcessing = false;
        }

        /// <summary>
        /// Rebuilds nine columns for SalesOrderLine rows, inserted one after another through
        /// columnAdd. The column order here is the order shown to the user.
        /// </summary>
        private void SetupSalesOrderHistoryDataGrid()
        {
            historyDataGrid.Columns.Clear();

            int columnAdd = 0;

            #region Sales Order Number

            LorraniaDataGridTextColumn salesOrderNumber = new LorraniaDataGridTextColumn();
            salesOrderNumber.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SalesOrderNumber"));
            salesOrderNumber.ColumnMode = ColumnMode.Star;
            // The sales order number column is bound to the row's SalesOrderFK value rather than
            // to a property on a related order.
            salesOrderNumber.Binding = new Binding("SalesOrderFK");
            salesOrderNumber.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnAdd, salesOrderNumber);
            columnAdd++;

            #endregion

            #region Sales Order JobNumber

            LorraniaDataGridTextColumn jobNumber = new LorraniaDataGridTextColumn();
            jobNumber.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "JobNumber"));
            jobNumber.ColumnMode = ColumnMode.Star;
            jobNumber.Binding = new Binding("JobNumber");
            jobNumber.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnAdd, jobNumber);
            columnAdd++;

            #endregion
            
            #region Sales Order CreateDate

            LorraniaDataGridDateColumn createDate = new LorraniaDataGridDateColumn();
            createDate.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CreateDate"));
            createDate.ColumnMode = ColumnMode.Star;
            createDate.Binding = new Binding("CreateDate");
            createDate.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnAdd, createDate);
            columnAdd++;

            #endregion

            #region Sales Order ClosedDate

            LorraniaDataGridDateColumn closedDate = new LorraniaDataGridDateColumn();
            closedDate.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ClosedDate"));
            closedDate.ColumnMode = ColumnMode.Star;
            closedDate.Binding = new Binding("ClosedDate");
            closedDate.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnAdd, closedDate);
            columnAdd++;

            #endregion

            #region Sales Order SalesOrderStatus

            LorraniaDataGridTextColumn salesOrderStatus = new LorraniaDataGridTextColumn();
            salesOrderStatus.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "OrderStatus"));
            salesOrderStatus.ColumnMode = ColumnMode.Star;
            // Reads the description through the SalesOrderStatus navigation. A line without a
            // status shows a blank cell.
            salesOrderStatus.Binding = new Binding("SalesOrderStatus.Description");
            salesOrderStatus.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnAdd, salesOrderStatus);
            columnAdd++;

            #endregion

            #region Sales Order Party

            LorraniaDataGridTextColumn billingPartyCoreId = new LorraniaDataGridTextColumn();
            billingPartyCoreId.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Customer"));
            billingPartyCoreId.ColumnMode = ColumnMode.Star;
            billingPartyCoreId.Binding = new Binding("Party.Name");
            billingPartyCoreId.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnAdd, billingPartyCoreId);
            columnAdd++;

            #endregion

            #region Sales Order Quantity Ordered

            LorraniaDataGridDecimalColumn quantityOrdered = new LorraniaDataGridDecimalColumn();
            // The short caption text keys are used for the two quantity columns.
            quantityOrdered.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityOrderedShort"));
            quantityOrdered.ColumnMode = ColumnMode.Star;
            quantityOrdered.Binding = new Binding("QuantityOrdered");
            quantityOrdered.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnAdd, quantityOrdered);
            columnAdd++;

            #endregion

            #region Sales Order Quantity Shipped

            LorraniaDataGridDecimalColumn quantityShipped = new LorraniaDataGridDecimalColumn();
            quantityShipped.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityShippedShort"));
            quantityShipped.ColumnMode = ColumnMode.Star;
            quantityShipped.Binding = new Binding("QuantityShipped");
            quantityShipped.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnAdd, quantityShipped);
            columnAdd++;

            #endregion

            #region Sales Order Revision

            LorraniaDataGridTextColumn revision = new LorraniaDataGridTextColumn();
            revision.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Revision"));
            revision.ColumnMode = ColumnMode.Star;
            revision.Binding = new Binding("Revision");
            revision.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnAdd, revision);
            columnAdd++;

            #endregion
        }

        #endregion

        #endregion

        #region Work Orders

        /// <summary>
        /// Loads work order history as soon as the work order view is selected. It uses the same
        /// loader as the first-focus and search paths.
        /// </summary>
        private void WorkOrderHistoryRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            LoadWorkOrderHistoryDataGridData();
        }

        #endregion

        #endregion
    }
}
