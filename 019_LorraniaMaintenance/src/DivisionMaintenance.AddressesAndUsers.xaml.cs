/*
 * Handles the address, user-division, location, calendar and enabled-flag interactions of the
 * division maintenance window. Address and user edits share one path: open a dialog, fill in a
 * missing Division from the cache, save at once only when the division already exists, then update
 * the Division collection, the list selection and the _address or _userDivision field. New
 * divisions get ChangeEditStatus afterwards, and existing ones get SetMainButtonsStatus.
 * IsProcessing is raised around programmatic selection and check changes so that handlers such as
 * UsersListView_SelectionChanged, CalendarOptionsRadioButton_Checked and EnabledCheckBox_Unchecked
 * ignore them.
 */
namespace Lorrania.Maintenance
{
    #region Using Directives
    using Lorrania.BusinessObjects;
    using Lorrania.Client.Controls;
    using Lorrania.Client.UIManager;
    using Lorrania.Controls;
    using Lorrania.Maintenance.UIManager;
    using Lorrania.Resources;
    using Lorrania.Services;
    using Lorrania.Services.Cache;
    using Lorrania.Services.Maintenance.Service;
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    #endregion

    /// <summary>
    /// Interaction logic for DivisionMaintenance.xaml
    /// </summary>
    public partial class DivisionMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region Auxiliary Methods
        #region Address Methods

        /// <summary>
        /// Edits the currently selected address (_address); does nothing when no address is
        /// selected or the dialog returns null.
        /// </summary>
        private void EditAddress()
        {
            if (_address != null)
            {
                Address modifiedAddress = Lorrania.Client.UIManager.UIManager.ShowAddressMaintenanceDialog(_address);

                if (modifiedAddress != null)
                {
                    CorrectSaveAddressData(ref modifiedAddress);

                    // For a new division nothing is written through _addressManager here; the
                    // edited address only goes into the Division collection.
                    if (!Division.IsNew)
                    {
                        // SaveAddressData has already shown the error, so returning leaves the
                        // Division, the list and the selection unchanged.
                        if (!SaveAddressData(ref modifiedAddress))
                        {
                            return;
                        }
                    }

                    IsProcessing = true;

                    // A matching Id means the dialog returned an edited copy of the same address,
                    // so it replaces the old entry in place.
                    if (_address.Id == modifiedAddress.Id)
                    {
                        Division.ReplaceAddress(_address, modifiedAddress);
                        _address = modifiedAddress;
                    }
                    else
                    {
                        // A different Id means the dialog produced another address; it is reloaded
                        // by its Id and added, and the old address stays in the division.
                        modifiedAddress = _addressManager.FindById(modifiedAddress.Id);
                        Division.AddAddress(modifiedAddress);
                    }

                    addressesListView.SelectedItem = modifiedAddress;
                    _address = modifiedAddress;

                    IsProcessing = false;

                    // An existing division was persisted above, so only the main buttons are
                    // refreshed; for a new division the change is still pending and
                    // ChangeEditStatus is called.
                    if (Division.IsNew)
                    {
                        ChangeEditStatus();
                    }
                    else
                    {
                        SetMainButtonsStatus();
                    }

                    // Reloads the address combo boxes so they include the added or replaced
                    // address.
                    LoadAddressesComboBoxesData();
                }
            }
        }

        /// <summary>
        /// If the address has no Division, assigns the cached division with this window's
        /// Division.Id. FirstOrDefault leaves it null when the cache has no such division. The ref
        /// reference itself is never reassigned.
        /// </summary>
        private void CorrectSaveAddressData(ref Address address)
        {
            IsProcessing = true;

            if (address.Division == null)
            {
                address.Division = CachedData.DivisionList
                    .Where(d => d.Id == Division.Id).FirstOrDefault();
            }

            IsProcessing = false;
        }

        /// <summary>
        /// Saves the address and then replaces the caller's reference, through ref, with the
        /// instance FindById returns. If the address or _addressManager is null it skips saving and
        /// still returns true. On an exception it shows the message, including ex.ToString(),
        /// clears IsProcessing and returns false.
        /// </summary>
        private bool SaveAddressData(ref Address address)
        {
            if ((address != null) && (_addressManager != null))
            {
                IsProcessing = true;

                try
                {
                    _addressManager.Save(address);
                    address = _addressManager.FindById(address.Id);
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(
                        LorraniaGUILanguage.GetGUIText("Common", "UnableSaveAddressErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        private void AddAddressButton_Click(object sender, RoutedEventArgs e)
        {
            AddAddress();
        }

        /// <summary>
        /// Same flow as EditAddress, except that the dialog opens with null for a blank address and
        /// the result is always added rather than replaced.
        /// </summary>
        private void AddAddress()
        {
            Address address = Lorrania.Client.UIManager.UIManager.ShowAddressMaintenanceDialog(null);

            if (address != null)
            {
                CorrectSaveAddressData(ref address);

                if (!Division.IsNew)
                {
                    if (!SaveAddressData(ref address))
                    {
                        return;
                    }
                }

                IsProcessing = true;

                Division.AddAddress(address);
                addressesListView.SelectedItem = address;
                _address = address;

                IsProcessing = false;

                if (Division.IsNew)
                {
                    ChangeEditStatus();
                }
                else
                {
                    SetMainButtonsStatus();
                }

                LoadAddressesComboBoxesData();
            }
        }

        private void EditAddressButton_Click(object sender, RoutedEventArgs e)
        {
            EditAddress();
        }

        private void DeleteAddressButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteAddress();
        }

        /// <summary>
        /// Deletes _address only after the user confirms and ValidateDeleteAddressData passes. It
        /// then selects a neighbouring item in the list.
        /// </summary>
        private void DeleteAddress()
        {
            if ((_address != null) && ConfirmDeleteAddress() && ValidateDeleteAddressData())
            {
                // The index is taken before removal, because the address is no longer in the list
                // afterwards.
                int addressIndex = addressesListView.Items.IndexOf(_address);

                if (!Division.IsNew)
                {
                    // DeleteAddressData has already reported any failure, so the address stays in
                    // the division.
                    if (!DeleteAddressData())
                    {
                        return;
                    }
                }

                IsProcessing = true;

                Division.DeleteAddress(_address);

                // Picks the neighbour once the list no longer holds the deleted item. With three
                // items, deleting index 1 gives 0, the first item. Deleting index 0 keeps 0, which
                // is now the former second item. If the list is empty the index becomes -1, and
                // the selection and _address are set to null.
                if (addressesListView.Items.Count > 0)
                {
                    if (addressIndex > 0)
                    {
                        addressIndex--;
                    }
                }
                else
                {
                    addressIndex = -1;
                }

                Address selectedAddress = null;

                if (addressIndex >= 0)
                {
                    selectedAddress = addressesListView.Items.GetItemAt(addressIndex) as Address;
                }

                addressesListView.SelectedItem = selectedAddress;
                _address = selectedAddress;

                IsProcessing = false;

                if (Division.IsNew)
                {
                    ChangeEditStatus();
                }
                else
                {
                    SetMainButtonsStatus();
                }

                LoadAddressesComboBoxesData();
            }
        }

        private bool ConfirmDeleteAddress()
        { 
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(
                LorraniaGUILanguage.GetGUIText("Common", "DeleteAddressConfirmationDialogMessage"));
        }

        /// <summary>
        /// Always returns true, so deletion is gated only by a selected address and the
        /// confirmation.
        /// </summary>
        private bool ValidateDeleteAddressData()
        { 
            return true;
        }

        /// <summary>
        /// Mirrors SaveAddressData. It deletes _address through _addressManager, returns true
        /// without acting when either one is null, and on an exception shows the error and returns
        /// false.
        /// </summary>
        private bool DeleteAddressData() 
        { 
            if ((_address != null) && (_addressManager != null))
            {
                IsProcessing = true;

                try
                {
                    _addressManager.Delete(_address);
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(
                        LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteAddressErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }
        #endregion

        #region User Methods
        
        /// <summary>
        /// Ignores selection changes made by code while IsProcessing is set, because those paths
        /// assign _userDivision themselves.
        /// </summary>
        private void UsersListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            _userDivision = usersListView.SelectedItem as UserDivision;
        }
        
        /// <summary>
        /// Double-click editing runs only when ModifyPrivilege is exactly true.
        /// </summary>
        private void UsersListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (MaintenancePermission.ModifyPrivilege != true)
            {
                return;
            }

            EditUser();
        }

        /// <summary>
        /// Unlike EditAddress, this always replaces the old entry with the dialog result, with no
        /// Id comparison and no combo box reload.
        /// </summary>
        private void EditUser()
        {
            if (_userDivision != null)
            {
                UserDivision modifiedUserDivision = UIManager.UIManager.ShowDivisionUserMaintenanceDialog(_userDivision);

                if (modifiedUserDivision != null)
                {
                    CorrectSaveUserDivisionData(ref modifiedUserDivision);

                    if (!Division.IsNew)
                    {
                        if (!SaveUserDivisionData(ref modifiedUserDivision))
                        {
                            return;
                        }
                    }

                    IsProcessing = true;

                    Division.ReplaceUserDivision(_userDivision, modifiedUserDivision);
                    usersListView.SelectedItem = modifiedUserDivision;
                    _userDivision = modifiedUserDivision;

                    IsProcessing = false;

                    if (Division.IsNew)
                    {
                        ChangeEditStatus();
                    }
                    else
                    {
                        SetMainButtonsStatus();
                    }
                }
            }
        }

        /// <summary>
        /// Same as CorrectSaveAddressData: attaches the cached division matching Division.Id when
        /// the user-division has none.
        /// </summary>
        private void CorrectSaveUserDivisionData(ref UserDivision userDivision)
        {
            IsProcessing = true;

            if (userDivision.Division == null)
            {
                userDivision.Division = CachedData.DivisionList
                    .Where(d => d.Id == Division.Id).FirstOrDefault();
            }

            IsProcessing = false;
        }

        /// <summary>
        /// Saves through _userDivisionManager and swaps the ref argument for the reloaded instance.
        /// A null argument or manager skips the save and returns true, and an exception shows the
        /// error and returns false.
        /// </summary>
        private bool SaveUserDivisionData(ref UserDivision userDivision)
        {
            if ((userDivision != null) && (_userDivisionManager != null))
            {
                IsProcessing = true;

                try
                {
                    _userDivisionManager.Save(userDivision);
                    userDivision = _userDivisionManager.FindById(userDivision.Id);
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(
                        LorraniaGUILanguage.GetGUIText("Common", "UnableSaveUserDivisionErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }
        

        private void AddUserButton_Click(object sender, RoutedEventArgs e)
        {
            AddUser();
        }

        /// <summary>
        /// Adds a new user-division from a blank dialog. Existing divisions are saved immediately,
        /// and a failed save stops before the Division collection or the selection changes.
        /// </summary>
        private void AddUser()
        {
            UserDivision userDivision = UIManager.UIManager.ShowDivisionUserMaintenanceDialog(null);

            if (userDivision != null)
            {
                CorrectSaveUserDivisionData(ref userDivision);

                if (!Division.IsNew)
                {
                    if (!SaveUserDivisionData(ref userDivision))
                    {
                        return;
                    }
                }

                IsProcessing = true;

                Division.AddUserDivision(userDivision);
                usersListView.SelectedItem = userDivision;
                _userDivision = userDivision;

                IsProcessing = false;

                if (Division.IsNew)
                {
                    ChangeEditStatus();
                }
                else
                {
                    SetMainButtonsStatus();
                }
            }
        }

        private void EditUserButton_Click(object sender, RoutedEventArgs e)
        {
            EditUser();
        }

        private void DeleteUserButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteUser();
        }

        /// <summary>
        /// Same neighbour-selection logic as DeleteAddress. For example, deleting the last of two
        /// items (index 1) selects index 0. Unlike the address path, no combo boxes are reloaded
        /// afterwards.
        /// </summary>
        private void DeleteUser()
        {
            if ((_userDivision != null) && ConfirmDeleteUser() && ValidateDeleteUserDivisionData())
            {
                int userDivisionIndex = usersListView.Items.IndexOf(_userDivision);

                if (!Division.IsNew)
                {
                    if (!DeleteUserDivisionData())
                    {
                        return;
                    }
                }

                IsProcessing = true;

                Division.DeleteUserDivision(_userDivision);

                if (usersListView.Items.Count > 0)
                {
                    if (userDivisionIndex > 0)
                    {
                        userDivisionIndex--;
                    }
                }
                else
                {
                    userDivisionIndex = -1;
                }

                UserDivision selectedUserDivision = null;

                if (userDivisionIndex >= 0)
                {
                    selectedUserDivision = usersListView.Items.GetItemAt(userDivisionIndex) as UserDivision;
                }

                usersListView.SelectedItem = selectedUserDivision;
                _userDivision = selectedUserDivision;

                IsProcessing = false;

                if (Division.IsNew)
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
        /// Reads its text from the "DivisionMaintenance" resource section, while the address
        /// confirmation uses "Common".
        /// </summary>
        private bool ConfirmDeleteUser()
        {
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(
                LorraniaGUILanguage.GetGUIText("DivisionMaintenance", "DeleteUserDivisionConfirmationDialogMessage"));
        }

        /// <summary>
        /// Always returns true, so only the confirmation gates user-division deletion.
        /// </summary>
        private bool ValidateDeleteUserDivisionData()
        {
            return true;
        }

        /// <summary>
        /// Deletes _userDivision through _userDivisionManager. It returns true without acting when
        /// either one is null, and false after showing the error when Delete throws.
        /// </summary>
        private bool DeleteUserDivisionData()
        {
            if ((_userDivision != null) && (_userDivisionManager != null))
            {
                IsProcessing = true;

                try
                {
                    _userDivisionManager.Delete(_userDivision);
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(
                        LorraniaGUILanguage.GetGUIText("DivisionMaintenance", "UnableDeleteUserDivisionErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }
        #endregion

        #region Location Methods

        /// <summary>
        /// Opens the quick-add dialog for this division's Id. If a location is returned, it reloads
        /// the location combo box and selects the new entry. IndexOf depends on the returned object
        /// being found among the reloaded items; if it is not found, -1 clears the selection.
        /// IsProcessing wraps the selection change and ChangeEditStatus so handlers ignore them.
        /// </summary>
        private void AddLocationButton_Click(object sender, RoutedEventArgs e)
        {
            Location location = Lorrania.Client.UIManager.UIManager.ShowLocationQuickAddDialog(this.Division.Id);

            if (location != null)
            {
                LoadLocationComboBoxData();

                IsProcessing = true;

                int index = this.locationComboBox.ComboBox.Items.IndexOf(location);

                this.locationComboBox.ComboBox.SelectedIndex = index;

                ChangeEditStatus();

                IsProcessing = false;
            }
        }
        #endregion

        #region Calendar Methods

        /// <summary>
        /// Keeps the fiscal calendar and the calendar period mutually exclusive: the checked
        /// option's combo box is enabled, and the other one is cleared and disabled before the
        /// change is recorded.
        /// </summary>
        private void CalendarOptionsRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            if (this.calendarOptionsFiscalRadioButton.IsChecked.Value)
            {
                this.calendarPeriodComboBox.ComboBox.SelectedItem = null;
                this.calendarPeriodComboBox.IsEnabled = false;
                this.fiscalCalendarComboBox.IsEnabled = true;
            }

            if (this.calendarOptionsPeriodRadioButton.IsChecked.Value)
            {
                this.fiscalCalendarComboBox.ComboBox.SelectedItem = null;
                this.calendarPeriodComboBox.IsEnabled = true;
                this.fiscalCalendarComboBox.IsEnabled = false;
            }

            ChangeEditStatus();
        }
        #endregion

        #region Enable/Disable Methods

        /// <summary>
        /// Stops the user from disabling the last usable division. The check box is forced back on
        /// when no other division exists, or when none of the others is enabled.
        /// </summary>
        private void EnabledCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            // First case: the cache holds no division other than this one.
            if (!Lorrania.Services.Cache.CachedData.DivisionList.Where(
                d => d.Id != this.Division.Id).ToList().Any())
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(
                LorraniaGUILanguage.GetGUIText("DivisionMaintenance", "OnlyDivisionValidationDialogMessage"));

                // IsProcessing is raised so that re-checking the box does not trigger handlers for
                // this programmatic change.
                IsProcessing = true;

                this.enabledCheckBox.IsChecked = true;

                IsProcessing = false;
            }
            else
            {
                // Second case: other divisions exist, but none has Enabled == true, so disabling
                // this one would leave no enabled division.
                if ((from d in CachedData.DivisionList
                     where d.Id != this.Division.Id
                     where d.Enabled == true
                     select d).FirstOrDefault() == null)
                {
                    Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(
                        LorraniaGUILanguage.GetGUIText("DivisionMaintenance", "OnlyDivisionValidationDialogMessage"));

                    IsProcessing = true;

                    this.enabledCheckBox.IsChecked = true;

                    IsProcessing = false;

                    return;
                }

                // Records the change only when at least one other enabled division remains.
                ChangeEditStatus();
            }
        }
        #endregion
        #endregion

        #region Auxiliary Methods
        /// <summary>
        /// Refresca los datos de los controles que se limpiaron
        /// </summary>
        protected override void RefreshCachedControlsData()
        {
        }

        /// <summary>
        /// Remueve los data bindings a los controles cacheados
        /// </summary>
        protected override void ClearCachedControlsBinding()
        {
        }
        #endregion
    }
}
