/*
 * Handles the salesperson, payment and activity-log tabs of the invoice window, along with record
 * paging, the tracking lookup and export. Salespersons and payments follow the same path: a
 * maintenance dialog returns an edited or new object, its missing invoice link is filled in, it is
 * saved in a transaction and reloaded by Id, and the reloaded copy replaces or joins the invoice's
 * list and becomes the selection. The fields _invoiceSalesperson and _invoicePayment hold the
 * current selection. IsProcessing is raised around programmatic list changes so the selection
 * handlers ignore them. The activity log loads only on first focus and rebuilds its columns on
 * every load.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics;

using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Invoices.UIManager;
using Lorrania.Persistence;
using Lorrania.Services.Invoices.Service;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Invoices.Util;
using Lorrania.Resources;

namespace Lorrania.Invoices
{
    /// <summary>
    /// Interaction logic for InvoiceMain.xaml
    /// </summary>
    public partial class InvoiceMain : LorraniaMaintenanceWindowUserControl
    {
        #region Events

        #region Invoice Salespersons

        #region View

        private void SalespersonsListView_SelectionChanged(Object sender, SelectionChangedEventArgs e)
        {
            // While IsProcessing is set, the selection is being changed by code such as
            // EditSalesperson or DeleteSalesperson, which assign _invoiceSalesperson themselves,
            // so the handler must not overwrite it.
            if (IsProcessing)
                return;

            // The as-cast yields null when nothing is selected, and EditSalesperson and
            // DeleteSalesperson treat null as nothing to act on.
            _invoiceSalesperson = salespersonsListView.SelectedItem as InvoiceSalesperson;
        }

        private void SalespersonsListView_MouseDoubleClick(Object sender, MouseButtonEventArgs e)
        {
            // A double-click opens the editor only when the invoice-maintenance modify privilege
            // is explicitly true; a null privilege counts as denied, just like false.
            if (_invoicePermissions.InvoiceMaintenance.ModifyPrivilege != true)
                return;

            EditSalesperson();
        }

        #endregion

        #region Edit

        /// <summary>
        /// The dialog is handed the current selection and returns the edited salesperson, or null
        /// on cancel. The result is saved, then swapped into the invoice in place of the old
        /// object, and the invoice totals are recalculated.
        /// </summary>
        private void EditSalesperson()
        {
            if (_invoiceSalesperson == null)
                return;

            InvoiceSalesperson salesperson;

            salesperson = UIManager.UIManager.ShowInvoiceSalespersonMaintenanceDialog(_invoiceSalesperson);
            if (salesperson == null)
                return;

            // SaveInvoiceSalespersonData sets and clears IsProcessing itself, so on failure this
            // method resets the flag before returning.
            IsProcessing = true;

            CorrectSaveInvoiceSalespersonData(ref salesperson);
            if (!SaveInvoiceSalespersonData(ref salesperson))
            {
                IsProcessing = false;
                return;
            }

            // The reloaded object returned through the ref parameter replaces the original in the
            // invoice's list, so the list and the selection both hold the persisted copy.
            Invoice.ReplaceInvoiceSalesperson(_invoiceSalesperson, salesperson);
            salespersonsListView.SelectedItem = salesperson;
            _invoiceSalesperson = salesperson;

            IsProcessing = false;

            // The totals are recalculated after IsProcessing is cleared, so the salesperson change
            // is already reflected in the invoice when they are computed.
            RecalculcateInvoice();
            SetMainButtonsStatus();
        }

        /// <summary>
        /// A salesperson created from the dialog may not yet point at an invoice; linking it to the
        /// open Invoice before saving ensures it is stored against this invoice. An existing link
        /// is left unchanged.
        /// </summary>
        private void CorrectSaveInvoiceSalespersonData(ref InvoiceSalesperson invoiceSalesperson)
        {
            if (invoiceSalesperson.Invoice == null)
                invoiceSalesperson.Invoice = Invoice;
        }

        /// <summary>
        /// Returns true both after a successful save and when there is nothing to save, that is,
        /// when the salesperson or the manager is null, so callers treat only false as a failure.
        /// On success the ref argument is replaced by the object read back by Id, which carries
        /// whatever the store set during the save.
        /// </summary>
        private Boolean SaveInvoiceSalespersonData(ref InvoiceSalesperson invoiceSalesperson)
        {
            if (invoiceSalesperson != null && _invoiceSalespersonManager != null)
            {
                IsProcessing = true;

                try
                {
                    using (LorraniaTransaction transaction = new LorraniaTransaction())
                    {
                        _invoiceSalespersonManager.Save(invoiceSalesperson);
                        // Complete commits the transaction; if Save throws, Complete is skipped
                        // and disposing the transaction at the end of the using block leaves the
                        // save uncommitted.
                        transaction.Complete();
                    }

                    // The reload happens outside the transaction, after it has been committed.
                    invoiceSalesperson = _invoiceSalespersonManager.FindById(invoiceSalesperson.Id);
                }
                catch (Exception exception)
                {
                    // The full exception text is passed into the localized message so the user
                    // sees the cause; IsProcessing is cleared because this path skips the reset
                    // below.
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveSalespersonErrorDialogMessage", exception.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }
            return true;
        }

        #endregion

        #region Add

        private void AddSalespersonButton_Click(object sender, RoutedEventArgs e)
        {
            AddSalesperson();
        }

        private void AddSalesperson()
        {
            InvoiceSalesperson salesperson;

            salesperson = UIManager.UIManager.ShowInvoiceSalespersonMaintenanceDialog(null);
            if (salesperson == null)
                return;

            // A failed save returns before anything is added to the invoice, so the list never
            // holds an unsaved salesperson.
            CorrectSaveInvoiceSalespersonData(ref salesperson);
            if (!SaveInvoiceSalespersonData(ref salesperson))
                return;

            // IsProcessing is raised only after the save, because the save method clears the flag
            // on exit; the flag then covers the list change and the selection below.
            IsProcessing = true;

            Invoice.AddInvoiceSalesperson(salesperson);
            salespersonsListView.SelectedItem = salesperson;
            _invoiceSalesperson = salesperson;

            IsProcessing = false;

            RecalculcateInvoice();
            SetMainButtonsStatus();
        }

        #endregion

        #region Edit

        private void EditSalespersonButton_Click(object sender, RoutedEventArgs e)
        {
            EditSalesperson();
        }

        #endregion

        #region Delete

        private void DeleteSalespersonButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteSalesperson();
        }

        /// <summary>
        /// Order matters: confirm with the user, validate, then record the list position before
        /// removal so a neighbour can be selected afterwards. For a saved invoice the row is
        /// deleted from the store first and removed from the in-memory list only if that succeeds;
        /// for a new invoice only the in-memory invoice is changed.
        /// </summary>
        private void DeleteSalesperson()
        {
            if (_invoiceSalesperson == null)
                return;

            if (!ConfirmDeleteSalesperson())
                return;

            // ValidateDeleteInvoiceSalespersonData returns true in every case, so a confirmed
            // delete always continues past this check.
            if (!ValidateDeleteInvoiceSalespersonData())
                return;

            IsProcessing = true;

            // IndexOf returns -1 if the salesperson is not among the items; with items left, -1 is
            // kept and nothing ends up selected.
            int itemsSelectedIndex = salespersonsListView.Items.IndexOf(_invoiceSalesperson);

            if (!Invoice.IsNew)
            {
                if (!DeleteInvoiceSalespersonData())
                    return;
                Invoice.InvoiceSalespersonList.Remove(_invoiceSalesperson);
            }
            else
                Invoice.DeleteInvoiceSalesperson(_invoiceSalesperson);

            // Items is read after the removal. Example: deleting index 2 of three rows leaves two,
            // and index 1 is selected; deleting index 0 keeps index 0, which is now the former
            // second row; deleting the only row gives -1 and a null selection.
            if (salespersonsListView.Items.Count > 0)
            {
                if (itemsSelectedIndex > 0)
                    itemsSelectedIndex--;
            }
            else
                itemsSelectedIndex = -1;

            InvoiceSalesperson salesperson = null;

            if (itemsSelectedIndex >= 0)
                salesperson = salespersonsListView.Items.GetItemAt(itemsSelectedIndex) as InvoiceSalesperson;

            salespersonsListView.SelectedItem = salesperson;
            _invoiceSalesperson = salesperson;

            IsProcessing = false;

            RecalculcateInvoice();

            // A new invoice has no stored salesperson rows, so removing one is an unsaved change
            // and marks the window as edited; for a saved invoice the delete is already stored and
            // only the buttons are refreshed.
            if (Invoice.IsNew)
                ChangeEditStatus();
            else
                SetMainButtonsStatus();
        }

        private Boolean ConfirmDeleteSalesperson()
        {
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteSalespersonConfirmationDialogMessage"));
        }

        private Boolean ValidateDeleteInvoiceSalespersonData()
        {
            return true;
        }

        /// <summary>
        /// Deletes the selected salesperson from the store without a transaction. It returns true
        /// when the salesperson or the manager is null, so in that case the caller still removes
        /// the row from the list.
        /// </summary>
        private Boolean DeleteInvoiceSalespersonData()
        {
            if (_invoiceSalesperson != null && _invoiceSalespersonManager != null)
            {
                IsProcessing = true;

                try
                {
                    _invoiceSalespersonManager.Delete(_invoiceSalesperson);
                }
                catch (Exception exception)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("InvoiceMaintenance", "UnableDeleteInvoiceSalespersonErrorDialogMessage", exception.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }
            return true;
        }

        #endregion

        #endregion

        #region Payments

        #region View

        private void PaymentsListView_SelectionChanged(Object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
                return;

            // Mirrors the salesperson handler: a selection made by code while IsProcessing is set
            // is ignored, and a cleared selection stores null.
            _invoicePayment = paymentsListView.SelectedItem as InvoicePayment;
        }

        private void PaymentsListView_MouseDoubleClick(Object sender, MouseButtonEventArgs e)
        {
            // Payments check MaintenancePermission rather than the invoice permissions used for
            // salespersons; only an explicit true allows editing.
            if (MaintenancePermission.ModifyPrivilege != true)
                return;

            EditPayment();
        }

        #endregion

        #region Edit

        /// <summary>
        /// Same flow as EditSalesperson: dialog, link, save, replace, select. Payments do not
        /// affect the totals here, so no recalculation follows, and only the buttons are refreshed.
        /// </summary>
        private void EditPayment()
        {
            if (_invoicePayment == null)
                return;

            InvoicePayment payment;

            payment = UIManager.UIManager.ShowInvoicePaymentMaintenanceDialog(_invoicePayment);
            if (payment == null)
                return;

            IsProcessing = true;

            CorrectSaveInvoicePaymentData(ref payment);
            if (!SaveInvoicePaymentData(ref payment))
            {
                IsProcessing = false;
                return;
            }

            Invoice.ReplaceInvoicePayment(_invoicePayment, payment);
            paymentsListView.SelectedItem = payment;
            _invoicePayment = payment;

            IsProcessing = false;

            SetMainButtonsStatus();
        }

        /// <summary>
        /// Sets the payment's invoice link only when it is missing. IsProcessing brackets the
        /// assignment, so anything that reacts to the change sees the window as busy.
        /// </summary>
        private void CorrectSaveInvoicePaymentData(ref InvoicePayment invoicePayment)
        {
            IsProcessing = true;
            if (invoicePayment.Invoice == null)
                invoicePayment.Invoice = Invoice;
            IsProcessing = false;
        }

        /// <summary>
        /// Returns true when either the payment or the manager is null, so nothing is saved yet the
        /// callers go on to add or replace the payment. On success the ref argument becomes the
        /// copy reloaded by Id after the commit.
        /// </summary>
        private Boolean SaveInvoicePaymentData(ref InvoicePayment invoicePayment)
        {
            if (invoicePayment != null && _invoicePaymentManager != null)
            {
                IsProcessing = true;

                try
                {
                    using (LorraniaTransaction transaction = new LorraniaTransaction())
                    {
                        _invoicePaymentManager.Save(invoicePayment);
                        transaction.Complete();
                    }

                    invoicePayment = _invoicePaymentManager.FindById(invoicePayment.Id);
                }
                catch (Exception exception)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("InvoiceMain", "UnableSaveInvoicePaymentErrorDialogMessage", exception.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }
            return true;
        }

        #endregion

        #region Add

        private void AddPaymenButton_Click(object sender, RoutedEventArgs e)
        {
            AddPayment();
        }

        private void AddPayment()
        {
            InvoicePayment payment;

            // A null argument opens the dialog for a new payment; null coming back means the user
            // cancelled.
            payment = UIManager.UIManager.ShowInvoicePaymentMaintenanceDialog(null);
            if (payment == null)
                return;

            CorrectSaveInvoicePaymentData(ref payment);
            if (!SaveInvoicePaymentData(ref payment))
                return;

            // The flag is raised after the save, since SaveInvoicePaymentData clears it on return,
            // and covers the add and the programmatic selection below.
            IsProcessing = true;

            Invoice.AddInvoicePayment(payment);
            paymentsListView.SelectedItem = payment;
            _invoicePayment = payment;

            IsProcessing = false;

            SetMainButtonsStatus();
        }

        #endregion

        #region Edit

        private void EditPaymenButton_Click(object sender, RoutedEventArgs e)
        {
            EditPayment();
        }

        #endregion

        #region Delete

        private void DeletePaymenButton_Click(object sender, RoutedEventArgs e)
        {
            DeletePayment();
        }

        /// <summary>
        /// Follows the same order as DeleteSalesperson: confirm, validate, remember the index,
        /// remove, then select the previous row or nothing. Here a failed store delete also resets
        /// IsProcessing before returning. The totals are not recalculated after a payment is
        /// removed.
        /// </summary>
        private void DeletePayment()
        {
            if (_invoicePayment == null)
                return;

            if (!ConfirmDeletePayment())
                return;

            if (!ValidateDeleteInvoicePaymentData())
                return;

            IsProcessing = true;

            int itemsSelectedIndex = paymentsListView.Items.IndexOf(_invoicePayment);

            if (!Invoice.IsNew)
            {
                if (!DeleteInvoicePaymentData())
                {
                    IsProcessing = false;
                    return;
                }
                Invoice.InvoicePaymentList.Remove(_invoicePayment);
            }
            else
                Invoice.DeleteInvoicePayment(_invoicePayment);

            // Same neighbour rule as for salespersons: with three payments, deleting index 1
            // selects index 0, and an empty list leaves nothing selected.
            if (paymentsListView.Items.Count > 0)
            {
                if (itemsSelectedIndex > 0)
                    itemsSelectedIndex--;
            }
            else
                itemsSelectedIndex = -1;

            InvoicePayment payment = null;

            if (itemsSelectedIndex >= 0)
                payment = paymentsListView.Items.GetItemAt(itemsSelectedIndex) as InvoicePayment;

            paymentsListView.SelectedItem = payment;
            _invoicePayment = payment;

            IsProcessing = false;

            if (Invoice.IsNew)
                ChangeEditStatus();
            else
                SetMainButtonsStatus();
        }

        private Boolean ConfirmDeletePayment()
        {
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("InvoiceMain", "DeleteInvoicePaymentConfirmationDialogMessage"));
        }

        private Boolean ValidateDeleteInvoicePaymentData()
        {
            return true;
        }

        /// <summary>
        /// Returns false only when the store delete throws; the error message includes the
        /// exception text. A null payment or manager counts as success.
        /// </summary>
        private Boolean DeleteInvoicePaymentData()
        {
            if (_invoicePayment != null && _invoicePaymentManager != null)
            {
                IsProcessing = true;

                try
                {
                    _invoicePaymentManager.Delete(_invoicePayment);
                }
                catch (Exception exception)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("InvoiceMaintenance", "UnableDeleteInvoicePaymentErrorDialogMessage", exception.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }
            return true;
        }

        #endregion

        #endregion

        #region Activity Log

        #region Load

        /// <summary>
        /// The search runs only on the first focus of the tab; _activityLogsTabLoaded is set after
        /// the search returns, and later refreshes come from the search button or from cell edits.
        /// </summary>
        private void ActivityLogTabItem_GotFocus(Object sender, RoutedEventArgs e)
        {
            if (!_activityLogsTabLoaded)
            {
                SearchActivityLog();
                _activityLogsTabLoaded = true;
            }
        }

        /// <summary>
        /// Normalizes the picker before loading. With no start date, both ends are reset to the
        /// default range. With both ends set and reversed, they are swapped. With a start date but
        /// no end date, nothing changes, and the load below finds no end and leaves the grid empty.
        /// </summary>
        private void SearchActivityLog()
        {
            DateTime startDate, endDate;

            if (!activityDateRangePicker.StartDate.HasValue)
                SetSearchActivityDefaultDateRange();
            else
            {
                if (activityDateRangePicker.EndDate.HasValue)
                {
                    startDate = activityDateRangePicker.StartDate.Value;
                    endDate = activityDateRangePicker.EndDate.Value;

                    if (endDate < startDate)
                    {
                        activityDateRangePicker.StartDate = endDate;
                        activityDateRangePicker.EndDate = startDate;
                    }
                }
            }

            LoadActivityLogsDataGrid();
        }

        private void SetSearchActivityDefaultDateRange()
        {
            // The default range runs from one calendar month before today up to today. AddMonths
            // clamps the day, so a day that does not exist in the previous month becomes that
            // month's last day.
            activityDateRangePicker.StartDate = DateTime.Today.Date.AddMonths(-1);
            activityDateRangePicker.EndDate = DateTime.Today.Date;
        }

        private void LoadActivityLogsDataGrid()
        {
            IsProcessing = true;

            // The source is cleared first, so a missing invoice, a missing date or a null result
            // leaves an empty grid rather than rows from an earlier search.
            activityLogsDataGrid.ItemsSource = null;

            if (Invoice != null)
            {
                if (activityDateRangePicker.StartDate != null && activityDateRangePicker.EndDate != null)
                {
                    DateTime startDate = (DateTime)activityDateRangePicker.StartDate;
                    // The picker values are midnight dates, so the upper bound is moved to the
                    // following midnight and the whole end day is covered. Example: a range whose
                    // start and end are the same day queries from that day's midnight to the next
                    // midnight.
                    DateTime endDate = ((DateTime)activityDateRangePicker.EndDate).AddDays(1);

                    List<ActivityLog> activityLogList = null;
                    activityLogList = _activityLogManager.FindByDatesAndInvoiceId(Invoice.Id, startDate, endDate);

                    if (activityLogList != null)
                    {
                        ObservableCollection<ActivityLog> activityLogs = new ObservableCollection<ActivityLog>(activityLogList);
                        activityLogsDataGrid.ItemsSource = activityLogs;
                    }
                }
            }

            // Columns are rebuilt even when no rows were loaded, so the headers always appear.
            SetupActivityLogsDataGrid();
            IsProcessing = false;
        }

        /// <summary>
        /// Clears the columns and rebuilds them in a fixed order, using the running index as the
        /// insert position. Dotted binding paths such as User.FirstName read through the related
        /// object. Saved user preferences are applied last, so they can override the widths and
        /// order set here.
        /// </summary>
        private void SetupActivityLogsDataGrid()
        {
            activityLogsDataGrid.Columns.Clear();
            int index = 0;

            // First Name
            LorraniaDataGridTextColumn firstNameColumn = new LorraniaDataGridTextColumn();
            firstNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "FirstName"));
            firstNameColumn.ColumnMode = ColumnMode.Text;
            firstNameColumn.Binding = new System.Windows.Data.Binding("User.FirstName");
            firstNameColumn.Width = DataGridLength.Auto;
            activityLogsDataGrid.Columns.Insert(index, firstNameColumn);
            index++;

            // Last Name
            LorraniaDataGridTextColumn lastNameColumn = new LorraniaDataGridTextColumn();
            lastNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LastName"));
            lastNameColumn.ColumnMode = ColumnMode.Text;
            lastNameColumn.Binding = new System.Windows.Data.Binding("User.LastName");
            lastNameColumn.Width = DataGridLength.Auto;
            activityLogsDataGrid.Columns.Insert(index, lastNameColumn);
            index++;

            // DateStamp
            LorraniaDataGridTextColumn dateStampColumn = new LorraniaDataGridTextColumn();
            dateStampColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Date"));
            dateStampColumn.ColumnMode = ColumnMode.Text;
            dateStampColumn.Binding = new System.Windows.Data.Binding("DateStamp");
            dateStampColumn.Width = DataGridLength.Auto;
            activityLogsDataGrid.Columns.Insert(index, dateStampColumn);
            index++;

            // Activity Log Type
            LorraniaDataGridTextColumn activityLogTypeColumn = new LorraniaDataGridTextColumn();
            activityLogTypeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ActivityType"));
            activityLogTypeColumn.ColumnMode = ColumnMode.Text;
            activityLogTypeColumn.Binding = new System.Windows.Data.Binding("ActivityLogType.Description");
            activityLogTypeColumn.Width = DataGridLength.Auto;
            activityLogsDataGrid.Columns.Insert(index, activityLogTypeColumn);
            index++;

            // Job Number
            LorraniaDataGridTextColumn jobNumberColumn = new LorraniaDataGridTextColumn();
            jobNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "JobNumber"));
            jobNumberColumn.ColumnMode = ColumnMode.Text;
            jobNumberColumn.Binding = new System.Windows.Data.Binding("JobNumber");
            jobNumberColumn.Width = DataGridLength.Auto;
            activityLogsDataGrid.Columns.Insert(index, jobNumberColumn);
            index++;


            // New Val
            LorraniaDataGridTextColumn newValColumn = new LorraniaDataGridTextColumn();
            newValColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "NewValue"));
            newValColumn.ColumnMode = ColumnMode.Text;
            newValColumn.Binding = new System.Windows.Data.Binding("NewVal");
            newValColumn.Width = DataGridLength.Auto;
            activityLogsDataGrid.Columns.Insert(index, newValColumn);
            index++;

            // Old Val
            LorraniaDataGridTextColumn oldValColumn = new LorraniaDataGridTextColumn();
            oldValColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "OldValue"));
            oldValColumn.ColumnMode = ColumnMode.Text;
            oldValColumn.Binding = new System.Windows.Data.Binding("OldVal");
            oldValColumn.Width = DataGridLength.Auto;
            activityLogsDataGrid.Columns.Insert(index, oldValColumn);
            index++;

            // Comment
            LorraniaDataGridTextColumn commentColumn = new LorraniaDataGridTextColumn();
            commentColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Comment"));
            // The comment column uses the multi-line picker mode instead of plain text;
            // CellValueChanged below saves each changed cell.
            commentColumn.ColumnMode = ColumnMode.MultiLinePicker;
            commentColumn.Binding = new System.Windows.Data.Binding("Comment");
            commentColumn.Width = DataGridLength.Auto;
            activityLogsDataGrid.Columns.Insert(index, commentColumn);
            index++;

            activityLogsDataGrid.LoadUserPreferences();
        }

        #endregion

        #region Events

        private void SearchActivityButton_Click(Object sender, RoutedEventArgs e)
        {
            SearchActivityLog();
        }

        /// <summary>
        /// Changes made while the grid is being reloaded are ignored. Otherwise the selected log is
        /// saved and the search is run again, which rebuilds the grid from the store and drops any
        /// unsaved display state.
        /// </summary>
        private void ActivityLogsDataGrid_CellValueChanged(Object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
                return;

            ActivityLog activityLog = activityLogsDataGrid.SelectedItem as ActivityLog;
            SaveActivityLogData(ref activityLog);
            SearchActivityLog();
        }

        #endregion

        #region Save

        /// <summary>
        /// Unlike the salesperson and payment saves, this one does not run inside a
        /// LorraniaTransaction. The log is saved and then reloaded by Id into the ref argument, and
        /// true is returned when the log or the manager is null.
        /// </summary>
        private Boolean SaveActivityLogData(ref ActivityLog activityLog)
        {
            if (activityLog != null && _activityLogManager != null)
            {
                IsProcessing = true;

                try
                {
                    _activityLogManager.Save(activityLog);
                    activityLog = _activityLogManager.FindById(activityLog.Id);
                }
                catch (Exception exception)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogErrorDialogMessage", exception.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }
            return true;
        }

        #endregion

        #endregion

        #region Paging Management

        /// <summary>
        /// Opens the invoice the manager reports as first; if there is none, an error box is shown
        /// instead of the warning the other paging methods use.
        /// </summary>
        protected override void GetFirst()
        {
            Invoice invoice = _invoiceManager.FindFirst();

            if(invoice != null)
            {
                OpenExist(invoice);
                return;
            }

            Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("InvoiceMain", "NoInvoiceFoundDialogMessage"));
        }

        protected override void GetPrevious()
        {
            if (Invoice == null)
                return;

            // Paging steps by Id, not by position. Example: from Id 5 the lookup is Id 4; if no
            // invoice has that Id, the warning is shown and the window stays on Id 5 rather than
            // moving on to Id 3.
            int previousInvoiceId = Invoice.Id - 1;

            // Id 1 is treated as the lowest, so stepping back from it shows the warning without a
            // lookup.
            if (previousInvoiceId == 0)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("InvoiceMain", "NoInvoiceFoundDialogMessage"));
                return;
            }

            Invoice invoice = _invoiceManager.FindById(previousInvoiceId);

            if (invoice != null)
            {
                OpenExist(invoice);
                return;
            }

            Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("InvoiceMain", "NoInvoiceFoundDialogMessage"));
        }

        protected override void GetNext()
        {
            if (Invoice == null)
                return;

            // Steps to Id + 1; if that Id has no invoice, the warning is shown even when higher
            // Ids exist.
            int nextInvoiceId = Invoice.Id + 1;
            Invoice invoice = _invoiceManager.FindById(nextInvoiceId);

            if (invoice != null)
            {
                OpenExist(invoice);
                return;
            }

            Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("InvoiceMain", "NoInvoiceFoundDialogMessage"));
        }

        protected override void GetLast()
        {
            // FindLast needs no current invoice, so this works even when the window is empty.
            Invoice invoice = _invoiceManager.FindLast();

            if (invoice != null)
            {
                OpenExist(invoice);
                return;
            }

            Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("InvoiceMain", "NoInvoiceFoundDialogMessage"));
        }

        #endregion

        private void TrackingButton_Click(Object sender, RoutedEventArgs e)
        {
            // Disposing the Process releases only the handle held here; the program started for
            // the URL keeps running.
            using (Process process = new Process())
            {
                // EscapeDataString percent-encodes characters such as spaces and slashes, so the
                // tracking number stays one path segment. A null Text is replaced by an empty
                // string.
                string arguments = "http://trackthepack.com/track/" + Uri.EscapeDataString(trackingNumberTextBox.Text ?? string.Empty);

                // The URL is given as the file name, so starting the process hands it to whatever
                // the system has registered for web addresses.
                process.StartInfo.FileName = arguments;
                process.Start();
            }
        }

        private void TrackingNumberTextBox_TextChanged(Object sender, TextChangedEventArgs e)
        {
            // The tracking button is enabled only while the box holds text; every change also
            // marks the invoice as edited through ChangeEditStatus.
            trackingButton.IsEnabled = trackingNumberTextBox.Text != string.Empty ? true : false;
            ChangeEditStatus();
        }

        private void RefreshInvoicePaymentsButton_Click(Object sender, RoutedEventArgs e)
        {
            LoadPaymentsListViewData();
        }

        private void ExportButton_Click(Object sender, RoutedEventArgs e)
        {
            // The dialog receives _listToExport as it stands at the moment of the click.
            UIManager.UIManager.ShowAccountingExportDialog(_listToExport);
        }

        #endregion
    }
}
