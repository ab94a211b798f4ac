/*
 * Checks sales order rules through SalesOrderParameter and ItemPrices on objects built in memory,
 * then checks that four report designs hold the parameters the screens set by name. Each test
 * builds its own line, order, address or item, calls one static method and asserts the fields that
 * method writes, so no state is shared between tests.
 */
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.SalesOrders.Report.Design;
using Xunit;

namespace Lorrania.Tests.SalesOrders
{
    /// <summary>
    /// The rules SalesOrderParameter applies when a sales order screen changes a line's delivery
    /// lots or picks a shipping address.
    /// </summary>
    public class SalesOrderParameterTests
    {
        /// <summary>
        /// Builds a lot from only a status code and a due quantity; a null code leaves the lot with
        /// no status object at all.
        /// </summary>
        private static SalesOrderLineLot Lot(string statusCode, decimal quantityDue)
        {
            return new SalesOrderLineLot
            {
                QuantityDue = quantityDue,
                SalesOrderLineLotStatus = statusCode == null ? null : new SalesOrderLineLotStatus { Code = statusCode }
            };
        }

        [Fact]
        public void LineQuantityAndAmountsComeFromItsOpenLots()
        {
            SalesOrderLine line = new SalesOrderLine { VendorUnit = 2m, Price = 10m, QuantityShipped = 3m };
            // Only the "003" and "002" lots count toward the line below: 5 + 4 = 9, so the "005"
            // lot and the lot with no status are left out.
            line.SalesOrderLineLotList.Add(Lot("003", 5m));
            line.SalesOrderLineLotList.Add(Lot("002", 4m));
            line.SalesOrderLineLotList.Add(Lot("005", 100m));
            line.SalesOrderLineLotList.Add(Lot(null, 7m));

            SalesOrderParameter.RecalculateSalesOrderLine(line);

            Assert.Equal(9m, line.QuantityOrdered);
            // Extended amount is quantity × price × VendorUnit: 9 × 10 × 2 = 180.
            Assert.Equal(180m, line.ExtendedAmount);
            // Open amount takes out what has already shipped: (9 − 3) × 10 × 2 = 120.
            Assert.Equal(120m, line.OpenAmount);
        }

        [Fact]
        public void ShippingAddressBringsItsTaxesAndClearsTheOthers()
        {
            // A second tax already on the order must be cleared when an address is copied, even
            // though the address carries only one tax.
            SalesOrder salesOrder = new SalesOrder { SalesTax2Name = "County", SalesTax2Rate = 1m };
            Address address = new Address
            {
                Name = "Dock 4", City = "Springfield",
                SalesTax = new SalesTax { Name = "State", Rate = 6.25m },
                SalesTaxType = new SalesTaxType { Description = "Sales" }
            };

            SalesOrderParameter.CopyFromShippingAddress(salesOrder, address);

            Assert.Equal("Dock 4", salesOrder.ShippingAddressName);
            Assert.Equal("Springfield", salesOrder.ShippingAddressCity);
            Assert.Equal("State", salesOrder.SalesTax1Name);
            Assert.Equal(6.25m, salesOrder.SalesTax1Rate);
            Assert.Equal("Sales", salesOrder.SalesTaxType1Description);
            Assert.Null(salesOrder.SalesTax2Name);
            Assert.Null(salesOrder.SalesTax2Rate);

            // A null address clears the copied fields instead of leaving the previous address's
            // values in place.
            SalesOrderParameter.CopyFromShippingAddress(salesOrder, null);
            Assert.Null(salesOrder.ShippingAddressName);
            Assert.Null(salesOrder.SalesTax1Rate);
        }

        [Fact]
        public void LotPriceIsTheSellPriceOfTheHighestBreakReached()
        {
            // Two price breaks, each marked up 25%: below 100 the first applies, 8 × 1.25 = 10; at
            // 100 the second applies, 6 × 1.25 = 7.5.
            Item item = new Item { Quantity1 = 1m, Price1 = 8m, MarkupPercentage1 = 25m, Quantity2 = 100m, Price2 = 6m, MarkupPercentage2 = 25m };

            Assert.Equal(10m, ItemPrices.GetItemPrices(item, 99m, true));
            Assert.Equal(7.5m, ItemPrices.GetItemPrices(item, 100m, true));
            // With the last argument false, a quantity of 100 still yields 8, the first price
            // without markup.
            Assert.Equal(8m, ItemPrices.GetItemPrices(item, 100m, false));
        }
    }

    /// <summary>
    /// The report designs carry the parameters that the sales order screens set before printing
    /// (a missing one fails the print).
    /// </summary>
    public class SalesOrderReportDesignTests
    {
        [Fact]
        public void DesignsHoldTheParametersTheScreensSet()
        {
            // Both sales order report types must hold all nine division header parameters.
            string[] division = { "DivisionName", "DivisionAddress1", "DivisionAddress2", "DivisionAddressAlt", "DivisionAddressCity",
                "DivisionAddressStateCode", "DivisionAddressZipCode", "DivisionPhone", "DivisionFax" };
            foreach (LorraniaReport report in new LorraniaReport[] { new SalesOrderReport(), new SalesOrderWithKitReport() })
                Assert.All(division, name => Assert.NotNull(report.Parameters[name]));

            // Names run Period01 to Period13, since the "00" format pads to two digits, and both
            // query reports must hold all thirteen.
            string[] periods = Enumerable.Range(1, 13).Select(period => "Period" + period.ToString("00")).ToArray();
            foreach (LorraniaReport report in new LorraniaReport[] { new SalesOrderQueryByCustomer(), new SalesOrderQueryByItem() })
                Assert.All(periods, name => Assert.NotNull(report.Parameters[name]));
        }
    }
}
