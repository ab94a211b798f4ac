/*
 * Exercises business-object methods of the item and operation formula screens on objects built in
 * memory: copying an item with some of its child lists, sorting and recalculating price
 * break-outs, and replacing or deleting formula variables. Each test sets only the fields its
 * assertions depend on, calls the methods in the order a screen would, and checks the resulting
 * lists and prices.
 */
using System.Collections.ObjectModel;
using Lorrania.BusinessObjects;
using Xunit;

namespace Lorrania.Tests.Maintenance
{
    /// <summary>
    /// Item copy of the item screen: the copy is a new item carrying the source's values, and only
    /// the children whose Include...WhenCopy flag the copy options set come along, as new rows.
    /// </summary>
    public class ItemCopyTests
    {
        [Fact]
        public void CopyTakesTheChosenChildrenAsNewRowsOfTheCopy()
        {
            Item item = new Item();
            item.ItemPK = 7;
            item.PartNumber = "P-100";
            ItemVendor itemVendor = new ItemVendor();
            itemVendor.Quantity1 = 1m;
            itemVendor.Price1 = 5m;
            item.ItemVendorList = new ObservableCollection<ItemVendor> { itemVendor };
            item.ItemDivisionList = new ObservableCollection<ItemDivision> { new ItemDivision() };
            item.ItemCatalogCategoryList = new ObservableCollection<ItemCatalogCategory> { new ItemCatalogCategory() };
            item.ItemKitList = new ObservableCollection<ItemKit> { new ItemKit() };
            // Only the vendor and division flags are set, so the copy's catalog category and kit
            // lists must come out empty.
            item.IncludeVendorWhenCopy = true;
            item.IncludeDivisionWhenCopy = true;

            Item copy = new Item();
            // Called on a fresh item with the source as argument; the result is new and shares no
            // child rows with the source.
            copy.CopyWithOutPKFrom(item);

            Assert.True(copy.IsNew);
            Assert.Equal("P-100", copy.PartNumber);
            ItemVendor copiedVendor = Assert.Single(copy.ItemVendorList);
            // The copied vendor row is a new object, marked changed and pointing at the copy
            // rather than the source.
            Assert.NotSame(itemVendor, copiedVendor);
            Assert.Equal(5m, copiedVendor.Price1);
            Assert.Same(copy, copiedVendor.Item);
            Assert.True(copiedVendor.IsChanged);
            Assert.Same(copy, Assert.Single(copy.ItemDivisionList).Item);
            Assert.Empty(copy.ItemCatalogCategoryList);
            Assert.Empty(copy.ItemKitList);
            // The source's own list still holds its original vendor row.
            Assert.Same(itemVendor, Assert.Single(item.ItemVendorList));
        }

        [Fact]
        public void KitComponentsComeAlongOnlyWithTheKitOption()
        {
            Item kit = new Item();
            ItemKit component = new ItemKit();
            component.ComponentQuantity = 3m;
            kit.ItemKitList = new ObservableCollection<ItemKit> { component };

            Item plainCopy = new Item();
            // IncludeKitWhenCopy is still false here, so no component comes along.
            plainCopy.CopyWithOutPKFrom(kit);
            Assert.Empty(plainCopy.ItemKitList);

            kit.IncludeKitWhenCopy = true;
            Item kitCopy = new Item();
            kitCopy.CopyWithOutPKFrom(kit);
            ItemKit copiedComponent = Assert.Single(kitCopy.ItemKitList);
            Assert.Equal(3m, copiedComponent.ComponentQuantity);
            // The copied component points at the new kit through Kit, not Item.
            Assert.Same(kitCopy, copiedComponent.Kit);
        }
    }

    /// <summary>
    /// Price rules of the item screen: its own break-outs, sorted before a save, and the commodity
    /// cost a commodity change (or the commodity screen's update) carries into them.
    /// </summary>
    public class ItemPriceTests
    {
        [Fact]
        public void SaveSortsTheItemsBreakOutsByQuantityAndDropsRepeats()
        {
            Item item = new Item();
            // Quantity 50 appears in slots 1 and 4, and price 6 has no quantity.
            item.Quantity1 = 50m; item.Price1 = 8m;
            item.Quantity3 = 10m; item.Price3 = 9m; item.MarkupPercentage3 = 25m;
            item.Quantity4 = 50m; item.Price4 = 7m;
            item.Price6 = 12m;
            // Expected: Price6's 12 becomes the quantity-1 break, then 10 at 9 with its 25 markup,
            // then 50 at 8; slot 4's repeat of 50 at 7 is dropped and Price6 is cleared.
            item.SortBreakOuts();
            Assert.Equal(new decimal?[] { 1m, 10m, 50m, null }, new[] { item.Quantity1, item.Quantity2, item.Quantity3, item.Quantity4 });
            Assert.Equal(new decimal?[] { 12m, 9m, 8m, null }, new[] { item.Price1, item.Price2, item.Price3, item.Price4 });
            Assert.Equal(25m, item.MarkupPercentage2);
            Assert.Null(item.Price6);
        }

        [Fact]
        public void CommodityCostChangeReachesTheItemAndVendorSellPrices()
        {
            Item item = new Item();
            item.CommodityUnits = 2m;
            item.Quantity1 = 1m; item.Price1 = 10m; item.MarkupPercentage1 = 50m;
            ItemVendor itemVendor = new ItemVendor();
            itemVendor.Quantity1 = 1m; itemVendor.Price1 = 4m; itemVendor.MarkupPercentage1 = 100m;

            item.CommodityCost = 3m;
            item.CommodityPercentage = 0m;
            // The commodity price is recalculated before the break-outs so that they use it: 2
            // units x 3 = 6, with 0% on top.
            item.CalculateCommodityPrice();
            item.CalculateBreakOuts(true);
            itemVendor.CalculateBreakOuts(item, true);

            Assert.Equal(6m, item.CommodityPrice);
            // The expected values fit (price + commodity price) x (1 + markup): (10 + 6) x 1.5 =
            // 24 for the item and (4 + 6) x 2 = 20 for the vendor.
            Assert.Equal(24m, item.SellPrice1);
            Assert.Equal(20m, itemVendor.SellPrice1);

            item.CommodityCost = 5m;
            item.CalculateCommodityPrice();
            // Cost 5 gives 2 x 5 = 10 and a sell price of (10 + 10) x 1.5 = 30.
            item.CalculateBreakOuts(true);
            Assert.Equal(30m, item.SellPrice1);
        }
    }

    /// <summary>
    /// Variables of the operation formula screen: an edited variable takes the old one's place,
    /// and a deleted one is kept for the save to remove.
    /// </summary>
    public class OperationFormulaVariableTests
    {
        [Fact]
        public void EditKeepsThePlaceAndDeleteIsRemembered()
        {
            OperationFormula formula = new OperationFormula();
            formula.OperationFormulaVariableList = new ObservableCollection<OperationFormulaVariable>();
            OperationFormulaVariable length = new OperationFormulaVariable();
            OperationFormulaVariable width = new OperationFormulaVariable();
            OperationFormulaVariable height = new OperationFormulaVariable();
            formula.AddOperationFormulaVariable(length);
            formula.AddOperationFormulaVariable(width);
            formula.AddOperationFormulaVariable(height);

            OperationFormulaVariable editedWidth = new OperationFormulaVariable();
            // The edited copy takes width's index, between length and height.
            formula.ReplaceOperationFormulaVariable(width, editedWidth);
            Assert.Equal(new[] { length, editedWidth, height }, formula.OperationFormulaVariableList);

            // The deleted variable leaves the list and is kept in
            // DeletedOperationFormulaVariableList for the save.
            formula.DeleteOperationFormulaVariable(length);
            Assert.Equal(new[] { editedWidth, height }, formula.OperationFormulaVariableList);
            Assert.Same(length, Assert.Single(formula.DeletedOperationFormulaVariableList));
        }
    }
}
