/*
 * Add, edit and delete handling for a party's addresses, divisions, salespersons, suppliers and
 * buyers. Each list view's selection handler stores the picked item in a field such as
 * _partyDivision, and the edit and delete methods act on that field. When the party is already
 * saved, each change is written through its manager first; only if that succeeds is the party's
 * in-memory collection updated. When the party is new, only the in-memory collection changes.
 * Around each programmatic selection change, IsProcessing is set to true so the selection handlers
 * ignore it, and the field is then set directly. Afterwards ChangeEditStatus (new party) or
 * SetMainButtonsStatus (saved party) refreshes the form's buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;

using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Setup;
using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Persistence;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Controls;
using Lorrania.Resources;

using Address = Lorrania.BusinessObjects.Address;
using Lorrania.Maintenance.UIManager;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for PartyMaintenance.xaml
    /// </summary>
    public partial class PartyMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region "Address"
        /// <summary>
        /// Shows a localized confirmation from the Common section and returns the user's answer.
        /// </summary>
        private bool ConfirmDeleteAddress()
        {
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteAddressConfirmationDialogMessage"));
        }

        /// <summary>
        /// Makes no checks and returns true.
        /// </summary>
        private bool ValidateDeleteAddressData()
        {
            return true;
        }

        /// <summary>
        /// Deletes the current _address through _addressManager. Returns false only when Delete
        /// throws, after showing an error box. When either field is null, nothing is deleted but
        /// true is still returned, so the outcome looks like success.
        /// </summary>
        private bool DeleteAddressData()
        {
            if (_address != null && _addressManager != null)
            {
                // Set for the length of the call so that selection events raised meanwhile are
                // ignored; both exit paths reset it.
                IsProcessing = true;

                try {
                    _addressManager.Delete(_address);
                }
                catch (Exception ex)
                {
                    // The exception's full ToString text is passed as an argument to the localized
                    // message. IsProcessing is reset before returning false so the form doesn't
                    // stay in the processing state.
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteAddressErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }
            return true;
        }
        #endregion

        #region "PartyDivision"
        /// <summary>
        /// Binds divisionsListView to Party.PartyDivisionList. For a saved party with a manager,
        /// that collection is replaced by a fresh ObservableCollection built from FindByPartyId.
        /// For a new party, or when the lookup returns null, the existing collection is kept, or an
        /// empty one is created. The collection itself is bound rather than a copy, so additions
        /// and removals on it appear in the view without rebinding.
        /// </summary>
        private void LoadDivisionsListViewData()
        {
            // Toggle IsProcessing.
            IsProcessing = true;

            // Unbinding first means a null Party leaves the view empty instead of showing stale
            // rows.
            divisionsListView.ItemsSource = null;

            if (Party == null)
            {
                IsProcessing = false;
                return;
            }

            // Load the data from the Database.
            if (!Party.IsNew &&
                _partyDivisionManager != null)
            {
                // A null result leaves whatever collection Party already holds in place.
                List<PartyDivision> list = _partyDivisionManager.FindByPartyId(Party.Id);
                if (list != null)
                {
                    // Set the PartyDivisionList in the Party object.
                    Party.PartyDivisionList = new ObservableCollection<PartyDivision>(list);
                }
            }

            // Guarantees a non-null collection, so the binding and later additions always have a
            // target.
            if (Party.PartyDivisionList == null)
            {
                // When party is new, the PartyDivisionList is the temporal repository while is saved an record.
                Party.PartyDivisionList = new ObservableCollection<PartyDivision>();
            }

            // Load the data into the ListView.
            divisionsListView.ItemsSource = Party.PartyDivisionList;
            
            // Setup the ListView columns.
            SetupDivisionsListView();

            // Toggle IsProcessing.
            IsProcessing = false;
        }

        /// <summary>
        /// Builds a new GridView on each call with one reorderable column. Its header is the
        /// localized Common/Division text and its cells show the Division.Name path of each
        /// PartyDivision. Assigning View replaces any columns built by an earlier call.
        /// </summary>
        private void SetupDivisionsListView()
        {
            // Setup columns of the ListView.
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            GridViewColumn gridViewColumnName = Setup.AddListViewTextColumn(ColumnMode.Template, LorraniaGUILanguage.GetGUIText("Common", "Division"), TextAlignment.Center, "Division.Name", TextAlignment.Left);

            gridView.Columns.Insert(0, gridViewColumnName);

            divisionsListView.View = gridView;
        }

        /// <summary>
        /// Stores the user's pick in _partyDivision, which EditDivision and DeleteDivision act on,
        /// then refreshes the main buttons. Changes made while IsProcessing is true are skipped,
        /// because the code paths that make them set _partyDivision themselves.
        /// </summary>
        private void DivisionsListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // When the form is processing, means the selection is changed by another evt and not by the user.
            if (IsProcessing)
            {
                return;
            }

            _partyDivision = divisionsListView.SelectedItem as PartyDivision;

            SetMainButtonsStatus();
        }

        /// <summary>
        /// Opens the edit dialog for the selected division; no ModifyPrivilege check is made here,
        /// unlike the other three lists.
        /// </summary>
        private void DivisionsListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            EditDivision();
        }

        /// <summary>
        /// Opens the selected division in a dialog; a null result from the dialog changes nothing.
        /// For a saved party, the result gets its party reference and is saved; if saving fails,
        /// the method returns before the list is touched. The old entry is then swapped for the
        /// edited one, which is selected and remembered. For a saved party that entry is the
        /// instance reloaded by SavePartyDivisionData.
        /// </summary>
        private void EditDivision()
        {
            if (_partyDivision != null)
            {
                PartyDivision _modifyPartyDivision = UIManager.UIManager.ShowPartyDivisionMaintenanceDialog(_partyDivision);
                if (_modifyPartyDivision != null)
                {
                    if (!Party.IsNew)
                    {
                        // Runs before the save so the persisted division carries a party reference
                        // when the dialog left it empty.
                        CorrectSavePartyDivisionData(ref _modifyPartyDivision);

                        if (!SavePartyDivisionData(ref _modifyPartyDivision))
                        {
                            return;
                        }
                    }

                    // Toggle IsProcessing.
                    IsProcessing = true;

                    // The entry is located by _partyDivision, the instance the dialog was opened
                    // with, not by the dialog's result.
                    Party.ReplacePartyDivision(_partyDivision, _modifyPartyDivision);

                    // Refresh the ListView control.
                    divisionsListView.SelectedItem = _modifyPartyDivision;

                    // Set directly because the SelectionChanged handler skipped the change above
                    // while IsProcessing was true.
                    _partyDivision = _modifyPartyDivision;

                    // Toggle IsProcessing.
                    IsProcessing = false;

                    // When the Party is new, the Save and Undo Buttons are set to Enable by the ChangeEditStatus() method.
                    if (Party.IsNew)
                    {
                        // For a saved party the change is already persisted, so only the button
                        // state needs refreshing in the else branch.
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
        /// Fills a missing Party reference by matching Party.Id in CachedData.PartyActiveList. If
        /// nothing matches, FirstOrDefault yields null and the reference stays null. An existing
        /// reference is left as it is.
        /// </summary>
        private void CorrectSavePartyDivisionData(ref PartyDivision partyDivision)
        {
            // Toggle IsProcessing.
            IsProcessing = true;

            if (partyDivision.Party == null)
            {
                partyDivision.Party = CachedData.PartyActiveList.Where(
                    party1 => party1.Id == Party.Id)
                    .FirstOrDefault();
            }

            // Toggle IsProcessing.
            IsProcessing = false;
        }

        /// <summary>
        /// Saves the division, then uses the ref parameter to replace the caller's variable with
        /// the copy reloaded by FindById, so the caller adds or selects the stored version. Returns
        /// false only when something in the try block throws. With a null division or a null
        /// manager nothing is saved and true is returned, so the caller goes on with the in-memory
        /// change.
        /// </summary>
        private bool SavePartyDivisionData(ref PartyDivision partyDivision)
        {
            if (partyDivision != null && _partyDivisionManager != null)
            {
                // Toggle IsProcessing.
                IsProcessing = true;

                try
                {
                    _partyDivisionManager.Save(partyDivision);
                    partyDivision = _partyDivisionManager.FindById(partyDivision.Id);

                    // Inside the try block, so an exception from this cache reload is reported
                    // with the same save-error message and returns false, even though Save has
                    // already run.
                    CachedData.LoadPartyFromCurrentDivisionList();
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("PartyMaintenance", "UnableSavePartyDivisionErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                // Toggle IsProcessing.
                IsProcessing = false;
            }
            return true;
        }

        private void AddDivisionButton_Click(object sender, RoutedEventArgs e)
        {
            // Delegates to AddDivision.
            AddDivision();
        }

        /// <summary>
        /// Calls the dialog with null to create a division; a null result changes nothing. For a
        /// saved party, the party reference is filled from the cache and the division is saved
        /// before being added. For a new party, this.Party is assigned directly and no database
        /// call is made. The new entry is then added to the party, selected and stored in
        /// _partyDivision.
        /// </summary>
        private void AddDivision()
        {
            PartyDivision _newPartyDivision = UIManager.UIManager.ShowPartyDivisionMaintenanceDialog(null);
            if (_newPartyDivision != null)
            {
                if (!Party.IsNew)
                {
                    CorrectSavePartyDivisionData(ref _newPartyDivision);
                }
                else
                {
                    _newPartyDivision.Party = this.Party;
                }

                if (!Party.IsNew)
                {
                    // A failed save returns before the in-memory list is changed, so the list
                    // matches the database.
                    if (!SavePartyDivisionData(ref _newPartyDivision))
                    {
                        return;
                    }
                }

                // Toggle IsProcessing.
                IsProcessing = true;

                Party.AddPartyDivision(_newPartyDivision);
                
                // Selet new item in the ListView control.
                divisionsListView.SelectedItem = _newPartyDivision;

                _partyDivision = _newPartyDivision;

                // Toggle IsProcessing.
                IsProcessing = false;

                // When the Party is new, the Save and Undo Buttons are set to Enable by the ChangeEditStatus() method.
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

        private void EditDivisionButton_Click(object sender, RoutedEventArgs e)
        {
            // Same path as a double-click.
            EditDivision();
        }

        private void DeleteDivisionButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteDivision();
        }

        /// <summary>
        /// Deletes the selected division after confirmation and validation. The index is read
        /// before removal so that a neighbour can be selected afterwards. For a saved party the
        /// database delete runs first, and a failure leaves the list unchanged.
        /// </summary>
        private void DeleteDivision()
        {
            if (_partyDivision != null)
            {
                if (ConfirmDeleteDivision() && ValidateDeletePartyDivisionData())
                {
                    int index = divisionsListView.Items.IndexOf(_partyDivision);

                    if (!Party.IsNew)
                    {
                        if (!DeletePartyDivisionData())
                        {
                            return;
                        }
                    }

                    // Toggle IsProcessing.
                    IsProcessing = true;

                    Party.DeletePartyDivision(_partyDivision);

                    // Count is read after removal. Example with A, B, C: deleting B at index 1
                    // leaves two items, and the index moves to 0, selecting A. Deleting A at index
                    // 0 keeps index 0, which selects B, now first. Deleting the only item leaves
                    // none, and index -1 clears the selection.
                    if (divisionsListView.Items.Count > 0)
                    {
                        if (index > 0)
                        {
                            index--;
                        }
                    }
                    else
                    {
                        index = -1;
                    }

                    // Refresh the ListView control.
                    PartyDivision nextPartyDivision = null;
                    // The -1 that IndexOf returns for an item not in the view also ends here,
                    // leaving the selection empty.
                    if (index >= 0)
                    {
                        nextPartyDivision = divisionsListView.Items.GetItemAt(index) as PartyDivision;
                    }

                    divisionsListView.SelectedItem = nextPartyDivision;

                    _partyDivision = nextPartyDivision;

                    // Toggle IsProcessing.
                    IsProcessing = false;

                    // When the Party is new, the Save and Undo Buttons are set to Enable by the ChangeEditStatus() method.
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
        }

        /// <summary>
        /// Localized confirmation from the PartyMaintenance section; returns the user's answer.
        /// </summary>
        private bool ConfirmDeleteDivision()
        {
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("PartyMaintenance", "DeletePartyDivisionConfirmationDialogMessage"));
        }

        /// <summary>
        /// Makes no checks and returns true.
        /// </summary>
        private bool ValidateDeletePartyDivisionData()
        {
            return true;
        }
        
        /// <summary>
        /// Deletes _partyDivision through the manager. Returns false only when Delete throws, after
        /// showing the error. A null field or manager returns true without a database call.
        /// </summary>
        private bool DeletePartyDivisionData()
        {
            if (_partyDivision != null && _partyDivisionManager != null)
            {
                // Toggle IsProcessing.
                IsProcessing = true;

                try
                {
                    _partyDivisionManager.Delete(_partyDivision);
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("PartyMaintenance", "UnableDeletePartyDivisionErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                // Toggle IsProcessing.
                IsProcessing = false;
            }
            return true;
        }
        #endregion
        
        #region "PartySalesperson"
        /// <summary>
        /// Stores the pick in _partySalesperson; unlike the division list, it doesn't refresh the
        /// main buttons. Changes made while IsProcessing is true are ignored.
        /// </summary>
        private void SalespersonsListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // When the form is processing, means the selection is changed by another evt and not by the user.
            if (IsProcessing)
            {
                return;
            }

            _partySalesperson = salespersonsListView.SelectedItem as PartySalesperson;
        }

        private void SalespersonsListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only a ModifyPrivilege that has a value of true allows editing; a null privilege
            // counts as no permission.
            if (!MaintenancePermission.ModifyPrivilege.HasValue || !MaintenancePermission.ModifyPrivilege.Value)
            {
                return;
            }

            EditSalesperson();
        }

        /// <summary>
        /// Same flow as EditDivision: dialog, party reference and save for a saved party, then
        /// replace, select and refresh.
        /// </summary>
        private void EditSalesperson()
        {
            if (_partySalesperson != null)
            {
                PartySalesperson _modifyPartySalesperson = UIManager.UIManager.ShowPartySalespersonMaintenanceDialog(_partySalesperson);
                if (_modifyPartySalesperson != null)
                {
                    if (!Party.IsNew)
                    {
                        CorrectSavePartySalespersonData(ref _modifyPartySalesperson);

                        if (!SavePartySalespersonData(ref _modifyPartySalesperson))
                        {
                            return;
                        }
                    }

                    // Toggle IsProcessing.
                    IsProcessing = true;

                    Party.ReplacePartySalesperson(_partySalesperson, _modifyPartySalesperson);

                    // Refresh the ListView control.
                    salespersonsListView.SelectedItem = _modifyPartySalesperson;

                    _partySalesperson = _modifyPartySalesperson;

                    // Toggle IsProcessing.
                    IsProcessing = false;

                    // When the Party is new, the Save and Undo Buttons are set to Enable by the ChangeEditStatus() method.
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
        }

        /// <summary>
        /// Same as CorrectSavePartyDivisionData, except that the party is looked up in
        /// CachedData.PartyFromCurrentDivisionList.
        /// </summary>
        private void CorrectSavePartySalespersonData(ref PartySalesperson partySalesperson)
        {
            // Toggle IsProcessing.
            IsProcessing = true;

            if (partySalesperson.Party == null)
            {
                partySalesperson.Party = CachedData.PartyFromCurrentDivisionList.Where(
                    p => p.Id == Party.Id)
                    .FirstOrDefault();
            }

            // Toggle IsProcessing.
            IsProcessing = false;
        }

        /// <summary>
        /// Like SavePartyDivisionData, but the Save runs inside a LorraniaTransaction. Complete is
        /// reached only when Save returns without throwing. The reload by Id happens after the
        /// scope is disposed and replaces the caller's variable through ref.
        /// </summary>
        private bool SavePartySalespersonData(ref PartySalesperson partySalesperson)
        {
            if (partySalesperson != null && _partySalespersonManager != null)
            {
                // Toggle IsProcessing.
                IsProcessing = true;

                try
                {
                    using (LorraniaTransaction scope = new LorraniaTransaction())
                    {
                        _partySalespersonManager.Save(partySalesperson);
                        scope.Complete();
                    }

                    partySalesperson = _partySalespersonManager.FindById(partySalesperson.Id);
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("PartyMaintenance", "UnableSavePartySalespersonErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;

                }
                // Toggle IsProcessing.
                IsProcessing = false;
            }
            return true;
        }

        private void AddSalespersonButton_Click(object sender, RoutedEventArgs e)
        {
            AddSalesperson();
        }

        /// <summary>
        /// Same flow as AddDivision, except that for a new party the salesperson's Party reference
        /// isn't assigned here.
        /// </summary>
        private void AddSalesperson()
        {
            PartySalesperson _newPartySalesperson = UIManager.UIManager.ShowPartySalespersonMaintenanceDialog(null);
            if (_newPartySalesperson != null)
            {
                if (!Party.IsNew)
                {
                    CorrectSavePartySalespersonData(ref _newPartySalesperson);
                }

                if (!Party.IsNew)
                {
                    if (!SavePartySalespersonData(ref _newPartySalesperson))
                    {
                        return;
                    }
                }

                // When the new salesperson is the default, the flag is cleared on every existing
                // entry before the new one is added, leaving the new entry as the only one flagged
                // in memory. For a new party, the cleared entries are also marked IsChanged.
                if (_newPartySalesperson.DefaultSalesperson == true)
                {
                    PartySalesperson tmpPartySalesperson;
                    // Count is read once; the loop doesn't add or remove entries.
                    int count = Party.PartySalespersonList.Count;
                    for (int i = 0; i < count; i++)
                    {
                        tmpPartySalesperson = Party.PartySalespersonList[i];
                        tmpPartySalesperson.DefaultSalesperson = false;

                        if (Party.IsNew)
                        {
                            tmpPartySalesperson.IsChanged = true;
                        }
                    }
                }

                // Toggle IsProcessing.
                IsProcessing = true;

                Party.AddPartySalesperson(_newPartySalesperson);

                // Selet new item in the ListView control.
                salespersonsListView.SelectedItem = _newPartySalesperson;

                _partySalesperson = _newPartySalesperson;

                // Toggle IsProcessing.
                IsProcessing = false;

                // When the Party is new, the Save and Undo Buttons are set to Enable by the ChangeEditStatus() method.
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

        private void EditSalespersonButton_Click(object sender, RoutedEventArgs e)
        {
            EditSalesperson();
        }

        private void DeleteSalespersonButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteSalesperson();
        }

        /// <summary>
        /// Same steps as DeleteDivision, applied to salespersonsListView and _partySalesperson,
        /// including the neighbour selection after removal.
        /// </summary>
        private void DeleteSalesperson()
        {
            if (_partySalesperson != null)
            {
                if (ConfirmDeleteSalesperson() && ValidateDeletePartySalespersonData())
                {
                    int index = salespersonsListView.Items.IndexOf(_partySalesperson);

                    if (!Party.IsNew)
                    {
                        if (!DeletePartySalespersonData())
                        {
                            return;
                        }
                    }

                    // Toggle IsProcessing.
                    IsProcessing = true;

                    Party.DeletePartySalesperson(_partySalesperson);

                    if (salespersonsListView.Items.Count > 0)
                    {
                        if (index > 0)
                        {
                            index--;
                        }
                    }
                    else
                    {
                        index = -1;
                    }

                    // Refresh the ListView control.
                    PartySalesperson nextPartySalesperson = null;
                    if (index >= 0)
                    {
                        nextPartySalesperson = salespersonsListView.Items.GetItemAt(index) as PartySalesperson;
                    }

                    salespersonsListView.SelectedItem = nextPartySalesperson;

                    _partySalesperson = nextPartySalesperson;

                    // Toggle IsProcessing.
                    IsProcessing = false;

                    // When the Party is new, the Save and Undo Buttons are set to Enable by the ChangeEditStatus() method.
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
        }

        private bool ConfirmDeleteSalesperson()
        {
            // Localized confirmation for a salesperson delete; returns the user's answer.
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("PartyMaintenance", "DeletePartySalespersonConfirmationDialogMessage"));
        }

        private bool ValidateDeletePartySalespersonData()
        {
            // Makes no checks and returns true.
            return true;
        }
        
        /// <summary>
        /// Deletes _partySalesperson. Returns false only when Delete throws; a null field or
        /// manager returns true without a database call.
        /// </summary>
        private bool DeletePartySalespersonData()
        {
            if (_partySalesperson != null && _partySalespersonManager != null)
            {
                // Toggle IsProcessing.
                IsProcessing = true;

                try
                {
                    _partySalespersonManager.Delete(_partySalesperson);
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("PartyMaintenance", "UnableDeletePartySalespersonErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                // Toggle IsProcessing.
                IsProcessing = false;
            }
            return true;
        }
        #endregion

        #region "PartySupplier"
        /// <summary>
        /// Stores the pick in _partySupplier; changes made while IsProcessing is true are ignored.
        /// </summary>
        private void SupplierListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // When the form is processing, means the selection is changed by another evt and not by the user.
            if (IsProcessing)
            {
                return;
            }

            _partySupplier = supplierListView.SelectedItem as PartySupplier;
        }

        private void SupplierListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Editing requires ModifyPrivilege to have a value of true.
            if (!MaintenancePermission.ModifyPrivilege.HasValue || !MaintenancePermission.ModifyPrivilege.Value)
            {
                return;
            }

            EditSupplier();
        }

        /// <summary>
        /// Same flow as EditSalesperson. The dialog also receives Party along with the supplier.
        /// </summary>
        private void EditSupplier()
        {
            if (_partySupplier != null)
            {
                PartySupplier _modifyPartySupplier = UIManager.UIManager.ShowPartySupplierMaintenanceDialog(_partySupplier, Party);
                if (_modifyPartySupplier != null)
                {
                    if (!Party.IsNew)
                    {
                        CorrectSavePartySupplierData(ref _modifyPartySupplier);

                        if (!SavePartySupplierData(ref _modifyPartySupplier))
                        {
                            return;
                        }
                    }

                    // Toggle IsProcessing.
                    IsProcessing = true;

                    Party.ReplacePartySupplier(_partySupplier, _modifyPartySupplier);

                    // Refresh the ListView control.
                    supplierListView.SelectedItem = _modifyPartySupplier;

                    _partySupplier = _modifyPartySupplier;

                    // Toggle IsProcessing.
                    IsProcessing = false;

                    // When the Party is new, the Save and Undo Buttons are set to Enable by the ChangeEditStatus() method.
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
        }

        /// <summary>
        /// Fills a missing Party reference from CachedData.PartyFromCurrentDivisionList by Id; null
        /// if no cached party matches.
        /// </summary>
        private void CorrectSavePartySupplierData(ref PartySupplier partySupplier)
        {
            // Toggle IsProcessing.
            IsProcessing = true;

            if (partySupplier.Party == null)
            {
                partySupplier.Party = CachedData.PartyFromCurrentDivisionList.Where(
                    p => p.Id == Party.Id)
                    .FirstOrDefault();
            }

            // Toggle IsProcessing.
            IsProcessing = false;
        }

        /// <summary>
        /// Transactional save as in SavePartySalespersonData; the reloaded supplier replaces the
        /// caller's variable through ref.
        /// </summary>
        private bool SavePartySupplierData(ref PartySupplier partySupplier)
        {
            if (partySupplier != null && _partySupplierManager != null)
            {
                // Toggle IsProcessing.
                IsProcessing = true;

                try
                {
                    using (LorraniaTransaction scope = new LorraniaTransaction())
                    {
                        _partySupplierManager.Save(partySupplier);
                        scope.Complete();
                    }

                    partySupplier = _partySupplierManager.FindById(partySupplier.Id);
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("PartyMaintenance", "UnableSavePartySupplierErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;

                }
                // Toggle IsProcessing.
                IsProcessing = false;
            }
            return true;
        }

        private void AddSupplierButton_Click(object sender, RoutedEventArgs e)
        {
            AddSupplier();
        }

        /// <summary>
        /// Opens the supplier dialog with null and the current Party. There is no default-flag
        /// handling, and for a new party the Party reference isn't set here.
        /// </summary>
        private void AddSupplier()
        {
            PartySupplier _newPartySupplier = UIManager.UIManager.ShowPartySupplierMaintenanceDialog(null, Party);
            if (_newPartySupplier != null)
            {
                if (!Party.IsNew)
                {
                    CorrectSavePartySupplierData(ref _newPartySupplier);
                }

                if (!Party.IsNew)
                {
                    if (!SavePartySupplierData(ref _newPartySupplier))
                    {
                        return;
                    }
                }

                // Toggle IsProcessing.
                IsProcessing = true;

                Party.AddPartySupplier(_newPartySupplier);

                // Selet new item in the ListView control.
                supplierListView.SelectedItem = _newPartySupplier;

                _partySupplier = _newPartySupplier;

                // Toggle IsProcessing.
                IsProcessing = false;

                // When the Party is new, the Save and Undo Buttons are set to Enable by the ChangeEditStatus() method.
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

        private void EditSupplierButton_Click(object sender, RoutedEventArgs e)
        {
            EditSupplier();
        }

        private void DeleteSupplierButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteSupplier();
        }

        /// <summary>
        /// Same steps as DeleteDivision, applied to supplierListView and _partySupplier.
        /// </summary>
        private void DeleteSupplier()
        {
            if (_partySupplier != null)
            {
                if (ConfirmDeleteSupplier() && ValidateDeletePartySupplierData())
                {
                    int index = supplierListView.Items.IndexOf(_partySupplier);

                    if (!Party.IsNew)
                    {
                        if (!DeletePartySupplierData())
                        {
                            return;
                        }
                    }

                    // Toggle IsProcessing.
                    IsProcessing = true;

                    Party.DeletePartySupplier(_partySupplier);

                    if (supplierListView.Items.Count > 0)
                    {
                        if (index > 0)
                        {
                            index--;
                        }
                    }
                    else
                    {
                        index = -1;
                    }

                    // Refresh the ListView control.
                    PartySupplier nextPartySupplier = null;
                    if (index >= 0)
                    {
                        nextPartySupplier = supplierListView.Items.GetItemAt(index) as PartySupplier;
                    }

                    supplierListView.SelectedItem = nextPartySupplier;

                    _partySupplier = nextPartySupplier;

                    // Toggle IsProcessing.
                    IsProcessing = false;

                    // When the Party is new, the Save and Undo Buttons are set to Enable by the ChangeEditStatus() method.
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
        }

        private bool ConfirmDeleteSupplier()
        {
            // Localized confirmation for a supplier delete; returns the user's answer.
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("PartyMaintenance", "DeletePartySupplierConfirmationDialogMessage"));
        }

        private bool ValidateDeletePartySupplierData()
        {
            // Makes no checks and returns true.
            return true;
        }

        /// <summary>
        /// Deletes _partySupplier. Returns false only when Delete throws; a null field or manager
        /// returns true without a database call.
        /// </summary>
        private bool DeletePartySupplierData()
        {
            if (_partySupplier != null && _partySupplierManager != null)
            {
                // Toggle IsProcessing.
                IsProcessing = true;

                try
                {
                    _partySupplierManager.Delete(_partySupplier);
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("PartyMaintenance", "UnableDeletePartySupplierErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                // Toggle IsProcessing.
                IsProcessing = false;
            }
            return true;
        }
        #endregion

        #region "PartyBuyer"
        /// <summary>
        /// Stores the pick in _partyBuyer; changes made while IsProcessing is true are ignored.
        /// </summary>
        private void BuyersListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // When the form is processing, means the selection is changed by another evt and not by the user.
            if (IsProcessing)
            {
                return;
            }

            _partyBuyer = buyersListView.SelectedItem as PartyBuyer;
        }

        private void BuyersListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Editing requires ModifyPrivilege to have a value of true.
            if (!MaintenancePermission.ModifyPrivilege.HasValue || !MaintenancePermission.ModifyPrivilege.Value)
            {
                return;
            }

            EditBuyer();
        }

        /// <summary>
        /// Same flow as EditSalesperson. When the edited buyer is the default, the flag is also
        /// cleared on the other entries before the replacement.
        /// </summary>
        private void EditBuyer()
        {
            if (_partyBuyer != null)
            {
                PartyBuyer _modifyPartyBuyer = UIManager.UIManager.ShowPartyBuyerMaintenanceDialog(_partyBuyer);
                if (_modifyPartyBuyer != null)
                {
                    if (!Party.IsNew)
                    {
                        CorrectSavePartyBuyerData(ref _modifyPartyBuyer);

                        if (!SavePartyBuyerData(ref _modifyPartyBuyer))
                        {
                            return;
                        }
                    }

                    // Every entry for which Equals with the edited buyer returns false loses
                    // DefaultBuyer. For a saved party, _modifyPartyBuyer is the reloaded instance,
                    // so which entry is skipped depends on how PartyBuyer.Equals compares. For a
                    // new party, the cleared entries are marked IsChanged.
                    if (_modifyPartyBuyer.DefaultBuyer == true)
                    {
                        PartyBuyer tmpPartyBuyer;
                        int count = Party.PartyBuyerList.Count;
                        for (int i = 0; i < count; i++)
                        {
                            tmpPartyBuyer = Party.PartyBuyerList[i];
                            if (!tmpPartyBuyer.Equals(_modifyPartyBuyer))
                            {
                                tmpPartyBuyer.DefaultBuyer = false;

                                if (Party.IsNew)
                                {
                                    tmpPartyBuyer.IsChanged = true;
                                }
                            }
                        }
                    }

                    // Toggle IsProcessing.
                    IsProcessing = true;

                    Party.ReplacePartyBuyer(_partyBuyer, _modifyPartyBuyer);

                    // Refresh the ListView control.
                    buyersListView.SelectedItem = _modifyPartyBuyer;

                    _partyBuyer = _modifyPartyBuyer;

                    // Toggle IsProcessing.
                    IsProcessing = false;

                    // When the Party is new, the Save and Undo Buttons are set to Enable by the ChangeEditStatus() method.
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
        }

        /// <summary>
        /// Fills the Party1 reference, not Party, from CachedData.PartyFromCurrentDivisionList when
        /// it is null.
        /// </summary>
        private void CorrectSavePartyBuyerData(ref PartyBuyer partyBuyer)
        {
            // Toggle IsProcessing.
            IsProcessing = true;

            if (partyBuyer.Party1 == null)
            {
                partyBuyer.Party1 = CachedData.PartyFromCurrentDivisionList.Where(
                    p => p.Id == Party.Id)
                    .FirstOrDefault();
            }

            // Toggle IsProcessing.
            IsProcessing = false;
        }

        /// <summary>
        /// Saves the buyer. When it is the default, ClearDefaultBuyer is then called with the
        /// buyer's and the party's Ids inside the same transaction scope. Complete is reached only
        /// when both calls return without throwing. The reloaded buyer replaces the caller's
        /// variable through ref; any exception shows the error and returns false.
        /// </summary>
        private bool SavePartyBuyerData(ref PartyBuyer partyBuyer)
        {
            if (partyBuyer != null && _partyBuyerManager != null)
            {
                // Toggle IsProcessing.
                IsProcessing = true;

                try
                {
                    using (LorraniaTransaction scope = new LorraniaTransaction())
                    {
                        _partyBuyerManager.Save(partyBuyer);

                        if (partyBuyer.DefaultBuyer == true)
                        {
                            _partyBuyerManager.ClearDefaultBuyer(partyBuyer.Id, Party.Id);
                        }

                        scope.Complete();
                    }

                    partyBuyer = _partyBuyerManager.FindById(partyBuyer.Id);
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("PartyMaintenance", "UnableSavePartyBuyerErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }
                // Toggle IsProcessing.
                IsProcessing = false;
            }
            return true;
        }

        private void AddBuyerButton_Click(object sender, RoutedEventArgs e)
        {
            // Delegates to AddBuyer.
            AddBuyer();
        }
        #endregion
    }
}
