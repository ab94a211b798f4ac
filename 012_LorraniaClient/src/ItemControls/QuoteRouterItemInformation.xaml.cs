/*
 * Shows an item's inventory figures in seven read-only-style numeric boxes: four quantities (on
 * hand, demand, ordered, work in process) and three costs (standard, average, last). The caller
 * sets CurrentItem and then calls RefreshContent, which reads the item's ItemInventory and copies
 * each value into its box. Unset values are shown as zero.
 */
using System.Windows;
using System.Windows.Controls;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.BusinessObjects;
using CysaVio;
using Lorrania.Resources;
using Lorrania.Services;


namespace Lorrania.Client.ItemControls {
    public partial class QuoteRouterItemInformation : LorraniaMaintenanceDialogUserControl {

        /// <summary> Holds a reference to the current Item</summary>
        public Item CurrentItem { get; set; }

        /// <summary>
        /// InitializeComponent creates the boxes declared in the XAML, so RefreshContent can only
        /// write to them after construction.
        /// </summary>
        public QuoteRouterItemInformation() {
            InitializeComponent();
        }

        /// <summary>
        /// Repopulates the form.
        /// </summary>
        public void RefreshContent() {

            // With no CurrentItem nothing is written, so the boxes keep whatever values they
            // showed before.
            if (CurrentItem != null) {
                ItemInventory ClonedInventory = CurrentItem.ItemInventory;
                // A missing inventory record sets all seven boxes to zero in the else branch,
                // unlike a missing item, which leaves them unchanged.
                if (ClonedInventory != null) {

                    // Each figure follows one rule: a null value shows as 0, otherwise its Value
                    // is shown; for example, QuantityOnHand of null gives 0 and 12.5 gives 12.5.
                    decimal QuantityOnHandAmount = 0;
                    if (ClonedInventory.QuantityOnHand != null) {
                        QuantityOnHandAmount = ClonedInventory.QuantityOnHand.Value;
                    }
                    quantityOnHandTextBox.Value = QuantityOnHandAmount;

                    decimal QuantityDemand = 0;
                    if (ClonedInventory.QuantityDemand != null) {
                        QuantityDemand = ClonedInventory.QuantityDemand.Value;
                    }
                    quantityDemandTextBox.Value = QuantityDemand;

                    decimal QuantityOrderedAmount = 0;
                    if (ClonedInventory.QuantityOrdered != null) {
                        QuantityOrderedAmount = ClonedInventory.QuantityOrdered.Value;
                    }
                    quantityOrderedTextBox.Value = QuantityOrderedAmount;

                    decimal QuantityWorkInProcess = 0;
                    if (ClonedInventory.QuantityWorkInProcess != null) {
                        QuantityWorkInProcess = ClonedInventory.QuantityWorkInProcess.Value;
                    }
                    quantityWorkInProcessTextBox.Value = QuantityWorkInProcess;


                    // The three costs use the same null-to-zero rule as the quantities.
                    decimal StandardCost = 0;
                    if (ClonedInventory.StandardCost != null) {
                        StandardCost = ClonedInventory.StandardCost.Value;
                    }
                    standardCostTextBox.Value = StandardCost;

                    decimal AverageCost = 0;
                    if (ClonedInventory.AverageCost != null) {
                        AverageCost = ClonedInventory.AverageCost.Value;
                    }
                    averageCostTextBox.Value = AverageCost;

                    decimal LastCost = 0;
                    if (ClonedInventory.LastCost != null) {
                        LastCost = ClonedInventory.LastCost.Value;
                    }
                    lastCostTextBox.Value = LastCost;


                } else {
                    quantityOnHandTextBox.Value = 0;
                    quantityDemandTextBox.Value = 0;
                    quantityOrderedTextBox.Value = 0;
                    quantityWorkInProcessTextBox.Value = 0;

                    standardCostTextBox.Value = 0;
                    averageCostTextBox.Value = 0;
                    lastCostTextBox.Value = 0;
                }

            }
        }
    }
}
