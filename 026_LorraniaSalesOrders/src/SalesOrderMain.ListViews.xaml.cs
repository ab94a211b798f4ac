/*
 * Builds the column layouts and loads the rows for four views on the sales order window: the order
 * lines grid, the shipped items grid, the salespersons list and the correspondences list. Each
 * Load method sets IsProcessing, clears the view's ItemsSource, queries its manager by the current
 * SalesOrder's Id, wraps the result in an ObservableCollection, then calls the matching Setup
 * method before clearing IsProcessing. Each Setup method inserts its columns at a running index,
 * so the on-screen order is the order of the code. The current SalesOrder, the window mode, the
 * permission objects and _status decide which columns and buttons appear.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lorrania.BusinessObjects;
using Lorrania.SalesOrders.Util;
using Lorrania.Resources;
using System.Collections.ObjectModel;
using Lorrania.Services.SalesOrders;
using System.Collections.Generic;
using Lorrania.Services.Query;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.SalesOrders
{
    /// <summary>
    /// Interaction logic for SalesOrderMain.xaml
    /// </summary>
    public partial class SalesOrderMain
    {
        #region Sales Orders Lines DataGrid

        /// <summary>
        /// Rebuilds every column of the order lines grid from scratch, so calling it again does not
        /// add a second set of columns. With the show-prices privilege the grid ends up with 18
        /// columns and Status at index 15. Without it there are 11 columns and Status sits at index
        /// 9.
        /// </summary>
        private void SetupSalesOrderLineDataGrid()
        {
            // Removes the columns from any earlier call before the first insert at index 0.
            salesOrderLinesDataGrid.Columns.Clear();

            // Running insert position: each insert below uses count and then increments it, so
            // each column lands after the one inserted before it.
            int count = 0;

            salesOrderLinesDataGrid.Columns.Insert(count, new Lorrania.Controls.LorraniaDataGridTextColumn()
            {                
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "LineNumberShort")),
                ColumnMode = Lorrania.Controls.ColumnMode.IsNumberOnly,
                Binding = new Binding("LineReferenceNumber"),
                Width = System.Windows.Controls.DataGridLength.Auto,
            });            
            count++;

            // The Kit binding is OneWay, so ticking the box never writes back to IsKit on the
            // line.
            salesOrderLinesDataGrid.Columns.Insert(count, new Lorrania.Controls.LorraniaDataGridCheckBoxColumn()
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Kit")),
                ColumnMode = Lorrania.Controls.ColumnMode.IsNumberOnly,
                Binding = new Binding("IsKit") { Mode = BindingMode.OneWay },
                Width = System.Windows.Controls.DataGridLength.Auto,
            });
            count++;

            // The Exploded box is shown but disabled. Its binding keeps the default mode.
            salesOrderLinesDataGrid.Columns.Insert(count, new Lorrania.Controls.LorraniaDataGridCheckBoxColumn()
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Exploded")),
                Binding = new Binding("Exploded"),
                Width = System.Windows.Controls.DataGridLength.Auto,
                IsEnabled = false,
                ColumnMode = Lorrania.Controls.ColumnMode.IsNumberOnly,
            });
            count++;

            salesOrderLinesDataGrid.Columns.Insert(count, new Lorrania.Controls.LorraniaDataGridTextColumn()
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "JobNumberShort")),
                ColumnMode = Lorrania.Controls.ColumnMode.IsNumberOnly,
                Binding = new Binding("JobNumber"),
                Width = System.Windows.Controls.DataGridLength.Auto,
            });
            count++;

            salesOrderLinesDataGrid.Columns.Insert(count, new Lorrania.Controls.LorraniaDataGridTextColumn()
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "PartNumber")),
                ColumnMode = Lorrania.Controls.ColumnMode.IsNumberOnly,
                Binding = new Binding("PartNumber"),
                Width = System.Windows.Controls.DataGridLength.Auto,
            });
            count++;

            // Binds through the line's Item to its Description, so the cell reads from the related
            // item rather than from the line itself.
            salesOrderLinesDataGrid.Columns.Insert(count, new Lorrania.Controls.LorraniaDataGridTextColumn()
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Description")),
                ColumnMode = Lorrania.Controls.ColumnMode.IsNumberOnly,
                Binding = new Binding("Item.Description"),
                Width = System.Windows.Controls.DataGridLength.Auto,             
            });
            count++;            

            // Quantity columns are used for ordered and shipped here, while the shipped items grid
            // below shows the same figures in decimal columns.
            salesOrderLinesDataGrid.Columns.Insert(count, new Lorrania.Controls.LorraniaDataGridQuantityColumn()
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "QuantityOrderedShort")),
                ColumnMode = Lorrania.Controls.ColumnMode.IsNumberOnly,
                Binding = new Binding("QuantityOrdered"),
                Width = System.Windows.Controls.DataGridLength.Auto,
            });            
            count++;

            salesOrderLinesDataGrid.Columns.Insert(count, new Lorrania.Controls.LorraniaDataGridQuantityColumn()
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "QuantityShippedShort")),
                ColumnMode = Lorrania.Controls.ColumnMode.IsNumberOnly,
                Binding = new Binding("QuantityShipped"),
                Width = System.Windows.Controls.DataGridLength.Auto,
            });            
            count++;

            // Extended weight is bound OneWay, so the grid only displays it and never pushes edits
            // back.
            salesOrderLinesDataGrid.Columns.Insert(count, new Lorrania.Controls.LorraniaDataGridDecimalColumn()
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "ExtendedWeightShort")),
                ColumnMode = Lorrania.Controls.ColumnMode.IsNumberOnly,
                Binding = new Binding("ExtendedWeight") { Mode = BindingMode.OneWay },
                Width = System.Windows.Controls.DataGridLength.Auto,
            });
            count++;

            // The six price-related columns (MSRP, cost, markup, price, taxable, extended amount)
            // are added only when the privilege is exactly true. Without it, count stays at 9 here
            // and Status follows the weight column directly.
            if (_salesOrderPermissions.SalesOrderShowPrices.AccessPrivilege == true)
            {
                salesOrderLinesDataGrid.Columns.Insert(count, new Lorrania.Controls.LorraniaDataGridStandardCurrencyColumn()
                {
                    Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "MSRP")),
                    ColumnMode = Lorrania.Controls.ColumnMode.IsNumberOnly,
                    Binding = new Binding("MSRP"),
                    Width = System.Windows.Controls.DataGridLength.Auto,
                });
                count++;

                salesOrderLinesDataGrid.Columns.Insert(count, new Lorrania.Controls.LorraniaDataGridStandardCurrencyColumn()
                {
                    Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Cost")),
                    ColumnMode = Lorrania.Controls.ColumnMode.IsNumberOnly,
                    Binding = new Binding("Cost"),
                    Width = System.Windows.Controls.DataGridLength.Auto,
                });
                count++;

                salesOrderLinesDataGrid.Columns.Insert(count, new Lorrania.Controls.LorraniaDataGridPercentColumn()
                {
                    Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "MarkupPercentage")),
                    ColumnMode = Lorrania.Controls.ColumnMode.IsNumberOnly,
                    Binding = new Binding("MarkupPercentage"),
                    Width = System.Windows.Controls.DataGridLength.Auto,
                });
                count++;

                salesOrderLinesDataGrid.Columns.Insert(count, new Lorrania.Controls.LorraniaDataGridStandardCurrencyColumn()
                {
                    Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Price")),
                    ColumnMode = Lorrania.Controls.ColumnMode.IsNumberOnly,
                    Binding = new Binding("Price"),
                    Width = System.Windows.Controls.DataGridLength.Auto,
                });
                count++;

                salesOrderLinesDataGrid.Columns.Insert(count, new Lorrania.Controls.LorraniaDataGridCheckBoxColumn()
                {
                    Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Taxable")),
                    ColumnMode = Lorrania.Controls.ColumnMode.IsNumberOnly,
                    Binding = new Binding("Taxable"),
                    Width = System.Windows.Controls.DataGridLength.Auto,
                });
                count++;

                salesOrderLinesDataGrid.Columns.Insert(count, new Lorrania.Controls.LorraniaDataGridStandardCurrencyColumn()
                {
                    Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "ExtendedAmountShort")),
                    ColumnMode = Lorrania.Controls.ColumnMode.IsNumberOnly,
                    Binding = new Binding("ExtendedAmount"),
                    Width = System.Windows.Controls.DataGridLength.Auto,
                });
                count++;
            }

            // Status reads the line's own SalesOrderStatus description. Its index depends on
            // whether the price block above ran.
            salesOrderLinesDataGrid.Columns.Insert(count, new Lorrania.Controls.LorraniaDataGridTextColumn()
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Status")),                
                ColumnMode = Lorrania.Controls.ColumnMode.IsNumberOnly,
                Binding = new Binding("SalesOrderStatus.Description"),
                Width = System.Windows.Controls.DataGridLength.Auto,                                                
            });
            count++;

            // A second check on the same privilege places Open Amount after Status, apart from the
            // other currency columns.
            if (_salesOrderPermissions.SalesOrderShowPrices.AccessPrivilege == true)
            {
                salesOrderLinesDataGrid.Columns.Insert(count, new Lorrania.Controls.LorraniaDataGridStandardCurrencyColumn()
                {
                    Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "OpenAmountShort")),
                    ColumnMode = Lorrania.Controls.ColumnMode.IsNumberOnly,
                    Binding = new Binding("OpenAmount"),
                    Width = System.Windows.Controls.DataGridLength.Auto,                    
                });
                count++;
            }

            // Notes is always the last column: index 17 with prices, index 10 without.
            salesOrderLinesDataGrid.Columns.Insert(count, new Lorrania.Controls.LorraniaDataGridTextColumn()
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Notes")),
                ColumnMode = Lorrania.Controls.ColumnMode.IsNumberOnly,
                Binding = new Binding("Notes"),
                Width = System.Windows.Controls.DataGridLength.Auto,
            });
            count++;
            
            // The third ShowButtons flag can be true only in edit mode, when the order has a
            // status, that status's code differs from _status.Code, and the delete privilege holds
            // a value of true. For example, a new order, or an edit whose status code equals
            // _status.Code, always passes false.
            if (_mode == FileMode.Edit && SalesOrder.SalesOrderStatus != null && SalesOrder.SalesOrderStatus.Code != _status.Code)
                salesOrderLinesDataGrid.ShowButtons(false, true, this.MaintenancePermission.DeletePrivilege.GetValueOrDefault() && this.MaintenancePermission.DeletePrivilege.HasValue);
            else
                salesOrderLinesDataGrid.ShowButtons(false, true, false);

            // Runs after every column is inserted, so the saved preferences are applied to the
            // finished column set.
            salesOrderLinesDataGrid.LoadUserPreferences();
        }

        #endregion

        #region Item Shipped ListView

        /// <summary>
        /// Fills the shipped items grid for the current order, then rebuilds its columns. With no
        /// order, or a null query result, the grid is left with no rows.
        /// </summary>
        private void LoadItemShippedListViewData()
        {
            IsProcessing = true;
            // Cleared first so that a missing order or a null result shows an empty grid rather
            // than the rows of a previously loaded order.
            itemShippedDataGrid.ItemsSource = null;

            if (SalesOrder != null)
            {
                // Looks up the shipment records by the order's Id through the shipped-item query
                // manager.
                List<ItemShippedQuery> itemShippeds = _itemShippedQueryManager.FindBySalesOrderId(SalesOrder.Id);

                if (itemShippeds != null)
                {
                    // Copies the returned list into an ObservableCollection before it becomes the
                    // grid's source.
                    ObservableCollection<ItemShippedQuery> itemShippedsObservableCollection = new ObservableCollection<ItemShippedQuery>(itemShippeds);

                    itemShippedDataGrid.ItemsSource = itemShippedsObservableCollection;
                }
            }

            // The columns are rebuilt on every load, after the source is set, whether or not rows
            // were found.
            this.SetupItemShippedListView();

            IsProcessing = false;
        }

        /// <summary>
        /// Rebuilds the shipped items grid's ten columns in fixed order (indices 0 to 9). This grid
        /// has no permission checks or button setup.
        /// </summary>
        private void SetupItemShippedListView()
        {
            // Clearing first keeps repeated loads from stacking duplicate columns.
            itemShippedDataGrid.Columns.Clear();

            int count = 0;

            itemShippedDataGrid.Columns.Insert(count, new Lorrania.Controls.LorraniaDataGridTextColumn()
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "LineNumber")),
                ColumnMode = Lorrania.Controls.ColumnMode.IsNumberOnly,
                Binding = new System.Windows.Data.Binding("LineReferenceNumber"),
                Width = System.Windows.Controls.DataGridLength.Auto,
            });
            count++;

            itemShippedDataGrid.Columns.Insert(count, new Lorrania.Controls.LorraniaDataGridTextColumn()
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "PartNumber")),
                ColumnMode = Lorrania.Controls.ColumnMode.IsNumberOnly,
                Binding = new System.Windows.Data.Binding("PartNumber"),
                Width = System.Windows.Controls.DataGridLength.Auto,
            });
            count++;

            itemShippedDataGrid.Columns.Insert(count, new Lorrania.Controls.LorraniaDataGridTextColumn()
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Revision")),
                ColumnMode = Lorrania.Controls.ColumnMode.IsNumberOnly,
                Binding = new System.Windows.Data.Binding("Revision"),
                Width = System.Windows.Controls.DataGridLength.Auto,
            });
            count++;

            itemShippedDataGrid.Columns.Insert(count, new Lorrania.Controls.LorraniaDataGridTextColumn()
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "InvoiceNumber")),
                ColumnMode = Lorrania.Controls.ColumnMode.IsNumberOnly,
                Binding = new System.Windows.Data.Binding("InvoiceNumber"),
                Width = System.Windows.Controls.DataGridLength.Auto,
            });
            count++;

            // This Status column binds the invoice status description of the shipment row, not an
            // order line status.
            itemShippedDataGrid.Columns.Insert(count, new Lorrania.Controls.LorraniaDataGridTextColumn()
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Status")),
                ColumnMode = Lorrania.Controls.ColumnMode.IsNumberOnly,
                Binding = new System.Windows.Data.Binding("InvoiceStatusDescription"),
                Width = System.Windows.Controls.DataGridLength.Auto,
            });
            count++;

            itemShippedDataGrid.Columns.Insert(count, new Lorrania.Controls.LorraniaDataGridTextColumn()
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "JobNumber")),
                ColumnMode = Lorrania.Controls.ColumnMode.IsNumberOnly,
                Binding = new System.Windows.Data.Binding("JobNumber"),
                Width = System.Windows.Controls.DataGridLength.Auto,
            });
            count++;

            // The ordered and shipped quantities use decimal columns in this grid.
            itemShippedDataGrid.Columns.Insert(count, new Lorrania.Controls.LorraniaDataGridDecimalColumn()
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Ordered")),
                ColumnMode = Lorrania.Controls.ColumnMode.IsNumberOnly,
                Binding = new System.Windows.Data.Binding("QuantityOrdered"),
                Width = System.Windows.Controls.DataGridLength.Auto,
            });
            count++;

            itemShippedDataGrid.Columns.Insert(count, new Lorrania.Controls.LorraniaDataGridDecimalColumn()
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Shipped")),
                ColumnMode = Lorrania.Controls.ColumnMode.IsNumberOnly,
                Binding = new System.Windows.Data.Binding("QuantityShipped"),
                Width = System.Windows.Controls.DataGridLength.Auto,
            });
            count++;

            // The ship date and the posted date both use date columns.
            itemShippedDataGrid.Columns.Insert(count, new Lorrania.Controls.LorraniaDataGridDateColumn()
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "ShipDate")),
                ColumnMode = Lorrania.Controls.ColumnMode.IsNumberOnly,
                Binding = new System.Windows.Data.Binding("ShipDate"),
                Width = System.Windows.Controls.DataGridLength.Auto,
            });
            count++;

            itemShippedDataGrid.Columns.Insert(count, new Lorrania.Controls.LorraniaDataGridDateColumn()
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "PostedDate")),
                ColumnMode = Lorrania.Controls.ColumnMode.IsNumberOnly,
                Binding = new System.Windows.Data.Binding("PostedDate"),
                Width = System.Windows.Controls.DataGridLength.Auto,
            });
            count++;

            // Saved user preferences are applied only after all ten columns exist.
            this.itemShippedDataGrid.LoadUserPreferences();
        }
        #endregion

        #region Sales Person(s) ListView

        /// <summary>
        /// Loads the order's salespersons into the list view. Unlike the other loaders, it stores
        /// the result on SalesOrder.SalesOrderSalespersonList, so the list view and the order share
        /// one collection object.
        /// </summary>
        private void LoadSalesPersonsListViewData()
        {
            IsProcessing = true;

            // Cleared first so that, with no order, nothing from an earlier order stays visible.
            this.salespersonsListView.ItemsSource = null;

            if (this.SalesOrder != null)
            {
                List<SalesOrderSalesperson> salesOrderSalespersons = this._salesOrderSalesPersonManager.FindBySalesOrderId(this.SalesOrder.Id);
                
                // A null query result leaves any collection already on the order in place instead
                // of overwriting it.
                if (salesOrderSalespersons != null)
                    this.SalesOrder.SalesOrderSalespersonList = new ObservableCollection<SalesOrderSalesperson>(salesOrderSalespersons);

                // Guarantees that a loaded order always has a non-null, possibly empty,
                // collection. This lets the list view bind to it and lets later additions appear
                // in the view.
                if (this.SalesOrder.SalesOrderSalespersonList == null)
                    this.SalesOrder.SalesOrderSalespersonList = new ObservableCollection<SalesOrderSalesperson>();

                this.salespersonsListView.ItemsSource = this.SalesOrder.SalesOrderSalespersonList;                
            }

            // Column setup runs even when there is no order, so the list view always has a view
            // with its headers.
            this.SetupSalesPersonsListView();

            IsProcessing = false;
        }

        /// <summary>
        /// Creates a new GridView on every call and assigns it to the list view's View, replacing
        /// whatever view was there before. The user may drag its columns into a new order.
        /// </summary>
        private void SetupSalesPersonsListView()
        {
            GridView salespersonsListViewGridView = new GridView();
            salespersonsListViewGridView.AllowsColumnReorder = true;

            // The GridView was just created, so this clear runs on an empty column collection.
            salespersonsListViewGridView.Columns.Clear();

            int count = 0;

            System.Windows.Controls.GridViewColumn gridViewColumn;

            // Column helper arguments, as passed: the column mode, the header text, a centred
            // header alignment, the binding path into each salesperson row (here the related
            // Party's Name), a left content alignment, and null.
            gridViewColumn = Lorrania.Client.Setup.Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.IsNumberOnly,
                LorraniaGUILanguage.GetGUIText("Common", "Salesperson"), TextAlignment.Center, "Party.Name", TextAlignment.Left, null);
            salespersonsListViewGridView.Columns.Insert(count, gridViewColumn);
            count++;

            // Binds the property path exactly as spelled, CommisionPercentage, under the
            // CommissionPercentage header text.
            gridViewColumn = Lorrania.Client.Setup.Setup.AddListViewQuantityColumn(Lorrania.Controls.ColumnMode.IsNumberOnly,
                LorraniaGUILanguage.GetGUIText("Common", "CommissionPercentage"), TextAlignment.Center, "CommisionPercentage", TextAlignment.Left, null);
            salespersonsListViewGridView.Columns.Insert(count, gridViewColumn);
            count++;                        

            // Nothing is displayed until the finished GridView is set as the list view's View.
            this.salespersonsListView.View = salespersonsListViewGridView;
        }

        #endregion

        #region Sales Order Correspondences ListView Event Handler Methods

        /// <summary>
        /// Loads the order's correspondence records into their list view by the order's Id,
        /// wrapping the result in an ObservableCollection. A missing order or a null result leaves
        /// the list empty, and the column setup then runs in either case.
        /// </summary>
        private void LoadSalesOrderCorrespondencesListViewData()
        {
            IsProcessing = true;
            // Cleared first so that correspondence from a previously shown order cannot remain in
            // the list.
            this.salesOrderCorrespondencesListView.ItemsSource = null;

            if (SalesOrder != null)
            {
                List<SalesOrderCorrespondance> salesOrderCorrespondences = this._salesOrderCorrespondanceManager.FindBySalesOrderId(this.SalesOrder.Id);

                if (salesOrderCorrespondences != null)
                {
                    ObservableCollection<SalesOrderCorrespondance> salesOrderCorrespondencesObservableCollection =
                        new ObservableCollection<SalesOrderCorrespondance>(salesOrderCorrespondences);

                    this.salesOrderCorrespondencesListView.ItemsSource = salesOrderCorrespondencesObservableCollection;
                }
            }

            // Rebuilds this list view's columns after the source is set, following the same order
            // as the other loaders.
            this.SetupSalesOrderCorrespondencesListView();

            // IsProcessing is cleared only after both the data and the columns are in place.
            IsProcessing = false;
        }

        #endregion
    }
}
