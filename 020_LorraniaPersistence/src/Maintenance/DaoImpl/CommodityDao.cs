/*
 * Copies a commodity's current Cost and Percentage onto every Item whose CommodityFK matches the
 * commodity's Id. It then recalculates each item's commodity price and break-outs, and
 * recalculates the break-outs of each ItemVendor row for that item. All reads and edits go through
 * one LorraniaDataContext, so the loaded entities stay tracked and one SubmitChanges at the end
 * writes them in a single call.
 */
using System.Linq;
using System.Collections.Generic;

using System.Data.Linq;
using Lorrania.Persistence.QueryParameters;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;

#pragma warning disable 1591        // disable warning for missing xml code comments

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    /// <summary>
    /// Dao implementation for Commodity.
    /// </summary>
    public partial class CommodityDao 
    {
        /// <summary>
        /// Update all Items that fall under the corresponding <see cref="Commodity"/>.
        /// </summary>
        /// <param name="commodity">The commodity.</param>
        /// <param name="useMarkup">if set to <c>true</c> [use markup].</param>
        public void UpdateItemCommodityCostAndPercentage(Commodity commodity, bool useMarkup)
        {
            using (LorraniaDataContext db = new LorraniaDataContext())
            {
                var queryMasterItems =
                    from item in db.Items
                    where item.CommodityFK == commodity.Id
                    select item;

                // ToList runs the query once, so the loop walks a fixed list; if no item uses the
                // commodity, the loop is skipped and SubmitChanges has nothing to write.
                List<Item> masterItems = queryMasterItems.ToList();

                Item currentItem;

                int commodityItemsCount = masterItems.Count;

                for (int commodityItemsCountInc = 0; commodityItemsCountInc < commodityItemsCount; commodityItemsCountInc++)
                {
                    currentItem = masterItems[commodityItemsCountInc];

                    currentItem.CommodityCost = commodity.Cost;
                    currentItem.CommodityPercentage = commodity.Percentage;

                    // The vendor break-outs below take currentItem as input, so they run only
                    // after the item's own price and break-outs have been recalculated.
                    currentItem.CalculateCommodityPrice();
                    currentItem.CalculateBreakOuts(useMarkup);

                    currentItem.IsChanged = true;
      
                    // This is one query per item; because db still tracks what it loads, vendor
                    // rows edited here are part of the final SubmitChanges.
                    var queryItemVendors =
                        from itemVendor1 in db.ItemVendors
                        where itemVendor1.ItemFK == currentItem.Id
                        select itemVendor1;
                    List<ItemVendor> itemVendorsApplicable = queryItemVendors.ToList();


                    int itemVendorsApplicableCount = itemVendorsApplicable.Count;

                    for (int itemVendorIndex = 0; itemVendorIndex < itemVendorsApplicableCount; itemVendorIndex++)
                    {
                        ItemVendor itemVendor = itemVendorsApplicable[itemVendorIndex];
                        itemVendor.CalculateBreakOuts(currentItem, useMarkup);
                        itemVendor.IsChanged = true;
                    }
                }

                // If anything in the loop throws, the using block exits before this line and none
                // of the edits are saved.
                db.SubmitChanges();
            }
        }
    }
}
