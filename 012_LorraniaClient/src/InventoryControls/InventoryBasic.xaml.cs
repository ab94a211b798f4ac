/*
 * Fills a grid of quantity boxes with the stock figures of one item. A caller assigns CurrentItem
 * and then calls RefreshContent, which gets a single InventoryBasicData result from
 * InventoryParameter.InventoryCount and copies its ten figures into the matching boxes; nothing is
 * written back to the item.
 */
using System.Data.OleDb;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Utilities;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;

namespace Lorrania.Client.InventoryControls
{
    /// <summary>
    /// Interaction logic for InventoryBasic.xaml
    /// </summary>
    public partial class InventoryBasic : LorraniaMaintenanceDialogUserControl
    {
        #region Public Property

        /// <summary>
        /// Must be set before RefreshContent is called; this control only reads it.
        /// </summary>
        public Item CurrentItem { get; set; }

        #endregion

        public InventoryBasic()
        {
            InitializeComponent();
        }

        public void RefreshContent()
        {
            // With no item set the method returns without touching the boxes, so they keep
            // whatever an earlier refresh put in them.
            if (this.CurrentItem != null)
            {
                // All ten boxes are filled from this one result, so every figure shown comes from
                // the same call.
                InventoryParameter.InventoryBasicData InvBasicData = InventoryParameter.InventoryCount(CurrentItem);

                this.maximumQuantityOnHandTextBox.Value = InvBasicData.MaximumQuantityOnHand;
                this.minimumQuantityOrderedTextBox.Value = InvBasicData.MinimumQuantityOrdered;
                this.reorderPointTextBox.Value = InvBasicData.ReorderPoint;

                this.quantityOnHandTextBox.Value = InvBasicData.QuantityOnHand;
                this.quantityReservedTextBox.Value = InvBasicData.QuantityReserved;
                this.availableQuantityTextBox.Value = InvBasicData.AvailableQuantity;
                this.quantityDemandTextBox.Value = InvBasicData.QuantityDemand;
                this.quantityOrderedTextBox.Value = InvBasicData.QuantityOrdered;
                this.quantityWorkInProcessTextBox.Value = InvBasicData.QuantityWorkInProcess;
                this.quantityPullTextBox.Value = InvBasicData.QuantityPull;

            }
        }
    }
}
