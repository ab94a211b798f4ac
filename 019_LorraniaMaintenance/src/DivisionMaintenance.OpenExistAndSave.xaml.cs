/*
 * Drives the division maintenance window when an existing division is opened, saved or deleted. It
 * fills the location and approver combo boxes, the address and user list views, and four address
 * pickers. It does this from the cache or managers for the current Division, rebuilding their
 * columns on each load. LoadAddressesListViewData must run before LoadAddressesComboBoxesData,
 * because the pickers copy Division.AddressList, which only the former guarantees is non-null.
 * SaveData writes the division parameter and the division in one transaction, and EndSaveData then
 * reloads cached lists and the current-user division and currency format. The IsProcessing flag is
 * raised around each bulk load and causes AddressesListView_SelectionChanged to ignore the
 * selection changes those loads trigger.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Persistence;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Client.Setup;
using DevExpress.XtraReports.UI;
using CachedData = Lorrania.Services.Cache.CachedData;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for DivisionMaintenance.xaml
    /// </summary>
    public partial class DivisionMaintenance : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Configures the undeposited-account picker: items are sorted by AccountNumber ascending,
        /// the closed box shows AccountNumberAndDescription, and the drop-down shows two columns,
        /// account number then description.
        /// </summary>
        private void SetupUndepositedAccountComboBox()
        {
            undepositedAccountComboBox.Items.SortDescriptions.Add(new SortDescription("AccountNumber", ListSortDirection.Ascending));
            undepositedAccountComboBox.DisplayMemberPath = "AccountNumberAndDescription";

            // Existing columns are cleared first so that calling this setup again replaces the
            // columns instead of appending a second set.
            undepositedAccountComboBox.Columns.Clear();
            // columnIndex is the next insert position, so the columns appear in insertion order:
            // AccountNumber at 0, Description at 1.
            int columnIndex = 0;

            LorraniaDataGridTextColumn lorraniaDataGridTextColumn1 = new LorraniaDataGridTextColumn();
            lorraniaDataGridTextColumn1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber"));
            lorraniaDataGridTextColumn1.ColumnMode = ColumnMode.Fill;
            lorraniaDataGridTextColumn1.Binding = new Binding("AccountNumber");
            lorraniaDataGridTextColumn1.Width = DataGridLength.Auto;
            undepositedAccountComboBox.Columns.Insert(columnIndex, lorraniaDataGridTextColumn1);
            columnIndex++;

            LorraniaDataGridTextColumn lorraniaDataGridTextColumn2 = new LorraniaDataGridTextColumn();
            lorraniaDataGridTextColumn2.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            lorraniaDataGridTextColumn2.ColumnMode = ColumnMode.Fill;
            lorraniaDataGridTextColumn2.Binding = new Binding("Description");
            lorraniaDataGridTextColumn2.Width = DataGridLength.Auto;
            undepositedAccountComboBox.Columns.Insert(columnIndex, lorraniaDataGridTextColumn2);
            columnIndex++;
        }

        /// <summary>
        /// Loads the location picker with only the cached locations whose DivisionFK equals
        /// Division.Id, so Division must be set before this runs; EndSaveData calls it again after
        /// the location cache is reloaded.
        /// </summary>
        private void LoadLocationComboBoxData()
        {
            IsProcessing = true;

            // ToList takes a snapshot, so the picker's collection is independent of
            // CachedData.LocationList and changes only when this method is called again.
            var db = new ObservableCollection<Location>(CachedData.LocationList.Where(ll => ll.DivisionFK == Division.Id).ToList());
            GenericUtil<Location>.LoadComboBoxCachedData(db, new ComboBox[] { locationComboBox.ComboBox });
            // The sort is applied to the picker's item view, so the underlying collection keeps
            // cache order while the list is shown alphabetically by FullLocation.
            locationComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("FullLocation", ListSortDirection.Ascending));
            locationComboBox.DisplayMemberPath = "FullLocation";

            IsProcessing = false;
        }

        /// <summary>
        /// Loads the default quote approver picker with the users returned for this division by
        /// _userManager, shown and sorted by FullName.
        /// </summary>
        private void LoadQuoteDefaultApprovalByComboBoxData()
        {
            IsProcessing = true;

            var db = new ObservableCollection<User>(_userManager.FindByDivisionId(Division.Id));
            GenericUtil<User>.LoadComboBoxCachedData(db, new ComboBox[] { quoteDefaultApprovalByComboBox.ComboBox });
            quoteDefaultApprovalByComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("FullName", ListSortDirection.Ascending));
            quoteDefaultApprovalByComboBox.DisplayMemberPath = "FullName";

            IsProcessing = false;
        }

        /// <summary>
        /// Refreshes Division.AddressList from _addressManager and binds the address list view to
        /// it. If the manager returns null, the previous AddressList is kept. If there is still no
        /// list, an empty collection is created so that the list view and
        /// LoadAddressesComboBoxesData never see null.
        /// </summary>
        private void LoadAddressesListViewData()
        {
            IsProcessing = true;

            // The binding is detached before AddressList is replaced so the view does not keep
            // showing the old collection during the reload.
            addressesListView.ItemsSource = null;
            if (Division != null && _addressManager != null)
            {
                var al = _addressManager.FindByDivisionId(Division.Id);
                if (al != null)
                {
                    Division.AddressList = new ObservableCollection<Address>(al);
                }
            }
            if (Division.AddressList == null)
            {
                Division.AddressList = new ObservableCollection<Address>();
            }
            // The list view is bound to the very collection held by Division, so items added to or
            // removed from Division.AddressList appear in the view without another reload.
            addressesListView.ItemsSource = Division.AddressList;
            SetupAddressesListView();

            IsProcessing = false;
        }

        /// <summary>
        /// Builds a fresh GridView of ten address columns. Each is made by
        /// Setup.AddListViewTextColumn from a translated "Common" header, a centred header
        /// alignment, a binding path and left-aligned cells. Related objects are shown through
        /// nested paths such as AddressType.Description and State.Description.
        /// </summary>
        private void SetupAddressesListView()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            System.Windows.Controls.GridViewColumn gridViewColumn = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Fill
                                                                               , LorraniaGUILanguage.GetGUIText("Common", "Address")
                                                                               , System.Windows.TextAlignment.Center
                                                                               , "AddressType.Description"
                                                                               , System.Windows.TextAlignment.Left);
            // Explicit indexes 0 to 9 fix the initial column order; AllowsColumnReorder still lets
            // the user drag columns at run time.
            gridView.Columns.Insert(0, gridViewColumn);
            gridViewColumn = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Fill
                                                                   , LorraniaGUILanguage.GetGUIText("Common", "Name")
                                                                   , System.Windows.TextAlignment.Center
                                                                   , "Name"
                                                                   , System.Windows.TextAlignment.Left);
            gridView.Columns.Insert(1, gridViewColumn);
            gridViewColumn = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Fill
                                                                   , LorraniaGUILanguage.GetGUIText("Common", "Address1")
                                                                   , System.Windows.TextAlignment.Center
                                                                   , "Address1"
                                                                   , System.Windows.TextAlignment.Left);
            gridView.Columns.Insert(2, gridViewColumn);
            gridViewColumn = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Fill
                                                                   , LorraniaGUILanguage.GetGUIText("Common", "Address2")
                                                                   , System.Windows.TextAlignment.Center
                                                                   , "Address2"
                                                                   , System.Windows.TextAlignment.Left);
            gridView.Columns.Insert(3, gridViewColumn);
            gridViewColumn = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Fill
                                                                   , LorraniaGUILanguage.GetGUIText("Common", "AddressAlt")
                                                                   , System.Windows.TextAlignment.Center
                                                                   , "AddressAlt"
                                                                   , System.Windows.TextAlignment.Left);
            gridView.Columns.Insert(4, gridViewColumn);
            gridViewColumn = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Fill
                                                                   , LorraniaGUILanguage.GetGUIText("Common", "City")
                                                                   , System.Windows.TextAlignment.Center
                                                                   , "City"
                                                                   , System.Windows.TextAlignment.Left);
            gridView.Columns.Insert(5, gridViewColumn);
            gridViewColumn = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Fill
                                                                   , LorraniaGUILanguage.GetGUIText("Common", "State")
                                                                   , System.Windows.TextAlignment.Center
                                                                   , "State.Description"
                                                                   , System.Windows.TextAlignment.Left);
            gridView.Columns.Insert(6, gridViewColumn);
            gridViewColumn = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Fill
                                                                   , LorraniaGUILanguage.GetGUIText("Common", "ZipCode")
                                                                   , System.Windows.TextAlignment.Center
                                                                   , "ZipCode"
                                                                   , System.Windows.TextAlignment.Left);
            gridView.Columns.Insert(7, gridViewColumn);
            gridViewColumn = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Fill
                                                                   , LorraniaGUILanguage.GetGUIText("Common", "Country")
                                                                   , System.Windows.TextAlignment.Center
                                                                   , "Country.Description"
                                                                   , System.Windows.TextAlignment.Left);
            gridView.Columns.Insert(8, gridViewColumn);
            gridViewColumn = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Fill
                                                                   , LorraniaGUILanguage.GetGUIText("Common", "Region")
                                                                   , System.Windows.TextAlignment.Center
                                                                   , "Region.Description"
                                                                   , System.Windows.TextAlignment.Left);
            gridView.Columns.Insert(9, gridViewColumn);


            // Assigning a new View replaces any earlier GridView, so repeated loads do not
            // accumulate columns.
            addressesListView.View = gridView;
        }

        /// <summary>
        /// Same pattern as LoadAddressesListViewData, for the division's UserDivision links from
        /// _userDivisionManager. A null result keeps the existing list, and a missing list becomes
        /// an empty collection before binding.
        /// </summary>
        private void LoadUsersListViewData()
        {
            IsProcessing = true;

            usersListView.ItemsSource = null;
            if (Division != null)
            {
                var al = _userDivisionManager.FindAllByDivisionId(Division.Id);
                if (al != null)
                {
                    Division.UserDivisionList = new ObservableCollection<UserDivision>(al);
                }
            }
            if (Division.UserDivisionList == null)
            {
                Division.UserDivisionList = new ObservableCollection<UserDivision>();
            }
            usersListView.ItemsSource = Division.UserDivisionList;
            SetupUsersListView();

            IsProcessing = false;
        }

        /// <summary>
        /// Builds the users grid: code, first and last name read through the linked User, an
        /// Enabled column made by AddListViewBooleanColumn, and the security group name.
        /// </summary>
        private void SetupUsersListView()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            System.Windows.Controls.GridViewColumn gridViewColumn = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Fill
                                                                               , LorraniaGUILanguage.GetGUIText("Common", "Code")
                                                                               , System.Windows.TextAlignment.Center
                                                                               , "User.Code"
                                                                               , System.Windows.TextAlignment.Left);
            gridView.Columns.Insert(0, gridViewColumn);
            gridViewColumn = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Fill
                                                                   , LorraniaGUILanguage.GetGUIText("Common", "FirstName")
                                                                   , System.Windows.TextAlignment.Center
                                                                   , "User.FirstName"
                                                                   , System.Windows.TextAlignment.Left);
            gridView.Columns.Insert(1, gridViewColumn);
            gridViewColumn = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Fill
                                                                   , LorraniaGUILanguage.GetGUIText("Common", "LastName")
                                                                   , System.Windows.TextAlignment.Center
                                                                   , "User.LastName"
                                                                   , System.Windows.TextAlignment.Left);
            gridView.Columns.Insert(2, gridViewColumn);
            gridViewColumn = Lorrania.Client.Setup.Setup.AddListViewBooleanColumn(ColumnMode.Fill
                                                                   , LorraniaGUILanguage.GetGUIText("Common", "Enabled")
                                                                   , System.Windows.TextAlignment.Center
                                                                   , "Enabled");
            gridView.Columns.Insert(3, gridViewColumn);
            gridViewColumn = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Fill
                                                                   , LorraniaGUILanguage.GetGUIText("Common", "SecurityGroup")
                                                                   , System.Windows.TextAlignment.Center
                                                                   , "SecurityGroup.Name"
                                                                   , System.Windows.TextAlignment.Left);
            gridView.Columns.Insert(4, gridViewColumn);

            usersListView.View = gridView;
        }

        /// <summary>
        /// Reloads the invoice, purchase order, sales order and request-for-quote address pickers
        /// from Division.AddressList. For each picker it saves the selected Address, loads a new
        /// copy of the list, sorts it by Name, rebuilds the columns and puts the saved selection
        /// back. The selection is restored only if that same object is found among the reloaded
        /// items.
        /// </summary>
        private void LoadAddressesComboBoxesData()
        {
            IsProcessing = true;

            Address a = invoiceAddressComboBox.SelectedItem as Address;
            // Each picker gets its own ObservableCollection copy, so the four pickers do not share
            // one item list, and sorting them leaves Division.AddressList in its own order.
            var db = new ObservableCollection<Address>(Division.AddressList.ToList());
            GenericUtil<Address>.LoadComboBoxCachedData(db, new ComboBox[] { invoiceAddressComboBox });
            invoiceAddressComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            SetupAddressComboBox(invoiceAddressComboBox);
            invoiceAddressComboBox.SelectedItem = a;

            a = purchaseOrderAddressComboBox.SelectedItem as Address;
            db = new ObservableCollection<Address>(Division.AddressList.ToList());
            GenericUtil<Address>.LoadComboBoxCachedData(db, new ComboBox[] { purchaseOrderAddressComboBox });
            purchaseOrderAddressComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            SetupAddressComboBox(purchaseOrderAddressComboBox);
            purchaseOrderAddressComboBox.SelectedItem = a;

            a = salesOrderAddressComboBox.SelectedItem as Address;
            db = new ObservableCollection<Address>(Division.AddressList.ToList());
            GenericUtil<Address>.LoadComboBoxCachedData(db, new ComboBox[] { salesOrderAddressComboBox });
            salesOrderAddressComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            SetupAddressComboBox(salesOrderAddressComboBox);
            salesOrderAddressComboBox.SelectedItem = a;

            a = requestForQuoteAddressComboBox.SelectedItem as Address;
            db = new ObservableCollection<Address>(Division.AddressList.ToList());
            GenericUtil<Address>.LoadComboBoxCachedData(db, new ComboBox[] { requestForQuoteAddressComboBox });
            requestForQuoteAddressComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            SetupAddressComboBox(requestForQuoteAddressComboBox);
            requestForQuoteAddressComboBox.SelectedItem = a;

            IsProcessing = false;
        }

        /// <summary>
        /// Sets up an address picker: the closed box shows Name, and the drop-down shows six
        /// columns in this order: Name, Address1, Address2, City, State and ZipCode.
        /// </summary>
        private void SetupAddressComboBox(LorraniaMultiColumnComboBox comboBox)
        {
            comboBox.DisplayMemberPath = "Name";

            comboBox.Columns.Clear();
            int columnIndex = 0;

            LorraniaDataGridTextColumn lorraniaDataGridTextColumn1 = new LorraniaDataGridTextColumn();
            lorraniaDataGridTextColumn1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Name"));
            lorraniaDataGridTextColumn1.ColumnMode = ColumnMode.Fill;
            lorraniaDataGridTextColumn1.Binding = new Binding("Name");
            lorraniaDataGridTextColumn1.Width = DataGridLength.Auto;
            comboBox.Columns.Insert(columnIndex, lorraniaDataGridTextColumn1);
            columnIndex++;

            LorraniaDataGridTextColumn lorraniaDataGridTextColumn2 = new LorraniaDataGridTextColumn();
            lorraniaDataGridTextColumn2.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Address1"));
            lorraniaDataGridTextColumn2.ColumnMode = ColumnMode.Fill;
            lorraniaDataGridTextColumn2.Binding = new Binding("Address1");
            lorraniaDataGridTextColumn2.Width = DataGridLength.Auto;
            comboBox.Columns.Insert(columnIndex, lorraniaDataGridTextColumn2);
            columnIndex++;

            LorraniaDataGridTextColumn lorraniaDataGridTextColumn3 = new LorraniaDataGridTextColumn();
            lorraniaDataGridTextColumn3.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Address2"));
            lorraniaDataGridTextColumn3.ColumnMode = ColumnMode.Fill;
            lorraniaDataGridTextColumn3.Binding = new Binding("Address2");
            lorraniaDataGridTextColumn3.Width = DataGridLength.Auto;
            comboBox.Columns.Insert(columnIndex, lorraniaDataGridTextColumn3);
            columnIndex++;

            LorraniaDataGridTextColumn lorraniaDataGridTextColumn4 = new LorraniaDataGridTextColumn();
            lorraniaDataGridTextColumn4.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "City"));
            lorraniaDataGridTextColumn4.ColumnMode = ColumnMode.Fill;
            lorraniaDataGridTextColumn4.Binding = new Binding("City");
            lorraniaDataGridTextColumn4.Width = DataGridLength.Auto;
            comboBox.Columns.Insert(columnIndex, lorraniaDataGridTextColumn4);
            columnIndex++;

            LorraniaDataGridTextColumn lorraniaDataGridTextColumn5 = new LorraniaDataGridTextColumn();
            lorraniaDataGridTextColumn5.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "State"));
            lorraniaDataGridTextColumn5.ColumnMode = ColumnMode.Fill;
            // The picker shows the state's Code where the address list view shows
            // State.Description, keeping the drop-down narrow.
            lorraniaDataGridTextColumn5.Binding = new Binding("State.Code");
            lorraniaDataGridTextColumn5.Width = DataGridLength.Auto;
            comboBox.Columns.Insert(columnIndex, lorraniaDataGridTextColumn5);
            columnIndex++;

            LorraniaDataGridTextColumn lorraniaDataGridTextColumn6 = new LorraniaDataGridTextColumn();
            lorraniaDataGridTextColumn6.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ZipCode"));
            lorraniaDataGridTextColumn6.ColumnMode = ColumnMode.Fill;
            lorraniaDataGridTextColumn6.Binding = new Binding("ZipCode");
            lorraniaDataGridTextColumn6.Width = DataGridLength.Auto;
            comboBox.Columns.Insert(columnIndex, lorraniaDataGridTextColumn6);
            columnIndex++;
        }

        /// <summary>
        /// Prepares the form after an existing division is loaded. It selects the first address and
        /// user row, or nothing when a list is empty, and records those rows in _address and
        /// _userDivision. It sets the calendar radio buttons from the division parameter and fills
        /// in defaults for option groups left with nothing checked. Finally it focuses the name
        /// box.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            // IsProcessing makes AddressesListView_SelectionChanged return early, which is why
            // _address is assigned directly below instead of through the handler.
            IsProcessing = true;
            // Example: with three addresses, index becomes 0, so the first row is selected and
            // stored in _address. With none, index stays -1, the selection is cleared and _address
            // becomes null.
            int index = -1;
            if (addressesListView.Items.Count > 0)
            {
                index = 0;
            }
            addressesListView.SelectedIndex = index;
            if (index != -1)
            {
                _address = addressesListView.Items.GetItemAt(index) as Address;
            }
            else
            {
                _address = null;
            }
            index = -1;
            if (usersListView.Items.Count > 0)
            {
                index = 0;
            }
            usersListView.SelectedIndex = index;
            if (index != -1)
            {
                _userDivision = usersListView.Items.GetItemAt(index) as UserDivision;
            }
            else
            {
                _userDivision = null;
            }
            // If both CalendarPeriod and FiscalCalendar are set, the fiscal button is checked
            // last, after the period button.
            if (Division.DivisionParameter.CalendarPeriod != null)
            {
                calendarOptionsPeriodRadioButton.IsChecked = true;
            }
            if (Division.DivisionParameter.FiscalCalendar != null)
            {
                calendarOptionsFiscalRadioButton.IsChecked = true;
            }
            IsProcessing = false;
            // These defaults are applied after IsProcessing is cleared, unlike the stored values
            // above. With neither calendar set, the fiscal option is chosen.
            if (Division.DivisionParameter.CalendarPeriod == null && Division.DivisionParameter.FiscalCalendar == null)
            {
                calendarOptionsFiscalRadioButton.IsChecked = true;
            }
            // When neither invoice grouping option came back checked, the "no invoice
            // requirements" option is checked so that the group always has a choice.
            if (!(bool)oneLineItemPerInvoiceRadioButton.IsChecked && !(bool)groupInvoiceByPurchaseOrderRadioButton.IsChecked)
            {
                noInvoiceRequirmentsRadioButton.IsChecked = true;
            }
            // Likewise, if neither pricing display option is checked, "do not show pricing"
            // becomes the choice.
            if (!(bool)showPricingRadioButton.IsChecked && !(bool)doNotShowKitsComponentsRadioButton.IsChecked)
            {
                doNotShowPricingRadioButton.IsChecked = true;
            }
            nameTextBox.Focus();
            // The base class setup runs only after this window's selections and defaults are in
            // place.
            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Saves the division only when both Division and _divisionManager exist; otherwise it
        /// returns true without writing anything. On failure it shows the exception text, clears
        /// IsProcessing and returns false, leaving IsEdit unchanged.
        /// </summary>
        protected override bool SaveData()
        {
            if (Division != null && _divisionManager != null)
            {
                IsProcessing = true;
                try
                {
                    // The parameter is saved before the division and then attached to it, so the
                    // division is written referring to the just-saved parameter. Both saves share
                    // one LorraniaTransaction, and an exception before Complete skips the Complete
                    // call.
                    using (LorraniaTransaction scope = new LorraniaTransaction())
                    {
                        _divisionParameterManager.Save(_divisionParameter);
                        Division.DivisionParameter = _divisionParameter;
                        _divisionManager.Save(Division);

                        scope.Complete();
                    }
                    // This compares references, not Ids. When the edited object is the current
                    // division instance, a fresh copy is read back and set as the current division
                    // in both the UI manager's and the cache's user context.
                    if (Division == UserContext.CurrentDivision)
                    {
                        Division division = _divisionManager.FindById(Division.Id);
                        UIManager.UIManager.CurrentUserContext.CurrentDivision = division;
                        Lorrania.Services.Cache.CachedData.CurrentUserContext.CurrentDivision = division;
                    }
                    // Clearing IsEdit marks the form as no longer holding unsaved changes, but
                    // only once the transaction and the context refresh have succeeded.
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// Runs after a save. It reloads the division list, the current-division location list and
        /// the full location list, in that order, then rebuilds the location picker from the
        /// refreshed cache. If the saved division is the user's current one, matched here by Id, it
        /// also re-reads that division and its parameter and rebuilds the standard currency format.
        /// </summary>
        protected override void EndSaveData()
        {
            CachedData.LoadDivisionList();
            CachedData.LoadLocationFromCurrentDivisionList();
            CachedData.LoadLocationList();
            LoadLocationComboBoxData();
            if (UserContext.CurrentDivision.Id == Division.Id)
            {
                UserContext.CurrentDivision = _divisionManager.FindById(Division.Id);
                // The parameter is fetched separately by DivisionParameterFK, so the current
                // division carries the saved decimal settings used just below.
                UserContext.CurrentDivision.DivisionParameter = _divisionParameterManager.FindById(UserContext.CurrentDivision.DivisionParameterFK.Value);

                if(UserContext.CurrentDivision != null && UserContext.CurrentDivision.DivisionParameter != null)
                {
                    // The currency symbol comes from the current culture, despite the variable's
                    // name.
                    CultureInfo invarCult = CultureInfo.CurrentCulture;
                    NumberFormatInfo nfi = invarCult.NumberFormat;
                    int extendedDigits = 2;
                    if (UserContext.CurrentDivision.DivisionParameter.ExtendedAmountDecimalDigits != null)
                    {
                        extendedDigits = UserContext.CurrentDivision.DivisionParameter.ExtendedAmountDecimalDigits.Value;
                    }
                    // Example: a currency symbol of "$" and ExtendedAmountDecimalDigits of 4 give
                    // ".".PadRight(5, '0') = ".0000", so the format is "$#,##0.0000". A null value
                    // uses 2 and gives "$#,##0.00", while 0 leaves a bare "." at the end of the
                    // pattern.
                    DefaultProperties.StandardCurrencyFormat = nfi.CurrencySymbol + "#,##0"
                        + ".".PadRight(extendedDigits + 1, '0');                    
                }

            }
            base.EndSaveData();
        }

        /// <summary>
        /// Deletes the division under the same rules as SaveData. It returns true when there is
        /// nothing to delete, and on an exception it shows the message, clears IsProcessing and
        /// returns false.
        /// </summary>
        protected override bool DeleteData()
        {
            if (Division != null && _divisionManager != null)
            {
                IsProcessing = true;
                try
                {
                    _divisionManager.Delete(Division);
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// Only the cached division list is reloaded after a delete, so other cached lists are
        /// refreshed elsewhere or on their next load.
        /// </summary>
        protected override void EndDeleteData()
        {
            CachedData.LoadDivisionList();
            base.EndDeleteData();
        }

        /// <summary>
        /// Builds report data from every division, attaching each one's UserDivision list with one
        /// manager query per division, so the cost grows with the number of divisions.
        /// </summary>
        protected override object LoadReportData()
        {
            var divisions = new ObservableCollection<Division>(_divisionManager.FindAll());
            foreach (Division d in divisions)
            {
                d.UserDivisionList = new ObservableCollection<UserDivision>(_userDivisionManager.FindAllByDivisionId(d.Id));
            }
            return divisions;
        }

        private void AddressesListView_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Selection changes raised while the list is being reloaded are ignored, so a reload
            // cannot overwrite _address.
            if (IsProcessing) { return; }
            _address = addressesListView.SelectedItem as Address;
        }

        private void AddressesListView_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The double-click opens address editing only when ModifyPrivilege is exactly true; a
            // false or null value does nothing.
            if (MaintenancePermission.ModifyPrivilege != true) { return; }
            EditAddress();
        }

    }
}
