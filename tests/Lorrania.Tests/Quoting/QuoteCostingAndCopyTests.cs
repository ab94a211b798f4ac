/*
 * Checks how a quote costs operations, kit, tooling and child quote lines for one quantity. It
 * also checks how a quote copy takes lines according to the copy dialog's include flags while
 * always taking every quantity. The builders make the smallest line of each kind: an item with an
 * item type code, an operation key, or a child quote.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Lorrania.BusinessObjects;
using Xunit;

namespace Lorrania.Tests.Quoting
{
    /// <summary>
    /// The quote's costing of tooling, kit and child quote lines, and the quote copy with the
    /// options of the copy dialog.
    /// </summary>
    public class QuoteCostingAndCopyTests
    {
        private static QuoteAssembly Line(int id, string itemTypeCode, decimal quantityRequired)
        {
            // The item type code decides how a line is costed; here 006 is the kit line, 007 the
            // tooling line and 003 a plain bill of material line.
            ItemType itemType = new ItemType();
            itemType.Code = itemTypeCode;
            Item item = new Item();
            item.ItemType = itemType;
            QuoteAssembly line = new QuoteAssembly();
            line.QuoteAssemblyPK = id;
            line.Item = item;
            line.QuantityRequired = quantityRequired;
            return line;
        }

        private static QuoteAssembly Operation(int id, string runFormula)
        {
            QuoteAssembly operation = new QuoteAssembly();
            operation.QuoteAssemblyPK = id;
            // Setting OperationFK is what makes the line an operation; a setup formula of 0 leaves
            // only run time.
            operation.OperationFK = 1;
            operation.SetupFormula = "0";
            operation.RunFormula = runFormula;
            return operation;
        }

        private static QuoteAssembly ChildQuoteLine(int id, decimal quantityRequired)
        {
            QuoteAssembly line = new QuoteAssembly();
            line.QuoteAssemblyPK = id;
            // A line with an ItemQuote is a child quote line, and its QuantityRequired multiplies
            // the lines under it.
            line.ItemQuote = new Quote();
            line.QuantityRequired = quantityRequired;
            return line;
        }

        [Fact]
        public void ToolingKitAndChildQuoteLinesAreCosted()
        {
            Quote quote = new Quote();
            quote.QuoteAssemblyList.Add(Operation(1, "3"));
            quote.QuoteAssemblyList.Add(ChildQuoteLine(2, 2m));
            QuoteAssembly childOperation = Operation(3, "5");
            // Parent key 2 puts this operation under the child quote line, so its 5 minutes count
            // twice.
            childOperation.ParentQuoteAssemblyFK = 2;
            quote.QuoteAssemblyList.Add(childOperation);
            QuoteAssembly kit = Line(4, "006", 2m);
            kit.Price1 = 5m;
            kit.SetupCharge = 10m;
            kit.MarkupPercentage1 = 10m;
            quote.QuoteAssemblyList.Add(kit);
            QuoteAssembly tooling = Line(5, "007", 1m);
            tooling.Price1 = 250m;
            quote.QuoteAssemblyList.Add(tooling);

            QuoteQuantity quoteQuantity = new QuoteQuantity();
            quoteQuantity.Quantity = 10m;
            quoteQuantity.Delivery = 1m;
            // Costed for 10 pieces in one delivery.
            quote.RecalculateQuantity(quoteQuantity, new ObservableCollection<LookupTableValue>(), true, false);

            // 3 minutes of the quote's own operation and 5 for each of the 2 child pieces.
            Assert.Equal(13m, quoteQuantity.RunTime);
            // Kit: 20 at 5 and a setup of 10 over 10 pieces, marked up by 10%.
            Assert.Equal(11m, quoteQuantity.KitCost);
            Assert.Equal(12.1m, quoteQuantity.KitPrice);
            // The cost equals the kit cost: with no rates set, the operations add time but no
            // cost.
            Assert.Equal(11m, quoteQuantity.Cost);
            Assert.Equal(12.1m, quoteQuantity.Price);
            // Tooling is charged once, apart from the piece price.
            Assert.Equal(250m, quoteQuantity.ToolingCharge);
        }

        /// <summary>
        /// Each row sets the include flags and the expected counts. The child quote's operation is
        /// copied only when both operations and child quotes are included, so the operation count
        /// reaches 2 only in the last row.
        /// </summary>
        [Theory]
        [InlineData(true, false, false, 1, 0, 0)]
        [InlineData(false, true, false, 0, 1, 0)]
        [InlineData(false, false, true, 0, 0, 1)]
        [InlineData(true, true, true, 2, 1, 1)]
        public void CopyTakesTheChosenLinesAndAllQuantities(bool operations, bool billOfMaterial, bool childQuotes, int operationCount, int billOfMaterialCount, int childQuoteCount)
        {
            Quote source = new Quote();
            source.QuoteAssemblyList.Add(Operation(1, "3"));
            source.QuoteAssemblyList.Add(Line(2, "003", 1m));
            source.QuoteAssemblyList.Add(ChildQuoteLine(3, 2m));
            QuoteAssembly childOperation = Operation(4, "5");
            childOperation.ParentQuoteAssemblyFK = 3;
            source.QuoteAssemblyList.Add(childOperation);
            foreach (decimal quantity in new[] { 10m, 20m })
            {
                QuoteQuantity quoteQuantity = new QuoteQuantity();
                quoteQuantity.Quantity = quantity;
                source.AddQuoteQuantity(quoteQuantity);
            }
            source.IncludeOperationWhenCopy = operations;
            source.IncludeBillOfMaterialWhenCopy = billOfMaterial;
            source.IncludeChildQuoteWhenCopy = childQuotes;

            Quote copy = new Quote();
            // The header copy comes first, then the lines and quantities, which follow the include
            // flags set on the source.
            copy.CopyWithOutPKFrom(source);
            copy.CopyAssembliesAndQuantitiesFrom(source);

            Assert.Equal(operationCount, copy.QuoteAssemblyList.Count(line => line.IsQuoteAssemblyOperation));
            Assert.Equal(billOfMaterialCount, copy.QuoteAssemblyList.Count(line => line.Item != null));
            Assert.Equal(childQuoteCount, copy.QuoteAssemblyList.Count(line => line.IsQuoteAssemblyQuote));
            // Every copied line points at the copy as its master quote.
            Assert.All(copy.QuoteAssemblyList, line => Assert.Same(copy, line.MasterQuote));
            // Both quantities are copied in order, whatever the flags.
            Assert.Equal(new[] { 10m, 20m }, copy.QuoteQuantityList.Select(quoteQuantity => quoteQuantity.Quantity.Value));
            Assert.All(copy.QuoteQuantityList, quoteQuantity => Assert.Same(copy, quoteQuantity.Quote));
            // The source still holds its own two quantities after the copy.
            Assert.Equal(2, source.QuoteQuantityList.Count);
        }
    }
}
