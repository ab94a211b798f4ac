/*
 * Decides which tabs of the item maintenance screen are shown and which of its input controls
 * accept edits, whenever the base maintenance window calls SetControlsStatus. A user whose access
 * privilege is not explicitly true gets the window closed, and nothing else is touched. Otherwise
 * the IsNew flag picks one of two parallel blocks that set the same controls: a new record hides
 * most secondary tabs and ties each field to the add privilege, while an existing record shows the
 * tabs and ties each field to the modify privilege. For an existing record, the kits and serial
 * number tabs and the outside-process option also depend on the loaded Item. Both paths end with
 * ArchivableStatus, so whatever it changes overrides the settings made here.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Lorrania.Controls;
using Lorrania.Services.Maintenance;
using Lorrania.Client.Controls;
using Lorrania.Resources;

namespace Lorrania.Maintenance
{
    public partial class ItemMaintenance : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Sets the control status.
        /// </summary>
        protected override void SetControlsStatus()
        {
            // AccessPrivilege is a nullable bool, and the `?? false` turns an unset value into a
            // denial. Only an explicit true lets the method go on. For example, null becomes
            // false, the negation makes the condition true, and the window closes.
            if (!(MaintenancePermission.AccessPrivilege ?? false))
            {
                // Closing is the whole response to a missing access privilege; no tab visibility
                // or field state is set first.
                CloseWindow();

                // The early return keeps the code below from touching tabs and controls after the
                // window has been asked to close, and it also skips ArchivableStatus on this path.
                return;
            }

            // Both branches assign the same long list of controls, each from a different
            // privilege. A control added to the form should be added to both branches. If a branch
            // leaves it out, its IsEnabled keeps whatever value it last had rather than following
            // the current mode.
            if (IsNew)
            {
                // A new record hides eleven tabs, with every assignment in this group set to
                // Hidden; only the else branch makes them visible again. In WPF, Hidden keeps the
                // tab header's layout slot, unlike Collapsed, so the remaining tabs do not shift
                // position.
                activityLogTabItem.Visibility = Visibility.Hidden;
                priceTabItem.Visibility = Visibility.Hidden;
                historyTabItem.Visibility = Visibility.Hidden;
                inventoryInformationTabItem.Visibility = Visibility.Hidden;
                inventoryTransactionsTabItem.Visibility = Visibility.Hidden;
                itemSerialNumberInformationTabItem.Visibility = Visibility.Hidden;
                kitsInformationTabItem.Visibility = Visibility.Hidden;
                qualityControlInformationTabItem.Visibility = Visibility.Hidden;
                userDefinedTabItem.Visibility = Visibility.Hidden;
                integrationTabItem.Visibility = Visibility.Hidden;
                miscellaneousTabItem.Visibility = Visibility.Hidden;
                
                // Info
                partNumberTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                // In the new-record path every field reads AddPrivilege with the same
                // null-to-false rule. A user who has access but no add privilege sees the form
                // with all these fields disabled.
                revisionTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                descriptionTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                otherDescriptionTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                // All seven item-type radio buttons follow AddPrivilege alike here. The
                // inventoriable restriction on the outside-process option applies only in the
                // existing-record branch.
                standardRadioButton.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                materialRadioButton.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                hardwareRadioButton.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                outsideProcessRadioButton.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                miscRadioButton.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                kitRadioButton.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                toolingRadioButton.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                // The inventoriable and on-hold check boxes get their state only in this branch.
                // The existing-record branch never assigns them, so for an existing item they keep
                // whatever IsEnabled they had before this call.
                inventoriableCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                onholdCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                partyTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                itemIdTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                serialNumberTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                vendorPartNumberTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                vendorUnitTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                drawingNumberTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                drawingRevisionTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                // The unit-of-measure set combo box follows the same add-privilege rule as the
                // text fields around it.
                unitOfMeasureSetComboBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                thicknessTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                weightFactorTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                stockWidthTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                stockLengthTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                weightTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                setupChargeTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                minimumChargeTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                historicGrossWeightTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                // The calculation-type combo box is grouped with the charge and weight fields and
                // gates on the same privilege.
                calculationTypeComboBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                // The general ledger and purchase general ledger combo boxes and the product code
                // share the add-privilege rule, so a user without add rights cannot pick accounts
                // for a new item.
                generalLedgerAccountComboBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                productCodeTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                purchaseGeneralLedgerAccountComboBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                // Principal Tab Item
                itemNumberComboBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                itemClassComboBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                defaultRequestForQuotePriceTypeComboBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                itemFieldTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                commentTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                shippingNotesTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                // Price Tab Item
                standardCostTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                averageCostTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                lastCostTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                fixedPriceTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                taxableCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                // Inventory Info
                lastCycleCountDatePicker.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                // These inventory fields sit on the inventory information tab, which is hidden for
                // a new record. Setting their IsEnabled now means they already have the correct
                // state if that tab is later shown.
                numberOfDaysBetweenCycleCountsTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                pullCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                purchaseCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                commodityComboBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                // User Defined
                userDefinedChar1TextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                // All twelve user-defined inputs (four character, four date, four decimal) follow
                // the same privilege, so this block can be kept in step with the matching block in
                // the else branch.
                userDefinedChar2TextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                userDefinedChar3TextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                userDefinedChar4TextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                userDefinedDate1Picker.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                userDefinedDate2Picker.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                userDefinedDate3Picker.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                userDefinedDate4Picker.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                userDefinedDecimal1TextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                userDefinedDecimal2TextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                userDefinedDecimal3TextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                userDefinedDecimal4TextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                // Quality Control
                externalReferenceNoTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                // The quality control tab is hidden for a new record, but its planner, priority,
                // safety stock and build fields are still enabled or disabled from AddPrivilege
                // here.
                plannerComboBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                sheetPriorityTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                minimumWeeksSafetyStockTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                colorTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                optimumBuildQuantityTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                projectedDaysTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                buildBufferPercentageTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                productDaysTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                expectReleaseDaysTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                leadTimeTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                backflushCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                manufacturedItemCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                mpsItemCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                purchaseToJobCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                // Integration
                integrateItemCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                // The serial number tracking check box is editable on a new item as long as
                // AddPrivilege is true, even though the serial number tab itself stays hidden in
                // this branch.
                serialNumberTrackingCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                cadFilePathTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                cadFilePathTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                cadFileExternalIDTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                // Misc
                partWidthTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                // The miscellaneous part geometry and CAD fields close the add-privilege list. The
                // else branch repeats the same group under ModifyPrivilege.
                partLengthTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                bridgeGapTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                toleranceTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                grainDirectionComboBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                programNumberTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                cadSpecificationsTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
            }
            else
            {
                // An existing record makes the tabs visible again. The kits and serial number tabs
                // are decided by the Item checks that follow.
                activityLogTabItem.Visibility = Visibility.Visible;
                priceTabItem.Visibility = Visibility.Visible;
                historyTabItem.Visibility = Visibility.Visible;
                inventoryInformationTabItem.Visibility = Visibility.Visible;
                inventoryTransactionsTabItem.Visibility = Visibility.Visible;
                // This Visible setting is provisional. The serial-number-tracking check below
                // always overwrites it, so the later assignment decides the final state. Moving
                // that check above this line would let this one win instead.
                itemSerialNumberInformationTabItem.Visibility = Visibility.Visible;
                integrationTabItem.Visibility = Visibility.Visible;
                miscellaneousTabItem.Visibility = Visibility.Visible;

                // The checks run left to right and stop at the first false, so a null Item or
                // ItemType hides the kits tab instead of throwing. Only an item type whose Code
                // equals "006" exactly shows the tab; any other code, including null, hides it.
                if (Item != null && Item.ItemType != null && Item.ItemType.Code == "006")
                {
                    kitsInformationTabItem.Visibility = Visibility.Visible;
                }
                else
                {
                    // The tab is hidden explicitly rather than left alone, because an earlier call
                    // may have made it visible for a different item.
                    kitsInformationTabItem.Visibility = Visibility.Hidden;
                }

                // SerialNumberTracking is nullable, and only a stored value of true shows the tab.
                // For example, an item loaded with SerialNumberTracking null or false ends up with
                // the tab hidden, even after the Visible assignment above. The value is read from
                // Item, not from serialNumberTrackingCheckBox, so the tab reflects the loaded
                // record at the time this method runs.
                if (Item != null && Item.SerialNumberTracking != null && Item.SerialNumberTracking.Value == true)
                {
                    itemSerialNumberInformationTabItem.Visibility = Visibility.Visible;
                }
                else
                {
                    itemSerialNumberInformationTabItem.Visibility = Visibility.Hidden;
                }

                // The quality control and user-defined tabs are shown for every existing record,
                // without any Item check.
                qualityControlInformationTabItem.Visibility = Visibility.Visible;
                userDefinedTabItem.Visibility = Visibility.Visible;

                // Info
                partNumberTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                // From here on every existing-record field reads ModifyPrivilege with null treated
                // as false. A user with access but no modify rights can view an existing item with
                // all these inputs disabled.
                revisionTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                descriptionTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                otherDescriptionTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                standardRadioButton.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                materialRadioButton.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                hardwareRadioButton.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                // Inventoriable is compared with `== true`, so null counts the same as false. When
                // the loaded item is inventoriable, the outside-process option is disabled even
                // for a user with modify rights. For example, ModifyPrivilege true and
                // Inventoriable true leave the option disabled; ModifyPrivilege true and
                // Inventoriable null enable it.
                if (Item != null && Item.Inventoriable == true)
                {
                    outsideProcessRadioButton.IsEnabled = false;
                }
                else
                {
                    // A missing Item also lands here, so without a loaded record the option simply
                    // follows ModifyPrivilege.
                    outsideProcessRadioButton.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                }
                miscRadioButton.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                kitRadioButton.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                toolingRadioButton.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;

                partyTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                itemIdTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                serialNumberTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                vendorPartNumberTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                vendorUnitTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                drawingNumberTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                drawingRevisionTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                // The unit-of-measure set stays editable on an existing item under the same modify
                // rule as the other identification fields.
                unitOfMeasureSetComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;

                thicknessTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                weightFactorTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                stockWidthTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                stockLengthTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                weightTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;

                setupChargeTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                minimumChargeTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                historicGrossWeightTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                calculationTypeComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;

                generalLedgerAccountComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                productCodeTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                purchaseGeneralLedgerAccountComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;

                // Principal Tab Item
                itemNumberComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                // The principal-tab selectors and note fields mirror the add-privilege block above
                // but gate on ModifyPrivilege.
                itemClassComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                defaultRequestForQuotePriceTypeComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                itemFieldTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                commentTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                shippingNotesTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;

                // Price Tab Item
                standardCostTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                // The cost and price fields on the price tab become editable only with modify
                // rights. The tab itself is visible for every existing record.
                averageCostTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                lastCostTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                fixedPriceTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                taxableCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;

                // Inventory Info
                lastCycleCountDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                // The cycle count, pull, purchase and commodity inputs follow ModifyPrivilege with
                // the same null-to-false rule.
                numberOfDaysBetweenCycleCountsTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                pullCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                purchaseCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                commodityComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;

                // User Defined
                userDefinedChar1TextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                // The user-defined inputs repeat the new-record list one for one, with
                // ModifyPrivilege in place of AddPrivilege.
                userDefinedChar2TextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                userDefinedChar3TextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                userDefinedChar4TextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                userDefinedDate1Picker.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                userDefinedDate2Picker.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                userDefinedDate3Picker.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                userDefinedDate4Picker.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                userDefinedDecimal1TextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                userDefinedDecimal2TextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                userDefinedDecimal3TextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                userDefinedDecimal4TextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;

                // Quality Control
                externalReferenceNoTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                // The quality control fields are editable only with modify rights, although their
                // tab is always shown for an existing record.
                plannerComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                sheetPriorityTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                minimumWeeksSafetyStockTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;

                colorTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                optimumBuildQuantityTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                projectedDaysTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                buildBufferPercentageTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                productDaysTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                expectReleaseDaysTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                leadTimeTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                backflushCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                manufacturedItemCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                mpsItemCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                purchaseToJobCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;

                // Integration
                integrateItemCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                // Changing this check box does not by itself change the serial number tab's
                // visibility here, because that tab reads the Item's stored value.
                serialNumberTrackingCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                cadFilePathTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                cadFilePathTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                cadFileExternalIDTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;

                // Misc
                partWidthTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                // The miscellaneous geometry and CAD fields end the modify-privilege list,
                // matching the new-record group field for field.
                partLengthTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                bridgeGapTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                toleranceTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                grainDirectionComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                programNumberTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                cadSpecificationsTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
            }

            // ArchivableStatus is reached on both the new and the existing path, and always after
            // every assignment above. Any tab or control state it sets therefore takes precedence
            // over the values chosen in this method.
            ArchivableStatus();

        }

    }
}
