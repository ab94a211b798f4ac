/*
 * Manages the party maintenance window's buyer and customer-group child lists, plus its search
 * box, filter controls, date and priority edits, and the import, export and comment buttons.
 * Adding or editing a child opens a maintenance dialog and fills in missing data. For an existing
 * party it then persists through a manager before the in-memory Party collection changes. For a
 * new party nothing is persisted and the window is only marked as edited. Deletion follows a fixed
 * order: selection check, confirmation, validation, persistence (existing parties only), removal,
 * then reselection of a neighbouring row. IsProcessing is raised around every programmatic list or
 * collection change so that handlers checking it return early.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Maintenance.UIManager;

using Lorrania.Controls;
using Lorrania.Services.Cache;

namespace Lorrania.Maintenance
{
    public partial class PartyMaintenance
    {
        #region Event Handling Methods

        #region buyersListView

        /// <summary>
        /// Passing null to the dialog requests a blank buyer; a null result means nothing was
        /// entered and the method does nothing.
        /// </summary>
        private void AddBuyer()
        {
            PartyBuyer partyBuyer = UIManager.UIManager.ShowPartyBuyerMaintenanceDialog(null);
            if (partyBuyer != null)
            {
                this.CorrectSavePartyBuyerData(ref partyBuyer);
                // For a new party the buyer is kept only in memory; for an existing one a failed
                // save returns here, before the Party collection or selection is touched.
                if (!(this.Party.IsNew || this.SavePartyBuyerData(ref partyBuyer))) { return; }

                // Only one buyer can be the default buyer.
                if (partyBuyer.DefaultBuyer.GetValueOrDefault(false))
                {
                    // When the incoming buyer is the default, every buyer already in the list
                    // loses the flag before the new one is added. IsChanged is set on them only
                    // while the party is new.
                    int itemCount = this.Party.PartyBuyerList.Count;
                    for (int index = 0; index < itemCount; index++)
                    {
                        PartyBuyer buyer = this.Party.PartyBuyerList[index];
                        buyer.DefaultBuyer = false;
                        if (this.Party.IsNew) { buyer.IsChanged = true; }
                    }
                }

                // Setting the selection programmatically happens under IsProcessing, so
                // _partyBuyer is assigned explicitly instead of relying on a selection handler.
                this.IsProcessing = true;
                this.Party.AddPartyBuyer(partyBuyer);
                this.buyersListView.SelectedItem = partyBuyer;
                this._partyBuyer = partyBuyer;
                this.IsProcessing = false;

                // A new party has unsaved changes, so the edit state is raised; an existing party
                // was already saved, so only the main buttons are refreshed.
                if (this.Party.IsNew)
                {
                    this.ChangeEditStatus();
                }
                else
                {
                    this.SetMainButtonsStatus();
                }
            }
        }

        private void EditBuyerButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.EditBuyer();
        }

        private void DeleteBuyerButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.DeleteBuyer();
        }

        private void DeleteBuyer()
        {
            // The conditions short-circuit in order, so with no selected buyer no confirmation
            // prompt appears.
            if (this._partyBuyer != null && 
                this.ConfirmDeleteBuyer() && 
                this.ValidateDeletePartyBuyerData())
            {
                // The index is captured before removal so a neighbouring row can be reselected
                // afterwards.
                int selectedIndex = this.buyersListView.Items.IndexOf(this._partyBuyer);
                if (!(this.Party.IsNew || this.DeletePartyBuyerData())) { return; }

                this.IsProcessing = true;
                this.Party.DeletePartyBuyer(this._partyBuyer);

                // The count is read after DeletePartyBuyer. Example: removing index 2 of 4 leaves
                // 3 items and selects index 1. Removing index 0 keeps 0, selecting the former
                // second item. Removing the only item gives -1 and a null selection.
                if (this.buyersListView.Items.Count > 0)
                {
                    if (selectedIndex > 0) { selectedIndex--; }
                }
                else
                {
                    selectedIndex = -1;
                }

                PartyBuyer selectedItem = null;
                if (selectedIndex >= 0)
                {
                    selectedItem = this.buyersListView.Items.GetItemAt(selectedIndex) as PartyBuyer;
                }
                this.buyersListView.SelectedItem = selectedItem;
                this._partyBuyer = selectedItem;
                this.IsProcessing = false;

                if (this.Party.IsNew)
                {
                    this.ChangeEditStatus();
                }
                else
                {
                    this.SetMainButtonsStatus();
                }
            }
        }

        private bool ConfirmDeleteBuyer()
        {
            return Client.UIManager.UIManager.ShowConfirmationMessageBox(
                    Lorrania.Resources.LorraniaGUILanguage.GetGUIText(
                        "PartyMaintenance", "DeletePartyBuyerConfirmationDialogMessage"));
        }

        /// <summary>
        /// Always passes, so deletion is gated only by the selection and the confirmation prompt.
        /// </summary>
        private bool ValidateDeletePartyBuyerData()
        {
            return true;
        }

        /// <summary>
        /// Returns true when there is no selected buyer or no manager, so the caller still removes
        /// the buyer from memory without persisting anything.
        /// </summary>
        private bool DeletePartyBuyerData()
        {
            if (this._partyBuyer != null && this._partyBuyerManager != null)
            {
                this.IsProcessing = true;
                try
                {
                    this._partyBuyerManager.Delete(this._partyBuyer);
                }
                catch (Exception ex)
                {
                    // The exception text is shown to the user, and false makes DeleteBuyer return
                    // before the list changes.
                    Client.UIManager.UIManager.ShowErrorMessageBox(
                        Lorrania.Resources.LorraniaGUILanguage.GetGUIText(
                            "PartyMaintenance", "UnableDeletePartyBuyerErrorDialogMessage", ex.ToString()));
                    this.IsProcessing = false;
                    return false;
                }
                this.IsProcessing = false;
            }
            return true;
        }

        #endregion buyersListView

        #region customerGroupsListView

        private void CustomerGroupsListView_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Ignores selection changes made programmatically during add, edit or delete, which
            // assign _partyCustomerGroup themselves.
            if (this.IsProcessing) { return; }
            this._partyCustomerGroup = this.customerGroupsListView.SelectedItem as PartyCustomerGroup;
        }

        private void CustomerGroupsListView_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Double-click editing requires the modify privilege; an unset privilege counts as
            // denied.
            if (!this.MaintenancePermission.ModifyPrivilege.GetValueOrDefault(false)) { return; }

            this.EditCustomerGroup();
        }

        private void EditCustomerGroup()
        {
            if (this._partyCustomerGroup != null)
            {
                // The dialog is given the current group and returns a separate object, or null
                // when nothing is to be applied.
                PartyCustomerGroup partyCustomerGroup = UIManager.UIManager.ShowPartyCustomerGroupMaintenanceDialog(this._partyCustomerGroup);
                if (partyCustomerGroup != null)
                {
                    this.CorrectSavePartyCustomerGroupData(ref partyCustomerGroup);
                    if (!(this.Party.IsNew || this.SavePartyCustomerGroupData(ref partyCustomerGroup))) { return; }

                    this.IsProcessing = true;
                    // The old entry is swapped for the returned one. For an existing party that is
                    // the copy reloaded by SavePartyCustomerGroupData.
                    this.Party.ReplacePartyCustomerGroup(this._partyCustomerGroup, partyCustomerGroup);
                    this.customerGroupsListView.SelectedItem = partyCustomerGroup;
                    this._partyCustomerGroup = partyCustomerGroup;
                    this.IsProcessing = false;

                    if (this.Party.IsNew)
                    {
                        this.ChangeEditStatus();
                    }
                    else
                    {
                        this.SetMainButtonsStatus();
                    }
                }
            }
        }

        /// <summary>
        /// When the group has no Party, it is looked up by Id in the current-division cache. It
        /// stays null if the party is not in that cache, for example a party that has not been
        /// saved yet.
        /// </summary>
        private void CorrectSavePartyCustomerGroupData(ref PartyCustomerGroup partyCustomerGroup)
        {
            this.IsProcessing = true;
            if (partyCustomerGroup.Party == null)
            {
                partyCustomerGroup.Party = 
                    CachedData.PartyFromCurrentDivisionList
                        .Where(p => p.Id == this.Party.Id)
                        .FirstOrDefault();
            }
            this.IsProcessing = false;
        }

        /// <summary>
        /// After saving, the group is reloaded by Id and written back through ref, so the caller
        /// inserts the stored version. It returns true without saving when the group or the manager
        /// is null.
        /// </summary>
        private bool SavePartyCustomerGroupData(ref PartyCustomerGroup partyCustomerGroup)
        {
            if (partyCustomerGroup != null && this._partyCustomerGroupManager != null)
            {
                this.IsProcessing = true;
                try
                {
                    this._partyCustomerGroupManager.Save(partyCustomerGroup);
                    partyCustomerGroup = this._partyCustomerGroupManager.FindById(partyCustomerGroup.Id);
                }
                catch (Exception ex)
                {
                    // On failure the caller returns early, leaving the in-memory collection as it
                    // was.
                    Client.UIManager.UIManager.ShowErrorMessageBox(
                        Lorrania.Resources.LorraniaGUILanguage.GetGUIText(
                            "PartyMaintenance", "UnableSavePartyCustomerGroupErrorDialogMessage", ex.ToString()));
                    this.IsProcessing = false;
                    return false;
                }
                this.IsProcessing = false;
            }
            return true;
        }

        private void AddCustomerGroupButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.AddCustomerGroup();
        }

        /// <summary>
        /// Mirrors AddBuyer, with no default-flag handling because customer groups have none.
        /// </summary>
        private void AddCustomerGroup()
        {
            PartyCustomerGroup partyCustomerGroup = UIManager.UIManager.ShowPartyCustomerGroupMaintenanceDialog(null);
            if (partyCustomerGroup != null)
            {
                this.CorrectSavePartyCustomerGroupData(ref partyCustomerGroup);
                if (!(this.Party.IsNew || this.SavePartyCustomerGroupData(ref partyCustomerGroup))) { return; }

                this.IsProcessing = true;
                this.Party.AddPartyCustomerGroup(partyCustomerGroup);
                this.customerGroupsListView.SelectedItem = partyCustomerGroup;
                this._partyCustomerGroup = partyCustomerGroup;
                this.IsProcessing = false;

                if (this.Party.IsNew)
                {
                    this.ChangeEditStatus();
                }
                else
                {
                    this.SetMainButtonsStatus();
                }
            }
        }

        private void EditCustomerGroupButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.EditCustomerGroup();
        }

        private void DeleteCustomerGroupButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.DeleteCustomerGroup();
        }

        private void DeleteCustomerGroup()
        {
            // Same order as DeleteBuyer: selection, confirmation, validation, then persistence
            // only for an existing party.
            if (this._partyCustomerGroup != null && this.ConfirmDeleteCustomerGroup() && this.ValidateDeletePartyCustomerGroupData())
            {
                int selectedIndex = this.customerGroupsListView.Items.IndexOf(this._partyCustomerGroup);
                if (!(this.Party.IsNew || this.DeletePartyCustomerGroupData())) { return; }

                this.IsProcessing = true;
                this.Party.DeletePartyCustomerGroup(this._partyCustomerGroup);

                // Same reselection rule as for buyers: the previous row, the new first row when
                // index 0 was removed, or nothing when the list is empty.
                if (this.customerGroupsListView.Items.Count > 0)
                {
                    if (selectedIndex > 0) { selectedIndex--; }
                }
                else
                {
                    selectedIndex = -1;
                }

                PartyCustomerGroup selectedItem = null;
                if (selectedIndex >= 0)
                {
                    selectedItem = this.customerGroupsListView.Items.GetItemAt(selectedIndex) as PartyCustomerGroup;
                }
                this.customerGroupsListView.SelectedItem = selectedItem;
                this._partyCustomerGroup = selectedItem;
                this.IsProcessing = false;

                if (this.Party.IsNew)
                {
                    this.ChangeEditStatus();
                }
                else
                {
                    this.SetMainButtonsStatus();
                }
            }
        }

        private bool ConfirmDeleteCustomerGroup()
        {
            return Client.UIManager.UIManager.ShowConfirmationMessageBox(
                    Lorrania.Resources.LorraniaGUILanguage.GetGUIText(
                        "PartyMaintenance", "DeletePartyCustomerGroupConfirmationDialogMessage"));
        }

        /// <summary>
        /// Always passes, so only the selection and the confirmation gate the deletion.
        /// </summary>
        private bool ValidateDeletePartyCustomerGroupData()
        {
            return true;
        }

        /// <summary>
        /// Like DeletePartyBuyerData, this returns true without persisting when nothing is selected
        /// or no manager is set.
        /// </summary>
        private bool DeletePartyCustomerGroupData()
        {
            if (this._partyCustomerGroup != null && this._partyCustomerGroupManager != null)
            {
                this.IsProcessing = true;
                try
                {
                    this._partyCustomerGroupManager.Delete(this._partyCustomerGroup);
                }
                catch (Exception ex)
                {
                    Client.UIManager.UIManager.ShowErrorMessageBox(
                        Lorrania.Resources.LorraniaGUILanguage.GetGUIText(
                            "PartyMaintenance", "UnableDeletePartyCustomerGroupErrorDialogMessage", ex.ToString()));
                    this.IsProcessing = false;
                    return false;
                }
                this.IsProcessing = false;
            }
            return true;
        }

        #endregion customerGroupsListView

        #region Search
        private void SearchTextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Only an exactly empty box reloads the unfiltered list; whitespace still goes through
            // the conditional load.
            if (this.searchTextBox.Text == string.Empty)
            {
                this.LoadPartyListView();
            }
            else
            {
                this.LoadPartyListViewWithConditions();
            }
        }
        #endregion Search

        #region FilterButtons
        private void ShowRadioButton_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Changing the radio buttons in code under IsProcessing does not trigger a reload.
            if (this.IsProcessing) { return; }
            this.LoadMainListControlData();
        }

        /// <summary>
        /// Checking and unchecking share the same reload, so both states of the archive option
        /// refresh the list.
        /// </summary>
        private void IncludeArchiveCheckBox_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.IsProcessing) { return; }
            this.LoadMainListControlData();
        }

        private void IncludeArchiveCheckBox_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.IsProcessing) { return; }
            this.LoadMainListControlData();
        }
        #endregion FilterButtons

        #region TextBoxes
        private void InactiveDateDatePicker_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
        {
            // Only user changes mark the form as edited; values set in code under IsProcessing are
            // ignored.
            if (this.IsProcessing) { return; }
            this.ChangeEditStatus();
        }

        private void PriorityTextBox_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
        {
            // A cleared box leaves _priority at its last value, yet the edit state is still
            // raised. This handler does not check IsProcessing.
            if(this.priorityTextBox.Value != null)
            {
                this._priority = (int)this.priorityTextBox.Value;
            }
            this.ChangeEditStatus();
        }
        #endregion TextBoxes

        #region Buttons
        private void ImportButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // After the modal import dialog closes, the party cache is reloaded and EndDeleteData
            // runs, so the window reflects imported rows.
            Client.UIManager.UIManager.ShowImportExportDialog(
                "001",
                Client.ImportExport.IEMode.Import);
            CachedData.LoadPartyList();
            this.EndDeleteData();
        }

        private void ExportButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The export dialog receives a new list built from the cached active parties; the
            // cache is reloaded afterwards.
            Client.UIManager.UIManager.ShowPartyExportDialog(CachedData.PartyActiveList.ToList());
            CachedData.LoadPartyList();
            this.EndDeleteData();
        }

        private void CommentTextBoxEditButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // A null result means the editor was cancelled and Notes keeps its value. The edited
            // text goes to the Party, not to the text box directly.
            string label = Client.UIManager.UIManager.ShowCommentEditorPopup("106", this.notesTextBox.Text);
            if (label != null)
            {
                this.Party.Notes = label;
            }
        }

        private void AuditCommentTextBoxEditButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Same pattern as the notes editor, applied to AuditComments.
            string label = Client.UIManager.UIManager.ShowCommentEditorPopup("107", this.auditCommentTextBox.Text);
            if (label != null)
            {
                this.Party.AuditComments = label;
            }
        }
        #endregion Buttons

        #endregion Event Handling Methods
    }
}
