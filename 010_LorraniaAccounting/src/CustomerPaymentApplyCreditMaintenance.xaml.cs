/*
 * Lets the user pick which of a customer's unapplied payments to use as credits against one
 * payment application, and how much of each to use. The constructor keeps the caller's apply
 * object as EditData and stores the payment whose customer drives the credit lookup. Initialize
 * resolves the two managers before base initialization. GetData builds a separate working copy
 * whose credit list merges stored credit rows (checked) with a zero-amount, unchecked row for each
 * other unapplied payment. The grid edits that copy, the cell handler clamps amounts against what
 * is still owed, and GetReturnData copies the result back into EditData. The IsProcessing flag
 * keeps the cell handler from reacting to the code's own writes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using Lorrania.Resources;
using Lorrania.Client.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Services.Accounting.Service;
using Lorrania.Services;
using Lorrania.Controls;

namespace Lorrania.Accounting
{
    /// <summary>
    /// Interaction logic for CustomerPaymentApplyCreditMaintenance.xaml
    /// </summary>
    public partial class CustomerPaymentApplyCreditMaintenance : LorraniaMaintenanceDialogUserControl
    {
        #region Declarations

        /// <summary>
        /// Resolved in Initialize. GetData returns null while either manager is still unset.
        /// </summary>
        private ICustomerPaymentManager _customerPaymentManager;
        private ICustomerPaymentApplyCreditManager _customerPaymentApplyCreditManager;

        /// <summary>
        /// Payment supplied by the caller. Its Customer selects which unapplied payments are
        /// offered as credits, and GetData returns null when it is null.
        /// </summary>
        private CustomerPayment _customerPayment;

        #endregion

        #region Properties

        /// <summary>
        /// Typed view of WorkingData. It yields null if WorkingData holds another type, yet the
        /// grid loader and cell handler use it without a null check.
        /// </summary>
        private CustomerPaymentApply CustomerPaymentApply
        {
            get { return WorkingData as CustomerPaymentApply; }
            set { WorkingData = value; }
        }

        #endregion

        #region Constructors

        public CustomerPaymentApplyCreditMaintenance(CustomerPaymentApply currentCustomerPaymentApply,
            CustomerPayment currentCustomerPayment)
        {
            // The caller's object stays in EditData untouched while the user edits; only
            // GetReturnData writes the edited values back into it.
            EditData = currentCustomerPaymentApply;

            _customerPayment = currentCustomerPayment;

            InitializeComponent();
        }

        #endregion

        #region Init Methods

        public override void Initialize()
        {
            // Both managers are assigned before base.Initialize runs, because GetData returns null
            // without them.
            _customerPaymentManager = ManagerFactory.GetInstance().GetManager<ICustomerPaymentManager>();
            _customerPaymentApplyCreditManager = ManagerFactory.GetInstance().GetManager<ICustomerPaymentApplyCreditManager>();

            base.Initialize();
        }

        protected override List<Action> CreateActionList()
        {
            // Each action asks a manager to compile one named function; what runs these actions is
            // up to the base class.
            return new List<Action>
            {
                new Action(() => _customerPaymentManager.CompileFunction("FindUnappliedByCustomerId")),
                new Action(() => _customerPaymentApplyCreditManager.CompileFunction("FindByCustomerPaymentId")),
            };
        }

        /// <summary>
        /// Returns a new CustomerPaymentApply filled from existData, with its credit list extended
        /// by the customer's unapplied payments. It returns null if existData is not a
        /// CustomerPaymentApply or if the payment or either manager is missing.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase returnData = null;

            CustomerPaymentApply customerPaymentApply = existData as CustomerPaymentApply;

            if (customerPaymentApply != null && _customerPayment != null && _customerPaymentApplyCreditManager != null && _customerPaymentManager != null)
            {
                CustomerPaymentApply newCustomerPaymentApply = new CustomerPaymentApply();
                // Working on a copy leaves the caller's object unchanged until the dialog's result
                // is taken in GetReturnData.
                newCustomerPaymentApply.CopyIncludeChildrenFrom(customerPaymentApply);

                if (newCustomerPaymentApply.CustomerPaymentApplyCreditList == null)
                {
                    // An empty collection replaces null so that the Where lookup and the grid
                    // binding below always have a list to work on.
                    newCustomerPaymentApply.CustomerPaymentApplyCreditList = new System.Collections.ObjectModel.ObservableCollection<CustomerPaymentApplyCredit>();
                }

                // Only an apply that has already been saved can have stored credit rows, so a new
                // one skips the lookup.
                if (!newCustomerPaymentApply.IsNew)
                {
                    // Get Existing CustomerPaymentApply's CustomerPaymentApplyCredit List
                    List<CustomerPaymentApplyCredit> customerPaymentApplyCreditList = _customerPaymentApplyCreditManager.FindByCustomerPaymentApplyId(newCustomerPaymentApply.Id);

                    if (customerPaymentApplyCreditList != null)
                    {
                        for (int i = 0, iCount = customerPaymentApplyCreditList.Count; i < iCount; i++)
                        {
                            CustomerPaymentApplyCredit customerPaymentApplyCredit = customerPaymentApplyCreditList[i];
                            // Stored rows are marked Selected, so credits that were applied before
                            // show as checked and count toward the applied total in the cell
                            // handler.
                            customerPaymentApplyCredit.Selected = true;
                            newCustomerPaymentApply.AddCustomerPaymentApplyCredit(customerPaymentApplyCredit);
                        }
                    }
                }

                // Without a customer, no unapplied payments are fetched and the list holds only
                // the stored rows.
                Party customer = _customerPayment.Customer;

                if (customer != null)
                {
                    // Get all the pending CustomerPayment for this Customer
                    List<CustomerPayment> customerPaymentList = _customerPaymentManager.FindUnappliedByCustomerId(customer.Id);

                    // If there are pending CustomerPayment
                    if (customerPaymentList != null)
                    {
                        // For those CustomerPayment which do not yet exists in CustomerPaymentApply's CustomerPaymentApplyCredit, add them to Credit List
                        int customerPaymentListCount = customerPaymentList.Count;
                        for (int i = 0; i < customerPaymentListCount; i++)
                        {
                            CustomerPayment currentCustomerPayment = customerPaymentList[i];
                            // Rows are matched on CreditCustomerPaymentFK against the payment Id.
                            // For example, if the list already holds a row with FK 42, unapplied
                            // payment 42 gets no second row.
                            CustomerPaymentApplyCredit existingCustomerPaymentApplyCredit = newCustomerPaymentApply.CustomerPaymentApplyCreditList.Where<CustomerPaymentApplyCredit>(customerPaymentApplyCredit1 => customerPaymentApplyCredit1.CreditCustomerPaymentFK == currentCustomerPayment.Id).FirstOrDefault();

                            if (existingCustomerPaymentApplyCredit == null)
                            {
                                // Offered credits start unchecked with a zero amount, so they add
                                // nothing to the applied total until the user picks them.
                                // IsChanged is set on each new row.
                                CustomerPaymentApplyCredit newCustomerPaymentApplyCredit = new CustomerPaymentApplyCredit();
                                newCustomerPaymentApplyCredit.CreditCustomerPayment = currentCustomerPayment;
                                newCustomerPaymentApplyCredit.CreditAmount = 0m;
                                newCustomerPaymentApplyCredit.IsChanged = true;
                                newCustomerPaymentApplyCredit.Selected = false;

                                newCustomerPaymentApply.AddCustomerPaymentApplyCredit(newCustomerPaymentApplyCredit);
                            }
                        }
                    }
                }

                returnData = newCustomerPaymentApply;
            }

            // Stays null when any of the guard conditions above failed.
            return returnData;
        }

        protected override void LoadControlsDataForOpenExist()
        {
            // An existing apply only needs its credit grid filled. The columns are rebuilt on
            // every load.
            LoadCustomerPaymentApplyCreditsDataGrid();
        }

        private void LoadCustomerPaymentApplyCreditsDataGrid()
        {
            // Raised while rebinding so CustomerPaymentApplyCreditsDataGrid_CellValueChanged
            // returns at once during the reload.
            IsProcessing = true;

            // Clearing the source first forces the grid to rebind even when the same collection
            // instance is assigned again.
            customerPaymentApplyCreditsDataGrid.ItemsSource = null;
            customerPaymentApplyCreditsDataGrid.ItemsSource = CustomerPaymentApply.CustomerPaymentApplyCreditList;

            SetupCustomerPaymentApplyCreditsDataGrid();

            IsProcessing = false;
        }

        private void SetupCustomerPaymentApplyCreditsDataGrid()
        {
            // Columns are removed and rebuilt on each load. columnIndex gives the insertion
            // positions 0 through 5 in the order shown.
            customerPaymentApplyCreditsDataGrid.Columns.Clear();

            int columnIndex = 0;

            // Select Column
            LorraniaDataGridCheckBoxColumn selectDataGridCheckBoxColumn = new LorraniaDataGridCheckBoxColumn();

            // The cell handler tells columns apart by comparing header text with these same
            // localized strings, so the "Select" and "AmountToUseShort" keys must stay in step
            // with it.
            selectDataGridCheckBoxColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Select"));
            selectDataGridCheckBoxColumn.ColumnMode = ColumnMode.ReadWriteColumn;
            // Writable check box bound to Selected. Toggling it sends the row through the Select
            // branch of the cell handler.
            selectDataGridCheckBoxColumn.Binding = new Binding("Selected");
            selectDataGridCheckBoxColumn.Width = DataGridLength.Auto;

            customerPaymentApplyCreditsDataGrid.Columns.Insert(columnIndex, selectDataGridCheckBoxColumn);
            columnIndex++;

            // Date Column
            LorraniaDataGridDateColumn dateDataGridDateColumn = new LorraniaDataGridDateColumn();

            dateDataGridDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Date"));
            dateDataGridDateColumn.ColumnMode = ColumnMode.ReadOnlyColumn;
            // Date and reference number come from the row's CustomerPayment path, not from
            // CreditCustomerPayment, which GetData sets on new rows.
            dateDataGridDateColumn.Binding = new Binding("CustomerPayment.CreateDate");
            dateDataGridDateColumn.Width = DataGridLength.Auto;

            customerPaymentApplyCreditsDataGrid.Columns.Insert(columnIndex, dateDataGridDateColumn);
            columnIndex++;

            // ReferenceNumber Column
            LorraniaDataGridTextColumn referenceNumberDataGridTextColumn = new LorraniaDataGridTextColumn();

            referenceNumberDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ReferenceNumber"));
            referenceNumberDataGridTextColumn.ColumnMode = ColumnMode.ReadOnlyColumn;
            referenceNumberDataGridTextColumn.Binding = new Binding("CustomerPayment.ReferenceNumber");
            referenceNumberDataGridTextColumn.Width = DataGridLength.Auto;

            customerPaymentApplyCreditsDataGrid.Columns.Insert(columnIndex, referenceNumberDataGridTextColumn);
            columnIndex++;

            // CreditAmount Column
            LorraniaDataGridStandardCurrencyColumn creditAmountDataGridStandardCurrencyColumn = new LorraniaDataGridStandardCurrencyColumn();

            creditAmountDataGridStandardCurrencyColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CreditAmountShort"));
            creditAmountDataGridStandardCurrencyColumn.ColumnMode = ColumnMode.ReadOnlyColumn;
            // Read-only column showing the payment's full Amount. The cell handler uses this same
            // value as the credit available on the row.
            creditAmountDataGridStandardCurrencyColumn.Binding = new Binding("CustomerPayment.Amount");
            creditAmountDataGridStandardCurrencyColumn.Width = DataGridLength.Auto;

            customerPaymentApplyCreditsDataGrid.Columns.Insert(columnIndex, creditAmountDataGridStandardCurrencyColumn);
            columnIndex++;

            // CreditAmountToUse Column
            LorraniaDataGridStandardCurrencyColumn creditAmountToUseDataGridStandardCurrencyColumn = new LorraniaDataGridStandardCurrencyColumn();

            creditAmountToUseDataGridStandardCurrencyColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AmountToUseShort"));
            creditAmountToUseDataGridStandardCurrencyColumn.ColumnMode = ColumnMode.ReadWriteColumn;
            // The only editable amount. Its changes are clamped in the handler's AmountToUseShort
            // branch.
            creditAmountToUseDataGridStandardCurrencyColumn.Binding = new Binding("CreditAmount");
            creditAmountToUseDataGridStandardCurrencyColumn.Width = DataGridLength.Auto;

            customerPaymentApplyCreditsDataGrid.Columns.Insert(columnIndex, creditAmountToUseDataGridStandardCurrencyColumn);
            columnIndex++;

            // BalanceCredit Column
            LorraniaDataGridStandardCurrencyColumn balanceCreditDataGridStandardCurrencyColumn = new LorraniaDataGridStandardCurrencyColumn();

            balanceCreditDataGridStandardCurrencyColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CreditBalance"));
            balanceCreditDataGridStandardCurrencyColumn.ColumnMode = ColumnMode.ReadOnlyColumn;
            // OneWay because CreditBalance is computed by the handler and is never typed by the
            // user.
            balanceCreditDataGridStandardCurrencyColumn.Binding = new Binding("CreditBalance") { Mode = BindingMode.OneWay };
            balanceCreditDataGridStandardCurrencyColumn.Width = DataGridLength.Auto;

            customerPaymentApplyCreditsDataGrid.Columns.Insert(columnIndex, balanceCreditDataGridStandardCurrencyColumn);
            columnIndex++;

            // Saved user preferences are applied after all six columns exist.
            customerPaymentApplyCreditsDataGrid.LoadUserPreferences();
        }

        #endregion

        #region Form Events
        #endregion

        #region Grid Events

        #region CustomerPaymentApplyCreditsDataGrid

        /// <summary>
        /// Handles an edit in the Select or AmountToUseShort column of the selected row. It
        /// recomputes that row's CreditAmount and CreditBalance so the checked credits, plus the
        /// payment and discount, stay within the aging gross amount, and each row stays within its
        /// own available amount.
        /// </summary>
        private void CustomerPaymentApplyCreditsDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
        {
            // Returns early for changes made while loading or by this handler's own writes to the
            // row below.
            if (IsProcessing)
            {
                return;
            }

            // This is the selected Item from the DataGrid
            CustomerPaymentApplyCredit currentCustomerPaymentApplyCredit = customerPaymentApplyCreditsDataGrid.SelectedItem as CustomerPaymentApplyCredit;

            if (currentCustomerPaymentApplyCredit == null)
            {
                return;
            }

            // Set before the row's properties are written, because those writes can raise this
            // event again.
            IsProcessing = true;

            LorraniaDataGridBoundColumn lorraniaDataGridBoundColumn = e.OriginalSource as LorraniaDataGridBoundColumn;

            if (lorraniaDataGridBoundColumn != null)
            {
                LorraniaDataGridColumnHeader lorraniaDataGridColumnHeader = lorraniaDataGridBoundColumn.Header as LorraniaDataGridColumnHeader;

                if (lorraniaDataGridColumnHeader != null)
                {
                    #region ColumnMode

                    // The credit available on this row is its CustomerPayment.Amount, or 0 when
                    // there is no payment or no amount.
                    decimal creditAvailableBalance = 0m;

                    CustomerPayment customerPayment = currentCustomerPaymentApplyCredit.CustomerPayment;
                    if (customerPayment != null)
                    {
                        if (customerPayment.Amount != null)
                        {
                            creditAvailableBalance = (decimal)customerPayment.Amount;
                        }
                    }

                    decimal creditAmountToUse = 0m;

                    #region CreditAmountToUse Column

                    // The edited column is found by its header text. This branch handles typed
                    // amounts.
                    if (lorraniaDataGridColumnHeader.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "AmountToUseShort"))
                    {
                        if (currentCustomerPaymentApplyCredit.CreditAmount != null)
                        {
                            creditAmountToUse = (decimal)currentCustomerPaymentApplyCredit.CreditAmount;
                        }

                        if (creditAmountToUse < 0)
                        {
                            // A negative entry is treated as 0, which then falls to the else
                            // branch and unchecks the row.
                            creditAmountToUse = 0m;
                        }

                        if (creditAmountToUse > 0m)
                        {
                            // Entering a positive amount checks the row, so it counts as applied.
                            if (!currentCustomerPaymentApplyCredit.Selected)
                            {
                                currentCustomerPaymentApplyCredit.Selected = true;
                            }

                            // We need to make sure the total of all Credit Amount and Discount Amount don't exceed the total amount
                            decimal totalAmount = 0m;
                            // The ceiling is the aging gross amount. If the aging or its amount is
                            // missing, the ceiling is 0.
                            CustomerAging customerAging = CustomerPaymentApply.CustomerAging;
                            if (customerAging != null)
                            {
                                if (customerAging.GrossAmount != null)
                                {
                                    totalAmount = (decimal)customerAging.GrossAmount;
                                }
                            }

                            decimal paymentAmount = 0m;
                            if (CustomerPaymentApply.PaymentAmount != null)
                            {
                                paymentAmount = (decimal)CustomerPaymentApply.PaymentAmount;
                            }

                            decimal discountAmount = 0m;
                            if (CustomerPaymentApply.DiscountAmount != null)
                            {
                                discountAmount = (decimal)CustomerPaymentApply.DiscountAmount;
                            }

                            decimal appliedCreditAmount = 0m;
                            // Adds up the amounts of every other checked row; the row being edited
                            // is left out so its old value is not counted twice.
                            for (int i = 0, iCount = CustomerPaymentApply.CustomerPaymentApplyCreditList.Count; i < iCount; i++)
                            {
                                CustomerPaymentApplyCredit customerPaymentApplyCredit = CustomerPaymentApply.CustomerPaymentApplyCreditList[i];
                                if (customerPaymentApplyCredit != currentCustomerPaymentApplyCredit && customerPaymentApplyCredit.Selected)
                                {
                                    decimal selectedCreditAmount = 0m;
                                    if (customerPaymentApplyCredit.CreditAmount != null)
                                    {
                                        selectedCreditAmount = (decimal)customerPaymentApplyCredit.CreditAmount;
                                    }

                                    appliedCreditAmount += selectedCreditAmount;
                                }
                            }

                            // Example: gross 1000, payment 600, discount 50 and other credits 200
                            // leave 150. If the row's available amount is 120, the cap becomes
                            // 120, so typing 300 is cut back to 120, while typing 100 is kept
                            // unchanged.
                            decimal remainAmount = totalAmount - paymentAmount - discountAmount - appliedCreditAmount;

                            if (remainAmount > creditAvailableBalance)
                            {
                                remainAmount = creditAvailableBalance;
                            }

                            if (creditAmountToUse > remainAmount)
                            {
                                creditAmountToUse = remainAmount;
                                // The amount is written back only when it was clamped. Otherwise
                                // the typed value already sits in CreditAmount.
                                currentCustomerPaymentApplyCredit.CreditAmount = creditAmountToUse;
                            }
                        }
                        else
                        {
                            // A zero or negative entry unchecks the row and stores 0 in
                            // CreditAmount.
                            if (currentCustomerPaymentApplyCredit.Selected)
                            {
                                currentCustomerPaymentApplyCredit.Selected = false;
                            }

                            currentCustomerPaymentApplyCredit.CreditAmount = creditAmountToUse;
                        }

                        // Shows what is left of this payment after this use. In the example above,
                        // 120 available minus 120 used gives 0.
                        currentCustomerPaymentApplyCredit.CreditBalance = creditAvailableBalance - creditAmountToUse;
                        currentCustomerPaymentApplyCredit.IsChanged = true;
                    }

                    #endregion

                    #region Select Column

                    else if (lorraniaDataGridColumnHeader.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "Select"))
                    {
                        // Checking a row fills in as much as can still be used. Unchecking leaves
                        // creditAmountToUse at 0, which clears the row's amount.
                        if (currentCustomerPaymentApplyCredit.Selected)
                        {
                            // We need to make sure the total of all Credit and Discount Amount don't exceed the total amount
                            decimal totalAmount = 0m;
                            CustomerAging customerAging = CustomerPaymentApply.CustomerAging;
                            if (customerAging != null)
                            {
                                if (customerAging.GrossAmount != null)
                                {
                                    totalAmount = (decimal)customerAging.GrossAmount;
                                }
                            }

                            decimal paymentAmount = 0m;
                            if (CustomerPaymentApply.PaymentAmount != null)
                            {
                                paymentAmount = (decimal)CustomerPaymentApply.PaymentAmount;
                            }

                            decimal discountAmount = 0m;
                            if (CustomerPaymentApply.DiscountAmount != null)
                            {
                                discountAmount = (decimal)CustomerPaymentApply.DiscountAmount;
                            }

                            decimal appliedCreditAmount = 0m;
                            for (int i = 0, iCount = CustomerPaymentApply.CustomerPaymentApplyCreditList.Count; i < iCount; i++)
                            {
                                CustomerPaymentApplyCredit customerPaymentApplyCredit = CustomerPaymentApply.CustomerPaymentApplyCreditList[i];
                                if (customerPaymentApplyCredit != currentCustomerPaymentApplyCredit && customerPaymentApplyCredit.Selected)
                                {
                                    decimal selectedCreditAmount = 0m;
                                    if (customerPaymentApplyCredit.CreditAmount != null)
                                    {
                                        selectedCreditAmount = (decimal)customerPaymentApplyCredit.CreditAmount;
                                    }

                                    appliedCreditAmount += selectedCreditAmount;
                                }
                            }

                            // Example: gross 1000 less payment 600, discount 50 and other checked
                            // credits 200 gives 150. With 120 available, the amount is capped at
                            // 120 and the balance becomes 0.
                            creditAmountToUse = totalAmount - paymentAmount - discountAmount - appliedCreditAmount;

                            if (creditAmountToUse > creditAvailableBalance)
                            {
                                creditAmountToUse = creditAvailableBalance;
                            }
                        }

                        // Both branches of the Select column end here, so an unchecked row always
                        // ends with amount 0 and a balance equal to its full available amount.
                        currentCustomerPaymentApplyCredit.CreditAmount = creditAmountToUse;
                        currentCustomerPaymentApplyCredit.CreditBalance = creditAvailableBalance - creditAmountToUse;
                        currentCustomerPaymentApplyCredit.IsChanged = true;
                    }

                    #endregion

                    #endregion
                }
            }

            // Cleared before ChangeEditStatus, so any events it raises are handled normally.
            IsProcessing = false;

            ChangeEditStatus();
        }

        #endregion

        #endregion

        #region Save Methods

        /// <summary>
        /// Copies the edited working apply, with its children, into the object the caller passed to
        /// the constructor, marks it changed and returns that same instance. It returns null if
        /// workingData is not a CustomerPaymentApply.
        /// </summary>
        protected override BusinessEntityBase GetReturnData(BusinessEntityBase workingData)
        {
            BusinessEntityBase returnData = null;

            CustomerPaymentApply workingCustomerPaymentApply = workingData as CustomerPaymentApply;
            if (workingCustomerPaymentApply != null)
            {
                CustomerPaymentApply customerPaymentApply = EditData as CustomerPaymentApply;
                customerPaymentApply.CopyIncludeChildrenFrom(workingCustomerPaymentApply);
                customerPaymentApply.IsChanged = true;

                returnData = customerPaymentApply;
            }

            return returnData;
        }

        #endregion
    }
}
