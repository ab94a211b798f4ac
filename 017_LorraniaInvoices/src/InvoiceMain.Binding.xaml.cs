/*
 * Binds an invoice form's controls to properties of its data context by property path, fills the
 * bill-to and ship-to address pickers from the customer's stored addresses, and turns editing on
 * or off by mode, invoice status and modify privilege. SetBinding is the entry point for bindings
 * and hands address work to SetAddressesBinding. That method clears the address selection
 * bindings, reloads lists and columns through LoadAddressComboBoxesData, rebinds the selections,
 * then writes each selected address as text. SetControlsStatus reads _mode, Invoice and
 * _invoicePermissions to set IsEnabled. IsProcessing is saved, set and restored around the address
 * reload.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Invoices
{
  public partial class InvoiceMain
  {

    /// <summary>
    /// Each string is a property path resolved at runtime against the control's data context, so it
    /// must match the property name exactly; a wrong path gives no compile error and the control
    /// just stays empty.
    /// </summary>
    protected override void SetBinding()
    {
      // The customer name is bound twice: here and in shippingCustomerContentControl further down,
      // both from Party1.Name.
      customerTextBox.SetBinding(TextBox.TextProperty, "Party1.Name");
      statusLabel1.SetBinding(ContentProperty, "InvoiceStatus.Description");
      invoiceNumberLabel1.SetBinding(ContentProperty, "Id");
      purchaseOrderTextBox.SetBinding(TextBox.TextProperty, "PurchaseOrderNumber");
      createdDateTextBox.SetBinding(LorraniaDateTextBox.ValueProperty, "CreateDate");
      confirmedDateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "ConfirmedDate");
      postDateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "PostDate");
      shipDateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "ShipDate");
      paymentDueDateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "PaymentDueDate");
      discountDateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "DiscountDate");
      externalReferenceNumberTextBox.SetBinding(TextBox.TextProperty, "ExternalReferenceNumber");
      fobTextBox.SetBinding(TextBox.TextProperty, "FOB");
      userDefinedTextBox.SetBinding(TextBox.TextProperty, "UserDefinedPO");
      shipViaComboBox.SetBinding(Selector.SelectedValueProperty, "ShipVia");
      freightCodeComboBox.SetBinding(Selector.SelectedValueProperty, "FreightCode");
      termsComboBox.SetBinding(Selector.SelectedValueProperty, "Term");
      currencyCodeComboBox.SetBinding(Selector.SelectedValueProperty, "CurrencyCode");
      divisionComboBox.SetBinding(Selector.SelectedValueProperty, "Division");
      exportedCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "Exported");

      // Of the amount fields bound here, only freightTextBox has its IsEnabled set in
      // SetControlsStatus in this file.
      taxableAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "TaxableAmount");
      nonTaxableAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "NonTaxableAmount");
      salesTax1AmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SalesTax1Amount");
      salesTax2AmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SalesTax2Amount");
      salesTax3AmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SalesTax3Amount");
      salesTax4AmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SalesTax4Amount");
      commissionAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "CommissionAmount");
      freightTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "FreightCharge");
      totalInvoiceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "TotalAmount");
      shippingCustomerContentControl.SetBinding(ContentProperty, "Party1.Name");
      trackingNumberTextBox.SetBinding(TextBox.TextProperty, "CourierTrakingNumber");
      carrierAccountTextBox.SetBinding(TextBox.TextProperty, "CourierAccountNumber");
      // Address binding needs the lists loaded before selection is bound, so it goes through its
      // own method rather than plain SetBinding calls.
      SetAddressesBinding();
      shippingNotesTextBox.SetBinding(TextBox.TextProperty, "ShippingNotes");
      commentsTextBox.SetBinding(TextBox.TextProperty, "Comment");
    }

    private void SetAddressesBinding()
    {
      // SelectedItem binds two-way by default, and setting ItemsSource to null during the reload
      // clears the selection. Removing the bindings first keeps that null from being written back
      // into the invoice's Address and Address1.
      BindingOperations.ClearBinding(billToComboBox, Selector.SelectedItemProperty);
      BindingOperations.ClearBinding(shipToComboBox, Selector.SelectedItemProperty);

      LoadAddressComboBoxesData();

      // Rebinding after the lists are filled makes the binding read Address and Address1 again and
      // select them in the new lists.
      billToComboBox.SetBinding(Selector.SelectedItemProperty, "Address");
      shipToComboBox.SetBinding(Selector.SelectedItemProperty, "Address1");
      // The detail text is built once from the current selection; this method does not subscribe
      // to later selection changes.
      LoadAddressDetailData(billToComboBox, billToTextBox);
      LoadAddressDetailData(shipToComboBox, shipToTextBox);
    }

    #region CreateMethodPartial
    /// <summary>
    /// Rebuilds both address lists for the current customer, then rebuilds their sort and columns.
    /// With no invoice, no customer or no address result, both lists end up empty.
    /// </summary>
    private void LoadAddressComboBoxesData()
    {
      // The previous flag value is restored at the end rather than set to false, so a caller that
      // already had IsProcessing set keeps it set.
      bool previousProcessing = IsProcessing;
      IsProcessing = true;

      // Clearing first means an earlier customer's addresses never remain when the new lookup
      // finds nothing.
      billToComboBox.ItemsSource = null;
      shipToComboBox.ItemsSource = null;

      if (Invoice != null &&
        Invoice.Customer != null)
      {
        IAddressManager addressManager = ManagerFactory.GetInstance()
          .GetManager<IAddressManager>();

        // Looks up addresses by the customer's Id. A null result leaves both lists null; a
        // non-null result is filtered into each list below.
        var linkedAddress = addressManager.FindByPartyId(Invoice.Customer.Id);

        if (linkedAddress != null)
        {
          // Filtering is by AddressType.Code. Bill-to takes "001" and "003", ship-to takes "002"
          // and "003", so an address with code "003" appears in both lists. An address with "002"
          // appears only in ship-to.
          billToComboBox.ItemsSource = new ObservableCollection<Address>
            (linkedAddress.Where(
            address1 => (address1.AddressType.Code == "001" || address1.AddressType.Code == "003")));

          shipToComboBox.ItemsSource = new ObservableCollection<Address>
            (linkedAddress.Where(
            address1 =>
            (address1.AddressType.Code == "002" || address1.AddressType.Code == "003")));
        }
      }

      // Runs even when the lists are empty, so the drop-down columns and sort are always set up
      // after a reload.
      SetupBillingAddressComboBox();
      SetupShippingAddressComboBox();

      IsProcessing = previousProcessing;
    }

    /// <summary>
    /// The closed box shows Name, and the list sorts ascending by Name. Six columns are built fresh
    /// on each call: Name, Address1, Address2, City, State, ZipCode. Headers come from GetGUIText
    /// under the "Common" group with the same keys.
    /// </summary>
    private void SetupBillingAddressComboBox()
    {
      billToComboBox.DisplayMemberPath = "Name";

      billToComboBox.Sort("Name", System.ComponentModel.ListSortDirection.Ascending);

      // Without this Clear, every reload would add another six columns.
      billToComboBox.Columns.Clear();

      // columnPosition starts at 0 and goes up after each Insert, so the columns land in the order
      // they appear below, at positions 0 through 5.
      int columnPosition = 0;
      {
        var column = new LorraniaDataGridTextColumn();
        column.Header = new LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Name"));
        column.ColumnMode = ColumnMode.None;
        column.Binding = new Binding("Name");
        column.Width = DataGridLength.Auto;
        billToComboBox.Columns.Insert(columnPosition, column);
        columnPosition++;
      }

      {
        var column = new LorraniaDataGridTextColumn();
        column.Header = new LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Address1"));
        column.ColumnMode = ColumnMode.None;
        column.Binding = new Binding("Address1");
        column.Width = DataGridLength.Auto;
        billToComboBox.Columns.Insert(columnPosition, column);
        columnPosition++;
      }

      {
        var column = new LorraniaDataGridTextColumn();
        column.Header = new LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Address2"));
        column.ColumnMode = ColumnMode.None;
        column.Binding = new Binding("Address2");
        column.Width = DataGridLength.Auto;
        billToComboBox.Columns.Insert(columnPosition, column);
        columnPosition++;
      }

      {
        var column = new LorraniaDataGridTextColumn();
        column.Header = new LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "City"));
        column.ColumnMode = ColumnMode.None;
        column.Binding = new Binding("City");
        column.Width = DataGridLength.Auto;
        billToComboBox.Columns.Insert(columnPosition, column);
        columnPosition++;
      }

      {
        var column = new LorraniaDataGridTextColumn();
        column.Header = new LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "State"));
        column.ColumnMode = ColumnMode.None;
        // The State column shows the state's Code, not the whole State object; an address with a
        // null State shows an empty cell.
        column.Binding = new Binding("State.Code");
        column.Width = DataGridLength.Auto;
        billToComboBox.Columns.Insert(columnPosition, column);
        columnPosition++;
      }

      {
        var column = new LorraniaDataGridTextColumn();
        column.Header = new LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "ZipCode"));
        column.ColumnMode = ColumnMode.None;
        column.Binding = new Binding("ZipCode");
        column.Width = DataGridLength.Auto;
        billToComboBox.Columns.Insert(columnPosition, column);
        columnPosition++;
      }
    }

    /// <summary>
    /// Builds the same display member, sort and six columns as SetupBillingAddressComboBox, but on
    /// shipToComboBox. A column change made to one list has to be repeated here to keep the two
    /// pickers matching.
    /// </summary>
    private void SetupShippingAddressComboBox()
    {
      shipToComboBox.DisplayMemberPath = "Name";

      shipToComboBox.Sort("Name", System.ComponentModel.ListSortDirection.Ascending);

      shipToComboBox.Columns.Clear();

      int columnPosition = 0;
      {
        var column = new LorraniaDataGridTextColumn();
        column.Header = new LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Name"));
        column.ColumnMode = ColumnMode.None;
        column.Binding = new Binding("Name");
        column.Width = DataGridLength.Auto;
        shipToComboBox.Columns.Insert(columnPosition, column);
        columnPosition++;
      }

      {
        var column = new LorraniaDataGridTextColumn();
        column.Header = new LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Address1"));
        column.ColumnMode = ColumnMode.None;
        column.Binding = new Binding("Address1");
        column.Width = DataGridLength.Auto;
        shipToComboBox.Columns.Insert(columnPosition, column);
        columnPosition++;
      }

      {
        var column = new LorraniaDataGridTextColumn();
        column.Header = new LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Address2"));
        column.ColumnMode = ColumnMode.None;
        column.Binding = new Binding("Address2");
        column.Width = DataGridLength.Auto;
        shipToComboBox.Columns.Insert(columnPosition, column);
        columnPosition++;
      }

      {
        var column = new LorraniaDataGridTextColumn();
        column.Header = new LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "City"));
        column.ColumnMode = ColumnMode.None;
        column.Binding = new Binding("City");
        column.Width = DataGridLength.Auto;
        shipToComboBox.Columns.Insert(columnPosition, column);
        columnPosition++;
      }

      {
        var column = new LorraniaDataGridTextColumn();
        column.Header = new LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "State"));
        column.ColumnMode = ColumnMode.None;
        column.Binding = new Binding("State.Code");
        column.Width = DataGridLength.Auto;
        shipToComboBox.Columns.Insert(columnPosition, column);
        columnPosition++;
      }

      {
        var column = new LorraniaDataGridTextColumn();
        column.Header = new LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "ZipCode"));
        column.ColumnMode = ColumnMode.None;
        column.Binding = new Binding("ZipCode");
        column.Width = DataGridLength.Auto;
        shipToComboBox.Columns.Insert(columnPosition, column);
        columnPosition++;
      }
    }

    /// <summary>
    /// Formats the combo box's selected Address as multi-line text in the text box. Lines are
    /// Address1, Address2 and AddressAlt, then a "City, State ZipCode" line, and each empty or null
    /// part is skipped. Example: Address1 "A", Address2 "", AddressAlt "C", City "X", State code
    /// "S", ZipCode "Z" gives "A\nC\nX, S Z".
    /// </summary>
    private void LoadAddressDetailData(LorraniaComboBox comboBox, LorraniaTextBox textBox)
    {
      string address = string.Empty;
      Address addressTemp = comboBox.SelectedItem as Address;

      if (addressTemp != null)
      {
        // Address1 is added without a leading newline, so if it is empty the text starts with "\n"
        // before the next non-empty line.
        if (addressTemp.Address1 != null && addressTemp.Address1.Length > 0)
        {
          address = address + addressTemp.Address1;
        }

        if (addressTemp.Address2 != null && addressTemp.Address2.Length > 0)
        {
          address += "\n" + addressTemp.Address2;
        }

        if (addressTemp.AddressAlt != null && addressTemp.AddressAlt.Length > 0)
        {
          address += "\n" + addressTemp.AddressAlt;
        }

        // The city line is built separately so it is added as one line, and only if some part of
        // it is present.
        string address3 = string.Empty;
        if (addressTemp.City != null && addressTemp.City.Length > 0)
        {
          address3 = address3 + addressTemp.City;
        }

        if (addressTemp.State != null)
        {
          if (addressTemp.State.Code != null && addressTemp.State.Code.Length > 0)
          {
            // The ", " separator is added even when City is empty, so State "S" and ZipCode "Z"
            // with no city give ", S Z".
            address3 = address3 + ", " + addressTemp.State.Code;
          }
        }

        if (addressTemp.ZipCode != null && addressTemp.ZipCode.Length > 0)
        {
          address3 = address3 + " " + addressTemp.ZipCode;
        }

        // With no city, state code or zip, no trailing newline is added.
        if (address3.Length > 0)
        {
          address += "\n" + address3;
        }
      }

      // Always assigned, even when nothing is selected, so a cleared selection clears the text
      // box.
      textBox.Text = address;
    }
    #endregion CreateMethodPartial

    /// <summary>
    /// Decides which controls are editable. A mode of FileMode.None or an invoice status code of
    /// "004" locks the main fields. Otherwise each field follows the modify privilege, and the
    /// exported check box also needs PostDate to be unset. Tracking and carrier fields depend on
    /// mode alone.
    /// </summary>
    protected override void SetControlsStatus()
    {
      bool achStatus = false;

      // achStatus stays false when there is no invoice or no status, so those cases are decided by
      // mode and permission alone.
      if (Invoice != null && Invoice.InvoiceStatus != null)
      {
        if (Invoice.InvoiceStatus.Code.Equals("004"))
        {
          achStatus = true;
        }
      }

      // These two fields are not part of the lock below, so they stay editable for a status of
      // "004" and do not depend on the modify privilege.
      trackingNumberTextBox.IsEnabled = _mode != FileMode.None;
      carrierAccountTextBox.IsEnabled = _mode != FileMode.None;

      // Either condition is enough to disable every listed field, whatever the user's privileges
      // are.
      if (_mode == FileMode.None
        || achStatus
        )
      {
        purchaseOrderTextBox.IsEnabled = false;
        confirmedDateDatePicker.IsEnabled = false;
        postDateDatePicker.IsEnabled = false;
        shipDateDatePicker.IsEnabled = false;
        paymentDueDateDatePicker.IsEnabled = false;
        discountDateDatePicker.IsEnabled = false;
        fobTextBox.IsEnabled = false;
        userDefinedTextBox.IsEnabled = false;
        shipViaComboBox.IsEnabled = false;
        freightCodeComboBox.IsEnabled = false;
        termsComboBox.IsEnabled = false;
        currencyCodeComboBox.IsEnabled = false;
        divisionComboBox.IsEnabled = false;
        freightTextBox.IsEnabled = false;
        exportedCheckBox.IsEnabled = false;
        addBillingAddressButton.IsEnabled = false;
        addShippingAddressButton.IsEnabled = false;
        billToComboBox.IsEnabled = false;
        editBillingAddressButton.IsEnabled = false;
        editShippingAddressButton.IsEnabled = false;
        shipToComboBox.IsEnabled = false;
        shippingNotesTextBox.IsEnabled = false;
        commentsTextBox.IsEnabled = false;
      }
      else
      {
        // GetValueOrDefault() returns false for a null privilege, so an unset privilege disables
        // the control just as false does; only an explicit true enables it.
        purchaseOrderTextBox.IsEnabled = _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.GetValueOrDefault() && _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.HasValue;
        confirmedDateDatePicker.IsEnabled = _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.GetValueOrDefault() && _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.HasValue;
        postDateDatePicker.IsEnabled = _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.GetValueOrDefault() && _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.HasValue;
        shipDateDatePicker.IsEnabled = _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.GetValueOrDefault() && _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.HasValue;
        paymentDueDateDatePicker.IsEnabled = _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.GetValueOrDefault() && _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.HasValue;
        discountDateDatePicker.IsEnabled = _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.GetValueOrDefault() && _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.HasValue;
        fobTextBox.IsEnabled = _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.GetValueOrDefault() && _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.HasValue;
        userDefinedTextBox.IsEnabled = _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.GetValueOrDefault() && _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.HasValue;
        shipViaComboBox.IsEnabled = _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.GetValueOrDefault() && _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.HasValue;
        freightCodeComboBox.IsEnabled = _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.GetValueOrDefault() && _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.HasValue;
        termsComboBox.IsEnabled = _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.GetValueOrDefault() && _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.HasValue;
        currencyCodeComboBox.IsEnabled = _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.GetValueOrDefault() && _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.HasValue;
        divisionComboBox.IsEnabled = _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.GetValueOrDefault() && _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.HasValue;
        freightTextBox.IsEnabled = _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.GetValueOrDefault() && _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.HasValue;
        // This branch reads Invoice.PostDate without a null check, so a mode other than None
        // expects an invoice to be present. Once PostDate has a value, the exported flag is locked
        // even for users with modify privilege.
        if (Invoice.PostDate == null && _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.GetValueOrDefault() && _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.HasValue)
        {
          exportedCheckBox.IsEnabled = true;
        }
        else
        {
          exportedCheckBox.IsEnabled = false;
        }

        
        // The add and edit address buttons and both address pickers follow the same modify
        // privilege as the other fields, so address changes are allowed exactly when field edits
        // are.
        addBillingAddressButton.IsEnabled = _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.GetValueOrDefault() && _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.HasValue;
        addShippingAddressButton.IsEnabled = _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.GetValueOrDefault() && _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.HasValue;
        billToComboBox.IsEnabled = _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.GetValueOrDefault() && _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.HasValue;
        editBillingAddressButton.IsEnabled = _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.GetValueOrDefault() && _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.HasValue;
        editShippingAddressButton.IsEnabled = _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.GetValueOrDefault() && _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.HasValue;
        shipToComboBox.IsEnabled = _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.GetValueOrDefault() && _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.HasValue;
        shippingNotesTextBox.IsEnabled = _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.GetValueOrDefault() && _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.HasValue;
        commentsTextBox.IsEnabled = _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.GetValueOrDefault() && _invoicePermissions.InvoiceMaintenance.ModifyPrivilege.HasValue;
      }
    }

  }
}
