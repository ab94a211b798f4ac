/*
 * Keeps the item maintenance form in line with the item type picked by radio button.
 * ChangeItemType reads the radio buttons in a fixed order and assigns the matching ItemType from
 * the cached type list. It also sets which fields are required, shows or hides the kits tab, and
 * resets the inventoriable and manufactured check boxes. ChangeGeneralLedgerAccountComboboxes then
 * reads the type code now on Item and selects the division's default purchase ledger account for
 * that type. Calling it after ChangeItemType makes the selected account follow the type that was
 * just chosen.
 */
#region

using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Services.Cache;
using System.Windows;
using System.Windows.Controls;


#endregion

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for ItemMaintenance.xaml
    /// </summary>
    public partial class ItemMaintenance : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Only the first checked radio button in the if/else chain counts, and standard type "001"
        /// is the fallback when none of the six listed buttons is checked.
        /// </summary>
        private void ChangeItemType()
        {

            // Required takes a string, and bool.ToString() gives "True" or "False", so stock
            // length and width are required only while the material button is checked.
            stockLengthTextBox.Required = materialRadioButton.IsChecked.Value.ToString();

            stockWidthTextBox.Required = materialRadioButton.IsChecked.Value.ToString();

            // The hardware, material and misc branches do the same things: collapse the kits tab,
            // make party optional and clear the manufactured flag. Only the type code differs.
            if (this.hardwareRadioButton.IsChecked == true)
            {

                // FirstOrDefault leaves ItemType null if the cache holds no type with this code.
                this.Item.ItemType = CachedData.ItemTypeList.Where(it => it.Code == "003").FirstOrDefault();

                this.kitsInformationTabItem.Visibility = Visibility.Collapsed;

                this.partyTextBox.Required = "False";

                if (this._allowMainItemCkBX)
                    this.manufacturedItemCheckBox.IsChecked = false;
            }

            else if (this.materialRadioButton.IsChecked == true)
            {
                this.Item.ItemType = CachedData.ItemTypeList.Where(it => it.Code == "002").FirstOrDefault();

                this.kitsInformationTabItem.Visibility = Visibility.Collapsed;

                this.partyTextBox.Required = "False";

                if (this._allowMainItemCkBX)
                    this.manufacturedItemCheckBox.IsChecked = false;

            }

            else if (this.miscRadioButton.IsChecked == true)
            {

                this.Item.ItemType = CachedData.ItemTypeList.Where(it => it.Code == "004").FirstOrDefault();

                this.kitsInformationTabItem.Visibility = Visibility.Collapsed;

                this.partyTextBox.Required = "False";

                if (this._allowMainItemCkBX)
                    this.manufacturedItemCheckBox.IsChecked = false;

            }
            else if (this.outsideProcessRadioButton.IsChecked == true)
            {

                this.Item.ItemType = CachedData.ItemTypeList.Where(it => it.Code == "005").FirstOrDefault();

                this.kitsInformationTabItem.Visibility = Visibility.Collapsed;

                this.partyTextBox.Required = "False";

                // Outside process and tooling types also clear the inventoriable check box, which
                // the other branches leave as it is.
                this.inventoriableCheckBox.IsChecked = false;

                if (this._allowMainItemCkBX)
                    this.manufacturedItemCheckBox.IsChecked = false;

            }
            else if (this.kitRadioButton.IsChecked == true)
            {

                this.Item.ItemType = CachedData.ItemTypeList.Where(it => it.Code == "006").FirstOrDefault();
                // The kits tab is shown only for an item that already exists. A new kit keeps it
                // collapsed.
                if (!this.IsNew)
                    this.kitsInformationTabItem.Visibility = Visibility.Visible;
                else
                    this.kitsInformationTabItem.Visibility = Visibility.Collapsed;

                // Kit and standard are the only types that set manufactured to true. Every branch
                // changes the check box only when _allowMainItemCkBX is set.
                if (this._allowMainItemCkBX)
                    this.manufacturedItemCheckBox.IsChecked = true;
                this.partyTextBox.Required = "False";
            }
            else if (this.toolingRadioButton.IsChecked == true)
            {

                this.Item.ItemType = CachedData.ItemTypeList.Where(it => it.Code == "007").FirstOrDefault();

                this.kitsInformationTabItem.Visibility = Visibility.Collapsed;

                this.partyTextBox.Required = "False";

                this.inventoriableCheckBox.IsChecked = false;

                if (this._allowMainItemCkBX)
                    this.manufacturedItemCheckBox.IsChecked = false;
            }
            else
            {
                // Standard type is the only one whose party requirement can be true.
                this.Item.ItemType =
                    CachedData.ItemTypeList.Where(it => it.Code == "001").
                        FirstOrDefault();

                this.kitsInformationTabItem.Visibility = Visibility.Collapsed;

                // The division's SelectPartyOnStandardItem setting decides the party requirement.
                // If the division, its parameters or that setting is null, party is required
                // ("True").
                if (this.UserContext.CurrentDivision != null && this.UserContext.CurrentDivision.DivisionParameter != null &&
                    this.UserContext.CurrentDivision.DivisionParameter.SelectPartyOnStandardItem != null)
                    this.partyTextBox.Required = this.UserContext.CurrentDivision.DivisionParameter.SelectPartyOnStandardItem.Value.ToString();
                else
                    this.partyTextBox.Required = "True";

                if (this._allowMainItemCkBX)
                    this.manufacturedItemCheckBox.IsChecked = true;
            }
        }
        /// <summary>
        /// Does nothing when the current division has no parameters, so the combo box keeps its
        /// earlier selection.
        /// </summary>
        private void ChangeGeneralLedgerAccountComboboxes()
        {
            if (this.UserContext.CurrentDivision.DivisionParameter != null)
            {
                // Codes "003", "006", "004" and "007" (hardware, kit, misc and tooling in
                // ChangeItemType) share the hardware account.
                switch (Item.ItemType.Code)
                {
                    case "003":
                    case "006":
                    case "004":
                    case "007":
                        // The account is matched by Id against the cached ledger list. A missing
                        // default account, or an Id that is not in the cache, leaves the combo box
                        // with no selection.
                        if (this.UserContext.CurrentDivision.DivisionParameter.HardwareAccount != null)
                            this.purchaseGeneralLedgerAccountComboBox.SelectedItem = CachedData.GeneralLedgerAccountList.Where(
                                gla => gla.Id == this.UserContext.CurrentDivision.DivisionParameter.HardwareAccount.Id).FirstOrDefault();
                        else
                            this.purchaseGeneralLedgerAccountComboBox.SelectedItem = null;

                        break;
                    case "002":

                        if (this.UserContext.CurrentDivision.DivisionParameter.MaterialAccount != null)
                            this.purchaseGeneralLedgerAccountComboBox.SelectedItem = CachedData.GeneralLedgerAccountList.Where(
                                gla => gla.Id == this.UserContext.CurrentDivision.DivisionParameter.MaterialAccount.Id).FirstOrDefault();
                        else
                            this.purchaseGeneralLedgerAccountComboBox.SelectedItem = null;

                        break;

                    case "005":

                        if (this.UserContext.CurrentDivision.DivisionParameter.OutsideProcessingAccount != null)
                            this.purchaseGeneralLedgerAccountComboBox.SelectedItem = CachedData.GeneralLedgerAccountList.Where(
                                gla => gla.Id == this.UserContext.CurrentDivision.DivisionParameter.OutsideProcessingAccount.Id).FirstOrDefault();
                        else
                            this.purchaseGeneralLedgerAccountComboBox.SelectedItem = null;

                        break;

                    // Standard code "001" and any code not listed above take the standard account.
                    default:

                        if (this.UserContext.CurrentDivision.DivisionParameter.StandardAccount != null)
                            this.purchaseGeneralLedgerAccountComboBox.SelectedItem = CachedData.GeneralLedgerAccountList.Where(
                                gla => gla.Id == this.UserContext.CurrentDivision.DivisionParameter.StandardAccount.Id).FirstOrDefault();
                        else
                            this.purchaseGeneralLedgerAccountComboBox.SelectedItem = null;

                        break;
                }
            }
        }
    }
}
