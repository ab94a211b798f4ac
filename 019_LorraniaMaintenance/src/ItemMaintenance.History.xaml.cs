/*
 * Fills one shared historyDataGrid with one of several history views for the current Item: invoice
 * lines, router work centers, sales order lines, work order completions and receiving lines. Each
 * radio-button handler calls a loader. The loader gets its manager from ManagerFactory on first
 * use and caches it in a field. It then resets ItemsSource to an empty typed collection and, when
 * Item is set, queries by Item.Id (and, for dated views, by the history date range). Finally it
 * assigns the results and calls a Setup method that rebuilds the columns for that row type. The
 * grid is shared, so the Setup methods shown clear every column before adding their own.
 */
using Lorrania.BusinessObjects;
using Lorrania.Client;
using Lorrania.Services;
using Lorrania.Client.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lorrania.Controls;
using System.Collections.Generic;
using Lorrania.Resources;
using System.ComponentModel;
using System.Collections.ObjectModel;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Services.SalesOrders.Service;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for ItemMaintenance.xaml
    /// </summary>
    public partial class ItemMaintenance : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Rebuilds the columns for invoice-line rows. The first four columns are always added.
        /// Price, Cost and ExtendedAmount are added only when the invoice permission grants access,
        /// so a user without it sees 4 columns and a user with it sees 7.
        /// </summary>
        private void SetupInvoiceHistoryDataGrid()
        {
            // Columns left over from the previous view would otherwise stay beside the new ones
            // and bind to properties the new row type may not have.
            historyDataGrid.Columns.Clear();

            // Insert at a counter that starts at zero after Clear works like appending, so the
            // order of the blocks below is the left-to-right column order.
            int i = 0;

            //Invoice       
            LorraniaDataGridTextColumn invoiceColumn = new LorraniaDataGridTextColumn();
            invoiceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "InvoiceNumber"));
            invoiceColumn.ColumnMode = ColumnMode.Explicit;
            // Binding paths resolve against each row, so this reaches through the row's Invoice
            // property to its number rather than reading a property of the line itself.
            invoiceColumn.Binding = new Binding("Invoice.InvoiceNumber");
            invoiceColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, invoiceColumn);
            i++;

            //Ship Date       
            LorraniaDataGridDateColumn shipDateColumn = new LorraniaDataGridDateColumn();
            shipDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ShipDate"));
            shipDateColumn.ColumnMode = ColumnMode.Explicit;
            shipDateColumn.Binding = new Binding("Invoice.ShipDate");
            shipDateColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, shipDateColumn);
            i++;

            //Customer       
            LorraniaDataGridTextColumn customerColumn = new LorraniaDataGridTextColumn();
            customerColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Customer"));
            customerColumn.ColumnMode = ColumnMode.Explicit;
            // The customer name comes from the invoice's Party1, two levels below the row.
            customerColumn.Binding = new Binding("Invoice.Party1.Name");
            customerColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, customerColumn);
            i++;

            //Quantity       
            LorraniaDataGridDecimalColumn quantityColumn = new LorraniaDataGridDecimalColumn();
            quantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            quantityColumn.ColumnMode = ColumnMode.Explicit;
            quantityColumn.Binding = new Binding("Quantity");
            quantityColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, quantityColumn);
            i++;

            //Price
            if (_invoicePermission.AccessPrivilege == true)
            {
                // This block runs only when AccessPrivilege equals true. Otherwise the grid ends
                // after Quantity and none of the price, cost or amount figures appear.
                LorraniaDataGridDecimalColumn priceColumn = new LorraniaDataGridDecimalColumn();
                priceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Price"));
                priceColumn.ColumnMode = ColumnMode.Explicit;
                priceColumn.Binding = new Binding("Price");
                priceColumn.Width = DataGridLength.Auto;
                historyDataGrid.Columns.Insert(i, priceColumn);
                i++;

                //Cost
                LorraniaDataGridDecimalColumn costColumn = new LorraniaDataGridDecimalColumn();
                costColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Cost"));
                costColumn.ColumnMode = ColumnMode.Explicit;
                costColumn.Binding = new Binding("Cost");
                costColumn.Width = DataGridLength.Auto;
                historyDataGrid.Columns.Insert(i, costColumn);
                i++;

                // Amount
                LorraniaDataGridCurrencyColumn amountColumn = new LorraniaDataGridCurrencyColumn();
                amountColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ExtendedAmount"));
                amountColumn.ColumnMode = ColumnMode.Explicit;
                amountColumn.Binding = new Binding("ExtendedAmount");
                amountColumn.Width = DataGridLength.Auto;
                historyDataGrid.Columns.Insert(i, amountColumn);
                i++;
            }
        }

        /// <summary>
        /// Selecting the router view reloads its rows and columns each time the button becomes
        /// checked.
        /// </summary>
        private void RouterHistoryRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            RouterHistoryDataGridData();
        }

        /// <summary>
        /// Collects the work-center records for every router of the current item and shows them in
        /// the grid. IsProcessing is raised first and lowered again on each exit path, including
        /// both early returns.
        /// </summary>
        private void RouterHistoryDataGridData()
        {
            this.IsProcessing = true;

            // The manager is fetched once and kept in the field, so later switches back to this
            // view reuse it.
            if (_routerManager == null)
            {
                _routerManager = ManagerFactory.GetInstance().GetManager<IRouterManager>();
            }

            // If the factory yields no router manager, the method stops here after clearing
            // IsProcessing. The grid keeps whatever rows and columns it showed before.
            if (_routerManager == null)
            {
                this.IsProcessing = false;
                return;
            }

            // The work-center manager is resolved and checked the same way; both managers are
            // needed before any query runs.
            if (_routerWorkCenterManager == null)
            {
                _routerWorkCenterManager = ManagerFactory.GetInstance().GetManager<IRouterWorkCenterManager>();
            }

            if (_routerWorkCenterManager == null)
            {
                this.IsProcessing = false;
                return;
            }

            // The grid is emptied before the lookup. When Item is null it stays empty, but it
            // keeps the columns of the previous view because no Setup call follows.
            historyDataGrid.ItemsSource = new ObservableCollection<InvoiceLine>();

            if (Item != null)
            {
                // The routers are found by item id alone; unlike the sales, work order and
                // receiving views, no date range applies here.
                List<Router> routers = _routerManager.FindByItemId(Item.Id);

                List<RouterWorkCenter> routerWorkCenters = new List<RouterWorkCenter>();

                // Results are concatenated in router order. For example, two routers returning 3
                // and 2 work centers give 5 rows, the first router's 3 coming first.
                for (int i = 0; i < routers.Count; i++)
                {
                    Router router = routers[i];
                    List<RouterWorkCenter> localRouterWorkCenters = _routerWorkCenterManager.GetRouterWorkCenterAndParents(router.Id);
                    // A null or empty result for a router adds nothing, so routers without work
                    // centers simply contribute no rows.
                    if (localRouterWorkCenters != null && localRouterWorkCenters.Count > 0)
                    {
                        routerWorkCenters.AddRange(localRouterWorkCenters);
                    }
                }
                
                // The rows are assigned before the columns are rebuilt; the columns are created
                // afterwards against the new row type.
                historyDataGrid.ItemsSource = routerWorkCenters;
                SetupRouterHistoryDataGrid();
            }

            this.IsProcessing = false;
        }

        /// <summary>
        /// Rebuilds the columns for router work-center rows. Three of the four columns read from
        /// the row's Router1, and only the required quantity belongs to the work-center row itself.
        /// </summary>
        private void SetupRouterHistoryDataGrid()
        {
            historyDataGrid.Columns.Clear();

            int i = 0;

            //RouterNumber       
            LorraniaDataGridTextColumn routerNumberColumn = new LorraniaDataGridTextColumn();
            routerNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "RouterNumber"));
            routerNumberColumn.ColumnMode = ColumnMode.Explicit;
            // Router number, status and part number all go through Router1, so a row whose Router1
            // is null shows blanks in those columns.
            routerNumberColumn.Binding = new Binding("Router1.RouterNumber");
            routerNumberColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, routerNumberColumn);
            i++;

            //Router Status       
            LorraniaDataGridTextColumn routerStatusColumn = new LorraniaDataGridTextColumn();
            routerStatusColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Status"));
            routerStatusColumn.ColumnMode = ColumnMode.Explicit;
            routerStatusColumn.Binding = new Binding("Router1.RouterStatus.Description");
            routerStatusColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, routerStatusColumn);
            i++;

            //Part Number       
            LorraniaDataGridTextColumn partNumberColumn = new LorraniaDataGridTextColumn();
            partNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            partNumberColumn.ColumnMode = ColumnMode.Explicit;
            partNumberColumn.Binding = new Binding("Router1.PartNumber");
            partNumberColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, partNumberColumn);
            i++;

            //Quantity Required      
            LorraniaDataGridDecimalColumn quantityRequiredColumn = new LorraniaDataGridDecimalColumn();
            quantityRequiredColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityRequired"));
            quantityRequiredColumn.ColumnMode = ColumnMode.Explicit;
            quantityRequiredColumn.Binding = new Binding("QuantityRequired");
            quantityRequiredColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, quantityRequiredColumn);
            i++;
        }

        /// <summary>
        /// Selecting the sales order view reloads its rows and columns each time the button becomes
        /// checked.
        /// </summary>
        private void SalesOrderHistoryRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            LoadSalesOrderHistoryDataGridData();
        }

        /// <summary>
        /// Loads the sales order lines for the current item within the chosen date range and
        /// rebuilds the grid for them. IsProcessing brackets the whole load.
        /// </summary>
        private void LoadSalesOrderHistoryDataGridData()
        {
            this.IsProcessing = true;

            if (_salesOrderLineManager == null)
            {
                _salesOrderLineManager = ManagerFactory.GetInstance().GetManager<ISalesOrderLineManager>();
            }

            // The grid is emptied first, so a null Item leaves no rows behind from the previous
            // view.
            historyDataGrid.ItemsSource = new ObservableCollection<SalesOrderLine>();

            if (Item != null)
            {
                // Both picker dates are read through Value, so they must be set before this runs.
                // The time of day is dropped and the upper bound moves to midnight after the end
                // date: an end date of 5 March at 16:00 becomes 6 March at 00:00, so lines from
                // any time on 5 March come before the bound.
                List<SalesOrderLine> salesOrderLines
                    = _salesOrderLineManager.FindByDatesAndItemId(
                        Item.Id,
                        historyDateRangePicker.StartDate.Value.Date,
                        historyDateRangePicker.EndDate.Value.Date.AddDays(1));
                historyDataGrid.ItemsSource = salesOrderLines;
                SetupSalesOrderHistoryDataGrid();
            }

            this.IsProcessing = false;
        }

        /// <summary>
        /// Rebuilds the columns for sales order lines, in order: order, job, the two dates, status,
        /// customer, the two quantities and revision.
        /// </summary>
        private void SetupSalesOrderHistoryDataGrid()
        {
            historyDataGrid.Columns.Clear();

            int i = 0;

            //Sales Order Number       
            LorraniaDataGridTextColumn salesOrderNumberColumn = new LorraniaDataGridTextColumn();
            salesOrderNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SalesOrderNumber"));
            salesOrderNumberColumn.ColumnMode = ColumnMode.Explicit;
            // The order column shows the line's SalesOrderFK value directly rather than a property
            // of a related order object.
            salesOrderNumberColumn.Binding = new Binding("SalesOrderFK");
            salesOrderNumberColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, salesOrderNumberColumn);
            i++;

            //Job Number       
            LorraniaDataGridTextColumn jobNumberColumn = new LorraniaDataGridTextColumn();
            jobNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "JobNumber"));
            jobNumberColumn.ColumnMode = ColumnMode.Explicit;
            jobNumberColumn.Binding = new Binding("JobNumber");
            jobNumberColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, jobNumberColumn);
            i++;

            //Create Date       
            LorraniaDataGridDateColumn createDateColumn = new LorraniaDataGridDateColumn();
            createDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CreateDate"));
            createDateColumn.ColumnMode = ColumnMode.Explicit;
            createDateColumn.Binding = new Binding("CreateDate");
            createDateColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, createDateColumn);
            i++;

            //Closed Date       
            LorraniaDataGridDateColumn closedDateColumn = new LorraniaDataGridDateColumn();
            closedDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ClosedDate"));
            closedDateColumn.ColumnMode = ColumnMode.Explicit;
            closedDateColumn.Binding = new Binding("ClosedDate");
            closedDateColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, closedDateColumn);
            i++;

            //Order Status       
            LorraniaDataGridTextColumn orderStatusColumn = new LorraniaDataGridTextColumn();
            orderStatusColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "OrderStatus"));
            orderStatusColumn.ColumnMode = ColumnMode.Explicit;
            // Status and customer come from related objects on the line, SalesOrderStatus and
            // Party.
            orderStatusColumn.Binding = new Binding("SalesOrderStatus.Description");
            orderStatusColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, orderStatusColumn);
            i++;

            //Customer       
            LorraniaDataGridTextColumn customerColumn = new LorraniaDataGridTextColumn();
            customerColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Customer"));
            customerColumn.ColumnMode = ColumnMode.Explicit;
            customerColumn.Binding = new Binding("Party.Name");
            customerColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, customerColumn);
            i++;

            //Quantity Ordered       
            LorraniaDataGridDecimalColumn quantityOrderedColumn = new LorraniaDataGridDecimalColumn();
            quantityOrderedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityOrderedShort"));
            quantityOrderedColumn.ColumnMode = ColumnMode.Explicit;
            quantityOrderedColumn.Binding = new Binding("QuantityOrdered");
            quantityOrderedColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, quantityOrderedColumn);
            i++;

            //Quantity Shipped        
            LorraniaDataGridDecimalColumn quantityShippedColumn = new LorraniaDataGridDecimalColumn();
            quantityShippedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityShippedShort"));
            quantityShippedColumn.ColumnMode = ColumnMode.Explicit;
            quantityShippedColumn.Binding = new Binding("QuantityShipped");
            quantityShippedColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, quantityShippedColumn);
            i++;

            //Revision        
            LorraniaDataGridTextColumn revisionColumn = new LorraniaDataGridTextColumn();
            revisionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Revision"));
            revisionColumn.ColumnMode = ColumnMode.Explicit;
            revisionColumn.Binding = new Binding("Revision");
            revisionColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, revisionColumn);
            i++;
        }

        private void WorkOrderHistoryRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            LoadWorkOrderHistoryDataGridData();
        }

        /// <summary>
        /// Loads the work order completions for the current item within the date range and rebuilds
        /// the grid. The manager is cached in its field after the first lookup. Unlike the router
        /// and sales order loaders, this one does not set IsProcessing.
        /// </summary>
        private void LoadWorkOrderHistoryDataGridData()
        {
            if (_workOrderCompletionManager == null)
            {
                _workOrderCompletionManager = ManagerFactory.GetInstance().GetManager<IWorkOrderCompletionManager>();
            }

            historyDataGrid.ItemsSource = new ObservableCollection<WorkOrderCompletion>();

            if (Item != null)
            {
                // The same range rule as the sales view applies: the start is cut to midnight and
                // the end moves to midnight of the following day, so the whole end day is
                // included.
                List<WorkOrderCompletion> workOrderCompletions
                    = _workOrderCompletionManager.FindByDatesAndItemId(
                        Item.Id,
                        historyDateRangePicker.StartDate.Value.Date,
                        historyDateRangePicker.EndDate.Value.Date.AddDays(1));
                historyDataGrid.ItemsSource = workOrderCompletions;
                SetupWorkOrderHistoryDataGrid();
            }
        }

        /// <summary>
        /// Rebuilds the columns for work order completion rows and then applies the user's saved
        /// grid preferences. That call comes after all six columns are inserted, so the preferences
        /// meet the columns they describe. Of the Setup methods shown, only this one applies saved
        /// preferences.
        /// </summary>
        private void SetupWorkOrderHistoryDataGrid()
        {
            historyDataGrid.Columns.Clear();

            int i = 0;

            //Date
            LorraniaDataGridDateColumn dateColumn = new LorraniaDataGridDateColumn();
            dateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Date"));
            dateColumn.ColumnMode = ColumnMode.Explicit;
            // Completion rows carry their date in DateStamp, which feeds the date column.
            dateColumn.Binding = new Binding("DateStamp");
            dateColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, dateColumn);
            i++;

            // WO Number
            LorraniaDataGridTextColumn workOrderNumberColumn = new LorraniaDataGridTextColumn();
            workOrderNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumberShort"));
            workOrderNumberColumn.ColumnMode = ColumnMode.Explicit;
            workOrderNumberColumn.Binding = new Binding("WorkOrder.WorkOrderNumber");
            workOrderNumberColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, workOrderNumberColumn);
            i++;

            // User 
            LorraniaDataGridTextColumn userColumn = new LorraniaDataGridTextColumn();
            userColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Name"));
            userColumn.ColumnMode = ColumnMode.Explicit;
            // The user column shows the full name of the completion's User rather than an id.
            userColumn.Binding = new Binding("User.FullName");
            userColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, userColumn);
            i++;

            // Quantity
            LorraniaDataGridDecimalColumn quantityColumn = new LorraniaDataGridDecimalColumn();
            quantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            quantityColumn.ColumnMode = ColumnMode.Explicit;
            quantityColumn.Binding = new Binding("Quantity");
            quantityColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, quantityColumn);
            i++;

            // Cost
            LorraniaDataGridDecimalColumn costColumn = new LorraniaDataGridDecimalColumn();
            costColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Cost"));
            costColumn.ColumnMode = ColumnMode.Explicit;
            costColumn.Binding = new Binding("Cost");
            costColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, costColumn);
            i++;

            // Location
            LorraniaDataGridTextColumn locationColumn = new LorraniaDataGridTextColumn();
            locationColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Location"));
            // Location is the only column in this file given ColumnMode.Standard; every other
            // column shown uses Explicit.
            locationColumn.ColumnMode = ColumnMode.Standard;
            locationColumn.Binding = new Binding("Location");
            locationColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, locationColumn);
            i++;

            //Load Preferences
            this.historyDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Selecting the receiving view reloads its rows and columns each time the button becomes
        /// checked.
        /// </summary>
        private void ReceivingRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            LoadReceivingDataGridData();
        }

        /// <summary>
        /// Loads the purchase order receiving lines for the current item within the date range. It
        /// follows the same steps as the work order loader: the manager is cached on first use, the
        /// grid is emptied, then filled only when Item is set.
        /// </summary>
        private void LoadReceivingDataGridData()
        {
            if (_purchaseOrderReceivingLineManager == null)
            {
                _purchaseOrderReceivingLineManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderReceivingLineManager>();
            }

            historyDataGrid.ItemsSource = new ObservableCollection<PurchaseOrderReceivingLine>();

            if (Item != null)
            {
                // The range is passed as the start date's midnight and the midnight after the end
                // date, so receipts on the final selected day are within it.
                List<PurchaseOrderReceivingLine> purchaseOrderLines
                    = _purchaseOrderReceivingLineManager.FindByDatesAndItemId(
                        Item.Id,
                        historyDateRangePicker.StartDate.Value.Date,
                        historyDateRangePicker.EndDate.Value.Date.AddDays(1));
                historyDataGrid.ItemsSource = purchaseOrderLines;

                // Columns are rebuilt only after rows were found for a non-null Item. With no Item
                // the grid stays empty under the previous view's columns.
                SetupReceivingHistoryDataGrid();
            }
        }
    }
}
