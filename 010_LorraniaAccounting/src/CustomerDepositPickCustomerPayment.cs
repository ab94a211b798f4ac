/*
 * Dialog that lets the user pick undeposited customer payments and turns the ones they tick into
 * lines for a given customer deposit. The base search dialog drives the flow: Initialize registers
 * the grid as the main list, LoadControlsData fills the payment-method filter, and SetupControls
 * runs the first search. Search goes through SearchData, which queries the payment manager and
 * drops payments already on the deposit, and then through LoadMainListControlData, which binds the
 * result and rebuilds the columns. SelectData converts the checked rows into CustomerDepositLine
 * objects, which callers read back through SelectedCustomerDepositLines. The shared IsProcessing
 * flag stops the filter's change handler from searching while the code itself is changing the
 * combo box.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Accounting.Service;
using Lorrania.Services.Cache;

namespace Lorrania.Accounting
{
    public partial class CustomerDepositPickCustomerPayment : LorraniaSearchDialogUserControl
    {
        #region Fields (2) 

        /// <summary>
        /// Resolved in Initialize, so SearchData must not run before Initialize.
        /// </summary>
        private ICustomerPaymentManager _customerPaymentManager = null;
        /// <summary>
        /// Deposit being edited. Its existing lines are used to hide payments that are already on
        /// it. It may be null, in which case nothing is filtered out.
        /// </summary>
        private CustomerDeposit _customerDeposit = null;

        #endregion Fields 

        #region Properties (1) 

        /// <summary>
        /// Holds the deposit lines built by SelectData. It returns null if SelectedDataList holds
        /// anything other than an ObservableCollection of CustomerDepositLine.
        /// </summary>
        public ObservableCollection<CustomerDepositLine> SelectedCustomerDepositLines
        {
            get
            {
                return SelectedDataList as ObservableCollection<CustomerDepositLine>;
            }
        }

        #endregion Properties 

        #region Constructors (1) 

        public CustomerDepositPickCustomerPayment(CustomerDeposit customerDeposit)
        {
            _customerDeposit = customerDeposit;
            InitializeComponent();
        }

        #endregion Constructors 

        #region Methods (12) 

        // Public Methods (1) 

        // Initialize
        public override void Initialize()
        {
            // MainListControl is assigned before base.Initialize runs, so base initialization can
            // work on the payments grid.
            _customerPaymentManager = ManagerFactory.GetInstance().GetManager<ICustomerPaymentManager>();
            MainListControl = customerPaymentsDataGrid;
            base.Initialize();
        } // end of public override void Initialize()

        // Protected Methods (6) 

        // LoadControlsData
        protected override void LoadControlsData()
        {
            // The filter items must exist before base loading continues, because SetupControls
            // selects among them and SearchData reads the selection.
            LoadPaymentMethodComboBoxData();
            base.LoadControlsData();
        } // end of protected override void LoadControlsData()

        // SetMainButtonsStatus
        protected override void SetMainButtonsStatus()
        {
            // The select button follows the grid's highlighted row, not the tick boxes, so it can
            // be enabled even when no payment is ticked.
            if (customerPaymentsDataGrid.SelectedItem != null)
            {
                selectButton.IsEnabled = true;
            }
            else
            {
                selectButton.IsEnabled = false;
            }
        } // end of protected override void SetMainButtonsStatus()

        // SetupControls
        protected override void SetupControls()
        {
            // The flag suppresses PaymentMethodComboBox_SelectionChanged while the index is set,
            // so only the explicit Search call below runs a query.
            IsProcessing = true;
            int selectedIndex = -1;
            if (paymentMethodComboBox.Items.Count > 0)
            {
                // SearchData treats an entry with Id of zero or less as "no filter". If no such
                // entry exists, the first item is used. IndexOf returns the position in the sorted
                // view.
                PaymentMethod allPaymentMethods = paymentMethodComboBox.Items.Cast<PaymentMethod>().FirstOrDefault(paymentMethod => paymentMethod.Id <= 0);
                selectedIndex = allPaymentMethods != null ? paymentMethodComboBox.Items.IndexOf(allPaymentMethods) : 0;
            }
            // If the combo box is empty the index stays -1, so nothing is selected and SearchData
            // returns null.
            paymentMethodComboBox.SelectedIndex = selectedIndex;
            IsProcessing = false;
            Search();
            customerPaymentsDataGrid.Focus();
        } // end of protected override void SetupControls()


        // SearchData
        protected override object SearchData()
        {
            // A null result means no payment method was selected. LoadMainListControlData then
            // leaves the grid without items.
            object result = null;
            List<CustomerPayment> list = null;
            PaymentMethod paymentMethod = paymentMethodComboBox.SelectedItem as PaymentMethod;
            if (paymentMethod != null)
            {
                // A positive Id filters by that payment method. Any other Id fetches every
                // undeposited payment.
                if (paymentMethod.Id > 0)
                {
                    list = _customerPaymentManager.FindUndepositedByPaymentMethodId(paymentMethod.Id);
                }
                else
                {
                    list = _customerPaymentManager.FindUndeposited();
                }
            }
            if (list != null)
            {
                if(_customerDeposit != null && _customerDeposit.CustomerDepositLineList != null)
                {
                    // Walks backwards so removing an item does not shift the indexes still to be
                    // visited. For example, with 3 payments where index 1 is already on the
                    // deposit, i goes 2, 1, 0 and removing index 1 leaves index 0 still valid.
                    for(int i = list.Count; --i >= 0 ; )
                    {
                        CustomerPayment currentCustomerPayment = list[i]; 
                        // A payment counts as already deposited when any existing line's
                        // CustomerPaymentFK equals its Id.
                        CustomerDepositLine customerDepositLine = _customerDeposit.CustomerDepositLineList.Where(customerDepositLine1 => customerDepositLine1.CustomerPaymentFK == currentCustomerPayment.Id).FirstOrDefault();
                        if (customerDepositLine != null)
                        {
                            list.Remove(currentCustomerPayment);
                        }
                    }
                }
                result = new ObservableCollection<CustomerPayment>(list);
            }
            return result;
        } // end of protected override object SearchData()

        private void LoadPaymentMethodComboBoxData()
        {
            IsProcessing = true;
            // The combo box is filled through Items, which requires ItemsSource to be cleared
            // first.
            paymentMethodComboBox.ItemsSource = null;
            PaymentMethod dummyPaymentMethod = new PaymentMethod();
            // The added entry has only a localized description; no Id is set here. SetupControls
            // and SearchData recognise it by its Id.
            dummyPaymentMethod.Description = LorraniaGUILanguage.GetGUIText("Common", "AllPaymentMethods");
            paymentMethodComboBox.Items.Add(dummyPaymentMethod);
            int count = CachedData.PaymentMethodList.Count;
            for (int i = 0; i < count; i++)
            {
                PaymentMethod paymentMethod = CachedData.PaymentMethodList[i];
                paymentMethodComboBox.Items.Add(paymentMethod);
            }
            // The sort places the "all" entry among the real methods by its description, so it is
            // not necessarily first.
            paymentMethodComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            paymentMethodComboBox.DisplayMemberPath = "Description";
            IsProcessing = false;
        }

        // LoadMainListControlData
        protected override void LoadMainListControlData(object resultData)
        {
            IsProcessing = true;
            // Clearing the source first means a non-matching or null result leaves an empty grid
            // rather than the previous rows.
            customerPaymentsDataGrid.ItemsSource = null;
            ObservableCollection<CustomerPayment> list = resultData as ObservableCollection<CustomerPayment>;
            if (list != null)
            {
                customerPaymentsDataGrid.ItemsSource = list;
            }
            // Columns are rebuilt on every load, after the new items are bound.
            SetupMainListControl();
            IsProcessing = false;
        } // end of protected override void LoadMainListControlData()

        private void SetupMainListControl()
        {
            // Columns are cleared before being reinserted, so repeated searches do not add
            // duplicate columns.
            customerPaymentsDataGrid.Columns.Clear();
            int i = 0;
            LorraniaDataGridCheckBoxColumn checkBoxColumn = new LorraniaDataGridCheckBoxColumn();
            checkBoxColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Select"));
            // This is the only editable column. Its binding to Selected is what SelectData and the
            // select/deselect buttons read and write.
            checkBoxColumn.ColumnMode = ColumnMode.Editable;
            checkBoxColumn.Binding = new System.Windows.Data.Binding("Selected");
            checkBoxColumn.Width = DataGridLength.Auto;
            customerPaymentsDataGrid.Columns.Insert(i, checkBoxColumn);
            i++;
            LorraniaDataGridDateColumn dateColumn = new LorraniaDataGridDateColumn();
            dateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Date"));
            dateColumn.ColumnMode = ColumnMode.Display;
            dateColumn.Binding = new System.Windows.Data.Binding("CreateDate");
            dateColumn.Width = DataGridLength.Auto;
            customerPaymentsDataGrid.Columns.Insert(i, dateColumn);
            i++;
            LorraniaDataGridTextColumn typeColumn = new LorraniaDataGridTextColumn();
            typeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Type"));
            typeColumn.ColumnMode = ColumnMode.Display;
            typeColumn.Binding = new System.Windows.Data.Binding("CustomerPaymentType.Description");
            typeColumn.Width = DataGridLength.Auto;
            customerPaymentsDataGrid.Columns.Insert(i, typeColumn);
            i++;
            LorraniaDataGridTextColumn paymentMethodColumn = new LorraniaDataGridTextColumn();
            paymentMethodColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PaymentMethod"));
            paymentMethodColumn.ColumnMode = ColumnMode.Display;
            paymentMethodColumn.Binding = new System.Windows.Data.Binding("PaymentMethod.Description");
            paymentMethodColumn.Width = DataGridLength.Auto;
            customerPaymentsDataGrid.Columns.Insert(i, paymentMethodColumn);
            i++;
            LorraniaDataGridTextColumn referenceNumberColumn = new LorraniaDataGridTextColumn();
            referenceNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ReferenceNumber"));
            referenceNumberColumn.ColumnMode = ColumnMode.Display;
            referenceNumberColumn.Binding = new System.Windows.Data.Binding("ReferenceNumber");
            referenceNumberColumn.Width = DataGridLength.Auto;
            customerPaymentsDataGrid.Columns.Insert(i, referenceNumberColumn);
            i++;
            LorraniaDataGridTextColumn customerColumn = new LorraniaDataGridTextColumn();
            customerColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Name"));
            customerColumn.ColumnMode = ColumnMode.Display;
            customerColumn.Binding = new System.Windows.Data.Binding("Customer.Name");
            customerColumn.Width = DataGridLength.Auto;
            customerPaymentsDataGrid.Columns.Insert(i, customerColumn);
            i++;
            LorraniaDataGridStandardCurrencyColumn amountColumn = new LorraniaDataGridStandardCurrencyColumn();
            amountColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Amount"));
            amountColumn.ColumnMode = ColumnMode.Display;
            amountColumn.Binding = new System.Windows.Data.Binding("Amount");
            amountColumn.Width = DataGridLength.Auto;
            customerPaymentsDataGrid.Columns.Insert(i, amountColumn);
            i++;
            i++;
            // Saved user preferences are applied after all columns exist, so they can act on the
            // full column set.
            customerPaymentsDataGrid.LoadUserPreferences();
        }

        // SelectData
        protected override void SelectData()
        {
            // An empty collection is always assigned, so callers get no lines rather than null
            // when nothing is ticked.
            ObservableCollection<CustomerDepositLine> customerDepositLineList = new ObservableCollection<CustomerDepositLine>();
            ObservableCollection<CustomerPayment> customerPaymentList = customerPaymentsDataGrid.ItemsSource as ObservableCollection<CustomerPayment>;
            if (customerPaymentList != null)
            {
                // Only rows whose tick box is checked are kept. The highlighted row does not
                // matter here.
                List<CustomerPayment> list = customerPaymentList.Where(customerPayment1 => customerPayment1.Selected).ToList();
                if (list != null)
                {
                    int count = list.Count;
                    if (count > 0)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            CustomerPayment customerPayment = list[i];
                            // AccountingParameter.CreateCustomerDepositLine builds each line from
                            // its payment, in grid order.
                            CustomerDepositLine customerDepositLine = AccountingParameter.CreateCustomerDepositLine(customerPayment);
                            customerDepositLineList.Add(customerDepositLine);
                        }
                    }
                }
            }
            SelectedDataList = customerDepositLineList;
        }

        // PaymentMethodComboBox_SelectionChanged
        private void PaymentMethodComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection changes made by code while IsProcessing is set are ignored. Only user
            // changes trigger a new search.
            if (IsProcessing)
            {
                return;
            }
            Search();
        }

        // SelectAllButton_Click
        private void SelectAllButton_Click(object sender, RoutedEventArgs e)
        {
            // Ticks every row of the current result through the Selected binding. It does nothing
            // if the grid has no items.
            ObservableCollection<CustomerPayment> customerPaymentList = customerPaymentsDataGrid.ItemsSource as ObservableCollection<CustomerPayment>;
            if (customerPaymentList != null)
            {
                int count = customerPaymentList.Count;
                if (count > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        CustomerPayment customerPayment = customerPaymentList[i];
                        // Only rows that are not already ticked are written to.
                        if (!customerPayment.Selected)
                        {
                            customerPayment.Selected = true;
                        }
                    }
                }
            }
        }  // end of private void SelectAllButton_Click(object sender, RoutedEventArgs e)

        // DeselectAllButton_Click
        private void DeselectAllButton_Click(object sender, RoutedEventArgs e)
        {
            // Clears every tick in the current result, writing only to rows that are currently
            // ticked.
            ObservableCollection<CustomerPayment> customerPaymentList = customerPaymentsDataGrid.ItemsSource as ObservableCollection<CustomerPayment>;
            if (customerPaymentList != null)
            {
                int count = customerPaymentList.Count;
                if (count > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        CustomerPayment customerPayment = customerPaymentList[i];
                        if (customerPayment.Selected)
                        {
                            customerPayment.Selected = false;
                        }
                    }
                }
            }
        }  // end of private void DeselectAllButton_Click(object sender, RoutedEventArgs e)

        #endregion Methods 
    } // end of public partial class CustomerDepositPickCustomerPayment : LorraniaSearchDialogUserControl
} // end of namespace Lorrania.Accounting
