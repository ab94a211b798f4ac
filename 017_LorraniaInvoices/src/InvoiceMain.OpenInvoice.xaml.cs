/*
 * Opens an existing invoice in a maintenance window and decides what the user may do with it. The
 * invoice is reloaded with its lines, payments and salespersons, and its totals are recalculated
 * using the current division's rounding settings. The lines grid, the salesperson list and the
 * payment list are then built and bound, and each toolbar button is enabled or shown. GetData
 * supplies the invoice, and LoadControlsDataForOpenExist sets _mode to Open and binds the
 * collections. SetupControlsForOpenExist recalculates and selects the first line.
 * SetMainButtonsStatus reads _mode, the invoice's status code and _invoicePermissions, so its
 * result is only right once Invoice and _mode are set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using Lorrania.Client.Controls;
using Lorrania.Client.Setup;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.BusinessObjects;
using Lorrania.ImportExport;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Maintenance;

namespace Lorrania.Invoices
{
    /// <summary>
    /// Interaction logic for InvoiceMain.xaml
    /// </summary>
    public partial class InvoiceMain : LorraniaMaintenanceWindowUserControl
    {
        #region Properties
        #endregion
        #region Methods
        #region Base Implementation
        /// <summary>
        /// Sets IsEnabled and Visibility for the toolbar from three inputs: _mode, the invoice's
        /// status code and the nullable permission flags. In Open mode, the editing buttons are off
        /// and the status action buttons follow the status code. In any other mode, those status
        /// buttons are shown but disabled whatever the status is.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            #region Buttons
            if (Invoice != null)
            {
                // Only null disables tracking, so an empty tracking string still enables the
                // button.
                trackingButton.IsEnabled = (Invoice.CourierTrakingNumber != null);
            }
            else
            {
                trackingButton.IsEnabled = false;
            }
            if (_mode == FileMode.Open)
            {
                searchCustomerButton.IsEnabled = false;
                editCustomerButton.IsEnabled = false;
                // A nullable privilege counts as granted only when it has a value and that value
                // is true, so null means denied. The same HasValue-and-Value test is used for
                // every permission check below.
                editButton.IsEnabled = (_invoicePermissions.InvoiceMaintenance.ModifyPrivilege.HasValue && _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.Value);
                saveButton.IsEnabled = false;
                resetButton.IsEnabled = false;
                addSalespersonButton.IsEnabled = false;
                editSalespersonButton.IsEnabled = false;
                deleteSalespersonButton.IsEnabled = false;
                refreshInvoicePaymentsButton.IsEnabled = false;
                if (Invoice != null)
                {
                    InvoiceStatus invoiceStatus = Invoice.InvoiceStatus;
                    if (invoiceStatus != null)
                    {
                        // Visibility and enablement are worked out separately, so a button can be
                        // visible but disabled when the privilege is missing. Confirm is shown for
                        // every status code except "003".
                        if (invoiceStatus.Code != "003")
                        {
                            confirmButton.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            confirmButton.Visibility = Visibility.Collapsed;
                        }
                        // Needs the confirm privilege and a status other than "003" or "004". For
                        // example, status "002" with access granted enables it, while "004" leaves
                        // it visible but disabled.
                        confirmButton.IsEnabled = (_invoicePermissions.InvoiceConfirm.AccessPrivilege.HasValue && _invoicePermissions.InvoiceConfirm.AccessPrivilege.Value && (invoiceStatus.Code != "003" && invoiceStatus.Code != "004"));
                        // Post is collapsed only at "004". It can be clicked only at "003", so for
                        // any other code it is visible but disabled.
                        if (invoiceStatus.Code != "004")
                        {
                            postButton.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            postButton.Visibility = Visibility.Collapsed;
                        }
                        postButton.IsEnabled = (_invoicePermissions.InvoicePost.AccessPrivilege.HasValue && _invoicePermissions.InvoicePost.AccessPrivilege.Value && invoiceStatus.Code == "003");
                        // Unconfirm and unpost each appear only at their own status, "003" and
                        // "004". At "003" the user sees post and unconfirm, and at "004" sees a
                        // disabled confirm plus unpost.
                        if (invoiceStatus.Code == "003")
                        {
                            unconfirmButton.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            unconfirmButton.Visibility = Visibility.Collapsed;
                        }
                        unconfirmButton.IsEnabled = (_invoicePermissions.InvoiceUnconfirm.AccessPrivilege.HasValue && _invoicePermissions.InvoiceUnconfirm.AccessPrivilege.Value && Invoice.InvoiceStatus.Code == "003");
                        if (invoiceStatus.Code == "004")
                        {
                            unpostButton.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            unpostButton.Visibility = Visibility.Collapsed;
                        }
                        unpostButton.IsEnabled = (_invoicePermissions.InvoiceUnpost.AccessPrivilege.HasValue && _invoicePermissions.InvoiceUnpost.AccessPrivilege.Value && Invoice.InvoiceStatus.Code == "004");
                    }
                    else
                    {
                        // With no status loaded, the layout falls back to the non-Open one:
                        // confirm and post are visible but disabled, and unconfirm and unpost are
                        // collapsed.
                        confirmButton.Visibility = Visibility.Visible;
                        confirmButton.IsEnabled = false;
                        postButton.Visibility = Visibility.Visible;
                        postButton.IsEnabled = false;
                        unconfirmButton.Visibility = Visibility.Collapsed;
                        unconfirmButton.IsEnabled = false;
                        unpostButton.Visibility = Visibility.Collapsed;
                        unpostButton.IsEnabled = false;
                    }
                    // The document button needs an invoice, so it is on here and off in the branch
                    // below.
                    documentButton.IsEnabled = true;
                }
                else
                {
                    confirmButton.Visibility = Visibility.Visible;
                    confirmButton.IsEnabled = false;
                    postButton.Visibility = Visibility.Visible;
                    postButton.IsEnabled = false;
                    unconfirmButton.Visibility = Visibility.Collapsed;
                    unconfirmButton.IsEnabled = false;
                    unpostButton.Visibility = Visibility.Collapsed;
                    unpostButton.IsEnabled = false;
                    documentButton.IsEnabled = false;
                }
            }
            else
            {
                // Customer search and edit are enabled only when at least one line has a
                // SalesOrderLineLotFK value. If no line has one, including when there are no
                // lines, both stay disabled. The next line runs the same query again.
                searchCustomerButton.IsEnabled = (Invoice.InvoiceLineList.Where(invoiceLine1 => invoiceLine1.SalesOrderLineLotFK.HasValue).Count() > 0);
                editCustomerButton.IsEnabled = (Invoice.InvoiceLineList.Where(invoiceLine1 => invoiceLine1.SalesOrderLineLotFK.HasValue).Count() > 0);
                editButton.IsEnabled = false;
                // Save follows the base IsEdit flag, so it is available only while the base
                // reports an edit in progress.
                if (base.IsEdit)
                {
                    saveButton.IsEnabled = true;
                }
                else
                {
                    saveButton.IsEnabled = false;
                }
                resetButton.IsEnabled = true;
                bool isInvoiceVoid = false;
                // Status "004" turns off the three salesperson buttons. A null invoice or null
                // status leaves isInvoiceVoid false, so they stay enabled.
                if (Invoice != null && Invoice.InvoiceStatus != null && Invoice.InvoiceStatus.Code.Equals("004"))
                {
                    isInvoiceVoid = true;
                }
                addSalespersonButton.IsEnabled = !isInvoiceVoid;
                editSalespersonButton.IsEnabled = !isInvoiceVoid;
                deleteSalespersonButton.IsEnabled = !isInvoiceVoid;
                refreshInvoicePaymentsButton.IsEnabled = true;
                // Outside Open mode, confirm and post are always visible but disabled, and
                // unconfirm and unpost are collapsed. This does not depend on status or
                // permissions.
                confirmButton.Visibility = Visibility.Visible;
                confirmButton.IsEnabled = false;
                postButton.Visibility = Visibility.Visible;
                postButton.IsEnabled = false;
                unconfirmButton.Visibility = Visibility.Collapsed;
                unconfirmButton.IsEnabled = false;
                unpostButton.Visibility = Visibility.Collapsed;
                unpostButton.IsEnabled = false;
                documentButton.IsEnabled = true;
            }
            // Print needs only a loaded invoice, in both modes.
            printButton.IsEnabled = (Invoice == null ? false : true);
            #endregion
        }
        /// <summary>
        /// Loads a fresh copy of the invoice by the Id of the entity passed in and attaches its
        /// child collections from three managers. It returns null if existData is not an Invoice or
        /// _invoiceManager is null. When FindById returns null, invoice1 is still assigned, so the
        /// result is null then too.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase búsiness = null;
            Invoice invoice = existData as Invoice;
            if (invoice != null && this._invoiceManager != null)
            {
                Invoice invoice1 = this._invoiceManager.FindById(invoice.Id);
                if (invoice1 != null)
                {
                    List<InvoiceLine> invoiceLines = this._invoiceLineManager.FindByInvoiceId(invoice1.Id);
                    List<InvoicePayment> invoicePayments = this._invoicePaymentManager.FindByInvoiceId(invoice1.Id);
                    List<InvoiceSalesperson> invoiceSalespersons = this._invoiceSalespersonManager.FindByInvoiceId(invoice1.Id);
                    // If a manager returned a list, it replaces the invoice's collection. The null
                    // check after it then guarantees a non-null collection, which may be empty, so
                    // the grids and the LINQ in SetMainButtonsStatus can enumerate it. The same
                    // pattern is used for payments and salespersons.
                    if (invoiceLines != null)
                    {
                        invoice1.InvoiceLineList = new ObservableCollection<InvoiceLine>(invoiceLines);
                    }
                    if (invoice1.InvoiceLineList == null)
                    {
                        invoice1.InvoiceLineList = new ObservableCollection<InvoiceLine>();
                    }
                    if (invoicePayments != null)
                    {
                        invoice1.InvoicePaymentList = new ObservableCollection<InvoicePayment>(invoicePayments);
                    }
                    if (invoice1.InvoicePaymentList == null)
                    {
                        invoice1.InvoicePaymentList = new ObservableCollection<InvoicePayment>();
                    }
                    if (invoiceSalespersons != null)
                    {
                        invoice1.InvoiceSalespersonList = new ObservableCollection<InvoiceSalesperson>(invoiceSalespersons);
                    }
                    if (invoice1.InvoiceSalespersonList == null)
                    {
                        invoice1.InvoiceSalespersonList = new ObservableCollection<InvoiceSalesperson>();
                    }
                }
                búsiness = invoice1;
            }
            return búsiness;
        }
        /// <summary>
        /// Before the controls are filled, the loaded invoice is corrected by recomputing its
        /// amounts.
        /// </summary>
        protected override void CorrectOpenData()
        {
            RecalculcateInvoice();
        }
        /// <summary>
        /// Calls Invoice.Calculate with the current division's sales tax rounding type and extended
        /// amount digit count. If the division has no DivisionParameter, it passes a null rounding
        /// type and 2 digits. If ExtendedAmountDecimalDigits is null, only the digits fall back to
        /// 2; a stored value of 4, for example, is passed as 4.
        /// </summary>
        private void RecalculcateInvoice()
        {
            IsProcessing = true;

            SalesTaxRoundingType salesTaxRoundingType = null;
            int extenAmountDecs = 2;
            DivisionParameter divisionParameter = this.UserContext.CurrentDivision.DivisionParameter;
            if (divisionParameter != null)
            {
                salesTaxRoundingType = divisionParameter.SalesTaxRoundingType;
                if (divisionParameter.ExtendedAmountDecimalDigits.HasValue == true)
                {
                    extenAmountDecs = divisionParameter.ExtendedAmountDecimalDigits.Value;
                }
            }
            
            // Invoice must be non-null here; nothing in this method checks it.
            Invoice.Calculate(salesTaxRoundingType, extenAmountDecs);

            IsProcessing = false;
        }
        protected override void LoadControlsDataForOpenExist()
        {
            // _mode must become Open before the loads below, because SetupLinesDataGrid reads it
            // to choose the grid's buttons. SetMainButtonsStatus reads it too.
            _mode = FileMode.Open;
            // A null Exported flag becomes false, so later code always finds a definite boolean.
            if (Invoice.Exported == null)
            {
                Invoice.Exported = false;
            }

            // Starts a new, empty activity log list for the invoice being opened.
            _activityLogs = new List<ActivityLog>();
            LoadLinesDataGridData();
            LoadSalespersonsListViewData();
            LoadPaymentsListViewData();

        }
        /// <summary>
        /// Rebinds the lines grid to the invoice's line collection and rebuilds its columns.
        /// Clearing ItemsSource first drops any earlier binding. With no invoice, the grid stays
        /// empty but the columns are still built.
        /// </summary>
        private void LoadLinesDataGridData()
        {
            IsProcessing = true;
            linesDataGrid.ItemsSource = null;
            if (Invoice != null)
            {
                linesDataGrid.ItemsSource = Invoice.InvoiceLineList;
            }
            SetupLinesDataGrid();
            IsProcessing = false;
        }

        /// <summary>
        /// Removes every column and inserts them again. The running column index is the insert
        /// position, so the on-screen order is the order of this code. Price, tax and extended
        /// amount are added only when the show-prices privilege is set. Without it, Ordered comes
        /// right after Shipped.
        /// </summary>
        private void SetupLinesDataGrid()
        {
            int column = 0;
            linesDataGrid.Columns.Clear();

            // Line Number
            LorraniaDataGridTextColumn lineNumberColumn = new LorraniaDataGridTextColumn();
            lineNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LineNumberShort"));
            lineNumberColumn.ColumnMode = ColumnMode.Normal;
            // Bindings are property paths on each InvoiceLine. Nested paths such as
            // Item.PartNumberExtend show nothing when Item is null, because WPF binding yields no
            // value through a null link.
            lineNumberColumn.Binding = new Binding("LineReferenceNumber");
            lineNumberColumn.Width = DataGridLength.Auto;
            linesDataGrid.Columns.Insert(column, lineNumberColumn);
            column = column + 1;

            // Sales Order Line Number
            LorraniaDataGridTextColumn salesOrderLineNumberColumn = new LorraniaDataGridTextColumn();
            salesOrderLineNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SalesOrderLineNumberShort"));
            salesOrderLineNumberColumn.ColumnMode = ColumnMode.Normal;
            salesOrderLineNumberColumn.Binding = new Binding("SalesOrderLineReferenceNumber");
            salesOrderLineNumberColumn.Width = DataGridLength.Auto;
            linesDataGrid.Columns.Insert(column, salesOrderLineNumberColumn);
            column = column + 1;

            // Job Number
            LorraniaDataGridTextColumn jobNumberColumn = new LorraniaDataGridTextColumn();
            jobNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "JobNumberShort"));
            jobNumberColumn.ColumnMode = ColumnMode.Normal;
            jobNumberColumn.Binding = new Binding("JobNumber");
            jobNumberColumn.Width = DataGridLength.Auto;
            linesDataGrid.Columns.Insert(column, jobNumberColumn);
            column = column + 1;

            // Part #
            LorraniaDataGridTextColumn partNumberColumn = new LorraniaDataGridTextColumn();
            partNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            partNumberColumn.ColumnMode = ColumnMode.Normal;
            partNumberColumn.Binding = new Binding("Item.PartNumberExtend");
            partNumberColumn.Width = DataGridLength.Auto;
            linesDataGrid.Columns.Insert(column, partNumberColumn);
            column = column + 1;

            // Revision
            LorraniaDataGridTextColumn revisionColumn = new LorraniaDataGridTextColumn();
            revisionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Revision"));
            revisionColumn.ColumnMode = ColumnMode.Normal;
            revisionColumn.Binding = new Binding("Revision");
            revisionColumn.Width = DataGridLength.Auto;
            linesDataGrid.Columns.Insert(column, revisionColumn);
            column = column + 1;

            // Description
            LorraniaDataGridTextColumn descriptionColumn = new LorraniaDataGridTextColumn();
            descriptionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            descriptionColumn.ColumnMode = ColumnMode.Normal;
            descriptionColumn.Binding = new Binding("Item.Description");
            descriptionColumn.Width = DataGridLength.Auto;
            linesDataGrid.Columns.Insert(column, descriptionColumn);
            column = column + 1;


            // Quantity
            LorraniaDataGridDecimalColumn quantityColumn = new LorraniaDataGridDecimalColumn();
            quantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Shipped"));
            quantityColumn.ColumnMode = ColumnMode.Normal;
            quantityColumn.Binding = new Binding("Quantity");
            quantityColumn.Width = DataGridLength.Auto;
            linesDataGrid.Columns.Insert(column, quantityColumn);
            column = column + 1;

            // This block decides whether price data appears in the grid at all. Leaving it out
            // also shifts the positions of the Ordered and Notes columns.
            if (_invoicePermissions.InvoiceShowPrices.AccessPrivilege.Value)
            {

                // Price
                LorraniaDataGridCurrencyColumn priceColumn = new LorraniaDataGridCurrencyColumn();
                priceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Price"));
                priceColumn.ColumnMode = ColumnMode.Normal;
                priceColumn.Binding = new Binding("Price");
                priceColumn.Width = DataGridLength.Auto;
                linesDataGrid.Columns.Insert(column, priceColumn);
                column = column + 1;

                // Tax
                LorraniaDataGridPercentColumn taxColumn = new LorraniaDataGridPercentColumn();
                taxColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Tax"));
                taxColumn.ColumnMode = ColumnMode.Normal;
                taxColumn.Binding = new Binding("SalesTax1Rate");
                taxColumn.Width = DataGridLength.Auto;
                linesDataGrid.Columns.Insert(column, taxColumn);
                column = column + 1;

                // Extend Amount
                LorraniaDataGridStandardCurrencyColumn extendedAmountColumn = new LorraniaDataGridStandardCurrencyColumn();
                extendedAmountColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ExtendedAmount"));
                extendedAmountColumn.ColumnMode = ColumnMode.Normal;
                extendedAmountColumn.Binding = new Binding("ExtendedAmount");
                extendedAmountColumn.Width = DataGridLength.Auto;
                linesDataGrid.Columns.Insert(column, extendedAmountColumn);
                column = column + 1;
            }

            // Order Quantity
            LorraniaDataGridDecimalColumn quantityOrderedColumn = new LorraniaDataGridDecimalColumn();
            quantityOrderedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Ordered"));
            quantityOrderedColumn.ColumnMode = ColumnMode.Normal;
            quantityOrderedColumn.Binding = new Binding("QuantityOrdered");
            quantityOrderedColumn.Width = DataGridLength.Auto;
            linesDataGrid.Columns.Insert(column, quantityOrderedColumn);
            column = column + 1;

            // Notes
            LorraniaDataGridTextColumn notesColumn = new LorraniaDataGridTextColumn();
            notesColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Notes"));
            notesColumn.ColumnMode = ColumnMode.Normal;
            notesColumn.Binding = new Binding("Notes");
            notesColumn.Width = DataGridLength.Auto;
            linesDataGrid.Columns.Insert(column, notesColumn);
            column = column + 1;
            // The grid's row buttons depend on mode and status. Only in Edit mode with status
            // "002" do the first and third flags come from the maintenance access and delete
            // privileges. Every other case passes false, true, false.
            if (_mode == FileMode.Edit)
            {
                if (Invoice.InvoiceStatus.Code == "002")
                {
                    linesDataGrid.ShowButtons(_invoicePermissions.InvoiceMaintenance.AccessPrivilege.HasValue && _invoicePermissions.InvoiceMaintenance.AccessPrivilege.Value, true, _invoicePermissions.InvoiceMaintenance.DeletePrivilege.HasValue && _invoicePermissions.InvoiceMaintenance.DeletePrivilege.Value);
                }
                else
                {
                    linesDataGrid.ShowButtons(false, true, false);
                }
            }
            else
            {
                linesDataGrid.ShowButtons(false, true, false);
            }
            
            // Runs last, after every column is inserted, so it works on the complete column set.
            linesDataGrid.LoadUserPreferences();
        }
        /// <summary>
        /// Binds the salesperson list to the invoice's salesperson collection and rebuilds its
        /// view. A null invoice leaves the list empty.
        /// </summary>
        private void LoadSalespersonsListViewData()
        {
            IsProcessing = true;
            salespersonsListView.ItemsSource = null;
            if (Invoice != null)
            {
                salespersonsListView.ItemsSource = Invoice.InvoiceSalespersonList;
            }

            SetupSalespersonsListView();
            IsProcessing = false;
        }
        /// <summary>
        /// Builds a new GridView on every call and assigns it to the list, replacing any earlier
        /// view. Columns can be reordered by the user.
        /// </summary>
        private void SetupSalespersonsListView()
        {
            GridView layOutView = new GridView();
            layOutView.AllowsColumnReorder = true;
            layOutView.Columns.Clear();

            int column = 0;

            // Salesperson.Party.Name
            GridViewColumn column0 = Setup.AddListViewTextColumn(ColumnMode.Normal, LorraniaGUILanguage.GetGUIText("Common", "Salesperson"), TextAlignment.Center, "Party.Name", TextAlignment.Left, null);
            layOutView.Columns.Insert(column, column0);
            column = column + 1;

            // CommissionPercentage
            GridViewColumn column1 = Setup.AddListViewPercentColumn(ColumnMode.Normal, LorraniaGUILanguage.GetGUIText("Common", "CommissionPercentage"), TextAlignment.Center, "CommissionPercentage", TextAlignment.Left, null);
            layOutView.Columns.Insert(column, column1);
            column = column + 1;

            // Amount
            GridViewColumn column2 = Setup.AddListViewStandardCurrencyColumn(ColumnMode.Normal, LorraniaGUILanguage.GetGUIText("Common", "CommissionAmount"), TextAlignment.Center, "CommissionAmount", TextAlignment.Left, null);
            layOutView.Columns.Insert(column, column2);
            column = column + 1;

            // Paid Amount
            GridViewColumn column3 = Setup.AddListViewStandardCurrencyColumn(ColumnMode.Normal, LorraniaGUILanguage.GetGUIText("Common", "PaidAmount"), TextAlignment.Center, "PaidAmount", TextAlignment.Left, null);
            layOutView.Columns.Insert(column, column3);
            column = column + 1;

            salespersonsListView.View = layOutView;
        }

        /// <summary>
        /// Payments are read from _customerPaymentApplyManager by invoice Id, not from
        /// Invoice.InvoicePaymentList. A null result becomes an empty collection, so the list
        /// always has a non-null source. Invoice must be non-null because its Id is read unguarded.
        /// </summary>
        private void LoadPaymentsListViewData()
        {
            IsProcessing = true;

            paymentsListView.ItemsSource = null;

            var customerPaymentApplyList = _customerPaymentApplyManager.FindByInvoiceId(Invoice.Id);

            ObservableCollection<CustomerPaymentApply> paymentApplyList = new ObservableCollection<CustomerPaymentApply>();
            if (customerPaymentApplyList != null)
            {
                paymentApplyList = new ObservableCollection<CustomerPaymentApply>(customerPaymentApplyList);
            }

            paymentsListView.ItemsSource = paymentApplyList;

            SetupPaymentsListView();
            IsProcessing = false;
        }
        /// <summary>
        /// Builds a new reorderable GridView for the payment list with six columns, in the order
        /// inserted below.
        /// </summary>
        private void SetupPaymentsListView()
        {
            GridView layOutView = new GridView();
            layOutView.AllowsColumnReorder = true;
            layOutView.Columns.Clear();

            int column = 0;

            // Customer Payment Date
            GridViewColumn column0 = Setup.AddListViewDateColumn(ColumnMode.Normal, LorraniaGUILanguage.GetGUIText("Common", "CreateDate"), TextAlignment.Center, "CustomerAging.DateStamp", TextAlignment.Center, null);
            layOutView.Columns.Insert(column, column0);
            column = column + 1;

            // Gross Amount
            GridViewColumn column1 = Setup.AddListViewStandardCurrencyColumn(ColumnMode.Normal, LorraniaGUILanguage.GetGUIText("Common", "OriginalAmountShort"), TextAlignment.Center, "CustomerAging.GrossAmount", TextAlignment.Right, null);
            layOutView.Columns.Insert(column, column1);
            column = column + 1;

            // Amount Due
            GridViewColumn column2 = Setup.AddListViewStandardCurrencyColumn(ColumnMode.Normal, LorraniaGUILanguage.GetGUIText("Common", "AmountDueShort"), TextAlignment.Center, "AmountDue", TextAlignment.Right, null);
            layOutView.Columns.Insert(column, column2);
            column = column + 1;

            // Discount Amount
            GridViewColumn column3 = Setup.AddListViewStandardCurrencyColumn(ColumnMode.Normal, LorraniaGUILanguage.GetGUIText("Common", "DiscountAmountShort"), TextAlignment.Center, "DiscountAmount", TextAlignment.Right, null);
            layOutView.Columns.Insert(column, column3);
            column = column + 1;

            // Credit Amount
            GridViewColumn column4 = Setup.AddListViewStandardCurrencyColumn(ColumnMode.Normal, LorraniaGUILanguage.GetGUIText("Common", "CreditAmountShort"), TextAlignment.Center, "CreditAmount", TextAlignment.Right, null);
            layOutView.Columns.Insert(column, column4);
            column = column + 1;

            // Payment Amount
            GridViewColumn column5 = Setup.AddListViewStandardCurrencyColumn(ColumnMode.Normal, LorraniaGUILanguage.GetGUIText("Common", "PaymentAmountShort"), TextAlignment.Center, "PaymentAmount", TextAlignment.Right, null);
            layOutView.Columns.Insert(column, column5);
            column = column + 1;

            paymentsListView.View = layOutView;
        }

        /// <summary>
        /// Recalculates totals again, selects the first line and caches it in _invoiceLine. With 3
        /// lines, for example, index 0 is selected and _invoiceLine is the first line. With no
        /// lines, index -1 clears the selection and _invoiceLine becomes null.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            #region
            IsProcessing = true;

            RecalculcateInvoice();
            int slectedIndex = -1;
            if (linesDataGrid.Items.Count > 0)
            {
                slectedIndex = 0;
            }
            linesDataGrid.SelectedIndex = slectedIndex;
            // The as cast leaves _invoiceLine null when nothing is selected, rather than throwing.
            _invoiceLine = linesDataGrid.SelectedItem as InvoiceLine;
            IsProcessing = false;

            // If the activity log tab is already selected, its loaded flag is reset and its focus
            // handler is called directly with null arguments, so the tab is handled as not yet
            // loaded for the invoice just opened.
            LorraniaTabItem selectTabItem = itemInformationTabControl.SelectedItem as LorraniaTabItem;
            if (selectTabItem != null)
            {
                switch (selectTabItem.Name)
                {
                    case "activityLogTabItem":
                        _activityLogsTabLoaded = false;
                        ActivityLogTabItem_GotFocus(null, null);
                        break;
                }
            }

            // The base setup runs last, after the selection and the tab refresh above.
            base.SetupControlsForOpenExist();
            #endregion
        }
        /// <summary>
        /// Switches the window into editing through the base Edit. This button is enabled only in
        /// Open mode with the modify privilege.
        /// </summary>
        private void EditButton_Click(object sender, RoutedEventArgs e)
        {
            Edit();
        }
        #endregion
        #endregion
    }
}
