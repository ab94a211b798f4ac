/*
 * Supplies the request-for-quote maintenance window's list columns, new-record creation and
 * control bindings. CreateNew opens a customer search dialog, and only when a customer is chosen
 * does it build a record with CreateData, fill it from the customer, default the currency and save
 * it. SetBinding binds the form's controls by property path and hooks the record's PropertyChanged
 * to ChangeEditStatus. For the bill-to and ship-to combo boxes it clears their bindings, reloads
 * them with the customer's addresses filtered by address type code, rebuilds their columns and
 * then rebinds them. Read-only text boxes then show the selected addresses as formatted text. The
 * IsProcessing flag is raised during record creation and address loading, and each path puts it
 * back when it finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using System.Windows.Controls.Primitives;
using System.Collections.ObjectModel;
using System.ComponentModel;

using Lorrania.Controls;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Client.Controls;
using Lorrania.Client;


using Lorrania.BusinessObjects;

using Lorrania.BusinessObjects.Enums;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Resources;

namespace Lorrania.Quoting
{
    /// <summary>
    /// Interaction logic for RequestForQuoteMaintenance.xaml
    /// </summary>
    public partial class RequestForQuoteMaintenance : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Builds a new GridView for the main list with eight read-only columns: number, due date,
        /// customer's number, customer name, inquiry date and three yes/no flags. Header text comes
        /// from the language table under the "Common" group. The view is assigned to the list view
        /// only after all columns are added.
        /// </summary>
        protected override void SetupMainListControl()
        {
            GridView view = new GridView();
            // Lets the user drag the columns into another order at run time.
            view.AllowsColumnReorder = true;
            view.Columns.Clear();

            // Insertion index that is bumped after each column, so the columns show left to right
            // in the order they are added here.
            int i = 0;
            GridViewColumn gridCol;

            gridCol = Setup.AddListViewTextColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "RequestForQuoteNumberSmall"),
                TextAlignment.Center,
                "RequestForQuoteNumber",
                TextAlignment.Left);

            view.Columns.Insert(i, gridCol);
            i += 1;

            gridCol = Setup.AddListViewDateColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "DueDate"),
                TextAlignment.Center,
                "DueDate",
                TextAlignment.Left);

            view.Columns.Insert(i, gridCol);
            i += 1;

            gridCol = Setup.AddListViewTextColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "CustomerRequestForQuoteNumberSmall"),
                TextAlignment.Center,
                "CustomerRequestForQuoteNumber",
                TextAlignment.Left);

            view.Columns.Insert(i, gridCol);
            i += 1;

            // Nested path through Party1. WPF shows an empty cell for a row whose Party1 is null.
            gridCol = Setup.AddListViewTextColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "Customer"),
                TextAlignment.Center,
                "Party1.Name",
                TextAlignment.Left);

            view.Columns.Insert(i, gridCol);
            i += 1;

            gridCol = Setup.AddListViewDateColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "InquiryDate"),
                TextAlignment.Center,
                "InquiryDate",
                TextAlignment.Left);

            view.Columns.Insert(i, gridCol);
            i += 1;

            // The three boolean columns take no cell alignment argument, unlike the text and date
            // columns.
            gridCol = Setup.AddListViewBooleanColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "NoBid"),
                TextAlignment.Center,
                "NoBid");

            view.Columns.Insert(i, gridCol);
            i += 1;

            gridCol = Setup.AddListViewBooleanColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "DidNotGet"),
                TextAlignment.Center,
                "DidNotGet");

            view.Columns.Insert(i, gridCol);
            i += 1;

            gridCol = Setup.AddListViewBooleanColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "LORRANIAExchange"),
                TextAlignment.Center,
                "LORRANIAExchange");

            view.Columns.Insert(i, gridCol);
            i += 1;

            // Assigning the view replaces any view the list view held before.
            requestForQuoteListListView.View = view;
        }      

        /// <summary>
        /// Creation starts from a customer pick. If the search dialog returns no customer, nothing
        /// is created and nothing is saved.
        /// </summary>
        protected override void CreateNew()
        {
            // Any disabled-controls state left from before is cleared before a new record is made.
            if (_disableControls)
            {
                _disableControls = false;
            }
            int partyType = 1;
            int relationType = 0;
            int relationLevel = 0;
            string relationhCode = String.Empty;
            Party customer = null;
            // The chosen party comes back through the ref customer argument. The other ref
            // arguments carry the search settings into and out of the dialog.
            UIManager.UIManager.ShowPartyAdvanceSearchDialog(ref partyType, ref relationType, ref relationLevel, ref relationhCode, null, true, ref customer, PartySearchEnum.Customer, false);

            if (customer != null)
            {
                // IsProcessing stays raised while the record is built and filled, and is lowered
                // before Save runs.
                IsProcessing = true;
                CreateData();
                // CopyFromCustomer runs after CreateData, so any customer values it sets overwrite
                // the defaults CreateData put in.
                CopyFromCustomer(customer);

                // The currency is taken from the division only when the record has a division and
                // CopyFromCustomer left CurrencyCode null. A currency set from the customer
                // therefore wins over the division's currency.
                if (RequestForQuote.Division != null)
                {
                    if(RequestForQuote.CurrencyCode == null && RequestForQuote.Division.DivisionParameter.CurrencyCode != null)
                    {
                        RequestForQuote.CurrencyCode = RequestForQuote.Division.DivisionParameter.CurrencyCode;
                    }                    
                }
                IsProcessing = false;
                // The activity log list starts empty for the new record before the first save.
                _activityLogs = new List<ActivityLog>();
                // The new record is saved as soon as it is built, before the user edits any field.
                Save();
            }

        }

        /// <summary>
        /// Replaces RequestForQuote with a fresh object holding today's date in CreateDate,
        /// DueDate, InquiryDate and ReceiveDate, and false in every flag it sets.
        /// </summary>
        protected override void CreateData()
        {
            RequestForQuote = new RequestForQuote();

            RequestForQuote.CreateDate = DateTime.Today;
            RequestForQuote.DueDate = DateTime.Today;
            RequestForQuote.DidNotGet = false;
            RequestForQuote.InquiryDate = DateTime.Today;
            RequestForQuote.LORRANIAExchange = false;
            RequestForQuote.NoBid = false;
            RequestForQuote.ReceiveDate = DateTime.Today;
            RequestForQuote.ReceivedPurchaseOrder = false;

            // Division defaults for Delivery, DaysValid, FreightOnBoard and PrepaidOrCollection
            // are copied only when both the current division and its parameter object are
            // non-null. Otherwise those fields keep their new-object values.
            var division = UserContext.CurrentDivision;
            RequestForQuote.Division = division;

            if (division != null)
            {
                var parameter = division.DivisionParameter;
                if (parameter != null)
                {
                    RequestForQuote.Delivery = parameter.Delivery;
                    RequestForQuote.DaysValid = parameter.DaysValid;
                    RequestForQuote.FreightOnBoard = parameter.FreightOnBoard;
                    RequestForQuote.PrepaidOrCollection = parameter.PrepaidOrCollection;
                }
            }

            // The first cached status whose code is "001" becomes the starting status.
            // FirstOrDefault leaves the status null if no such entry is cached.
            RequestForQuote.RequestForQuoteStatus = CachedData.RequestForQuoteStatusList.Where(rfqs => rfqs.Code == "001").FirstOrDefault();
        }

        /// <summary>
        /// Each SetBinding call creates a binding with only a property path, so every path resolves
        /// against the control's inherited DataContext, not against a named source.
        /// </summary>
        protected override void SetBinding()
        {
            // Edits made through any bound control raise PropertyChanged on the record, and the
            // handler marks the window as edited.
            if (RequestForQuote != null)
            {
                RequestForQuote.PropertyChanged += new PropertyChangedEventHandler(RequestForQuote_PropertyChanged);
            }

            requestForQuoteNumberTextBox.SetBinding(TextBox.TextProperty, "RequestForQuoteNumber");
            customerRequestForQuoteNumberTextBox.SetBinding(TextBox.TextProperty, "CustomerRequestForQuoteNumber");

            requestForQuoteStatusTextBox.SetBinding(TextBox.TextProperty, "RequestForQuoteStatus.Description");
            // The customer box wraps an inner TextBox, and the binding goes on that inner control.
            customerTextBox.TextBox.SetBinding(TextBox.TextProperty, "Party1.Name");
            phoneTextBox.SetBinding(TextBox.TextProperty, "Party1.Phone");
            emailTextBox.SetBinding(TextBox.TextProperty, "Party1.Email");
            faxTextBox.SetBinding(TextBox.TextProperty, "Party1.Fax");

            discountComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "Discount");
            currencyCodeComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "CurrencyCode");
            divisionComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "Division");

            approvalDateTextBox.SetBinding(LorraniaDateTextBox.ValueProperty, "ApproveDate");
            createDateTextBox.SetBinding(LorraniaDateTextBox.ValueProperty, "CreateDate");
            dueDateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "DueDate");
            inquiryDateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "InquiryDate");
            receiveDateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "ReceiveDate");
            closeDateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "CloseDate");
            followUpDateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "FollowUpDate");

            purchaseOrderNumberTextBox.SetBinding(TextBox.TextProperty, "PurchaseOrderNumber");
            externalReferenceNumberTextBox.SetBinding(TextBox.TextProperty, "ExternalReferenceNumber");

            receivePurchaseOrderCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "ReceivePurchaseOrder");

            salespersonTextBox.SetBinding(TextBox.TextProperty, "Salesperson.Name");
            salespersonCommissionPercentageTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SalespersonCommissionPercentage");

            freightTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Freight");
            freightPerPoundTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "FreightPerPound");
            freightAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "FreightAmount");

            // The address combo boxes are reloaded and rebound first, so the two detail text boxes
            // are filled from the selections made after the rebinding.
            SetAddressesBinding();
            LoadAddressDetailData(billToComboBox, billToTextBox);
            LoadAddressDetailData(shipToComboBox, shipToTextBox);

            buyerTextBox.SetBinding(TextBox.TextProperty, "Buyer.Name");
            daysValidTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "DaysValid");
            freightOnBoardTextBox.SetBinding(LorraniaTextBox.TextProperty, "FreightOnBoard");
          
            shipViaComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "ShipVia");

            termComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "Term");
            prepaidOrCollectionTextBox.SetBinding(LorraniaTextBox.TextProperty, "PrepaidOrCollection");
            deliveryTextBox.SetBinding(LorraniaTextBox.TextProperty, "Delivery");

            faxDateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "FaxDate");
            assignedEstimatorComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "AssignedEstimator");
            // Approver name and approval date are shown in labels, so they display but cannot be
            // edited here.
            approvedByLabel1.SetBinding(LorraniaLabel.ContentProperty, "ApprovedBy.FullName");
            approvedDateLabel1.SetBinding(LorraniaLabel.ContentProperty, "ApproveDate");

            nobidCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "NoBid");
            commentsTextBox.SetBinding(TextBox.TextProperty, "Comment");
            didNotGetCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "DidNotGet");
            lorraniaExchangeCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "LORRANIAExchange");
            followUpTextBox.SetBinding(TextBox.TextProperty, "FollowUp");
            greetingTextBox.SetBinding(TextBox.TextProperty, "Greeting");
            salutationTextBox.SetBinding(TextBox.TextProperty, "Salutation");

            // Shows the linked project's ID through a nested path, so nothing shows when the
            // record has no Project.
            projectTextBox.SetBinding(TextBox.TextProperty, "Project.ProjectID");
        }

        /// <summary>
        /// Every property change on the bound record, whatever the property, goes through
        /// ChangeEditStatus.
        /// </summary>
        void RequestForQuote_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ChangeEditStatus();
        }

        /// <summary>
        /// The selection bindings are removed before the item lists are replaced and put back
        /// after. Swapping ItemsSource therefore happens with no binding on SelectedItem, and the
        /// new selection is read from the record's Address (bill-to) and Address1 (ship-to) once
        /// the lists are filled.
        /// </summary>
        private void SetAddressesBinding()
        {
            BindingOperations.ClearBinding(billToComboBox, LorraniaComboBox.SelectedItemProperty);
            BindingOperations.ClearBinding(shipToComboBox, LorraniaComboBox.SelectedItemProperty);

            LoadAddressComboBoxesData();

            billToComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "Address");
            shipToComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "Address1");
        }

        /// <summary>
        /// Fills both address combo boxes from the record's Customer. Both lists are left null when
        /// there is no record, no customer or no address list.
        /// </summary>
        private void LoadAddressComboBoxesData()
        {
            // The caller's IsProcessing value is saved and put back at the end. When this runs
            // inside CreateNew, the flag therefore stays raised after the reload.
            var processing = IsProcessing;
            IsProcessing = true;

            // Both lists are cleared first, so a record without a customer does not keep the
            // previous record's addresses.
            billToComboBox.ItemsSource = null;
            shipToComboBox.ItemsSource = null;

            if (RequestForQuote != null && RequestForQuote.Customer != null)
            {
                IAddressManager partyManager = ManagerFactory.GetInstance().GetManager<IAddressManager>();
                var addressList = partyManager.FindByPartyId(RequestForQuote.Customer.Id);
                if (addressList != null)
                {
                    // Bill-to takes addresses of type code "001" or "003", and ship-to takes "002"
                    // or "003". For a customer with one address of each code, bill-to lists the
                    // "001" and "003" addresses and ship-to lists the "002" and "003" addresses,
                    // so the "003" address appears in both.
                    billToComboBox.ItemsSource = new ObservableCollection<Address>(
                        from address1 in addressList
                        where address1.AddressType.Code == "001" || address1.AddressType.Code == "003"
                        select address1
                        );
                    shipToComboBox.ItemsSource = new ObservableCollection<Address>(
                        from address1 in addressList
                        where address1.AddressType.Code == "002" || address1.AddressType.Code == "003"
                        select address1
                        );
                }
            }

            // The columns and sorting are set up on every reload, even when the lists were left
            // null.
            SetupBillingComboBox();
            SetupShippingComboBox();

            IsProcessing = processing;
        }

        /// <summary>
        /// Sets the bill-to drop-down to show Name when closed, sort by Name ascending, and list
        /// six read-only, auto-width columns: Name, Address1, Address2, City, state code and
        /// ZipCode.
        /// </summary>
        private void SetupBillingComboBox()
        {
            billToComboBox.DisplayMemberPath = "Name";
            billToComboBox.Sort("Name", ListSortDirection.Ascending);

            // Clearing first stops the columns from piling up when this runs on each reload.
            billToComboBox.Columns.Clear();
            int i = 0;

            LorraniaDataGridTextColumn nameCol = new LorraniaDataGridTextColumn();
            nameCol.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Name"));
            nameCol.ColumnMode = ColumnMode.ReadOnly;
            nameCol.Binding = new Binding("Name");
            nameCol.Width = DataGridLength.Auto;
            billToComboBox.Columns.Insert(i, nameCol);
            i++;

            LorraniaDataGridTextColumn address1Col = new LorraniaDataGridTextColumn();
            address1Col.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Address1"));
            address1Col.ColumnMode = ColumnMode.ReadOnly;
            address1Col.Binding = new Binding("Address1");
            address1Col.Width = DataGridLength.Auto;
            billToComboBox.Columns.Insert(i, address1Col);
            i++;

            LorraniaDataGridTextColumn address2Col = new LorraniaDataGridTextColumn();
            address2Col.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Address2"));
            address2Col.ColumnMode = ColumnMode.ReadOnly;
            address2Col.Binding = new Binding("Address2");
            address2Col.Width = DataGridLength.Auto;
            billToComboBox.Columns.Insert(i, address2Col);
            i++;

            LorraniaDataGridTextColumn cityCol = new LorraniaDataGridTextColumn();
            cityCol.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "City"));
            cityCol.ColumnMode = ColumnMode.ReadOnly;
            cityCol.Binding = new Binding("City");
            cityCol.Width = DataGridLength.Auto;
            billToComboBox.Columns.Insert(i, cityCol);
            i++;

            LorraniaDataGridTextColumn stateCol = new LorraniaDataGridTextColumn();
            stateCol.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "State"));
            stateCol.ColumnMode = ColumnMode.ReadOnly;
            // Binds to the nested state code, so the cell is empty for addresses without a State.
            stateCol.Binding = new Binding("State.Code");
            stateCol.Width = DataGridLength.Auto;
            billToComboBox.Columns.Insert(i, stateCol);
            i++;

            LorraniaDataGridTextColumn zipCodeCol = new LorraniaDataGridTextColumn();
            zipCodeCol.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ZipCode"));
            zipCodeCol.ColumnMode = ColumnMode.ReadOnly;
            zipCodeCol.Binding = new Binding("ZipCode");
            zipCodeCol.Width = DataGridLength.Auto;
            billToComboBox.Columns.Insert(i, zipCodeCol);
            i++;
        }

        /// <summary>
        /// Sets up the ship-to drop-down with the same display member, sort and six columns as the
        /// bill-to one. The two are built separately, so a change to one must be repeated in the
        /// other to keep them alike.
        /// </summary>
        private void SetupShippingComboBox()
        {
            shipToComboBox.DisplayMemberPath = "Name";
            shipToComboBox.Sort("Name", ListSortDirection.Ascending);

            // Cleared first for the same reason as in the billing setup, since this runs on each
            // reload.
            shipToComboBox.Columns.Clear();
            int i = 0;

            LorraniaDataGridTextColumn nameCol = new LorraniaDataGridTextColumn();
            nameCol.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Name"));
            nameCol.ColumnMode = ColumnMode.ReadOnly;
            nameCol.Binding = new Binding("Name");
            nameCol.Width = DataGridLength.Auto;
            shipToComboBox.Columns.Insert(i, nameCol);
            i++;

            LorraniaDataGridTextColumn address1Col = new LorraniaDataGridTextColumn();
            address1Col.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Address1"));
            address1Col.ColumnMode = ColumnMode.ReadOnly;
            address1Col.Binding = new Binding("Address1");
            address1Col.Width = DataGridLength.Auto;
            shipToComboBox.Columns.Insert(i, address1Col);
            i++;

            LorraniaDataGridTextColumn address2Col = new LorraniaDataGridTextColumn();
            address2Col.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Address2"));
            address2Col.ColumnMode = ColumnMode.ReadOnly;
            address2Col.Binding = new Binding("Address2");
            address2Col.Width = DataGridLength.Auto;
            shipToComboBox.Columns.Insert(i, address2Col);
            i++;

            LorraniaDataGridTextColumn cityCol = new LorraniaDataGridTextColumn();
            cityCol.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "City"));
            cityCol.ColumnMode = ColumnMode.ReadOnly;
            cityCol.Binding = new Binding("City");
            cityCol.Width = DataGridLength.Auto;
            shipToComboBox.Columns.Insert(i, cityCol);
            i++;

            LorraniaDataGridTextColumn stateCol = new LorraniaDataGridTextColumn();
            stateCol.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "State"));
            stateCol.ColumnMode = ColumnMode.ReadOnly;
            stateCol.Binding = new Binding("State.Code");
            stateCol.Width = DataGridLength.Auto;
            shipToComboBox.Columns.Insert(i, stateCol);
            i++;

            LorraniaDataGridTextColumn zipCodeCol = new LorraniaDataGridTextColumn();
            zipCodeCol.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ZipCode"));
            zipCodeCol.ColumnMode = ColumnMode.ReadOnly;
            zipCodeCol.Binding = new Binding("ZipCode");
            zipCodeCol.Width = DataGridLength.Auto;
            shipToComboBox.Columns.Insert(i, zipCodeCol);
            i++;
        }

        /// <summary>
        /// Writes the combo box's selected address into the text box as several lines. Address1,
        /// Address2 and AddressAlt each go on their own line, followed by a last line of city,
        /// state code and zip code. A part is skipped when it is null or empty. When nothing is
        /// selected, or the selection is not an Address, the text box is set empty.
        /// </summary>
        private void LoadAddressDetailData(LorraniaComboBox comboBox, LorraniaTextBox textBox)
        {
            string text = string.Empty;
            var selectedComboBoxItemAsAddress = comboBox.SelectedItem as Address; 
            if (selectedComboBoxItemAsAddress != null)
            {
                if (selectedComboBoxItemAsAddress.Address1 != null && selectedComboBoxItemAsAddress.Address1.Length > 0)
                {
                    text += selectedComboBoxItemAsAddress.Address1;
                }

                if (selectedComboBoxItemAsAddress.Address2 != null && selectedComboBoxItemAsAddress.Address2.Length > 0)
                {
                    // Later parts are prefixed with a newline, not followed by one, so the text
                    // never ends with a blank line. If Address1 is empty but Address2 is not, the
                    // text does begin with a newline.
                    text += "\n" + selectedComboBoxItemAsAddress.Address2;
                }

                if (selectedComboBoxItemAsAddress.AddressAlt != null && selectedComboBoxItemAsAddress.AddressAlt.Length > 0)
                {
                    text += "\n" + selectedComboBoxItemAsAddress.AddressAlt;
                }

                // Builds the last line as "City, ST Zip". For example, city "Springfield", state
                // code "IL" and zip "62701" give "Springfield, IL 62701". With an empty city the
                // line begins with ", IL", and with no state it reads "Springfield 62701".
                string cityStateZipCode = string.Empty;
                if (selectedComboBoxItemAsAddress.City != null && selectedComboBoxItemAsAddress.City.Length > 0)
                {
                    cityStateZipCode += selectedComboBoxItemAsAddress.City;
                }

                if (selectedComboBoxItemAsAddress.State != null)
                {
                    var stateCode = selectedComboBoxItemAsAddress.State.Code;
                    if (stateCode != null && stateCode.Length > 0)
                    {
                        cityStateZipCode += ", " + selectedComboBoxItemAsAddress.State.Code;
                    }
                }

                if (selectedComboBoxItemAsAddress.ZipCode != null && selectedComboBoxItemAsAddress.ZipCode.Length > 0)
                {
                    cityStateZipCode += " " + selectedComboBoxItemAsAddress.ZipCode;
                }

                // The city/state/zip line is added only when at least one of its parts was
                // present.
                if (cityStateZipCode.Length > 0)
                {
                    text += "\n" + cityStateZipCode;
                }
            }

            // The text is assigned once, not bound, so it shows the selection as it was when this
            // method ran.
            textBox.Text = text;
        }
    }
}
