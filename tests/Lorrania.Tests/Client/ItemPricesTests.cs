/*
 * Tests how ItemPrices reorders an item's quantity and price breaks, and how it picks a vendor's
 * sell price for an ordered quantity.
 */
using Lorrania.BusinessObjects;
using Lorrania.Client.Util;
using Xunit;

namespace Lorrania.Tests.Client
{
    public class ItemPricesTests
    {
        [Fact]
        public void PriceBreaksAreSortedByQuantityAndAnOrderedItemIsLeftAlone()
        {
            // The breaks start out of order. Each price moves with its quantity, so sorting 100/3,
            // 1/5 and 10/4 gives 1/5, 10/4 and 100/3.
            Item item = new Item { Quantity1 = 100, Price1 = 3, Quantity2 = 1, Price2 = 5, Quantity3 = 10, Price3 = 4 };

            // When SortPrices reorders the breaks, it returns the same instance it was given.
            Assert.Same(item, ItemPrices.SortPrices(item));
            Assert.Equal(new decimal?[] { 1, 10, 100, null }, new[] { item.Quantity1, item.Quantity2, item.Quantity3, item.Quantity4 });
            Assert.Equal(new decimal?[] { 5, 4, 3 }, new[] { item.Price1, item.Price2, item.Price3 });
            // The breaks are now in ascending order, so a second call returns null.
            Assert.Null(ItemPrices.SortPrices(item));
        }

        [Fact]
        public void AVendorSellsAtTheHighestBreakTheQuantityReachesAndNotBelowTheFirst()
        {
            ItemVendor vendor = new ItemVendor { Quantity1 = 1, SellPrice1 = 5, Quantity2 = 10, SellPrice2 = 4, Quantity3 = 100, SellPrice3 = 3 };

            // 0.5 is below the first break of 1, so there is no price. A quantity of 9 reaches 1
            // but not 10, so it gets 5.
            Assert.Null(ItemPrices.GetItemVendorPrices(vendor, 0.5m));
            Assert.Equal(5m, ItemPrices.GetItemVendorPrices(vendor, 9m));
            Assert.Equal(4m, ItemPrices.GetItemVendorPrices(vendor, 99m));
            Assert.Equal(3m, ItemPrices.GetItemVendorPrices(vendor, 100m));
        }
    }
}
