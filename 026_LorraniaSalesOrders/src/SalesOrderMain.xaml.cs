/*
 * Drives the sales order maintenance screen by loading its combo boxes from dictionaries, cached
 * lists and the address manager, building the result list's columns, running the criteria search
 * with extra client-side name filters, and binding the detail controls to sales order property
 * paths. Most loaders raise IsProcessing for the duration of their work and then set it to false.
 * SetBinding subscribes to the current order's PropertyChanged so that any edit calls
 * ChangeEditStatus. SetBinding then calls SetAddressesBinding, which clears the address bindings,
 * repopulates the address lists for the order's customer, rebinds them and writes the formatted
 * address text. CreateNew opens the new-order window, appends the returned order to the list and
 * opens it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Dictionary;
using Lorrania.Client.Setup;
using Lorrania.Client.Util;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using System.Windows.Media.Effects;
using Lorrania.Controls;

using Lorrania.SalesOrders.UIManager;


using EntitiesDomains = Lorrania.BusinessObjects;

namespace Lorrania.SalesOrders
{
    /// <summary>
    /// Interaction logic for SalesOrderMain.xaml
    /// </summary>
    public partial class SalesOrderMain : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Fills the search-by selector from SalesOrderDictionary.SalesOrderSearchBy, showing each
        /// entry's Value and reporting its Key as the selected value.
        /// </summary>
        private void LoadSearchByComboBoxData()
        {
            IsProcessing = true;

            // Clearing ItemsSource before assigning it forces the control to drop and regenerate
            // its items, even if the same collection instance is assigned again.
            this.searchByComboBox.ComboBox.ItemsSource = null;
            this.searchByComboBox.ComboBox.ItemsSource = SalesOrderDictionary.SalesOrderSearchBy;
            this.searchByComboBox.DisplayMemberPath = "Value";
            this.searchByComboBox.ComboBox.SelectedValuePath = "Key";

            IsProcessing = false;
        }

        /// <summary>
        /// Fills the search-at selector from SearchDictionary.SearchAtAdv, using the same Value for
        /// display and Key for selection as the search-by selector.
        /// </summary>
        private void LoadSearchAtComboBoxData()
        {
            IsProcessing = true;

            this.searchAtComboBox.ComboBox.ItemsSource = null;
            this.searchAtComboBox.ComboBox.ItemsSource = SearchDictionary.SearchAtAdv;
            this.searchAtComboBox.ComboBox.DisplayMemberPath = "Value";
            this.searchAtComboBox.ComboBox.SelectedValuePath = "Key";

            IsProcessing = false;
        }

        /// <summary>
        /// Loads the ship-via choices from the cached ShipVia list through GenericUtil, then shows
        /// and sorts them by Description.
        /// </summary>
        private void LoadShipViaComboBoxData()
        {
            IsProcessing = true;
            GenericUtil<EntitiesDomains.ShipVia>.LoadComboBoxCachedData(
                                    CachedData.ShipViaList,
                                    new ComboBox[] { this.shipViaComboBox });

            this.shipViaComboBox.DisplayMemberPath = "Description";
            this.shipViaComboBox.Sort("Description", System.ComponentModel.ListSortDirection.Ascending);
            IsProcessing = false;
        }

        /// <summary>
        /// Feeds two status selectors from the same cached status list with different exclusions:
        /// the search filter drops code "006", and the editable status box drops both "001" and
        /// "006".
        /// </summary>
        private void LoadStatusComboBoxesData()
        {
            IsProcessing = true;
            // ToList takes a snapshot of the filtered statuses, so changes to the cached list
            // later do not show up in this selector until the method runs again.
            this.searchSalesOrderStatusComboBox.ComboBox.ItemsSource = CachedData.SalesOrderStatusList.Where(salesOrderStatus1 => salesOrderStatus1.Code != "006").ToList();
            this.searchSalesOrderStatusComboBox.DisplayMemberPath = "Description";
            this.searchSalesOrderStatusComboBox.ComboBox.Sort("Description", System.ComponentModel.ListSortDirection.Ascending);
            
            // Because "001" is excluded here, an order whose status has that code has no matching
            // item in this selector.
            this.statusComboBox.ItemsSource = CachedData.SalesOrderStatusList.Where(salesOrderStatus1 => salesOrderStatus1.Code != "001" && salesOrderStatus1.Code != "006").ToList();
            this.statusComboBox.Sort("Description", System.ComponentModel.ListSortDirection.Ascending);
            this.statusComboBox.DisplayMemberPath = "Description";
            IsProcessing = false;
        }

        /// <summary>
        /// Loads payment terms from the cached Term list and orders them by Description ascending.
        /// </summary>
        private void LoadTermsComboBoxData()
        {
            IsProcessing = true;
            GenericUtil<EntitiesDomains.Term>.LoadComboBoxCachedData(
                                    CachedData.TermList,
                                    new ComboBox[] { this.termsComboBox });

            this.termsComboBox.Sort("Description", System.ComponentModel.ListSortDirection.Ascending);
            this.termsComboBox.DisplayMemberPath = "Description";
            IsProcessing = false;
        }

        /// <summary>
        /// Re-runs the search. The list is cleared first, so a missing criteria object or manager,
        /// or a null result, leaves the list empty rather than showing stale rows.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            IsProcessing = true;

            this.salesOrderListView.ItemsSource = null;

            if (_criteria != null && _salesOrderManager != null)
            {
                // The criteria search runs through the manager. The project owner and contractor
                // boxes are then applied to its result in memory and are not part of _criteria.
                List<SalesOrder> salesOrderList = _salesOrderManager.FindByCriteria(_criteria);
                
                if (salesOrderList != null)
                {
                    // Each name filter is a case-insensitive substring match on trimmed input. For
                    // example, " North " becomes "north" and matches "North County Works". While a
                    // filter is active, orders with no Project or a null name are dropped.
                    if (!string.IsNullOrEmpty(this.searchProjectOwnerNameTextBox.Text.Trim()))
                    {
                        string agencyName = this.searchProjectOwnerNameTextBox.Text.Trim().ToLower();
                        salesOrderList = salesOrderList.Where(salesOrder => salesOrder.Project != null
                            && salesOrder.Project.ProjectOwnerAgency != null
                            && salesOrder.Project.ProjectOwnerAgency.ToLower().Contains(agencyName)).ToList();
                    }
                    if (!string.IsNullOrEmpty(this.searchPrimaryContractorNameTextBox.Text.Trim()))
                    {
                        string contractorName = this.searchPrimaryContractorNameTextBox.Text.Trim().ToLower();
                        salesOrderList = salesOrderList.Where(salesOrder => salesOrder.Project != null
                            && salesOrder.Project.PrimaryContractorName != null
                            && salesOrder.Project.PrimaryContractorName.ToLower().Contains(contractorName)).ToList();
                    }

                    // Wrapping the filtered result in an ObservableCollection allows CreateNew to
                    // append a new order to the same collection later.
                    this.salesOrderListView.ItemsSource = new ObservableCollection<SalesOrder>(salesOrderList);
                }
            }

            IsProcessing = false;

            // The base implementation runs only after the list is filled and IsProcessing is
            // cleared.
            base.LoadMainListControlData();
        }

        /// <summary>
        /// Builds a reorderable four-column grid: order Id, customer name through Party1, purchase
        /// order number, and status description.
        /// </summary>
        protected override void SetupMainListControl()
        {
            GridView gridView1 = new GridView();
            gridView1.AllowsColumnReorder = true;
            gridView1.Columns.Clear();

            // loc1 is the next insertion index. Incrementing it after each Insert keeps the
            // columns in the order they are declared.
            int loc1 = 0;
            GridViewColumn gridViewColumn1 = Setup.AddListViewTextColumn(ColumnMode.OnlyAddMode, LorraniaGUILanguage.GetGUIText("Common", "SalesOrder"), TextAlignment.Center, "Id", TextAlignment.Left, null, double.NaN);
            gridView1.Columns.Insert(loc1, gridViewColumn1);
            loc1++;

            gridViewColumn1 = Setup.AddListViewTextColumn(ColumnMode.OnlyAddMode, LorraniaGUILanguage.GetGUIText("Common", "Customer"), TextAlignment.Center, "Party1.Name", TextAlignment.Left, null, double.NaN);
            gridView1.Columns.Insert(loc1, gridViewColumn1);
            loc1++;

            gridViewColumn1 = Setup.AddListViewTextColumn(ColumnMode.OnlyAddMode, LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrder"), TextAlignment.Center, "PurchaseOrderNumber", TextAlignment.Left, null, double.NaN);
            gridView1.Columns.Insert(loc1, gridViewColumn1);
            loc1++;

            gridViewColumn1 = Setup.AddListViewTextColumn(ColumnMode.OnlyAddMode, LorraniaGUILanguage.GetGUIText("Common", "Status"), TextAlignment.Center, "SalesOrderStatus.Description", TextAlignment.Left, null, double.NaN);
            gridView1.Columns.Insert(loc1, gridViewColumn1);
            loc1++;

            salesOrderListView.View = gridView1;
        }

        /// <summary>
        /// Sets up the search controls before the sales order line grid.
        /// </summary>
        protected override void SetupControls()
        {
            SetupSearchControls();
            SetupSalesOrderLineDataGrid();
        }

        /// <summary>
        /// The current order's customer, if any, is passed to the new-order window as its starting
        /// customer. With no current order, null is passed.
        /// </summary>
        protected override void CreateNew()
        {
            Party customerParty = null;

            if (SalesOrder != null)
            {
                customerParty = SalesOrder.Customer;
            }

            // A null result leaves the list and the current selection untouched.
            SalesOrder salesOrder = UIManager.UIManager.ShowSalesOrderNewWindow(customerParty, _isRMA);

            if (salesOrder != null)
            {
                // The cast gives null when the list has no ObservableCollection, for example after
                // a search that did not run or found nothing. In that case a fresh collection is
                // started, so the new order is still listed.
                ObservableCollection<SalesOrder> salesOrderList = this.salesOrderListView.ItemsSource as ObservableCollection<SalesOrder>;
                if (salesOrderList == null)
                {
                    salesOrderList = new ObservableCollection<SalesOrder>();
                }
                salesOrderList.Add(salesOrder);

                IsProcessing = true;

                // Resetting ItemsSource to null before assigning the collection makes the view
                // pick up a newly created collection and refresh from it.
                this.salesOrderListView.ItemsSource = null;

                this.salesOrderListView.ItemsSource = salesOrderList;

                IsProcessing = false;

                // The new order is opened only after it is in the list, so it appears alongside
                // the existing results.
                OpenExist(salesOrder);
            }
        }

        /// <summary>
        /// Attaches edit tracking to the current order and binds every detail control by property
        /// path. Paths such as "Party1.Name" and "SalesOrderStatus.Description" resolve through
        /// nested objects, and an empty link on the way shows nothing instead of failing.
        /// </summary>
        protected override void SetBinding()
        {
            if (SalesOrder != null)
            {
                // Only the order present at this moment is hooked. An order assigned later reports
                // no edits until SetBinding runs for it.
                SalesOrder.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(SalesOrder_PropertyChanged);
            }

            #region "Order Details bindings"
            // The customer name is bound in two places, here and on the shipping tab
            // (shippingCustomerContentControl).
            this.customerTextBox.SetBinding(TextBox.TextProperty, "Party1.Name");
            // The status box binds its SelectedValue to the whole SalesOrderStatus object, so the
            // box's items must match that object for a selection to appear.
            this.statusComboBox.SetBinding(ComboBox.SelectedValueProperty, "SalesOrderStatus");
            this.salesOrderNumberLabel1.SetBinding(ContentControl.ContentProperty, "Id");
            this.changeNumnberLabel1.SetBinding(ContentControl.ContentProperty, "ChangeNo");
            this.createdDateLabel1.SetBinding(ContentControl.ContentProperty, "CreateDate");
            this.closedateLabel1.SetBinding(ContentControl.ContentProperty, "ClosedDate");
            this.depositAmountCurrencyTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "DepositAmount");
            this.depositAmountAppliedCurrencyTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "DepositAmountApplied");
            this.discountPercentTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "DiscountPercentage");
            this.freightTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "FreightCharge");
            this.chargeFreightCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "ChargeFreight");
            this.poReceivedCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "ReceivedPurchaseOrder");
            this.purchaseOrderTextBox.SetBinding(TextBox.TextProperty, "PurchaseOrderNumber");
            this.fobTextBox.SetBinding(TextBox.TextProperty, "FreightOnBoard");
            this.userDefinedTextBox.SetBinding(TextBox.TextProperty, "UserDefinedPO");
            this.buyerComboBox.SetBinding(ComboBox.SelectedValueProperty, "Party");
            this.currencyCodeComboBox.SetBinding(ComboBox.SelectedValueProperty, "CurrencyCode");
            this.divisionComboBox.SetBinding(ComboBox.SelectedValueProperty, "Division");
            this.shipViaComboBox.SetBinding(ComboBox.SelectedValueProperty, "ShipVia");
            this.termsComboBox.SetBinding(ComboBox.SelectedValueProperty, "Term");
            #endregion

            #region "Shipping Details bindings"
            this.rfqNumnberLabel1.SetBinding(ContentControl.ContentProperty, "RequestForQuoteNumber");
            this.externalReferenceNumberTextBox.SetBinding(TextBox.TextProperty, "ExternalReferenceNumber");
            this.prepaidOrCollectionTextBox.SetBinding(TextBox.TextProperty, "PrepaidOrCollection");
            this.deliveryTextBox.SetBinding(TextBox.TextProperty, "Delivery");
            this.shippingCustomerContentControl.SetBinding(ContentControl.ContentProperty, "Party1.Name");
            this.shippingStatusContentControl.SetBinding(ContentControl.ContentProperty, "SalesOrderStatus.Description");

            // Address bindings are handled separately, because their item lists depend on the
            // order's customer and have to be reloaded before the bindings are set.
            SetAddressesBinding();

            this.ediOrderCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "EdiOrder");
            this.expediterIntegerUpDown.SetBinding(LorraniaIntegerUpDown.ValueProperty, "ExpediterNumber");
            this.lorraniaExchangeCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "LORRANIAExchangeOrder");
            #endregion

            #region "Notes bindings"
            this.shippingNotesTextBox.SetBinding(TextBox.TextProperty, "ShippingNotes");
            this.manufacturingNotesTextBox.SetBinding(TextBox.TextProperty, "ManufacturingNotes");
            this.commentsTextBox.SetBinding(TextBox.TextProperty, "Comment");
            #endregion

            this.ProjectTextBox.SetBinding(TextBox.TextProperty, "Project.ProjectID");
        }

        /// <summary>
        /// Any property change on the order, whatever its name, updates the window's edit status.
        /// </summary>
        private void SalesOrder_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {            
            this.ChangeEditStatus();
        }

        /// <summary>
        /// The order of steps matters here. SelectedItem binds two-way by default, so if the
        /// bindings were still attached while LoadAddressComboBoxesData nulls and replaces
        /// ItemsSource, the emptied selection could be written back to the order's Address and
        /// Address1.
        /// </summary>
        private void SetAddressesBinding()
        {
            BindingOperations.ClearBinding(this.billToComboBox, Selector.SelectedItemProperty);
            BindingOperations.ClearBinding(this.shipToComboBox, Selector.SelectedItemProperty);

            LoadAddressComboBoxesData();

            // Bill-to binds to the order's Address property and ship-to to Address1. After
            // rebinding, each box selects the order's address if it is among the loaded items.
            this.billToComboBox.SetBinding(Selector.SelectedItemProperty, "Address");
            this.shipToComboBox.SetBinding(Selector.SelectedItemProperty, "Address1");

            // The text boxes are filled from the selection made by the new bindings, so these
            // calls must come after SetBinding.
            LoadAddressDetailData(this.billToComboBox, this.billToTextBox);
            LoadAddressDetailData(this.shipToComboBox, this.shipToTextBox);
        }

        /// <summary>
        /// Saves IsProcessing and restores it at the end instead of setting it to false. This way,
        /// a caller that already raised the flag keeps it raised.
        /// </summary>
        private void LoadAddressComboBoxesData()
        {
            bool isProcessing = base.IsProcessing;
            base.IsProcessing = true;

            this.billToComboBox.ItemsSource = null;
            this.shipToComboBox.ItemsSource = null;

            // Without an order or a customer, both lists stay empty, but the dropdown columns are
            // still rebuilt below.
            if (SalesOrder != null && SalesOrder.Customer != null)
            {
                IAddressManager addressManager = ManagerFactory.GetInstance().GetManager<IAddressManager>();
                List<Address> addresses = addressManager.FindByPartyId(SalesOrder.Customer.Id);
                if (addresses != null)
                {
                    // Addresses are split by type code. Bill-to takes "001" and "003", and ship-to
                    // takes "002" and "003", so an address with code "003" appears in both lists.
                    this.billToComboBox.ItemsSource = new ObservableCollection<Address>(addresses.Where(address1 => address1.AddressType.Code == "001" || address1.AddressType.Code == "003"));
                    this.shipToComboBox.ItemsSource = new ObservableCollection<Address>(addresses.Where(address1 => address1.AddressType.Code == "002" || address1.AddressType.Code == "003"));
                }

            }
            // Runs on every load, whether or not addresses were found, so the display member, sort
            // and columns always match the current items.
            SetupBillingComboBox();
            SetupShippingComboBox();

            base.IsProcessing = isProcessing;
        }

        /// <summary>
        /// The closed bill-to box shows the address Name. Its dropdown is a six-column grid of
        /// name, both street lines, city, state code and ZIP, sorted by Name.
        /// </summary>
        private void SetupBillingComboBox()
        {
            this.billToComboBox.DisplayMemberPath = "Name";
            this.billToComboBox.Sort("Name", System.ComponentModel.ListSortDirection.Ascending);

            // Clearing first keeps repeated calls, which happen on each SetAddressesBinding, from
            // stacking duplicate columns.
            this.billToComboBox.Columns.Clear();

            int loc1 = 0;
            LorraniaDataGridTextColumn lorraniaDataGridTextColumn1 = new LorraniaDataGridTextColumn();
            lorraniaDataGridTextColumn1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Name"));
            lorraniaDataGridTextColumn1.ColumnMode = ColumnMode.OnlyAddMode;
            lorraniaDataGridTextColumn1.Binding = new Binding("Name");
            lorraniaDataGridTextColumn1.Width = DataGridLength.Auto;
            this.billToComboBox.Columns.Insert(loc1, lorraniaDataGridTextColumn1);
            loc1++;

            LorraniaDataGridTextColumn lorraniaDataGridTextColumn2 = new LorraniaDataGridTextColumn();
            lorraniaDataGridTextColumn2.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Address1"));
            lorraniaDataGridTextColumn2.ColumnMode = ColumnMode.OnlyAddMode;
            lorraniaDataGridTextColumn2.Binding = new Binding("Address1");
            lorraniaDataGridTextColumn2.Width = DataGridLength.Auto;
            this.billToComboBox.Columns.Insert(loc1, lorraniaDataGridTextColumn2);
            loc1++;

            LorraniaDataGridTextColumn lorraniaDataGridTextColumn3 = new LorraniaDataGridTextColumn();
            lorraniaDataGridTextColumn3.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Address2"));
            lorraniaDataGridTextColumn3.ColumnMode = ColumnMode.OnlyAddMode;
            lorraniaDataGridTextColumn3.Binding = new Binding("Address2");
            lorraniaDataGridTextColumn3.Width = DataGridLength.Auto;
            this.billToComboBox.Columns.Insert(loc1, lorraniaDataGridTextColumn3);
            loc1++;

            LorraniaDataGridTextColumn lorraniaDataGridTextColumn4 = new LorraniaDataGridTextColumn();
            lorraniaDataGridTextColumn4.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "City"));
            lorraniaDataGridTextColumn4.ColumnMode = ColumnMode.OnlyAddMode;
            lorraniaDataGridTextColumn4.Binding = new Binding("City");
            lorraniaDataGridTextColumn4.Width = DataGridLength.Auto;
            this.billToComboBox.Columns.Insert(loc1, lorraniaDataGridTextColumn4);
            loc1++;

            LorraniaDataGridTextColumn lorraniaDataGridTextColumn5 = new LorraniaDataGridTextColumn();
            lorraniaDataGridTextColumn5.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "State"));
            lorraniaDataGridTextColumn5.ColumnMode = ColumnMode.OnlyAddMode;
            // The state column shows the nested State.Code and stays blank when State is null.
            lorraniaDataGridTextColumn5.Binding = new Binding("State.Code");
            lorraniaDataGridTextColumn5.Width = DataGridLength.Auto;
            this.billToComboBox.Columns.Insert(loc1, lorraniaDataGridTextColumn5);
            loc1++;

            LorraniaDataGridTextColumn lorraniaDataGridTextColumn6 = new LorraniaDataGridTextColumn();
            lorraniaDataGridTextColumn6.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ZipCode"));
            lorraniaDataGridTextColumn6.ColumnMode = ColumnMode.OnlyAddMode;
            lorraniaDataGridTextColumn6.Binding = new Binding("ZipCode");
            lorraniaDataGridTextColumn6.Width = DataGridLength.Auto;
            this.billToComboBox.Columns.Insert(loc1, lorraniaDataGridTextColumn6);
            loc1++;
        }
        /// <summary>
        /// Matches the bill-to setup column for column, so the two dropdowns look the same.
        /// </summary>
        private void SetupShippingComboBox()
        {
            this.shipToComboBox.DisplayMemberPath = "Name";
            this.shipToComboBox.Sort("Name", System.ComponentModel.ListSortDirection.Ascending);

            // As with the bill-to box, clearing first keeps columns from accumulating across
            // reloads.
            this.shipToComboBox.Columns.Clear();

            int loc1 = 0;
            LorraniaDataGridTextColumn lorraniaDataGridTextColumn1 = new LorraniaDataGridTextColumn();
            lorraniaDataGridTextColumn1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Name"));
            lorraniaDataGridTextColumn1.ColumnMode = ColumnMode.OnlyAddMode;
            lorraniaDataGridTextColumn1.Binding = new Binding("Name");
            lorraniaDataGridTextColumn1.Width = DataGridLength.Auto;
            this.shipToComboBox.Columns.Insert(loc1, lorraniaDataGridTextColumn1);
            loc1++;

            LorraniaDataGridTextColumn lorraniaDataGridTextColumn2 = new LorraniaDataGridTextColumn();
            lorraniaDataGridTextColumn2.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Address1"));
            lorraniaDataGridTextColumn2.ColumnMode = ColumnMode.OnlyAddMode;
            lorraniaDataGridTextColumn2.Binding = new Binding("Address1");
            lorraniaDataGridTextColumn2.Width = DataGridLength.Auto;
            this.shipToComboBox.Columns.Insert(loc1, lorraniaDataGridTextColumn2);
            loc1++;

            LorraniaDataGridTextColumn lorraniaDataGridTextColumn3 = new LorraniaDataGridTextColumn();
            lorraniaDataGridTextColumn3.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Address2"));
            lorraniaDataGridTextColumn3.ColumnMode = ColumnMode.OnlyAddMode;
            lorraniaDataGridTextColumn3.Binding = new Binding("Address2");
            lorraniaDataGridTextColumn3.Width = DataGridLength.Auto;
            this.shipToComboBox.Columns.Insert(loc1, lorraniaDataGridTextColumn3);
            loc1++;

            LorraniaDataGridTextColumn lorraniaDataGridTextColumn4 = new LorraniaDataGridTextColumn();
            lorraniaDataGridTextColumn4.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "City"));
            lorraniaDataGridTextColumn4.ColumnMode = ColumnMode.OnlyAddMode;
            lorraniaDataGridTextColumn4.Binding = new Binding("City");
            lorraniaDataGridTextColumn4.Width = DataGridLength.Auto;
            this.shipToComboBox.Columns.Insert(loc1, lorraniaDataGridTextColumn4);
            loc1++;

            LorraniaDataGridTextColumn lorraniaDataGridTextColumn5 = new LorraniaDataGridTextColumn();
            lorraniaDataGridTextColumn5.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "State"));
            lorraniaDataGridTextColumn5.ColumnMode = ColumnMode.OnlyAddMode;
            lorraniaDataGridTextColumn5.Binding = new Binding("State.Code");
            lorraniaDataGridTextColumn5.Width = DataGridLength.Auto;
            this.shipToComboBox.Columns.Insert(loc1, lorraniaDataGridTextColumn5);
            loc1++;

            LorraniaDataGridTextColumn lorraniaDataGridTextColumn6 = new LorraniaDataGridTextColumn();
            lorraniaDataGridTextColumn6.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ZipCode"));
            lorraniaDataGridTextColumn6.ColumnMode = ColumnMode.OnlyAddMode;
            lorraniaDataGridTextColumn6.Binding = new Binding("ZipCode");
            lorraniaDataGridTextColumn6.Width = DataGridLength.Auto;
            this.shipToComboBox.Columns.Insert(loc1, lorraniaDataGridTextColumn6);
            loc1++;
        }

        /// <summary>
        /// Turns the selected address into multi-line text: the non-empty street lines, then a
        /// "City, ST ZIP" line. With no Address selected, the text box is cleared.
        /// </summary>
        private void LoadAddressDetailData(LorraniaComboBox comboBox, LorraniaTextBox textBox)
        {
            string addressText = string.Empty;

            Address address = comboBox.SelectedItem as Address;

            if (address != null)
            {
                // Each part is added only if it is non-null and non-empty, and each later line is
                // prefixed with "\n". For example, Address1 "12 Main St" with Address2 "" and
                // AddressAlt null gives "12 Main St".
                if (address.Address1 != null && address.Address1.Length > 0)
                {
                    addressText += address.Address1;
                }
                if (address.Address2 != null && address.Address2.Length > 0)
                {
                    addressText += "\n" + address.Address2;
                }
                if (address.AddressAlt != null && address.AddressAlt.Length > 0)
                {
                    addressText += "\n" + address.AddressAlt;
                }

                // The last line is assembled on its own. For example, City "Springfield",
                // State.Code "IL" and ZipCode "62701" give "Springfield, IL 62701", and the full
                // text becomes "12 Main St\nSpringfield, IL 62701".
                string city = string.Empty;

                if (address.City != null && address.City.Length > 0)
                {
                    city += address.City;
                }

                // The separators are attached to the state and ZIP, not to the city. With no city
                // but a state, the line starts with ", ".
                if (address.State != null)
                {
                    if (address.State.Code != null && address.State.Code.Length > 0)
                    {
                        city += ", " + address.State.Code;
                    }
                }

                if (address.ZipCode != null && address.ZipCode.Length > 0)
                {
                    city += " " + address.ZipCode;
                }

                // The city line is skipped when all three parts are empty. If there are no street
                // lines but the city line exists, the text begins with a line break.
                if (city.Length > 0)
                {
                    addressText += "\n" + city;
                }
            }

            textBox.Text = addressText;
        }
    }
}
