/*
 * Reorders an item's eight quantity-price tiers by ascending quantity and looks up the tier that
 * applies to an order quantity. SortPrices packs the tiers that have a quantity into the lowest
 * slots in quantity order and clears the slots left behind. The lookup methods scan from tier 8
 * down and take the first threshold that is met. That picks the largest threshold not above the
 * quantity only when the tiers ascend, which is the layout SortPrices produces. GetItemPrices and
 * GetItemCosts read an Item's sell or cost tier, and GetItemVendorPrices does the same for an
 * ItemVendor. Each tier is a numbered set of properties, so every method repeats one block per
 * tier.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects;

namespace Lorrania.Client.Util
{
    public class ItemPrices
    {
        /// <summary>
        /// Sorts the item's tiers in place and returns the same item if any slot changed. Returns
        /// null if nothing moved or no tier has a quantity. A null item throws at the first
        /// property read.
        /// </summary>
        public static Item SortPrices( Item item)
        {

            // A tier is collected only when its quantity is set, so a price or markup without a
            // quantity is never carried into the sorted list.
            List<ItemHolder> priceHolder = new List<ItemHolder>();
            bool HasChanged = false;

            if (item.Quantity1 != null) 
            {
                ItemHolder ph = new ItemHolder();
                ph.MarkupPercentage = item.MarkupPercentage1;
                ph.Price = item.Price1;
                ph.Quantity = item.Quantity1;
                priceHolder.Add(ph);
            }
            if (item.Quantity2 != null)
            {
                ItemHolder ph = new ItemHolder();
                ph.MarkupPercentage = item.MarkupPercentage2;
                ph.Price = item.Price2;
                ph.Quantity = item.Quantity2;
                priceHolder.Add(ph);
            }
            if (item.Quantity3 != null)
            {
                ItemHolder ph = new ItemHolder();
                ph.MarkupPercentage = item.MarkupPercentage3;
                ph.Price = item.Price3;
                ph.Quantity = item.Quantity3;
                priceHolder.Add(ph);
            }
            if (item.Quantity4 != null)
            {
                ItemHolder ph = new ItemHolder();
                ph.MarkupPercentage = item.MarkupPercentage4;
                ph.Price = item.Price4;
                ph.Quantity = item.Quantity4;
                priceHolder.Add(ph);
            }
            if (item.Quantity5 != null)
            {
                ItemHolder ph = new ItemHolder();
                ph.MarkupPercentage = item.MarkupPercentage5;
                ph.Price = item.Price5;
                ph.Quantity = item.Quantity5;
                priceHolder.Add(ph);
            }
            if (item.Quantity6 != null)
            {
                ItemHolder ph = new ItemHolder();
                ph.MarkupPercentage = item.MarkupPercentage6;
                ph.Price = item.Price6;
                ph.Quantity = item.Quantity6;
                priceHolder.Add(ph);
            }
            if (item.Quantity7 != null)
            {
                ItemHolder ph = new ItemHolder();
                ph.MarkupPercentage = item.MarkupPercentage7;
                ph.Price = item.Price7;
                ph.Quantity = item.Quantity7;
                priceHolder.Add(ph);
            }
            if (item.Quantity8 != null)
            {
                ItemHolder ph = new ItemHolder();
                ph.MarkupPercentage = item.MarkupPercentage8;
                ph.Price = item.Price8;
                ph.Quantity = item.Quantity8;
                priceHolder.Add(ph);
            }

            // With no tiers the item is left untouched and null is returned, the same result as
            // for an already sorted item.
            if (priceHolder.Count == 0)
            {
                return null;
            }

            // OrderBy is a stable sort, so tiers with equal quantities keep their slot order. No
            // quantity here is null, because only set ones were collected.
            priceHolder =  priceHolder.OrderBy(it => it.Quantity).ToList();

            // Slots past the number of collected tiers get an empty holder, so a slot that had a
            // quantity gets null quantity, price and markup, which closes gaps. Example: Q1=100,
            // Q2 empty, Q3=10 sorts to [10, 100]. Slot 1 takes 10, slot 2 takes 100, and slot 3 is
            // cleared.
            for (int i = 0; i < 8; i++)
            {
                ItemHolder ph = new ItemHolder();
                if (priceHolder.Count > i)
                {
                    ph = priceHolder[i];
                }

                switch (i)
                {
                    case 0:
                        // Only quantities are compared, so a slot whose quantity already matches
                        // keeps its own price and markup. The nullable comparison treats two nulls
                        // as equal, so empty slots stay unchanged.
                        if (ph.Quantity != item.Quantity1)
                        {
                            HasChanged = true;
                            item.MarkupPercentage1 = ph.MarkupPercentage;
                            item.Price1 = ph.Price;
                            item.Quantity1 = ph.Quantity;
                        }
                        break;
                    case 1:
                        if( ph.Quantity != item.Quantity2)
                        {
                            HasChanged = true;
                            item.MarkupPercentage2 = ph.MarkupPercentage;
                            item.Price2 = ph.Price;
                            item.Quantity2 = ph.Quantity;
                        }
                        break;
                    case 2:
                        if (ph.Quantity != item.Quantity3)
                        {
                            HasChanged = true;
                            item.MarkupPercentage3 = ph.MarkupPercentage;
                            item.Price3 = ph.Price;
                            item.Quantity3 = ph.Quantity;
                        }
                        break;
                    case 3:
                        if (ph.Quantity != item.Quantity4)
                        {
                            HasChanged = true;
                            item.MarkupPercentage4 = ph.MarkupPercentage;
                            item.Price4 = ph.Price;
                            item.Quantity4 = ph.Quantity;
                        }
                        break;
                    case 4:
                        if (ph.Quantity != item.Quantity5)
                        {
                            HasChanged = true;
                            item.MarkupPercentage5 = ph.MarkupPercentage;
                            item.Price5 = ph.Price;
                            item.Quantity5 = ph.Quantity;
                        }
                        break;
                    case 5:
                        if (ph.Quantity != item.Quantity6)
                        {
                            HasChanged = true;
                            item.MarkupPercentage6 = ph.MarkupPercentage;
                            item.Price6 = ph.Price;
                            item.Quantity6 = ph.Quantity;
                        }
                        break;
                    case 6:
                        if (ph.Quantity != item.Quantity7)
                        {
                            HasChanged = true;
                            item.MarkupPercentage7 = ph.MarkupPercentage;
                            item.Price7 = ph.Price;
                            item.Quantity7 = ph.Quantity;
                        }
                        break;
                    case 7:
                        if (ph.Quantity != item.Quantity8)
                        {
                            HasChanged = true;
                            item.MarkupPercentage8 = ph.MarkupPercentage;
                            item.Price8 = ph.Price;
                            item.Quantity8 = ph.Quantity;
                        }
                        break;
                    default:
                        break;
                }                    

            }

            // IsChanged is set only for items that are not new. A new item is still returned with
            // its tiers reordered, but without that flag.
            if (HasChanged)
            {
                if (item.IsNew == false)
                {
                    item.IsChanged = true;
                }
                return item;
            }

            return null;
        }

        /// <summary>
        /// Returns the sell price of the highest-numbered tier whose quantity is set and not above
        /// quantity. It falls back to SellPrice1 even when quantity is below Quantity1 or Quantity1
        /// is null. Example: with tiers 1, 10 and 50 and a quantity of 25, tiers 8 to 4 are skipped
        /// as null, 50 fails, and SellPrice2 is returned.
        /// </summary>
        public static decimal? GetItemPrices(Item item, decimal quantity, bool useMarkup)
        {
            decimal? sellPrice = null;

            // CalculateBreakOuts runs with the caller's useMarkup flag before any SellPrice value
            // is read.
            item.CalculateBreakOuts(useMarkup);
            if (item != null)
            {
                // The first match from the top wins. With tiers out of order, for example Q2=100
                // and Q3=5 with a quantity of 200, tier 3 is chosen over tier 2.
                if (item.Quantity8 != null && quantity >= item.Quantity8 && item.Quantity8 != null)
                {
                    sellPrice = item.SellPrice8;
                }
                else if (item.Quantity7 != null && quantity >= item.Quantity7 && item.Quantity7 != null)
                {
                    sellPrice = item.SellPrice7;
                }
                else if (item.Quantity6 != null && quantity >= item.Quantity6 && item.Quantity6 != null)
                {
                    sellPrice = item.SellPrice6;
                }
                else if (item.Quantity5 != null && quantity >= item.Quantity5 && item.Quantity5 != null)
                {
                    sellPrice = item.SellPrice5;
                }
                else if (item.Quantity4 != null && quantity >= item.Quantity4 && item.Quantity4 != null)
                {
                    sellPrice = item.SellPrice4;
                }
                else if (item.Quantity3 != null && quantity >= item.Quantity3 && item.Quantity3 != null)
                {
                    sellPrice = item.SellPrice3;
                }
                else if (item.Quantity2 != null && quantity >= item.Quantity2 && item.Quantity2 != null)
                {
                    sellPrice = item.SellPrice2;
                }
                else
                {
                    sellPrice = item.SellPrice1;
                }
            }

            return sellPrice;
        }

        /// <summary>
        /// Chooses the tier the same way as GetItemPrices but returns that tier's cost Price,
        /// calling CalculateBreakOuts with true every time. Price1 is the fallback below tier 2.
        /// </summary>
        public static decimal? GetItemCosts(Item item, decimal quantity)
        {
            decimal? cost = null;

            item.CalculateBreakOuts(true);
            if (item != null)
            {
                if (item.Quantity8 != null && quantity >= item.Quantity8 && item.Quantity8 != null)
                {
                    cost = item.Price8;
                }
                else if (item.Quantity7 != null && quantity >= item.Quantity7 && item.Quantity7 != null)
                {
                    cost = item.Price7;
                }
                else if (item.Quantity6 != null && quantity >= item.Quantity6 && item.Quantity6 != null)
                {
                    cost = item.Price6;
                }
                else if (item.Quantity5 != null && quantity >= item.Quantity5 && item.Quantity5 != null)
                {
                    cost = item.Price5;
                }
                else if (item.Quantity4 != null && quantity >= item.Quantity4 && item.Quantity4 != null)
                {
                    cost = item.Price4;
                }
                else if (item.Quantity3 != null && quantity >= item.Quantity3 && item.Quantity3 != null)
                {
                    cost = item.Price3;
                }
                else if (item.Quantity2 != null && quantity >= item.Quantity2 && item.Quantity2 != null)
                {
                    cost = item.Price2;
                }
                else
                {
                    cost = item.Price1;
                }
            }

            return cost;
        }


        /// <summary>
        /// Chooses the vendor's tier the same way, except that tier 1 also needs its quantity met.
        /// A quantity below every set tier, or a null vendor, returns null. CalculateBreakOuts is
        /// not called here, so the SellPrice values are read as they are.
        /// </summary>
        public static decimal? GetItemVendorPrices(ItemVendor vendor, decimal quantity )
        {
            decimal? sellPrice = null;

            if (vendor != null)
            {
                if (vendor.Quantity8 != null && quantity >= vendor.Quantity8 && vendor.Quantity8 != null)
                {
                    sellPrice = vendor.SellPrice8;
                }
                else if (vendor.Quantity7 != null && quantity >= vendor.Quantity7 && vendor.Quantity7 != null)
                {
                    sellPrice = vendor.SellPrice7;
                }
                else if (vendor.Quantity6 != null && quantity >= vendor.Quantity6 && vendor.Quantity6 != null)
                {
                    sellPrice = vendor.SellPrice6;
                }
                else if (vendor.Quantity5 != null && quantity >= vendor.Quantity5 && vendor.Quantity5 != null)
                {
                    sellPrice = vendor.SellPrice5;
                }
                else if (vendor.Quantity4 != null && quantity >= vendor.Quantity4 && vendor.Quantity4 != null)
                {
                    sellPrice = vendor.SellPrice4;
                }
                else if (vendor.Quantity3 != null && quantity >= vendor.Quantity3 && vendor.Quantity3 != null)
                {
                    sellPrice = vendor.SellPrice3;
                }
                else if (vendor.Quantity2 != null && quantity >= vendor.Quantity2 && vendor.Quantity2 != null)
                {
                    sellPrice = vendor.SellPrice2;
                }
                else if (vendor.Quantity1 != null && quantity >= vendor.Quantity1 && vendor.Quantity1 != null)
                {
                    sellPrice = vendor.SellPrice1;
                }
            }

            return sellPrice;
        }
    }
}
