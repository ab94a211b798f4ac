using System;
using Lorrania.BusinessObjects;
using Xunit;

namespace Lorrania.Tests.PurchaseOrders
{
    /// <summary>
    /// Totals of a purchase order receiving, as the receiving screen recalculates them before a save,
    /// and its due and discount dates from the supplier's invoice date.
    /// </summary>
    public class ReceivingCalculationTests
    {
        private static PurchaseOrderReceiving Receiving(bool showByHomeCurrency, decimal? conversionValue)
        {
            PurchaseOrderReceiving receiving = new PurchaseOrderReceiving();
            receiving.ShowByHomeCurrency = showByHomeCurrency;
            receiving.ConversionValue = conversionValue;
            receiving.SalesTax1Rate = 10m;
            return receiving;
        }

        private static PurchaseOrderReceivingLine Line(decimal quantity, decimal price, bool taxable)
        {
            PurchaseOrderReceivingLine line = new PurchaseOrderReceivingLine();
            line.Quantity = quantity;
            line.VendorUnit = 1m;
            line.Price = price;
            line.ForeignCurrencyPrice = price;
            line.Taxable = taxable;
            return line;
        }

        [Fact]
        public void TotalsSplitTaxableLinesAndConvertTheFreight()
        {
            PurchaseOrderReceiving receiving = Receiving(true, 2m);
            PurchaseOrderReceivingLine taxable = Line(4m, 25m, true);
            taxable.MiscellaneousAmount1 = 3m;
            receiving.PurchaseOrderReceivingLineList.Add(taxable);
            receiving.PurchaseOrderReceivingLineList.Add(Line(2m, 10m, false));
            receiving.FreightCharge = 5m;

            receiving.Calculate(null, 2);

            // The taxable line carries 100 + 10 tax + 3 miscellaneous; its base stays 100.
            Assert.Equal(100m, receiving.TaxableAmount);
            Assert.Equal(20m, receiving.NonTaxableAmount);
            Assert.Equal(3m, receiving.MiscellaneousAmount);
            Assert.Equal(10m, receiving.SalesTax1Amount);
            Assert.Equal(138m, receiving.TotalAmount);
            // Shown in home currency: the foreign prices and freight are the home ones times 2.
            Assert.Equal(200m, receiving.ForeignCurrencyTaxableAmount);
            Assert.Equal(10m, receiving.ForeignCurrencyFreightCharge);
            Assert.Equal(270m, receiving.ForeignCurrencyTotalAmount);
        }

        [Fact]
        public void ForeignFreightIsTheSourceUnlessShownInHomeCurrency()
        {
            PurchaseOrderReceiving receiving = Receiving(false, 1.5m);
            receiving.ForeignCurrencyFreightCharge = 30m;
            receiving.Calculate(null, 2);
            Assert.Equal(20m, receiving.FreightCharge);
            Assert.Equal(20m, receiving.TotalAmount);
            Assert.Equal(30m, receiving.ForeignCurrencyTotalAmount);

            // A conversion value of 0 leaves the home freight at 0 instead of dividing by it.
            receiving.ConversionValue = 0m;
            receiving.Calculate(null, 2);
            Assert.Equal(0m, receiving.FreightCharge);
        }

        [Fact]
        public void TaxesAreRoundedOnEachLineWhenTheDivisionRoundsByLine()
        {
            PurchaseOrderReceiving receiving = Receiving(true, null);
            receiving.PurchaseOrderReceivingLineList.Add(Line(1m, 1.25m, true));
            receiving.PurchaseOrderReceivingLineList.Add(Line(1m, 1.25m, true));

            receiving.Calculate(null, 2);
            Assert.Equal(0.25m, receiving.SalesTax1Amount);

            // Each 0.125 rounds to even, 0.12, before the lines are summed.
            receiving.Calculate(new SalesTaxRoundingType { Code = "002" }, 2);
            Assert.Equal(0.24m, receiving.SalesTax1Amount);
            Assert.Equal(2.74m, receiving.TotalAmount);
        }

        [Fact]
        public void DueAndDiscountDatesFollowTheInvoiceDateAndTerm()
        {
            Term term = new Term();
            term.DueType = new TermType { Code = "001" };
            term.DueDays = 30;
            PurchaseOrderReceiving receiving = Receiving(true, null);
            receiving.Term = term;
            DateTime due = new DateTime(2024, 1, 1);
            receiving.DueDate = due;
            receiving.DiscountDate = due;

            // Without an invoice date both dates stay as they are.
            receiving.CalculateDueDate();
            receiving.CalculateDiscountDate();
            Assert.Equal(due, receiving.DueDate);
            Assert.Equal(due, receiving.DiscountDate);

            receiving.InvoiceDate = new DateTime(2024, 3, 10);
            receiving.CalculateDueDate();
            receiving.CalculateDiscountDate();
            Assert.Equal(new DateTime(2024, 4, 9), receiving.DueDate);
            // A term without discount days gives no discount date.
            Assert.Null(receiving.DiscountDate);
        }
    }
}
