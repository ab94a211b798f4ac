/*
 * Builds the column layouts of the party form's address, salesperson, supplier, buyer and
 * customer-group list views, loads the party's related rows into them, and handles saving,
 * deleting and address editing for the party. Each loader raises IsProcessing, detaches the view,
 * fetches rows by party id from a manager, stores them on Party as an ObservableCollection and
 * binds the view to that collection, so items added to or removed from it appear in the list.
 * IsProcessing is also raised around every programmatic selection change, so
 * AddressesListView_SelectionChanged ignores those changes. Address changes take one of two paths:
 * for a new party the address is only attached in memory and the form is marked edited, while for
 * a stored party it is saved at once through the address manager and reloaded. After a party save
 * or delete, the cached party lists are reloaded before the base class finishes.
 */
#define TRACE
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Linq;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.Client;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;


namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for PartyMaintenance.xaml
    /// </summary>
    public partial class PartyMaintenance
    {
        #region Private Methods

        #region Addresses

        /// <summary>
        /// Setups the addresses list view.
        /// </summary>
        private void SetupAddressesListView()
        {
            // A fresh GridView is built on every call; AllowsColumnReorder lets the user drag
            // columns, and assigning it to the view later replaces whatever layout was there.
            var gridView = new GridView { AllowsColumnReorder = true };
            gridView.Columns.Clear();

            // Each column binds through a property path string, so "AddressType.Description" walks
            // into the related object; header text is looked up under the "Common" section. Insert
            // indices must stay consecutive from 0, because GridViewColumnCollection.Insert throws
            // when the index is greater than the current count.
            GridViewColumn col = Setup.AddListViewTextColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("Common", "Address"), TextAlignment.Center, "AddressType.Description", TextAlignment.Left);
            gridView.Columns.Insert(0, col);

            col = Setup.AddListViewTextColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("Common", "Name"), TextAlignment.Center, "Name", TextAlignment.Left);
            gridView.Columns.Insert(1, col);

            col = Setup.AddListViewTextColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("Common", "Address1"), TextAlignment.Center, "Address1", TextAlignment.Left);
            gridView.Columns.Insert(2, col);

            col = Setup.AddListViewTextColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("Common", "Address2"), TextAlignment.Center, "Address2", TextAlignment.Left);
            gridView.Columns.Insert(3, col);

            col = Setup.AddListViewTextColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("Common", "AddressAlt"), TextAlignment.Center, "AddressAlt", TextAlignment.Left);
            gridView.Columns.Insert(4, col);

            col = Setup.AddListViewTextColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("Common", "City"), TextAlignment.Center, "City", TextAlignment.Left);
            gridView.Columns.Insert(5, col);

            // State, Country and Region show the Description of the related object rather than a
            // raw key.
            col = Setup.AddListViewTextColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("Common", "State"), TextAlignment.Center, "State.Description", TextAlignment.Left);
            gridView.Columns.Insert(6, col);

            col = Setup.AddListViewTextColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("Common", "ZipCode"), TextAlignment.Center, "ZipCode", TextAlignment.Left);
            gridView.Columns.Insert(7, col);

            col = Setup.AddListViewTextColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("Common", "Country"), TextAlignment.Center, "Country.Description", TextAlignment.Left);
            gridView.Columns.Insert(8, col);

            col = Setup.AddListViewTextColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("Common", "Region"), TextAlignment.Center, "Region.Description", TextAlignment.Left);
            gridView.Columns.Insert(9, col);

            // Assigning View swaps the whole column set at once, so this method can be called
            // again to rebuild the layout.
            addressesListView.View = gridView;
        }

        #endregion

        #region Salespersons

        /// <summary>
        /// Loads the salespersons list view data.
        /// </summary>
        private void LoadSalespersonsListViewData()
        {
            // ItemsSource is cleared first so the view lets go of the old collection before
            // Party's collection is replaced below.
            IsProcessing = true;
            salespersonsListView.ItemsSource = null;
            if (Party != null && _partySalespersonManager != null)
            {
                // Rows come from the salesperson manager by party id; a null result keeps whatever
                // collection Party already holds, while a list replaces it with a new
                // ObservableCollection built from those rows.
                List<PartySalesperson> partySalespersons = _partySalespersonManager.FindByPartyId(Party.Id);
                if (partySalespersons != null)
                {
                    Party.PartySalespersonList = new ObservableCollection<PartySalesperson>(partySalespersons);
                }
            }
            // The bound collection is guaranteed to exist, even when empty, so the view and later
            // adds always have a target.
            if (Party.PartySalespersonList == null)
            {
                Party.PartySalespersonList = new ObservableCollection<PartySalesperson>();
            }
            salespersonsListView.ItemsSource = Party.PartySalespersonList;
            // Columns are rebuilt on every load, after the data is bound.
            SetupSalespersonsListView();
            IsProcessing = false;
        }

        /// <summary>
        /// Setups the salespersons list view.
        /// </summary>
        private void SetupSalespersonsListView()
        {
            var gridView = new GridView { AllowsColumnReorder = true };
            gridView.Columns.Clear();

            // The running index keeps insert positions consecutive, so a column block can be moved
            // or removed without renumbering the rest.
            int i = 0;

            // The boolean column takes no cell alignment and binds straight to DefaultSalesperson
            // on each row.
            GridViewColumn col = Setup.AddListViewBooleanColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("Common", "Default"), TextAlignment.Center, "DefaultSalesperson");
            gridView.Columns.Insert(i, col);
            ++i;

            // Paths under Party1 read name and contact details from the related object the row
            // exposes as Party1, not from the row itself.
            col = Setup.AddListViewTextColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("Common", "Name"), TextAlignment.Center, "Party1.Name", TextAlignment.Left);
            gridView.Columns.Insert(i, col);
            ++i;

            col = Setup.AddListViewTextColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("Common", "ShortName"), TextAlignment.Center, "Party1.ShortName", TextAlignment.Left);
            gridView.Columns.Insert(i, col);
            ++i;

            // CommissionPercentage is the only right-aligned cell in this view, keeping numbers
            // lined up.
            col = Setup.AddListViewTextColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("Common", "CommissionPercentage"), TextAlignment.Center, "CommissionPercentage", TextAlignment.Right);
            gridView.Columns.Insert(i, col);
            ++i;

            col = Setup.AddListViewTextColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("Common", "Phone"), TextAlignment.Center, "Party1.Phone", TextAlignment.Left);
            gridView.Columns.Insert(i, col);
            ++i;

            col = Setup.AddListViewTextColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("Common", "Fax"), TextAlignment.Center, "Party1.Fax", TextAlignment.Left);
            gridView.Columns.Insert(i, col);
            ++i;

            col = Setup.AddListViewTextColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("Common", "Email"), TextAlignment.Center, "Party1.Email", TextAlignment.Left);
            gridView.Columns.Insert(i, col);
            ++i;

            salespersonsListView.View = gridView;
        }

        #endregion

        #region Suppliers

        /// <summary>
        /// Loads the Suppliers list view data.
        /// </summary>
        private void LoadSuppliersListViewData()
        {
            IsProcessing = true;
            supplierListView.ItemsSource = null;

            // Same keep-or-replace rule as the salesperson loader: a null result keeps the
            // existing Party.PartySupplierList, a list replaces it.
            if (Party != null && _partySupplierManager != null)
            {
                List<PartySupplier> partyBuyers = _partySupplierManager.FindByPartyId(Party.Id);
                if (partyBuyers != null)
                {
                    Party.PartySupplierList = new ObservableCollection<PartySupplier>(partyBuyers);
                }
            }
            if (Party.PartySupplierList == null)
            {
                Party.PartySupplierList = new ObservableCollection<PartySupplier>();
            }
            supplierListView.ItemsSource = Party.PartySupplierList;
            SetupSuppliersListView();
            IsProcessing = false;
        }

        /// <summary>
        /// Setups the Suppliers list view.
        /// </summary>
        private void SetupSuppliersListView()
        {
            var gridView = new GridView { AllowsColumnReorder = true };
            gridView.Columns.Clear();

            int i = 0;

            // Headers in this view are left-aligned, unlike the other views, which center them.
            GridViewColumn col = Setup.AddListViewTextColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("Common", "Name"), TextAlignment.Left, "Party1.Name", TextAlignment.Left);
            gridView.Columns.Insert(i, col);
            ++i;

            col = Setup.AddListViewTextColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("Common", "QualityLevel"), TextAlignment.Left, "QualityLevel.Description", TextAlignment.Left);
            gridView.Columns.Insert(i, col);
            ++i;

            // Audit and review dates use the date column helper, with header text taken from the
            // "PartyMaintenance" section instead of "Common".
            col = Setup.AddListViewDateColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("PartyMaintenance", "LastAuditDateLabel"), TextAlignment.Center, "LastAuditDate", TextAlignment.Right);
            gridView.Columns.Insert(i, col);
            ++i;

            col = Setup.AddListViewDateColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("PartyMaintenance", "LastReviewDateLabel"), TextAlignment.Center, "LastReviewDate", TextAlignment.Right);
            gridView.Columns.Insert(i, col);
            ++i;

            // Phone, Fax, Email and Website bind directly on the supplier row, not through Party1.
            col = Setup.AddListViewTextColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("Common", "Phone"), TextAlignment.Left, "Phone", TextAlignment.Left);
            gridView.Columns.Insert(i, col);
            ++i;

            col = Setup.AddListViewTextColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("Common", "Fax"), TextAlignment.Left, "Fax", TextAlignment.Left);
            gridView.Columns.Insert(i, col);
            ++i;

            col = Setup.AddListViewTextColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("Common", "Email"), TextAlignment.Left, "Email", TextAlignment.Left);
            gridView.Columns.Insert(i, col);
            ++i;

            col = Setup.AddListViewTextColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("PartyMaintenance", "WebSiteAddressLabel"), TextAlignment.Left, "Website", TextAlignment.Left);
            gridView.Columns.Insert(i, col);
            ++i;

            supplierListView.View = gridView;
        }

        #endregion

        #region Buyers

        /// <summary>
        /// Loads the buyers list view data.
        /// </summary>
        private void LoadBuyersListViewData()
        {
            IsProcessing = true;
            buyersListView.ItemsSource = null;

            if (Party != null && _partyBuyerManager != null)
            {
                // Buyers are looked up by both party id and UserContext.CurrentDivision.Id, so
                // only buyers for the division in use at load time are shown; after a division
                // change the list must be reloaded.
                List<PartyBuyer> partyBuyers = _partyBuyerManager.FindByPartyId(Party.Id, UserContext.CurrentDivision.Id);
                if (partyBuyers != null)
                {
                    Party.PartyBuyerList = new ObservableCollection<PartyBuyer>(partyBuyers);
                }
            }
            // An empty collection replaces null so the view always binds to a real list.
            if (Party.PartyBuyerList == null)
            {
                Party.PartyBuyerList = new ObservableCollection<PartyBuyer>();
            }
            buyersListView.ItemsSource = Party.PartyBuyerList;
            SetupBuyersListView();
            IsProcessing = false;
        }

        /// <summary>
        /// Setups the buyers list view.
        /// </summary>
        private void SetupBuyersListView()
        {
            var gridView = new GridView { AllowsColumnReorder = true };
            gridView.Columns.Clear();

            int i = 0;

            GridViewColumn col = Setup.AddListViewBooleanColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("Common", "Default"), TextAlignment.Center, "DefaultBuyer");
            gridView.Columns.Insert(i, col);
            ++i;

            // Name fields come from the Buyer object, while the phone, cell phone, fax and email
            // columns read through the row's Party path.
            col = Setup.AddListViewTextColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("Common", "Name"), TextAlignment.Center, "Buyer.Name", TextAlignment.Left);
            gridView.Columns.Insert(i, col);
            ++i;

            col = Setup.AddListViewTextColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("Common", "ShortName"), TextAlignment.Center, "Buyer.ShortName", TextAlignment.Left);
            gridView.Columns.Insert(i, col);
            ++i;

            col = Setup.AddListViewTextColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("Common", "Phone"), TextAlignment.Center, "Party.Phone", TextAlignment.Left);
            gridView.Columns.Insert(i, col);
            ++i;

            col = Setup.AddListViewTextColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("Common", "CellPhone"), TextAlignment.Center, "Party.CellPhone", TextAlignment.Left);
            gridView.Columns.Insert(i, col);
            ++i;

            col = Setup.AddListViewTextColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("Common", "Fax"), TextAlignment.Center, "Party.Fax", TextAlignment.Left);
            gridView.Columns.Insert(i, col);
            ++i;

            col = Setup.AddListViewTextColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("Common", "Email"), TextAlignment.Center, "Party.Email", TextAlignment.Left);
            gridView.Columns.Insert(i, col);
            ++i;

            col = Setup.AddListViewTextColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("Common", "Description"), TextAlignment.Center, "Description", TextAlignment.Left);
            gridView.Columns.Insert(i, col);
            ++i;

            buyersListView.View = gridView;
        }

        #endregion

        #region Customer Groups

        /// <summary>
        /// Loads the customer group list view data.
        /// </summary>
        private void LoadCustomerGroupListViewData()
        {
            IsProcessing = true;
            customerGroupsListView.ItemsSource = null;

            if (Party != null && _partyCustomerGroupManager != null)
            {
                // The party id is the lookup key here as well, and the same keep-or-replace rule
                // applies to PartyCustomerGroupList.
                List<PartyCustomerGroup> partyCustomerGroups = _partyCustomerGroupManager.FindByCustomerGroupId(Party.Id);
                if (partyCustomerGroups != null)
                {
                    Party.PartyCustomerGroupList = new ObservableCollection<PartyCustomerGroup>(partyCustomerGroups);
                }
            }
            if (Party.PartyCustomerGroupList == null)
            {
                Party.PartyCustomerGroupList = new ObservableCollection<PartyCustomerGroup>();
            }
            customerGroupsListView.ItemsSource = Party.PartyCustomerGroupList;
            SetupCustomerGroupListView();
            IsProcessing = false;
        }

        /// <summary>
        /// Setups the customer groups list view.
        /// </summary>
        private void SetupCustomerGroupListView()
        {
            var gridView = new GridView { AllowsColumnReorder = true };
            gridView.Columns.Clear();

            // Only two columns are shown: the group's Code under the "ID" header and its
            // Description.
            GridViewColumn col = Setup.AddListViewTextColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("Common", "ID"), TextAlignment.Center, "CustomerGroup.Code", TextAlignment.Left);
            gridView.Columns.Insert(0, col);

            col = Setup.AddListViewTextColumn(ColumnMode.FillAll, LorraniaGUILanguage.GetGUIText("Common", "Description"), TextAlignment.Center, "CustomerGroup.Description", TextAlignment.Left);
            gridView.Columns.Insert(1, col);

            customerGroupsListView.View = gridView;
        }

        #endregion

        #region Save Functions

        /// <summary>
        /// Setups the controls for open exist.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            // Each list gets its first row selected, or no selection when empty, and the matching
            // field caches that row; for example three addresses give SelectedIndex 0 and _address
            // set to the first, while none give -1 and null. IsProcessing keeps the selection
            // handlers from running during this.
            IsProcessing = true;

            int index = -1;

            if (addressesListView.Items.Count > 0)
                index = 0;
            addressesListView.SelectedIndex = index;
            _address = index != -1
                ? addressesListView.Items.GetItemAt(index) as Address
                : null;

            index = -1;
            if (salespersonsListView.Items.Count > 0)
                index = 0;
            salespersonsListView.SelectedIndex = index;
            _partySalesperson = index != -1
                ? salespersonsListView.Items.GetItemAt(index) as PartySalesperson
                : null;

            index = -1;
            if (buyersListView.Items.Count > 0)
                index = 0;
            buyersListView.SelectedIndex = index;
            _partyBuyer = index != -1
                ? buyersListView.Items.GetItemAt(index) as PartyBuyer
                : null;

            index = -1;
            if (customerGroupsListView.Items.Count > 0)
                index = 0;
            customerGroupsListView.SelectedIndex = index;
            _partyCustomerGroup = index != -1
                ? customerGroupsListView.Items.GetItemAt(index) as PartyCustomerGroup
                : null;

            IsProcessing = false;

            // The stored priority is remembered only for customers, so SetCustomerBoxes can
            // restore it when the customer box is checked again after being cleared.
            if (Party.Customer.GetValueOrDefault())
            {
                _priority = Party.Priority.GetValueOrDefault();
            }

            // The base setup runs last, after the cached selections and priority are in place.
            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Saves the data.
        /// </summary>
        /// <returns></returns>
        protected override bool SaveData()
        {
            // With no party or no manager, nothing is saved and the method still returns true.
            if (Party != null && _partyManager != null)
            {
                try
                {
                    IsProcessing = true;

                    // IsEdit is cleared only after Save returns normally; if it throws, the form
                    // stays in edit mode, the exception text is shown, and false is returned.
                    _partyManager.Save(Party);
                    IsEdit = false;
                }
                catch (Exception exception)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", exception.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Ends the save data.
        /// </summary>
        protected override void EndSaveData()
        {
            // The three cached party lists are reloaded so other screens, and the lookup in
            // CorrectSaveAddressData, see the saved party before the base completion runs.
            CachedData.LoadPartyList();
            CachedData.LoadPartyActiveList();
            CachedData.LoadPartyFromCurrentDivisionList();

            base.EndSaveData();
        }

        /// <summary>
        /// Deletes the data.
        /// </summary>
        /// <returns></returns>
        protected override bool DeleteData()
        {
            // Mirrors SaveData: true without action when party or manager is missing, false with
            // an error message when Delete throws.
            if (Party != null && _partyManager != null)
            {
                try
                {
                    IsProcessing = true;

                    _partyManager.Delete(Party);
                    IsEdit = false;
                }
                catch (Exception exception)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", exception.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Ends the delete data.
        /// </summary>
        protected override void EndDeleteData()
        {
            // Cached party lists are refreshed so the deleted party drops out of them before the
            // base completion runs.
            CachedData.LoadPartyList();
            CachedData.LoadPartyActiveList();
            CachedData.LoadPartyFromCurrentDivisionList();

            base.EndDeleteData();
        }

        #endregion

        #endregion

        #region Event handlers

        #region Generals

        /// <summary>
        /// Both checkbox handlers run the same two steps, because SetCustomerBoxes decides from
        /// Party.Customer rather than from which event fired.
        /// </summary>
        private void CustomerCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            SetCustomerBoxes();
            ChangeEditStatus();
        }

        private void CustomerCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            SetCustomerBoxes();
            ChangeEditStatus();
        }

        /// <summary>
        /// Setups the party type boxes.
        /// </summary>
        private void SetCustomerBoxes()
        {
            // Only a Customer value of true enables discounts and restores the remembered
            // priority; false or null disables discounts and blanks the priority. For example, a
            // priority of 5 loaded for a customer shows null when the box is cleared and 5 again
            // when it is checked.
            if (Party.Customer.GetValueOrDefault() && Party.Customer.HasValue)
            {
                discountComboBox.IsEnabled = true;
                priorityTextBox.Value = _priority;
            }
            else
            {
                discountComboBox.IsEnabled = false;
                priorityTextBox.Value = null;
            }
        }

        #endregion

        #region Addresses

        /// <summary>
        /// Addresses the list view selection changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void AddressesListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection changes made by code while IsProcessing is set are ignored, so _address
            // keeps the value the code assigned.
            if (IsProcessing)
                return;
            _address = addressesListView.SelectedItem as Address;
        }

        /// <summary>
        /// Addresseses the list view_ mouse double click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void AddressesListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-click editing needs ModifyPrivilege to hold true; a null privilege counts as
            // no permission.
            if (MaintenancePermission.ModifyPrivilege == null || !MaintenancePermission.ModifyPrivilege.Value)
                return;

            EditAddress();
        }

        /// <summary>
        /// Edits the address.
        /// </summary>
        private void EditAddress()
        {
            // Nothing is selected, so there is nothing to edit.
            if (_address == null)
                return;

            // The dialog is given the selected address and returns the edited one, or null when
            // cancelled, in which case nothing changes.
            Address address = UIManager.UIManager.ShowAddressMaintenanceDialog(_address);
            if (address != null)
            {
                // A new party only gets the address attached in memory; for a stored party the
                // missing party link is filled from the cache and the address is saved
                // immediately, and a failed save leaves the list untouched.
                if (Party.IsNew)
                {
                    address.Party = Party;
                }
                else
                {
                    CorrectSaveAddressData(ref address);
                }

                if (!Party.IsNew)
                {
                    if (!SaveAddressData(ref address))
                        return;
                }

                IsProcessing = true;

                // An unchanged Id means the dialog edited the same record, so it replaces the old
                // entry in place; a different Id means another record came back, which is reloaded
                // from the manager and added.
                if (_address.Id == address.Id)
                {
                    Party.ReplaceAddress(_address, address);
                    _address = address;
                }
                else
                {
                    _address = _addressManager.FindById(address.Id);
                    Party.AddAddress(_address);
                }

                // The row is selected while IsProcessing is set, so the selection handler does not
                // overwrite _address.
                addressesListView.SelectedItem = _address;

                IsProcessing = false;

                // For a new party the address is kept only until the party is saved, so the form
                // is marked edited; a stored party already has it saved, so only the main buttons
                // are refreshed.
                if (Party.IsNew)
                {
                    ChangeEditStatus();
                }
                else
                {
                    SetMainButtonsStatus();
                }
            }
        }

        private void CorrectSaveAddressData(ref Address address)
        {
            IsProcessing = true;
            // When the dialog left Party unset, the party is found by id in the cached
            // current-division list; FirstOrDefault gives null if it is not in that list.
            if (address.Party == null)
                address.Party = CachedData.PartyFromCurrentDivisionList.Where(p => p.Id == Party.Id).FirstOrDefault();
            IsProcessing = false;
        }

        /// <summary>
        /// Saves the address data.
        /// </summary>
        /// <param name="address">The address.</param>
        private bool SaveAddressData(ref Address address)
        {
            // Returning true when there is nothing to save lets the caller carry on as if the save
            // worked.
            if (address == null || _addressManager == null)
                return true;

            try
            {
                IsProcessing = true;

                // Because address is passed by ref, the caller gets the freshly reloaded instance
                // after the save, not the one the dialog returned.
                _addressManager.Save(address);

                // Reload the new saved address.
                address = _addressManager.FindById(address.Id);
            }
            catch (Exception exception)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveAddressErrorDialogMessage", exception.ToString()));
                IsProcessing = false;
                return false;
            }

            IsProcessing = false;

            return true;
        }

        /// <summary>
        /// Add address to the party.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void AddAddressButton_Click(object sender, RoutedEventArgs e)
        {
            AddAddress();
        }

        private void AddAddress()
        {
            // Passing null opens the dialog blank for a new address.
            Address address = UIManager.UIManager.ShowAddressMaintenanceDialog(null);
            if (address != null)
            {
                if (Party.IsNew)
                {
                    address.Party = Party;
                }
                else
                {
                    CorrectSaveAddressData(ref address);
                }

                if (!Party.IsNew)
                {
                    if (!SaveAddressData(ref address))
                        return;
                }

                IsProcessing = true;

                // The address is added to the party first, so it is in the list when the row is
                // selected.
                Party.AddAddress(address);

                // Select the newly added row.
                addressesListView.SelectedItem = address;
                // _address is set by hand because the selection handler is suppressed while
                // IsProcessing is set.
                _address = address;

                IsProcessing = false;

                if (Party.IsNew)
                {
                    ChangeEditStatus();
                }
                else
                {
                    SetMainButtonsStatus();
                }
            }
        }

        /// <summary>
        /// Edit address to the party.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void EditAddressButton_Click(object sender, RoutedEventArgs e)
        {
            EditAddress();
        }

        /// <summary>
        /// Delete address to the party.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void DeleteAddressButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteAddress();
        }

        private void DeleteAddress()
        {
            // The checks short-circuit in order: no selection stops first, then a declined
            // confirmation, so validation runs only after the user agrees.
            if (_address == null || !ConfirmDeleteAddress() || !ValidateDeleteAddressData())
                return;

            // The position is captured before removal so a neighbouring row can be chosen
            // afterwards.
            int index = addressesListView.Items.IndexOf(_address);

            if (!Party.IsNew)
            {
                // For a stored party the address is deleted from storage first; a failure stops
                // before the list is changed.
                if (!DeleteAddressData())
                    return;
            }

            IsProcessing = true;

            Party.DeleteAddress(_address);

            // Select the previously selected index or the one before it.
            if (addressesListView.Items.Count > 0)
            {
                // If rows remain, the selection moves to the row before the deleted one, or stays
                // at 0 for the first row; for example deleting row 2 of four selects row 1, and
                // deleting the only row gives -1 and no selection.
                if (index > 0)
                {
                    --index;
                }
            }
            else
            {
                index = -1;
            }

            Address selected = null;
            if (index >= 0)
            {
                selected = addressesListView.Items.GetItemAt(index) as Address;
            }
            // The selection and _address are set together under IsProcessing so they stay in step.
            addressesListView.SelectedItem = selected;
            _address = selected;

            IsProcessing = false;

            // Same rule as adding: a new party is marked edited, a stored party only gets its
            // buttons refreshed.
            if (Party.IsNew)
            {
                ChangeEditStatus();
            }
            else
            {
                SetMainButtonsStatus();
            }
        }

        #endregion

        #endregion
    }
}
