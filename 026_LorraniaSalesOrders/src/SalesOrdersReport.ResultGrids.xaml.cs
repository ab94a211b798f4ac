/*
 * Builds the two result grids of the sales orders report, creating every column in code.
 * SetupLotDataGrid returns a fixed run of columns bound to lot-level row properties.
 * SetupNonLotDataGrid returns a key column, a type column and one currency column for each period
 * header the caller passes in. The key column depends on the class field _searchCriteria, so that
 * field must be set before the non-lot grid is built. Each builder names its grid and then calls
 * LoadUserPreferences, and the column-reorder handler calls SaveUserPreferences on whichever grid
 * raised it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lorrania.Client.Controls;
using Lorrania.Persistence.QueryParameters;
using Lorrania.Persistence;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Resources;
using Lorrania.Controls;

namespace Lorrania.SalesOrders
{
    /// <summary>
    /// Interaction logic for SalesOrdersReport.xaml
    /// </summary>
    public partial class SalesOrdersReport : LorraniaQueryWindowUserControl
    {
        #region Private methods

        /// <summary>
        /// Builds the lot-level grid as a set of read-only columns in a fixed order, each bound by
        /// property path to the row objects. Nothing here reads search criteria or caller input, so
        /// every call produces the same columns before user preferences are applied. No rows are
        /// assigned here; the caller attaches them.
        /// </summary>
        private LorraniaDataGrid SetupLotDataGrid()
        {
            // Each call creates a new grid instance, and nothing is cached between calls.
            LorraniaDataGrid dataGrid = new LorraniaDataGrid();

            dataGrid.Columns.Clear();
            // columnIndex starts at zero and goes up after every insert, so each Insert lands at
            // the current end. Columns therefore appear in the order of the regions below, and
            // moving a region block moves its column without any index edits.
            int columnIndex = 0;

            #region Customer

            LorraniaDataGridTextColumn customerColumn = new LorraniaDataGridTextColumn();

            // Header text comes from GetGUIText with the "Common" group and a per-column key such
            // as "Customer". The key, not the variable name, decides which text the header shows.
            customerColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Customer"));

            customerColumn.ColumnMode = ColumnMode.ReadOnly;

            // Binding paths are property names resolved against each row item at display time. WPF
            // does not raise an exception for a path that does not exist and just leaves the cell
            // empty, so renaming a row property means renaming its path here too.
            customerColumn.Binding = new Binding("Party_Name");
            // Auto width sizes the column to the wider of its header and its cells; every column
            // in both grids is set this way.
            customerColumn.Width = DataGridLength.Auto;

            dataGrid.Columns.Insert(columnIndex, customerColumn);
            columnIndex++;

            #endregion Customer

            #region PartNumber

            LorraniaDataGridTextColumn partNumberColumn = new LorraniaDataGridTextColumn();

            partNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));

            partNumberColumn.ColumnMode = ColumnMode.ReadOnly;

            partNumberColumn.Binding = new Binding("Item_PartNumber");
            partNumberColumn.Width = DataGridLength.Auto;

            dataGrid.Columns.Insert(columnIndex, partNumberColumn);
            columnIndex++;

            #endregion PartNumber
            
            #region SalesOrderNumber

            LorraniaDataGridTextColumn salesOrderNumColumn = new LorraniaDataGridTextColumn();

            salesOrderNumColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SalesOrderNumber"));

            salesOrderNumColumn.ColumnMode = ColumnMode.ReadOnly;

            salesOrderNumColumn.Binding = new Binding("Order_SalesOrderNumber");
            salesOrderNumColumn.Width = DataGridLength.Auto;

            dataGrid.Columns.Insert(columnIndex, salesOrderNumColumn);
            columnIndex++;

            #endregion SalesOrderNumber

            #region JobNumber

            // The column class changes from block to block (text, integer, date, decimal, standard
            // currency, check box) while the setup steps stay the same. This block uses the
            // integer class with the path Line_JobNumber.
            LorraniaDataGridIntegerColumn lineeRelpeatNumberColumn = new LorraniaDataGridIntegerColumn();

            lineeRelpeatNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "JobNumber"));

            lineeRelpeatNumberColumn.ColumnMode = ColumnMode.ReadOnly;

            lineeRelpeatNumberColumn.Binding = new Binding("Line_JobNumber");
            lineeRelpeatNumberColumn.Width = DataGridLength.Auto;

            dataGrid.Columns.Insert(columnIndex, lineeRelpeatNumberColumn);
            columnIndex++;

            #endregion JobNumber

            #region DueDate

            // Date column bound to Lot_DueDate. Later date columns follow the same pattern with
            // their own paths; for example, confirmed and closed dates come from Order_ paths
            // rather than Lot_ paths.
            LorraniaDataGridDateColumn dueDateColumn = new LorraniaDataGridDateColumn();

            dueDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DueDate"));

            dueDateColumn.ColumnMode = ColumnMode.ReadOnly;

            dueDateColumn.Binding = new Binding("Lot_DueDate");
            dueDateColumn.Width = DataGridLength.Auto;

            dataGrid.Columns.Insert(columnIndex, dueDateColumn);
            columnIndex++;

            #endregion DueDate

            #region QuantityDue

            // Quantity due and quantity shipped use decimal columns rather than integer ones,
            // bound to Lot_QuantityDue and Lot_QuantityShipped.
            LorraniaDataGridDecimalColumn quantityDueColumn = new LorraniaDataGridDecimalColumn();

            quantityDueColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityDue"));

            quantityDueColumn.ColumnMode = ColumnMode.ReadOnly;

            quantityDueColumn.Binding = new Binding("Lot_QuantityDue");
            quantityDueColumn.Width = DataGridLength.Auto;

            dataGrid.Columns.Insert(columnIndex, quantityDueColumn);
            columnIndex++;

            #endregion QuantityDue

            #region QuantityShipped

            LorraniaDataGridDecimalColumn quantityShippedColumn = new LorraniaDataGridDecimalColumn();

            quantityShippedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityShipped"));

            quantityShippedColumn.ColumnMode = ColumnMode.ReadOnly;

            quantityShippedColumn.Binding = new Binding("Lot_QuantityShipped");
            quantityShippedColumn.Width = DataGridLength.Auto;

            dataGrid.Columns.Insert(columnIndex, quantityShippedColumn);
            columnIndex++;

            #endregion QuantityShipped

            #region OpenBalance

            // Three adjacent currency columns start here: open balance, then extended and shipped
            // amounts. The header key OpenBalance and the path Lot_BalanceAmount do not share a
            // name, so search by path when changing either one.
            LorraniaDataGridStandardCurrencyColumn openBalanceColumn = new LorraniaDataGridStandardCurrencyColumn();

            openBalanceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "OpenBalance"));

            openBalanceColumn.ColumnMode = ColumnMode.ReadOnly;

            openBalanceColumn.Binding = new Binding("Lot_BalanceAmount");
            openBalanceColumn.Width = DataGridLength.Auto;

            dataGrid.Columns.Insert(columnIndex, openBalanceColumn);
            columnIndex++;

            #endregion OpenBalance

            #region ExtendedAmount

            LorraniaDataGridStandardCurrencyColumn extendedAmountColumn = new LorraniaDataGridStandardCurrencyColumn();

            extendedAmountColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ExtendedAmount"));

            extendedAmountColumn.ColumnMode = ColumnMode.ReadOnly;

            extendedAmountColumn.Binding = new Binding("Lot_ExtendedAmount");
            extendedAmountColumn.Width = DataGridLength.Auto;

            dataGrid.Columns.Insert(columnIndex, extendedAmountColumn);
            columnIndex++;

            #endregion ExtendedAmount

            #region ShippedAmount

            LorraniaDataGridStandardCurrencyColumn shippedAmountColumn = new LorraniaDataGridStandardCurrencyColumn();

            shippedAmountColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ShippedAmount"));

            shippedAmountColumn.ColumnMode = ColumnMode.ReadOnly;

            shippedAmountColumn.Binding = new Binding("Lot_ShippedAmount");
            shippedAmountColumn.Width = DataGridLength.Auto;

            dataGrid.Columns.Insert(columnIndex, shippedAmountColumn);
            columnIndex++;

            #endregion ShippedAmount

            #region DeliveryStatus

            LorraniaDataGridTextColumn deliveryStatusDescColumn = new LorraniaDataGridTextColumn();

            deliveryStatusDescColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DeliveryStatus"));

            deliveryStatusDescColumn.ColumnMode = ColumnMode.ReadOnly;

            deliveryStatusDescColumn.Binding = new Binding("Delivery_Status");
            deliveryStatusDescColumn.Width = DataGridLength.Auto;

            dataGrid.Columns.Insert(columnIndex, deliveryStatusDescColumn);
            columnIndex++;

            #endregion DeliveryStatus

            #region ItemType

            LorraniaDataGridTextColumn itemTypeColumn = new LorraniaDataGridTextColumn();

            // Uses the header key "Type" with the path ItemType_Description. The non-lot grid
            // reuses the same "Type" key but binds it to a property named Type.
            itemTypeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Type"));

            itemTypeColumn.ColumnMode = ColumnMode.ReadOnly;

            itemTypeColumn.Binding = new Binding("ItemType_Description");
            itemTypeColumn.Width = DataGridLength.Auto;

            dataGrid.Columns.Insert(columnIndex, itemTypeColumn);
            columnIndex++;

            #endregion ItemType

            #region PurchaseOrderNumber

            LorraniaDataGridTextColumn purchaseOrderNumberColumn = new LorraniaDataGridTextColumn();

            purchaseOrderNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderNumber"));

            purchaseOrderNumberColumn.ColumnMode = ColumnMode.ReadOnly;

            purchaseOrderNumberColumn.Binding = new Binding("Order_PurchaseOrderNumber");
            purchaseOrderNumberColumn.Width = DataGridLength.Auto;

            dataGrid.Columns.Insert(columnIndex, purchaseOrderNumberColumn);
            columnIndex++;

            #endregion PurchaseOrderNumber

            #region PromiseDate

            LorraniaDataGridDateColumn promiseDateColumn = new LorraniaDataGridDateColumn();

            promiseDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PromiseDate"));

            promiseDateColumn.ColumnMode = ColumnMode.ReadOnly;

            promiseDateColumn.Binding = new Binding("Lot_PromiseDate");
            promiseDateColumn.Width = DataGridLength.Auto;

            dataGrid.Columns.Insert(columnIndex, promiseDateColumn);
            columnIndex++;

            #endregion PromiseDate

            #region WorkOrderNumber

            LorraniaDataGridTextColumn workOrderNumberColumn = new LorraniaDataGridTextColumn();

            workOrderNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumber"));

            workOrderNumberColumn.ColumnMode = ColumnMode.ReadOnly;

            workOrderNumberColumn.Binding = new Binding("Lot_WorkOrderNumber");
            workOrderNumberColumn.Width = DataGridLength.Auto;

            dataGrid.Columns.Insert(columnIndex, workOrderNumberColumn);
            columnIndex++;

            #endregion WorkOrderNumber

            #region ReleaseDate

            LorraniaDataGridDateColumn releaseDateColumn = new LorraniaDataGridDateColumn();

            releaseDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ReleaseDate"));

            releaseDateColumn.ColumnMode = ColumnMode.ReadOnly;

            releaseDateColumn.Binding = new Binding("Lot_ReleaseDate");
            releaseDateColumn.Width = DataGridLength.Auto;

            dataGrid.Columns.Insert(columnIndex, releaseDateColumn);
            columnIndex++;

            #endregion ReleaseDate

            #region InvoiceDate

            LorraniaDataGridDateColumn invoiceDateColumn = new LorraniaDataGridDateColumn();

            invoiceDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "InvoiceDate"));

            invoiceDateColumn.ColumnMode = ColumnMode.ReadOnly;

            invoiceDateColumn.Width = DataGridLength.Auto;

            dataGrid.Columns.Insert(columnIndex, invoiceDateColumn);
            columnIndex++;

            #endregion InvoiceDate

            #region ExpectedReleaseDate

            LorraniaDataGridDateColumn expectedReleaseDateColumn = new LorraniaDataGridDateColumn();

            expectedReleaseDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ExpectedReleaseDate"));

            expectedReleaseDateColumn.ColumnMode = ColumnMode.ReadOnly;

            expectedReleaseDateColumn.Binding = new Binding("Lot_ExpectedReleaseDate");
            expectedReleaseDateColumn.Width = DataGridLength.Auto;

            dataGrid.Columns.Insert(columnIndex, expectedReleaseDateColumn);
            columnIndex++;

            #endregion ExpectedReleaseDate

            #region DateStamp

            LorraniaDataGridDateColumn dateStampColumn = new LorraniaDataGridDateColumn();

            dateStampColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DateStamp"));

            dateStampColumn.ColumnMode = ColumnMode.ReadOnly;

            dateStampColumn.Binding = new Binding("Lot_DateStamp");
            dateStampColumn.Width = DataGridLength.Auto;

            dataGrid.Columns.Insert(columnIndex, dateStampColumn);
            columnIndex++;

            #endregion DateStamp

            #region ConfirmedDate

            LorraniaDataGridDateColumn confirmedDateColumn = new LorraniaDataGridDateColumn();

            confirmedDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ConfirmedDate"));

            confirmedDateColumn.ColumnMode = ColumnMode.ReadOnly;

            confirmedDateColumn.Binding = new Binding("Order_ConfirmedDate");
            confirmedDateColumn.Width = DataGridLength.Auto;

            dataGrid.Columns.Insert(columnIndex, confirmedDateColumn);
            columnIndex++;

            #endregion ConfirmedDate

            #region ClosedDate

            LorraniaDataGridDateColumn closedDateColumn = new LorraniaDataGridDateColumn();

            closedDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ClosedDate"));

            closedDateColumn.ColumnMode = ColumnMode.ReadOnly;

            closedDateColumn.Binding = new Binding("Order_ClosedDate");
            closedDateColumn.Width = DataGridLength.Auto;

            dataGrid.Columns.Insert(columnIndex, closedDateColumn);
            columnIndex++;

            #endregion ClosedDate

            #region QuantityToFabricate

            // Quantity to fabricate and quantity to pull are further decimal columns with Lot_
            // paths. They sit after the date block and before the check box column.
            LorraniaDataGridDecimalColumn quantityToFabricateColumn = new LorraniaDataGridDecimalColumn();

            quantityToFabricateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityToFabricate"));

            quantityToFabricateColumn.ColumnMode = ColumnMode.ReadOnly;

            quantityToFabricateColumn.Binding = new Binding("Lot_QuantityToFabricate");
            quantityToFabricateColumn.Width = DataGridLength.Auto;

            dataGrid.Columns.Insert(columnIndex, quantityToFabricateColumn);
            columnIndex++;

            #endregion QuantityToFabricate

            #region QuantityToPull

            LorraniaDataGridDecimalColumn quantityToPullColumn = new LorraniaDataGridDecimalColumn();

            quantityToPullColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityToPull"));

            quantityToPullColumn.ColumnMode = ColumnMode.ReadOnly;

            quantityToPullColumn.Binding = new Binding("Lot_QuantityToPull");
            quantityToPullColumn.Width = DataGridLength.Auto;

            dataGrid.Columns.Insert(columnIndex, quantityToPullColumn);
            columnIndex++;

            #endregion QuantityToPull

            #region ReadyToShip

            // Check box column bound to Line_ReadyToShipFlag; it is the only check box column in
            // the lot grid and is read-only like the rest.
            LorraniaDataGridCheckBoxColumn readyToShipColumn = new LorraniaDataGridCheckBoxColumn();

            readyToShipColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ReadyToShip"));

            readyToShipColumn.ColumnMode = ColumnMode.ReadOnly;

            readyToShipColumn.Binding = new Binding("Line_ReadyToShipFlag");
            readyToShipColumn.Width = DataGridLength.Auto;

            dataGrid.Columns.Insert(columnIndex, readyToShipColumn);
            columnIndex++;

            #endregion ReadyToShip

            #region DataGrid

            // The name is assigned after all columns are inserted and before preferences are
            // loaded. The lot and non-lot grids use different names, so the two grids never share
            // a Name.
            dataGrid.Name = "SalesOrdersLotReport";

            // Preferences are loaded only once the full column set and the name exist; calling
            // this earlier would apply them to a partial grid. SaveUserPreferences in the handler
            // below is the matching call.
            dataGrid.LoadUserPreferences();

            #endregion DataGrid

            return dataGrid;
        }
        
        /// <summary>
        /// Builds the summary grid: a key column, a Type column, then one currency column per entry
        /// in columnNames, with those strings as headers in list order. Rows must expose
        /// CustomerName or PartNumber (chosen by the search criteria), Type, and Period01 upward.
        /// For example, three names give five columns: key, Type, and columns bound to Period01,
        /// Period02 and Period03. An empty list gives only the two leading columns.
        /// </summary>
        private LorraniaDataGrid SetupNonLotDataGrid(List<string> columnNames)
        {
            LorraniaDataGrid dataGrid = new LorraniaDataGrid();

            dataGrid.Columns.Clear();
            int columnIndex = 0;

            #region Type

            LorraniaDataGridTextColumn typeColumn = new LorraniaDataGridTextColumn();
            typeColumn.ColumnMode = ColumnMode.ReadOnly;

            // _searchCriteria is class state read once at build time. When SummaryByCustomer is
            // true, the column gets a Customer header over CustomerName; when false, it gets a
            // PartNumber header over PartNumber. Changing the flag after this call does not alter
            // a grid that is already built.
            if (_searchCriteria.SummaryByCustomer)
            {
                typeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Customer"));
                typeColumn.Binding = new Binding("CustomerName");
            }
            else
            {
                typeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
                typeColumn.Binding = new Binding("PartNumber");
            }

            typeColumn.Width = DataGridLength.Auto;

            dataGrid.Columns.Insert(columnIndex, typeColumn);
            columnIndex++;

            // Second fixed column, present in both summary modes, so period columns always start
            // at position 2.
            LorraniaDataGridTextColumn typeDescriptionColumn = new LorraniaDataGridTextColumn();

            typeDescriptionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Type"));

            typeDescriptionColumn.ColumnMode = ColumnMode.ReadOnly;

            typeDescriptionColumn.Binding = new Binding("Type");
            typeDescriptionColumn.Width = DataGridLength.Auto;

            dataGrid.Columns.Insert(columnIndex, typeDescriptionColumn);
            columnIndex++;

            #endregion TYPE

            // Adds one currency column per header string; the loop index i both chooses the
            // binding path and moves the insert position forward.
            for (int i = 0; i < columnNames.Count; i++)
            {
                LorraniaDataGridStandardCurrencyColumn periodColumn = new LorraniaDataGridStandardCurrencyColumn();
                // The header is the raw string from columnNames, not a
                // LorraniaDataGridColumnHeader as on the fixed columns, so period headers do not
                // go through GetGUIText.
                periodColumn.Header = columnNames[i];
                periodColumn.ColumnMode = ColumnMode.ReadOnly;

                // Index i maps to "Period" plus i+1 written with two digits: i=0 gives Period01,
                // i=9 gives Period10, and i=25 gives Period26. The cases cover i from 0 through
                // 25.
                switch (i)
                {
                    case 0:
                        periodColumn.Binding = new Binding("Period01");
                        break;
                    case 1:
                        periodColumn.Binding = new Binding("Period02");
                        break;
                    case 2:
                        periodColumn.Binding = new Binding("Period03");
                        break;
                    case 3:
                        periodColumn.Binding = new Binding("Period04");
                        break;
                    case 4:
                        periodColumn.Binding = new Binding("Period05");
                        break;
                    case 5:
                        periodColumn.Binding = new Binding("Period06");
                        break;
                    case 6:
                        periodColumn.Binding = new Binding("Period07");
                        break;
                    case 7:
                        periodColumn.Binding = new Binding("Period08");
                        break;
                    case 8:
                        periodColumn.Binding = new Binding("Period09");
                        break;
                    case 9:
                        periodColumn.Binding = new Binding("Period10");
                        break;
                    case 10:
                        periodColumn.Binding = new Binding("Period11");
                        break;
                    case 11:
                        periodColumn.Binding = new Binding("Period12");
                        break;
                    case 12:
                        periodColumn.Binding = new Binding("Period13");
                        break;
                    case 13:
                        periodColumn.Binding = new Binding("Period14");
                        break;
                    case 14:
                        periodColumn.Binding = new Binding("Period15");
                        break;
                    case 15:
                        periodColumn.Binding = new Binding("Period16");
                        break;
                    case 16:
                        periodColumn.Binding = new Binding("Period17");
                        break;
                    case 17:
                        periodColumn.Binding = new Binding("Period18");
                        break;
                    case 18:
                        periodColumn.Binding = new Binding("Period19");
                        break;
                    case 19:
                        periodColumn.Binding = new Binding("Period20");
                        break;
                    case 20:
                        periodColumn.Binding = new Binding("Period21");
                        break;
                    case 21:
                        periodColumn.Binding = new Binding("Period22");
                        break;
                    case 22:
                        periodColumn.Binding = new Binding("Period23");
                        break;
                    case 23:
                        periodColumn.Binding = new Binding("Period24");
                        break;
                    case 24:
                        periodColumn.Binding = new Binding("Period25");
                        break;
                    case 25:
                        periodColumn.Binding = new Binding("Period26");
                        break;
                }

                periodColumn.Width = DataGridLength.Auto;

                // Period column i lands at position i+2, after the key and Type columns; with
                // three names the positions are 2, 3 and 4.
                dataGrid.Columns.Insert(columnIndex, periodColumn);
                columnIndex++;
            }

            #region DataGrid

            // Gets a name distinct from the lot grid's and is set before preferences load, in the
            // same order as in SetupLotDataGrid.
            dataGrid.Name = "SalesOrdersNonLotReport";

            // Preferences load after the period columns exist, so the number of columns they apply
            // to is columnNames.Count plus two for this call.
            dataGrid.LoadUserPreferences();

            #endregion DataGrid

            return dataGrid;
        }

        #endregion Private methods

        #region Event handlers

        /// <summary>
        /// Runs when a column's display position changes, such as when the user drags a header. The
        /// grid that raised the event saves its preferences immediately, which pairs with
        /// LoadUserPreferences in both builders. The sender is cast with as and is expected to be a
        /// LorraniaDataGrid.
        /// </summary>
        private void DataGrid_ColumnDisplayIndexChanged(object sender, DataGridColumnEventArgs e)
        {
            LorraniaDataGrid grid = sender as LorraniaDataGrid;
            grid.SaveUserPreferences();
        }

        #endregion Event handlers
    }
}
