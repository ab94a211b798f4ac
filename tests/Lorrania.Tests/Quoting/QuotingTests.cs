/*
 * Checks operation costing for one quote quantity with worked numbers, and how rates and price
 * breaks are copied into quote lines from an operation or an item. Also checks pricing of
 * request-for-quote line quantities from item breaks, from a price type, or from a whole quote.
 * QuoteWithOperation builds one operation that is priced both by the quote costing test and by the
 * RFQ copy-from-quote test, so both expect a cost of 10.8 and a price of 16.2.
 */
using System.Collections.ObjectModel;
using Lorrania.BusinessObjects;
using Xunit;

namespace Lorrania.Tests.Quoting
{
    /// <summary>
    /// Quote costing of operations (setup spread over the quantity and deliveries, run in batches,
    /// labor and equipment) and the rate and break-out updates of the quote window.
    /// </summary>
    public class QuoteOperationCostingTests
    {
        private static QuoteAssembly Operation()
        {
            // Variable S gets the value 15 below, so the setup formula S*2 gives 30 setup minutes.
            OperationFormulaVariable variable = new OperationFormulaVariable();
            variable.Name = "S";
            QuoteAssemblyFormulaVariable setupVariable = new QuoteAssemblyFormulaVariable();
            setupVariable.OperationFormulaVariable = variable;
            setupVariable.VariableValue = 15m;
            QuoteAssembly operation = new QuoteAssembly();
            operation.OperationFK = 1;
            operation.SetupFormula = "S*2";
            operation.SetupQuoteAssemblyFormulaVariableList.Add(setupVariable);
            // Rates are per hour and times are in minutes, so 60 an hour makes each minute cost 1.
            operation.SetupEmployeeRate = 60m;
            operation.SetupOperationOverHeadRate = 30m;
            operation.RunFormula = "6";
            // The run time of 6 minutes covers a batch of 4 pieces.
            operation.BatchSize = 4m;
            operation.RunEmployeeRate = 60m;
            return operation;
        }

        internal static Quote QuoteWithOperation()
        {
            Quote quote = new Quote();
            quote.QuoteAssemblyList.Add(Operation());
            return quote;
        }

        [Fact]
        public void SetupIsSpreadOverQuantityAndRunIsChargedPerBatch()
        {
            Quote quote = QuoteWithOperation();
            QuoteQuantity quoteQuantity = new QuoteQuantity();
            quoteQuantity.Quantity = 10m;
            quoteQuantity.Delivery = 2m;
            quoteQuantity.MarkupPercentage = 50m;
            quote.RecalculateQuantity(quoteQuantity, new ObservableCollection<LookupTableValue>(), true, false);
            // Setup: 30 minutes for each of 2 deliveries over 10 pieces, 6 minutes a piece.
            Assert.Equal(6m, quoteQuantity.SetupTime);
            // 6 minutes a piece at 60 an hour costs 6; at the overhead rate of 30 the same time
            // costs 3.
            Assert.Equal(6m, quoteQuantity.SetupLaborCost);
            Assert.Equal(3m, quoteQuantity.SetupEquipmentCharge);
            Assert.Equal(9m, quoteQuantity.SetupCost);
            // Run: 6 minutes a batch of 4, three batches for 10 pieces.
            Assert.Equal(1.8m, quoteQuantity.RunTime);
            // 3 batches of 6 minutes make 18 minutes over 10 pieces, 1.8 a piece, which costs 1.8
            // at 60 an hour.
            Assert.Equal(1.8m, quoteQuantity.RunCost);
            // The cost is setup 9 plus run 1.8, and the price adds the 50% markup: 10.8 × 1.5 =
            // 16.2.
            Assert.Equal(10.8m, quoteQuantity.Cost);
            Assert.Equal(16.2m, quoteQuantity.Price);
            // Estimated hours use total minutes, not minutes a piece: 60 of setup for two
            // deliveries plus 18 of run make 78 minutes, 1.3 hours.
            Assert.Equal(1.3m, quoteQuantity.EstimatedHours);
        }

        [Fact]
        public void RatesFollowTheOverheadRateTypeAndStandardWithoutOne()
        {
            Operation operation = new Operation();
            operation.SetupEmployeeRate = 20m;
            operation.RunOperationProfitRate = 5m;
            operation.SetupEmployeeRateProduction = 30m;
            operation.RunOperationProfitRateProduction = 7m;
            OverheadRateType production = new OverheadRateType();
            production.Code = "003";

            QuoteAssembly quoteAssembly = new QuoteAssembly();
            // Overhead rate type 003 selects the operation's Production rates and records that
            // code on the line.
            quoteAssembly.CopyRateFromOperation(operation, production);
            Assert.Equal(30m, quoteAssembly.SetupEmployeeRate);
            Assert.Equal(7m, quoteAssembly.RunOperationProfitRate);
            Assert.Equal("003", quoteAssembly.OverheadRateTypeCode);

            // With no type the standard rates are copied and the code is set to 001.
            quoteAssembly.CopyRateFromOperation(operation, null);
            Assert.Equal(20m, quoteAssembly.SetupEmployeeRate);
            Assert.Equal(5m, quoteAssembly.RunOperationProfitRate);
            Assert.Equal("001", quoteAssembly.OverheadRateTypeCode);
        }

        [Fact]
        public void ResetRateUpdateOptionsSelectNothingAndGiveStandardRates()
        {
            Operation operation = new Operation();
            operation.SetupEmployeeRate = 20m;
            operation.SetupEmployeeRateExpedite = 40m;
            OverheadRateType expedite = new OverheadRateType();
            expedite.Code = "004";
            Lorrania.Quoting.QuoteUpdateRatesUtil options = new Lorrania.Quoting.QuoteUpdateRatesUtil();
            options.Operation = options.Material = options.Kit = options.UpdateAssembly = options.UpdateType = true;
            options.OverheadRateType = expedite;

            // ResetAll clears every option flag, and whatever it leaves in OverheadRateType has to
            // give the standard setup rate of 20 instead of the expedite 40.
            options.ResetAll();
            Assert.False(options.Operation || options.Standard || options.Kit || options.Material || options.Hardware_Supplies
                || options.OutsideProcessing || options.UpdateAssembly || options.UpdateType);
            QuoteAssembly quoteAssembly = new QuoteAssembly();
            quoteAssembly.CopyRateFromOperation(operation, options.OverheadRateType);
            Assert.Equal(20m, quoteAssembly.SetupEmployeeRate);
        }

        [Fact]
        public void BreakOutMarkupsAreKeptOnlyWhereTheDivisionShowsThem()
        {
            Item item = new Item();
            item.Quantity1 = 1m;
            item.Price1 = 5m;
            item.MarkupPercentage1 = 20m;
            QuoteAssembly quoteAssembly = new QuoteAssembly();

            // The flag decides whether the item's break-out markups are kept; with false the
            // markup becomes 0, but the price is still copied.
            quoteAssembly.CopyBreakOutFromItem(item, true);
            Assert.Equal(20m, quoteAssembly.MarkupPercentage1);
            quoteAssembly.CopyBreakOutFromItem(item, false);
            Assert.Equal(0m, quoteAssembly.MarkupPercentage1);
            Assert.Equal(5m, quoteAssembly.Price1);
        }
    }

    /// <summary>
    /// Prices of the quantities of an RFQ line: from the item's price breaks, from a quote, by markup
    /// or margin, and the extended and alternative-unit prices.
    /// </summary>
    public class RequestForQuoteLineQuantityPricingTests
    {
        [Fact]
        public void ItemBreakOfTheQuantityGivesCostWithCommodityCharge()
        {
            Item item = new Item();
            item.VendorUnit = 1m;
            item.CommodityPrice = 2m;
            // The commodity charge is its price plus its percentage, 2 plus 10%, so 2.2 goes on
            // top of the break price.
            item.CommodityPercentage = 10m;
            item.Quantity1 = 10m; item.Price1 = 5m; item.SellPrice1 = 9m;
            item.Quantity2 = 100m; item.Price2 = 4m; item.MarkupPercentage2 = 25m; item.SellPrice2 = 8m;
            item.Quantity3 = 500m; item.Price3 = 3m;
            RequestForQuoteLineQuantity lineQuantity = new RequestForQuoteLineQuantity();

            // 250 lies between the 100 and 500 breaks, so break 2 applies: 4 + 2.2 = 6.2, with
            // that break's markup of 25 and sell price of 8.
            lineQuantity.CopyFromItem(item, 250m);
            Assert.Equal(6.2m, lineQuantity.Cost);
            Assert.Equal(25m, lineQuantity.MarkupPercentage);
            Assert.Equal(8m, lineQuantity.Price);
            // Below every break the first break is used.
            lineQuantity.CopyFromItem(item, 5m);
            Assert.Equal(7.2m, lineQuantity.Cost);
            Assert.Equal(9m, lineQuantity.Price);
        }

        [Fact]
        public void CalculatedPriceIsMarkupOrMarginOnlyForCalculatedPriceType()
        {
            PriceType calculated = new PriceType();
            calculated.Code = "002";
            RequestForQuoteLineQuantity lineQuantity = new RequestForQuoteLineQuantity();
            lineQuantity.PriceType = calculated;
            lineQuantity.Cost = 80m;
            lineQuantity.MarkupPercentage = 25m;
            // With true the percentage is a markup on cost: 80 × 1.25 = 100.
            lineQuantity.CalculatePrice(true);
            Assert.Equal(100m, lineQuantity.Price);
            lineQuantity.MarkupPercentage = 20m;
            // With false the percentage is a margin on price: 80 / (1 − 0.20) = 100.
            lineQuantity.CalculatePrice(false);
            Assert.Equal(100m, lineQuantity.Price);
            lineQuantity.MarkupPercentage = 100m;
            // A 100% margin would divide by zero, so the price becomes null.
            lineQuantity.CalculatePrice(false);
            Assert.Null(lineQuantity.Price);

            PriceType other = new PriceType();
            other.Code = "001";
            lineQuantity.PriceType = other;
            lineQuantity.Price = 12m;
            // Any other price type leaves the entered price as it is.
            lineQuantity.CalculatePrice(true);
            Assert.Equal(12m, lineQuantity.Price);
        }

        [Fact]
        public void ExtendedPriceCountsSurchargeAndVendorUnitAndSpreadsOverAlternativeQuantity()
        {
            RequestForQuoteLineQuantity lineQuantity = new RequestForQuoteLineQuantity();
            lineQuantity.Price = 6.2m;
            lineQuantity.Surcharge = 0.3m;
            lineQuantity.VendorUnit = 1m;
            lineQuantity.Quantity = 250m;
            // With a vendor unit of 1 the extended price is (6.2 + 0.3) × 250 = 1625.
            lineQuantity.CalculateExtendedPrice();
            Assert.Equal(1625m, lineQuantity.ExtendedPrice);

            lineQuantity.AlternativeUnitOfMeasureSet = new UnitOfMeasureSet();
            lineQuantity.AlternativeQuantity = 50m;
            // The alternative price spreads the extended price over the alternative quantity: 1625
            // / 50 = 32.5.
            lineQuantity.CalculateAlternativePrice();
            Assert.Equal(32.5m, lineQuantity.AlternativePrice);
            lineQuantity.AlternativeQuantity = 0m;
            // A zero alternative quantity gives null instead of a division by zero.
            lineQuantity.CalculateAlternativePrice();
            Assert.Null(lineQuantity.AlternativePrice);
        }

        [Fact]
        public void PriceFromQuoteIsTheQuoteCostingOfTheLineQuantity()
        {
            RequestForQuoteLineQuantity lineQuantity = new RequestForQuoteLineQuantity();
            lineQuantity.Quantity = 10m;
            lineQuantity.Delivery = 2m;
            lineQuantity.MarkupPercentage = 50m;
            // The quote is costed for 10 pieces in 2 deliveries with the line's 50% markup, the
            // same case as the operation costing test.
            lineQuantity.CopyFromQuote(QuoteOperationCostingTests.QuoteWithOperation(), 10m, 2m, new ObservableCollection<LookupTableValue>(), true, false);
            Assert.Equal(10.8m, lineQuantity.Cost);
            Assert.Equal(16.2m, lineQuantity.Price);
            // The extended price is the price times the quantity: 16.2 × 10 = 162.
            Assert.Equal(162m, lineQuantity.ExtendedPrice);
            Assert.Equal(9m, lineQuantity.SetupCost);
            Assert.Equal(1m, lineQuantity.VendorUnit);
            Assert.Equal(50m, lineQuantity.MarkupPercentage);
        }
    }
}
