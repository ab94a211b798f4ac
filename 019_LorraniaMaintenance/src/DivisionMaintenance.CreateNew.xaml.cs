/*
 * Resets the division form to a blank create-new state. Each combo box gets its first item, or no
 * selection when empty. The list selections and their cached records are cleared, radio buttons
 * and the details tab get defaults, and the name box is focused. All of this runs while
 * IsProcessing is true, before the base create-new step.
 */
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Services;

namespace Lorrania.Maintenance
{
    public partial class DivisionMaintenance : LorraniaMaintenanceWindowUserControl
    {
        protected override void SetupControlsForCreateNew()
        {
            IsProcessing = true;

            // -1 means no selection; it becomes 0 only when the list has items, so an empty combo
            // box is never given an index past its end.
            int selectedIndex = -1;

            if (organizationComboBox.ComboBox.Items.Count > 0)
            {
                selectedIndex = 0;
            }
            organizationComboBox.ComboBox.SelectedIndex = selectedIndex;

            addressesListView.SelectedIndex = -1;
            // Cleared with the list selection so the cached address matches the now-empty
            // selection.
            _address = null;

            usersListView.SelectedIndex = -1;
            _userDivision = null;

            noInvoiceRequirmentsRadioButton.IsChecked = true;
            doNotShowPricingRadioButton.IsChecked = true;

            if (!detailsInformationTabItem.IsSelected)
            {
                detailsInformationTabItem.IsSelected = true;
            }

            // The same first-item-or-none rule repeats for each of the four address combo boxes
            // below.
            selectedIndex = -1;

            if (invoiceAddressComboBox.Items.Count > 0)
            {
                selectedIndex = 0;
            }
            invoiceAddressComboBox.SelectedIndex = selectedIndex;

            selectedIndex = -1;

            if (purchaseOrderAddressComboBox.Items.Count > 0)
            {
                selectedIndex = 0;
            }
            purchaseOrderAddressComboBox.SelectedIndex = selectedIndex;

            selectedIndex = -1;

            if (salesOrderAddressComboBox.Items.Count > 0)
            {
                selectedIndex = 0;
            }
            salesOrderAddressComboBox.SelectedIndex = selectedIndex;

            selectedIndex = -1;

            if (requestForQuoteAddressComboBox.Items.Count > 0)
            {
                selectedIndex = 0;
            }
            requestForQuoteAddressComboBox.SelectedIndex = selectedIndex;

            IsProcessing = false;

            nameTextBox.Focus();

            // Called last, after this class's defaults are in place.
            base.SetupControlsForCreateNew();
        }
    }
}
