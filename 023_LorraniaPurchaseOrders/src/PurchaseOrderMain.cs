/*
 * Drives the purchase order maintenance screen: starting a new order from a chosen supplier,
 * clearing the form, binding the header, address and total controls to the current PurchaseOrder,
 * and filling the bill-to and ship-to address pickers. A new order follows this path: supplier
 * search dialog, base creation, copy of supplier data, a currency default, a rebuild of the
 * bill-to list, then save, search, reopen and edit. The property paths in SetBinding resolve
 * against the controls' data context, while the address pickers take their item lists from
 * PurchaseOrder directly. The address loaders save the shared IsProcessing flag and restore it
 * afterwards, so callers that already set it keep their value.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.Report;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.PurchaseOrders
{
    /// <summary>
    /// Interaction logic for PurchaseOrderMain.xaml
    /// </summary>
    public partial class PurchaseOrderMain : LorraniaMaintenanceWindowUserControl
    {
        #region Documented Functions

        /// <summary>
        /// Create a new Purchase Order type
        /// </summary>
        protected override void CreateNew()
        {
            // When _deletedPO is set, this call only clears the form and resets the flag, so the
            // next call goes on to create an order.
            if (!_deletedPO)
            {
                // These locals exist only to satisfy the dialog's ref parameters; of them, only
                // selectedSupplier is read afterwards.
                var customerIdInteger = 3;
                var customerIdIntegerOut = 0;
                var selectedPartyTypeId = 0;
                var supplierNo = string.Empty;
                Party selectedSupplier = null;

                // The chosen party comes back through selectedSupplier; if it stays null, nothing
                // is created and the form is left untouched.
                UIManager.UIManager.ShowPartyAdvanceSearchDialog(ref customerIdInteger, ref customerIdIntegerOut,
                                                       ref selectedPartyTypeId,
                                                       ref supplierNo, null, true, ref selectedSupplier,
                                                       default(PartySearchEnum), false);

                if (selectedSupplier != null)
                {
                    // IsProcessing stays true across base creation, the supplier copy and the
                    // address loading, and is set false again before SaveData.
                    IsProcessing = true;
                    base.CreateNew();

                    // Copies the supplier's details onto the new order, which gives
                    // PurchaseOrder.Supplier the value the bill-to address list is built from.
                    PurchaseOrderParameter.CopyFromSupplier(PurchaseOrder, selectedSupplier);

                    // The division's currency is used only when the order has a division, has no
                    // currency yet, and the division parameter defines one; a currency already set
                    // is kept.
                    if (PurchaseOrder.Division != null
                        && PurchaseOrder.CurrencyCode == null
                        && PurchaseOrder.Division.DivisionParameter.CurrencyCode != null)
                        PurchaseOrder.CurrencyCode = PurchaseOrder.Division.DivisionParameter.CurrencyCode;

                    // The bill-to list depends on the supplier, so it is rebuilt after the copy,
                    // and the text box is then refreshed from whatever address is selected.
                    SetBillingAddressBinding();
                    LoadAddressDetailData(billToComboBox, billToTextBox);
                    IsProcessing = false;

                    // The order is saved first, so that Search and OpenExist can find it and
                    // reload it, and Edit then puts the screen into editing mode.
                    SaveData();
                    Search();
                    OpenExist(PurchaseOrder);
                    Edit();
                }
            }
            else
            {
                // This branch runs after a deletion and leaves PurchaseOrder as it is; it only
                // empties the controls and refreshes the main buttons.
                ClearForm();
                SetMainButtonsStatus();
                _deletedPO = false;
            }
        }

        /// <summary>
        /// Clear all
        /// </summary>
        private void ClearForm()
        {
            // Resets header fields to null, empty text or unchecked, independent of the data
            // binding.
            billToComboBox.SelectedItem = null;
            billToTextBox.Text = null;
            blanketPurchaseOrderGoodUntilDatePicker.Value = null;
            blanketPurchaseOrderNumberTextBox.Text = string.Empty;
            closedDateDatePicker.Value = null;
            commentTextBox.Text = string.Empty;
            confirmingStatementComboBox.SelectedItem = null;
            conversionValueTextBox.Text = string.Empty;
            createdDateTextBox.Text = string.Empty;
            currencyCodeComboBox.SelectedItem = null;
            divisionComboBox.SelectedItem = null;
            dropShipmentTextBox.Text = string.Empty;
            freightChargeTextBox.Text = string.Empty;
            freightCodeComboBox.SelectedItem = null;
            freightOnBoardTextBox.Text = string.Empty;
            notifyCommentTextBox.Text = string.Empty;
            orderByTextBox.Text = string.Empty;
            popupNotifyCommentCheckBox.IsChecked = false;
            purchaseOrderPrintedCheckBox.IsChecked = false;
            purchaseOrderRejectedCheckBox.IsChecked = false;
            purchaseOrderRejectedReferenceTextBox.Text = string.Empty;
            externalReferenceNumberTextBox.Text = string.Empty;
            purchaseOrderStatusComboBox.SelectedItem = null;
            receivingHoldCheckBox.IsChecked = false;
            requisitionerTextBox.Text = string.Empty;
            salesPersonTextBox.Text = string.Empty;
            shipToComboBox.SelectedItem = null;
            shipToTextBox.Text = string.Empty;
            shipViaComboBox.SelectedItem = null;
            showByHomeCurrencyCheckBox.IsChecked = false;
            supplierTextBox.Text = string.Empty;
            termComboBox.SelectedItem = null;
            weightTextBox.Text = string.Empty;
            poDateRequiredPicker.Value = null;

            // Amount boxes are set to 0 rather than null; freightChargeTextBox has both its Text
            // and its Value reset.
            taxableAmountTextBox.Value = 0;
            nonTaxableAmountTextBox.Value = 0;
            miscellaneousAmountTextBox.Value = 0;
            salesTax1AmountTextBox.Value = 0;
            salesTax2AmountTextBox.Value = 0;
            salesTax3AmountTextBox.Value = 0;
            salesTax4AmountTextBox.Value = 0;
            freightChargeTextBox.Value = 0;
            totalAmountTextBox.Value = 0;

            // Detaching the grids' sources removes the previous order's lines, suppliers and
            // activity log from view.
            activityLogsDataGrid.ItemsSource = null;
            purchaseOrderLinesDataGrid.ItemsSource = null;
            suppliersDataGrid.ItemsSource = null;
        }

        /// <summary>
        /// Create PurchaseOrder object with default data
        /// </summary>
        protected override void CreateData()
        {
            // The new order is built from the user context and the _blanketPurchaseOrder value by
            // PurchaseOrderParameter.CreatePurchaseOrder, which replaces any current order.
            PurchaseOrder = PurchaseOrderParameter.CreatePurchaseOrder(UserContext, _blanketPurchaseOrder);
        }

        /// <summary>
        /// Data Binding.
        /// </summary>
        protected override void SetBinding()
        {
            // Party1 supplies the supplier name here and in the shipping content control, and
            // Party2 supplies the salesperson name.
            supplierTextBox.SetBinding(TextBox.TextProperty, "Party1.Name");
            purchaseOrderStatusComboBox.SetBinding(Selector.SelectedItemProperty, "PurchaseOrderStatus");
            createdDateTextBox.SetBinding(LorraniaDateTextBox.ValueProperty, "CreateDate");
            closedDateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "ClosedDate");
            purchaseOrderNumberTextBox.SetBinding(TextBox.TextProperty, "PurchaseOrderNumber");
            confirmingStatementComboBox.SetBinding(Selector.SelectedItemProperty, "ConfirmingStatement");
            purchaseOrderPrintedCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "PurchaseOrderPrinted");
            receivingHoldCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "ReceivingHold");
            purchaseOrderRejectedCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "PurchaseOrderRejected");
            purchaseOrderRejectedReferenceTextBox.SetBinding(TextBox.TextProperty, "PurchaseOrderRejectedReference");
            externalReferenceNumberTextBox.SetBinding(TextBox.TextProperty, "ExternalReferenceNumber");
            blanketPurchaseOrderNumberTextBox.SetBinding(TextBox.TextProperty, "BlanketPurchaseOrderNumber");
            blanketPurchaseOrderGoodUntilDatePicker.SetBinding(LorraniaDatePicker.ValueProperty,
                                                               "BlanketPurchaseOrderGoodUntil");
            weightTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Weight");
            salesPersonTextBox.SetBinding(TextBox.TextProperty, "Party2.Name");
            // The user's full name is bound one-way, so the box only displays it and never writes
            // back.
            requisitionerTextBox.SetBinding(TextBox.TextProperty, new Binding("User.FullName") { Mode = BindingMode.OneWay });
            freightOnBoardTextBox.SetBinding(TextBox.TextProperty, "FreightOnBoard");
            orderByTextBox.SetBinding(TextBox.TextProperty, new Binding("User1.FullName") { Mode = BindingMode.OneWay });
            shipViaComboBox.SetBinding(Selector.SelectedItemProperty, "ShipVia");
            termComboBox.SetBinding(Selector.SelectedItemProperty, "Term");
            freightCodeComboBox.SetBinding(Selector.SelectedItemProperty, "FreightCode");
            currencyCodeComboBox.SetBinding(Selector.SelectedItemProperty, "CurrencyCode");
            conversionValueTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ConversionValue");
            showByHomeCurrencyCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "ShowByHomeCurrency");
            divisionComboBox.SetBinding(Selector.SelectedItemProperty, "Division");
            poDateRequiredPicker.SetBinding(LorraniaDatePicker.ValueProperty, "PORequiredDate");

            shippingSupplierContentControl.SetBinding(ContentControl.ContentProperty, "Party1.Name");

            // Both address pickers are rebuilt on every SetBinding because their item lists come
            // from the current PurchaseOrder, and each detail box is then filled from the
            // selection.
            SetBillingAddressBinding();
            LoadAddressDetailData(billToComboBox, billToTextBox);

            // The drop shipment name is copied as plain text, not bound, so later changes to the
            // order are not shown until SetBinding runs again.
            if (PurchaseOrder != null)
                dropShipmentTextBox.Text = PurchaseOrder.DropShippmentName;
            else
                dropShipmentTextBox.Text = string.Empty;

            SetShippingAddressBinding();
            LoadAddressDetailData(shipToComboBox, shipToTextBox);

            commentTextBox.SetBinding(TextBox.TextProperty, "Comment");
            popupNotifyCommentCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "PopupNotifyComment");
            notifyCommentTextBox.SetBinding(TextBox.TextProperty, "NotifyComment");

            // A ShowByHomeCurrency value of true binds the totals to the home-currency properties,
            // while false or null binds them to the ForeignCurrency ones; the choice is made only
            // when this method runs.
            if (PurchaseOrder != null && PurchaseOrder.ShowByHomeCurrency == true)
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
        }

        /// <summary>
        /// Bind data for billings address
        /// </summary>
        private void SetBillingAddressBinding()
        {
            // SelectedItem binds two-way by default, so the binding is removed before the item
            // list is reset to null, which keeps a null selection from being written into the
            // order's Address; the new binding then reselects it from the new list.
            BindingOperations.ClearBinding(billToComboBox, Selector.SelectedItemProperty);
            LoadBillingAddressComboBoxData();
            billToComboBox.SetBinding(Selector.SelectedItemProperty, "Address");
        }

        private void LoadBillingAddressComboBoxData()
        {
            // The caller's IsProcessing value is put back at the end, so when CreateNew calls this
            // with the flag already true it stays true instead of dropping to false.
            bool tmpIsProcessing = IsProcessing;
            IsProcessing = true;

            billToComboBox.ItemsSource = null;

            if (PurchaseOrder != null)
            {
                var addressManager = ManagerFactory.GetInstance().GetManager<IAddressManager>();

                if (addressManager != null && PurchaseOrder.Supplier != null)
                {
                    var addressList = addressManager.FindByPartyId(PurchaseOrder.Supplier.Id);

                    if (addressList != null)
                    {
                        // Only addresses whose type code is "001" or "003" are kept, and those
                        // without a type are dropped; with no order, manager or supplier, the
                        // picker is left with a null item list.
                        addressList = addressList.Where(address1 => address1.AddressType != null && (address1.AddressType.Code == "001" || address1.AddressType.Code == "003")).ToList();

                        if (addressList != null)
                            billToComboBox.ItemsSource = new ObservableCollection<Address>(addressList);
                    }
                }
            }

            // The columns are set up even when there are no addresses, so the drop-down keeps its
            // layout.
            SetupBillingAddressComboBox();
            IsProcessing = tmpIsProcessing;
        }

        private void SetupBillingAddressComboBox()
        {
            // Items show and sort by Name in ascending order.
            billToComboBox.DisplayMemberPath = "Name";
            billToComboBox.Sort("Name", System.ComponentModel.ListSortDirection.Ascending);

            #region Setup Column

            // Existing columns are cleared first, so repeated calls do not stack duplicates; tmp
            // is the insert index and runs from 0 to 5 for the six columns.
            billToComboBox.Columns.Clear();
            int tmp = 0;

            var nameTextColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Name")),
                ColumnMode = Lorrania.Controls.ColumnMode.Text,
                Binding = new Binding("Name"),
                Width = DataGridLength.Auto
            };
            billToComboBox.Columns.Insert(tmp, nameTextColumn);
            tmp++;

            var addressTextColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Address1")),
                ColumnMode = Lorrania.Controls.ColumnMode.Text,
                Binding = new Binding("Address1"),
                Width = DataGridLength.Auto
            };
            billToComboBox.Columns.Insert(tmp, addressTextColumn);
            tmp++;

            var address2TextColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Address2")),
                ColumnMode = Lorrania.Controls.ColumnMode.Text,
                Binding = new Binding("Address2"),
                Width = DataGridLength.Auto
            };
            billToComboBox.Columns.Insert(tmp, address2TextColumn);
            tmp++;

            var cityTextColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "City")),
                ColumnMode = Lorrania.Controls.ColumnMode.Text,
                Binding = new Binding("City"),
                Width = DataGridLength.Auto
            };
            billToComboBox.Columns.Insert(tmp, cityTextColumn);
            tmp++;

            var stateTextColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "State")),
                ColumnMode = Lorrania.Controls.ColumnMode.Text,
                Binding = new Binding("State.Code"),
                Width = DataGridLength.Auto
            };
            billToComboBox.Columns.Insert(tmp, stateTextColumn);
            tmp++;

            var zipTextColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ZipCode")),
                ColumnMode = Lorrania.Controls.ColumnMode.Text,
                Binding = new Binding("ZipCode"),
                Width = DataGridLength.Auto
            };
            billToComboBox.Columns.Insert(tmp, zipTextColumn);
            tmp++;

            #endregion
        }

        /// <summary>
        /// Bind data for addresses 
        /// </summary>
        /// <param name="comboBox">selected address</param>
        /// <param name="textBox">Address text textbox</param>
        private void LoadAddressDetailData(LorraniaComboBox comboBox, LorraniaTextBox textBox)
        {
            // Builds multi-line text from the non-empty parts, for example Address1 "12 Main St",
            // City "Springfield", State "IL", Zip "62701" gives "12 Main St\nSpringfield, IL
            // 62701"; with no selection the box is set to an empty string.
            var address = string.Empty;
            var selectedAddress = comboBox.SelectedItem as Address;
            if (selectedAddress != null)
            {
                // Address 1
                if (selectedAddress.Address1 != null && selectedAddress.Address1.Length > 0)
                    address += selectedAddress.Address1;

                // Address 2
                if (selectedAddress.Address2 != null && selectedAddress.Address2.Length > 0)
                    address = address + "\n" + selectedAddress.Address2;

                // AddressAlt, when present, goes on its own line after Address2.
                if (selectedAddress.AddressAlt != null && selectedAddress.AddressAlt.Length > 0)
                    address = address + "\n" + selectedAddress.AddressAlt;

                // City and state
                var address2 = string.Empty;
                // City, state code and zip are joined on one line, with the state prefixed by ", "
                // and the zip by a space, so a missing city with state "IL" yields ", IL".
                if (selectedAddress.City != null && selectedAddress.City.Length > 0)
                    address2 += selectedAddress.City;

                if (selectedAddress.State != null)
                {
                    if (selectedAddress.State.Code != null && selectedAddress.State.Code.Length > 0)
                        address2 = address2 + ", " + selectedAddress.State.Code;
                }

                // Zip
                if (selectedAddress.ZipCode != null && selectedAddress.ZipCode.Length > 0)
                    address2 = address2 + " " + selectedAddress.ZipCode;

                // The city/state/zip line is added only if at least one of its parts was present.
                if (address2.Length > 0)
                    address = address + "\n" + address2;
            }
            textBox.Text = address;

        }

        private void SetShippingAddressBinding()
        {
            // Uses the same clear-load-rebind order as the billing picker, so resetting the item
            // list cannot push a null selection back to the order.
            BindingOperations.ClearBinding(shipToComboBox, Selector.SelectedItemProperty);
            LoadShippingAddressComboBoxData();
            shipToComboBox.SetBinding(Selector.SelectedItemProperty, "Address1");
        }

        private void LoadShippingAddressComboBoxData()
        {
            bool tmpIsProcessing = IsProcessing;
            IsProcessing = true;
            shipToComboBox.ItemsSource = null;

            if (PurchaseOrder != null)
            {
                var addressManager = ManagerFactory.GetInstance().GetManager<IAddressManager>();
                if (addressManager != null)
                {
                    List<Address> addressList;
                    // When ShipToCustomer is true the customer's addresses are offered; when it is
                    // false or null the division's addresses are offered, and a missing customer
                    // or division leaves the list null.
                    if (PurchaseOrder.ShipToCustomer == true)
                    {
                        if (PurchaseOrder.Customer != null)
                        {
                            addressList = addressManager.FindByPartyId(PurchaseOrder.Customer.Id);
                            if (addressList != null)
                                shipToComboBox.ItemsSource =
                                    new ObservableCollection<Address>(addressList.Where(
                                        address1 => address1.AddressType != null && (address1.AddressType.Code == "002" || address1.AddressType.Code == "003")));
                        }
                    }
                    else
                    {
                        if (PurchaseOrder.Division != null)
                        {
                            addressList = addressManager.FindByDivisionId(PurchaseOrder.Division.Id);
                            if (addressList != null)
                                shipToComboBox.ItemsSource =
                                    new ObservableCollection<Address>(addressList.Where(
                                        address1 => address1.AddressType != null && (address1.AddressType.Code == "002" || address1.AddressType.Code == "003")));
                        }
                    }
                }
            }

            // Columns are set up after the list is filled, and the saved IsProcessing value is
            // then put back.
            SetupShippingAddressComboBox();
            IsProcessing = tmpIsProcessing;
        }

        #endregion
    }
}
