/*
 * Lays out and fills the controls of the purchase order receiving window: it builds the
 * quality-control list columns, binds the form fields to the current data context, and loads the
 * bill-to address drop-down for the supplier. SetBinding binds the plain fields first, then picks
 * home-currency or foreign-currency amount properties based on ShowByHomeCurrency, and then
 * rebuilds the bill-to combo box through SetBillingAddressBinding and LoadAddressDetailData.
 * CreateNew shows a dialog and either searches and opens the returned receiving or clears the
 * form. Loading and clearing set the shared IsProcessing flag to true while they change controls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.ComponentModel;
using Lorrania.Client.Setup;
using Lorrania.Controls;
using Lorrania.Client.Controls;
using Lorrania.Services;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.ImportExport;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Resources;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.PurchaseOrders.UIManager;

namespace Lorrania.PurchaseOrders
{
    /// <summary>
    /// Interaction logic for PurchaseOrderReceivingMain.xaml
    /// </summary>
    public partial class PurchaseOrderReceivingMain
    {

        #region Methods

        /// <summary>
        /// Setups the quality control list view.
        /// </summary>
        private void SetupQualityControlListView()
        {
            // Each call builds a new GridView and assigns it to qualityControlListView.View at the
            // end, so the previous column set is replaced, not added to.
            GridView listViewGridView = new GridView();

            listViewGridView.AllowsColumnReorder = true;
            listViewGridView.Columns.Clear();

            // i is the insertion index and goes up by one after each insert, so every column is
            // appended and the columns appear in the order of the blocks below; moving a block
            // moves its column.
            int i = 0;

            // Every helper call takes ColumnMode.Query, a header text from GetGUIText in the
            // "Common" section, a header alignment, a property path string and a last null
            // argument, and returns the GridViewColumn that is then inserted. Paths with a dot,
            // such as QualityControlStatus.Description, read through a related object.
            GridViewColumn column =
                Setup.AddListViewTextColumn(ColumnMode.Query, LorraniaGUILanguage.GetGUIText("Common", "Status"), TextAlignment.Center, "QualityControlStatus.Description", TextAlignment.Left, null);
            listViewGridView.Columns.Insert(i, column);
            i++;

            column =
                Setup.AddListViewTextColumn(ColumnMode.Query, LorraniaGUILanguage.GetGUIText("Common", "RMANumber"), TextAlignment.Center, "RMANumber", TextAlignment.Left, null);
            listViewGridView.Columns.Insert(i, column);
            i++;

            column =
                Setup.AddListViewTextColumn(ColumnMode.Query, LorraniaGUILanguage.GetGUIText("Common", "PartNumber"), TextAlignment.Center, "PartNumber", TextAlignment.Left, null);
            listViewGridView.Columns.Insert(i, column);
            i++;

            column =
                Setup.AddListViewTextColumn(ColumnMode.Query, LorraniaGUILanguage.GetGUIText("Common", "Revision"), TextAlignment.Center, "Revision", TextAlignment.Left, null);
            listViewGridView.Columns.Insert(i, column);
            i++;

            // The helper used for each column matches the kind of value it shows: quantity helpers
            // here, and further down currency, boolean and date helpers.
            column =
                Setup.AddListViewQuantityColumn(ColumnMode.Query, LorraniaGUILanguage.GetGUIText("Common", "QuantityAuthorized"), TextAlignment.Center, "QuantityAuthorized", TextAlignment.Left, null);
            listViewGridView.Columns.Insert(i, column);
            i++;

            column =
                Setup.AddListViewQuantityColumn(ColumnMode.Query, LorraniaGUILanguage.GetGUIText("Common", "QuantityReturned"), TextAlignment.Center, "QuantityReturned", TextAlignment.Left, null);
            listViewGridView.Columns.Insert(i, column);
            i++;

            column =
                Setup.AddListViewQuantityColumn(ColumnMode.Query, LorraniaGUILanguage.GetGUIText("Common", "QuantityReceived"), TextAlignment.Center, "QuantityReceived", TextAlignment.Left, null);
            listViewGridView.Columns.Insert(i, column);
            i++;

            column =
                Setup.AddListViewQuantityColumn(ColumnMode.Query, LorraniaGUILanguage.GetGUIText("Common", "QuantityRework"), TextAlignment.Center, "QuantityRework", TextAlignment.Left, null);
            listViewGridView.Columns.Insert(i, column);
            i++;

            column =
                Setup.AddListViewQuantityColumn(ColumnMode.Query, LorraniaGUILanguage.GetGUIText("Common", "QuantityScrap"), TextAlignment.Center, "QuantityScrap", TextAlignment.Left, null);
            listViewGridView.Columns.Insert(i, column);
            i++;

            column =
                Setup.AddListViewStandardCurrencyColumn(ColumnMode.Query, LorraniaGUILanguage.GetGUIText("Common", "ReworkCostLabor"), TextAlignment.Center, "ReworkCostLabor", TextAlignment.Left, null);
            listViewGridView.Columns.Insert(i, column);
            i++;

            column =
                Setup.AddListViewStandardCurrencyColumn(ColumnMode.Query, LorraniaGUILanguage.GetGUIText("Common", "ReworkCostMiscellaneous"), TextAlignment.Center, "ReworkCostMiscellaneous", TextAlignment.Left, null);
            listViewGridView.Columns.Insert(i, column);
            i++;

            column =
                Setup.AddListViewStandardCurrencyColumn(ColumnMode.Query, LorraniaGUILanguage.GetGUIText("Common", "ReworkCostMaterial"), TextAlignment.Center, "ReworkCostMaterial", TextAlignment.Left, null);
            listViewGridView.Columns.Insert(i, column);
            i++;

            column =
                Setup.AddListViewStandardCurrencyColumn(ColumnMode.Query, LorraniaGUILanguage.GetGUIText("Common", "ReworkCostScrap"), TextAlignment.Center, "ReworkCostScrap", TextAlignment.Left, null);
            listViewGridView.Columns.Insert(i, column);
            i++;

            // The boolean helpers get null where the other helpers get a cell TextAlignment.
            column = Setup.AddListViewBooleanColumn(ColumnMode.Query, LorraniaGUILanguage.GetGUIText("Common", "CorrectiveActionRequired"), TextAlignment.Center, "CorrectiveActionRequired", null, null);
            listViewGridView.Columns.Insert(i, column);
            i++;

            column = Setup.AddListViewBooleanColumn(ColumnMode.Query, LorraniaGUILanguage.GetGUIText("Common", "CorrectiveActionTaken"), TextAlignment.Center, "CorrectiveActionTaken", null, null);
            listViewGridView.Columns.Insert(i, column);
            i++;

            column =
                Setup.AddListViewDateColumn(ColumnMode.Query, LorraniaGUILanguage.GetGUIText("Common", "ApprovedDate"), TextAlignment.Center, "ApprovedDate", TextAlignment.Left, null);
            listViewGridView.Columns.Insert(i, column);
            i++;

            // The header key "Completed" and the path "CompletedDate" differ, so a header key need
            // not match its property name.
            column =
                Setup.AddListViewDateColumn(ColumnMode.Query, LorraniaGUILanguage.GetGUIText("Common", "Completed"), TextAlignment.Center, "CompletedDate", TextAlignment.Left, null);
            listViewGridView.Columns.Insert(i, column);
            i++;

            // The InspectedBy column reads FullName from User2, and the ResponsibleParty column
            // below reads it from User3; swapping the two paths swaps which user each header
            // shows.
            column =
                Setup.AddListViewTextColumn(ColumnMode.Query, LorraniaGUILanguage.GetGUIText("Common", "InspectedBy"), TextAlignment.Center, "User2.FullName", TextAlignment.Left, null);
            listViewGridView.Columns.Insert(i, column);
            i++;

            column =
                Setup.AddListViewDateColumn(ColumnMode.Query, LorraniaGUILanguage.GetGUIText("Common", "InspectionDate"), TextAlignment.Center, "InspectionDate", TextAlignment.Left, null);
            listViewGridView.Columns.Insert(i, column);
            i++;

            column =
                Setup.AddListViewTextColumn(ColumnMode.Query, LorraniaGUILanguage.GetGUIText("Common", "ResponsibleParty"), TextAlignment.Center, "User3.FullName", TextAlignment.Left, null);
            listViewGridView.Columns.Insert(i, column);
            i++;

            column =
                Setup.AddListViewTextColumn(ColumnMode.Query, LorraniaGUILanguage.GetGUIText("Common", "Causes"), TextAlignment.Center, "Cause", TextAlignment.Left, null);
            listViewGridView.Columns.Insert(i, column);
            i++;

            // The view is assigned only once all twenty columns are in it.
            qualityControlListView.View = listViewGridView;
        }

        /// <summary>
        /// Setups the controls.
        /// </summary>
        protected override void SetupControls()
        {
            // Search controls are set up first, then the document amount is loaded, then the
            // receiving lines grid is set up.
            SetupSearchControls();
            LoadDocumentAmount();
            SetupPurchaseOrderReceivingLinesDataGrid();
        }

        /// <summary>
        /// Creates the new.
        /// </summary>
        protected override void CreateNew()
        {
            // The dialog is opened with two null arguments; its result is either a receiving to
            // open or null.
            PurchaseOrderReceiving selectedPurchaseOrderReceiving = UIManager.UIManager.ShowPurchaseOrderReceivingNewAdd(null, null);

            if (null != selectedPurchaseOrderReceiving)
            {
                // When a receiving comes back, Search runs first and OpenExist then loads that
                // receiving into the form.
                Search();
                OpenExist(selectedPurchaseOrderReceiving);
            }
            else
            {
                // When the dialog returns null, the form is cleared only if no receiving is
                // loaded, so a record already on screen stays there.
                if (null == PurchaseOrderReceiving)
                {
                    ClearData();
                }
            }
        }

        /// <summary>
        /// Sets the binding.
        /// </summary>
        protected override void SetBinding()
        {
            // The string overload of SetBinding binds to a property path on the element's
            // DataContext, so these bindings follow whatever object is the data context;
            // Party.Name reads the Name of the related Party.
            supplierTextBox.SetBinding(TextBox.TextProperty, "Party.Name");
            purchaseOrderReceivingStatusTextBox.SetBinding(TextBox.TextProperty,
                "PurchaseOrderReceivingStatus.Description");
            receiveDateTextBox.SetBinding(LorraniaDateTextBox.ValueProperty, "ReceiveDate");
            dueDateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "DueDate");

            // The receiving number and purchase order number boxes bind their Value property, not
            // Text.
            purchaseOrderReceivingNumberTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "PurchaseOrderReceivingNumber");

            purchaseOrderNumberTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "PurchaseOrderNumber");

            discountDateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "DiscountDate");
            invoiceDateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "InvoiceDate");
            invoiceNumberTextBox.SetBinding(TextBox.TextProperty, "InvoiceNumber");

            confirmDateTextBox.SetBinding(LorraniaDateTextBox.ValueProperty, "ConfirmDate");
            postDateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "PostDate");

            // The four check boxes bind IsChecked to boolean properties of the record.
            approvedCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Approved");
            exportedCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Exported");
            paidInFullCheckBox.SetBinding(CheckBox.IsCheckedProperty, "PaidInFull");
            
            certificationsReceivedCheckBox.SetBinding(CheckBox.IsCheckedProperty, "CertificationsReceived");
            // Term and currency bind SelectedItem, so the record's values must match items in
            // those lists; division binds SelectedValue instead and is matched against the
            // selected value, not the item itself.
            termComboBox.SetBinding(ComboBox.SelectedItemProperty, "Term");
            currencyCodeComboBox.SetBinding(ComboBox.SelectedItemProperty, "CurrencyCode");
            // The conversion value is bound whether or not the record shows amounts in the home
            // currency.
            conversionValueTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ConversionValue");
            
            showByHomeCurrencyCheckBox.SetBinding(CheckBox.IsCheckedProperty, "ShowByHomeCurrency");
            divisionComboBox.SetBinding(ComboBox.SelectedValueProperty, "Division");
            externalReferenceNumberTextBox.SetBinding(TextBox.TextProperty, "ExternalReferenceNumber");

            // The amount boxes are bound once per call, based on ShowByHomeCurrency at that
            // moment. If it is true, totalAmountTextBox shows TotalAmount. If it is false, or no
            // receiving is loaded, the box shows ForeignCurrencyTotalAmount. Toggling the check
            // box does not rebind these boxes until SetBinding runs again.
            if (null != PurchaseOrderReceiving && PurchaseOrderReceiving.ShowByHomeCurrency == true)
            {
                taxableAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "TaxableAmount");
                nonTaxableAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "NonTaxableAmount");
                miscellaneousAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MiscellaneousAmount");
                salesTax1AmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SalesTax1Amount");
                salesTax2AmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SalesTax2Amount");
                salesTax3AmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SalesTax3Amount");
                salesTax4AmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SalesTax4Amount");
                freightChargeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "FreightCharge");
                totalAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "TotalAmount");
            }
            else
            {
                // Each foreign-currency property here pairs with the home-currency property of the
                // same name in the branch above.
                taxableAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ForeignCurrencyTaxableAmount");
                nonTaxableAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ForeignCurrencyNonTaxableAmount");
                miscellaneousAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ForeignCurrencyMiscellaneousAmount");
                salesTax1AmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ForeignCurrencySalesTax1Amount");
                salesTax2AmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ForeignCurrencySalesTax2Amount");
                salesTax3AmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ForeignCurrencySalesTax3Amount");
                salesTax4AmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ForeignCurrencySalesTax4Amount");
                freightChargeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ForeignCurrencyFreightCharge");
                totalAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ForeignCurrencyTotalAmount");
            }

            // The bill-to box is rebuilt after all other bindings, and then LoadAddressDetailData
            // gets both the combo box and the bill-to text box.
            SetBillingAddressBinding();
            LoadAddressDetailData(billToComboBox, billToTextBox);
        }

        /// <summary>
        /// Sets the billing address binding.
        /// </summary>
        private void SetBillingAddressBinding()
        {
            // SelectedItem on a ComboBox binds two-way by default. Clearing the binding before the
            // item list is emptied and refilled keeps the selection change that follows from being
            // written back into Address. The binding is set again once the new items are in place.
            BindingOperations.ClearBinding(billToComboBox, ComboBox.SelectedItemProperty);
            LoadBillingAddressComboBoxData();
            billToComboBox.SetBinding(ComboBox.SelectedItemProperty, "Address");
        }

        /// <summary>
        /// Loads the billing address combo box data.
        /// </summary>
        private void LoadBillingAddressComboBoxData()
        {
            // The earlier IsProcessing value is saved and restored at the end, so a caller that
            // had already set it keeps its setting.
            bool prevIsProcessingValue = IsProcessing;
            IsProcessing = true;
            // The list is emptied first, so it stays empty when there is no receiving, no address
            // manager, no supplier, or no addresses found.
            billToComboBox.ItemsSource = null;

            //Get Addresses
            if (PurchaseOrderReceiving != null)
            {
                // The address manager comes from ManagerFactory and is checked for null before
                // use.
                IAddressManager addressManager =
                    ManagerFactory.GetInstance().GetManager<IAddressManager>();

                if (addressManager != null && PurchaseOrderReceiving.Supplier != null)
                {
                    // Addresses are looked up by the Id of the receiving's supplier.
                    List<Address> addresses = addressManager.FindByPartyId(PurchaseOrderReceiving.Supplier.Id);

                        if (addresses != null)
                        {
                            // Only addresses whose AddressType.Code is "001" or "003" are listed,
                            // wrapped in a new ObservableCollection.
                            billToComboBox.ItemsSource = new ObservableCollection<Address>(addresses.Where(address1 => address1.AddressType.Code == "001"||address1.AddressType.Code=="003"));
                        }
                }
            }

            // The columns and display settings are set up whether or not any addresses were
            // loaded.
            SetupBillingAddressComboBox();

            // IsProcessing goes back to the value saved at the start of this method.
            IsProcessing = prevIsProcessingValue;
        }

        /// <summary>
        /// Setups the billing address combo box.
        /// </summary>
        private void SetupBillingAddressComboBox()
        {
            //Address 
            billToComboBox.DisplayMemberPath = "Name";
            // Name is the text shown for the chosen address, and the list is sorted by Name in
            // ascending order.
            billToComboBox.Sort("Name", ListSortDirection.Ascending);
            // The columns are cleared first because this runs on every address load, and each run
            // would otherwise add another copy of the six columns.
            billToComboBox.Columns.Clear();

            //Adding columns
            int i = 0;

            // Six auto-width query columns are added in this order: Name, Address1, Address2,
            // City, State and ZipCode, each with a header from GetGUIText.
            LorraniaDataGridTextColumn dataGridTextColumn = new LorraniaDataGridTextColumn();
            dataGridTextColumn.Header =
                new LorraniaDataGridColumnHeader(
                    LorraniaGUILanguage.GetGUIText("Common", "Name"));
            dataGridTextColumn.ColumnMode =
                 ColumnMode.Query;
            dataGridTextColumn.Binding =
                new Binding("Name");
            dataGridTextColumn.Width =
                DataGridLength.Auto;
            billToComboBox.Columns.Insert(i, dataGridTextColumn);
            i++;

            dataGridTextColumn = new LorraniaDataGridTextColumn();
            dataGridTextColumn.Header =
                new LorraniaDataGridColumnHeader(
                    LorraniaGUILanguage.GetGUIText("Common", "Address1"));
            dataGridTextColumn.ColumnMode =
                 ColumnMode.Query;
            dataGridTextColumn.Binding =
                new Binding("Address1");
            dataGridTextColumn.Width =
                DataGridLength.Auto;
            billToComboBox.Columns.Insert(i, dataGridTextColumn);
            i++;

            dataGridTextColumn = new LorraniaDataGridTextColumn();
            dataGridTextColumn.Header =
                new LorraniaDataGridColumnHeader(
                    LorraniaGUILanguage.GetGUIText("Common", "Address2"));
            dataGridTextColumn.ColumnMode =
                 ColumnMode.Query;
            dataGridTextColumn.Binding =
                new Binding("Address2");
            dataGridTextColumn.Width =
                DataGridLength.Auto;
            billToComboBox.Columns.Insert(i, dataGridTextColumn);
            i++;

            dataGridTextColumn = new LorraniaDataGridTextColumn();
            dataGridTextColumn.Header =
                new LorraniaDataGridColumnHeader(
                    LorraniaGUILanguage.GetGUIText("Common", "City"));
            dataGridTextColumn.ColumnMode =
                 ColumnMode.Query;
            dataGridTextColumn.Binding =
                new Binding("City");
            dataGridTextColumn.Width =
                DataGridLength.Auto;
            billToComboBox.Columns.Insert(i, dataGridTextColumn);
            i++;

            dataGridTextColumn = new LorraniaDataGridTextColumn();
            dataGridTextColumn.Header =
                new LorraniaDataGridColumnHeader(
                    LorraniaGUILanguage.GetGUIText("Common", "State"));
            dataGridTextColumn.ColumnMode =
                 ColumnMode.Query;
            // The State column shows the Code of the related State object, not the state itself.
            dataGridTextColumn.Binding =
                new Binding("State.Code");
            dataGridTextColumn.Width =
                DataGridLength.Auto;
            billToComboBox.Columns.Insert(i, dataGridTextColumn);
            i++;

            dataGridTextColumn = new LorraniaDataGridTextColumn();
            dataGridTextColumn.Header =
                new LorraniaDataGridColumnHeader(
                    LorraniaGUILanguage.GetGUIText("Common", "ZipCode"));
            dataGridTextColumn.ColumnMode =
                 ColumnMode.Query;
            dataGridTextColumn.Binding =
                new Binding("ZipCode");
            dataGridTextColumn.Width =
                DataGridLength.Auto;
            billToComboBox.Columns.Insert(i, dataGridTextColumn);
            i++;
        }

        /// <summary>
        /// Clears the data.
        /// </summary>
        private void ClearData()
        {
            // IsProcessing is true while the controls are reset, and it is set to false at the end
            // instead of going back to an earlier value.
            IsProcessing = true;

            // Check boxes are set to false, text boxes to an empty string, and value controls and
            // combo selections to null.
            approvedCheckBox.IsChecked = false;
            certificationsReceivedCheckBox.IsChecked = false;
            conversionValueTextBox.Value = null;
            currencyCodeComboBox.SelectedItem = null;
            discountDateDatePicker.Value = null;
            divisionComboBox.SelectedItem = null;

            receiveDateTextBox.Value = null;
            dueDateDatePicker.Value = null;
            exportedCheckBox.IsChecked = false;
            externalReferenceNumberTextBox.Text = string.Empty;
            freightChargeTextBox.Value = null;
            invoiceDateDatePicker.Value = null;
            invoiceNumberTextBox.Text = string.Empty;
            miscellaneousAmountTextBox.Value = null;
            nonTaxableAmountTextBox.Value = null;
            paidInFullCheckBox.IsChecked = false;

            // Both document numbers are cleared to null, not to zero.
            purchaseOrderNumberTextBox.Value = null;
            purchaseOrderReceivingNumberTextBox.Value = null;
            receiveDateTextBox.Value = null;
            confirmDateTextBox.Value = null;
            postDateDatePicker.Value = null;
            salesTax1AmountTextBox.Value = null;
            salesTax2AmountTextBox.Value = null;
            salesTax3AmountTextBox.Value = null;
            salesTax4AmountTextBox.Value = null;
            showByHomeCurrencyCheckBox.IsChecked = false;
            supplierTextBox.Text = string.Empty;
        
            taxableAmountTextBox.Value = null;
            termComboBox.SelectedItem = null;
            totalAmountTextBox.Value = null;
            // The activity log grid and the receiving lines grid are emptied by removing their
            // ItemsSource.
            activityLogsDataGrid.ItemsSource = null;
            purchaseOrderReceivingLinesDataGrid.ItemsSource = null;

            IsProcessing = false;
        }

        #endregion Methods
    }
}
