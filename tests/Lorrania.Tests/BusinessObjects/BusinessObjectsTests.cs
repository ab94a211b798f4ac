/*
 * Exercises the business objects' calculations on hand-built entities and fixed dates, so each
 * expected value can be worked out by hand. The areas covered are shift and work lengths, machine
 * calendar dates, payment term dates, formula evaluation, quote costing and pricing, vendor price
 * breaks, time-clock hours, and purchase order and invoice line amounts. Each test class builds
 * its objects through small private factory methods, so every test starts from fresh state and no
 * two tests share an instance. Many tests change one field and call the same method again, which
 * isolates how that input moves the result. Where input is missing or bad, the tests assert null
 * results, showing the code gives up without throwing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lorrania.BusinessObjects;
using Xunit;
using Formula = Lorrania.BusinessObjects.Calculation.Calculation;

namespace Lorrania.Tests.BusinessObjects
{
    /// <summary>
    /// Shift hours and the machine work calendar, as the time clock and the scheduler use them.
    /// </summary>
    public class ShiftAndCalendarTests
    {
        // 2024-01-01 is a Monday.
        private static readonly DateTime Monday = new DateTime(2024, 1, 1);

        /// <summary>
        /// Only Monday is switched on: 08:00 to 17:00 with a 30-minute lunch at 12:00 that is
        /// scanned daily. Any other day therefore has no shift.
        /// </summary>
        private static Shift DayShift()
        {
            Shift shift = new Shift();
            shift.Monday = true;
            shift.MondayStartTime = "08:00";
            shift.MondayEndTime = "17:00";
            shift.MondayLunchOutTime = "12:00";
            shift.MondayLunchInTime = "12:30";
            shift.DailyScanLunch = true;
            return shift;
        }

        [Fact]
        public void WorkLengthIsShiftLessScannedLunch()
        {
            Shift shift = DayShift();
            // 08:00 to 17:00 is 9 hours. Because DailyScanLunch is set, the 12:00 to 12:30 lunch
            // is subtracted, leaving 8.5 work hours.
            Assert.Equal(9m, shift.CalculateShiftLength(Monday));
            Assert.Equal(8.5m, shift.CalculateWorkLength(Monday));
            // Any time within the day, here 14:10, maps back to that day's 08:00 start.
            Assert.Equal(Monday.AddHours(8), shift.ShiftStartTime(Monday.AddHours(14).AddMinutes(10)));

            // A night shift runs past midnight.
            shift.MondayStartTime = "22:00";
            shift.MondayEndTime = "06:00";
            shift.MondayLunchOutTime = "02:00";
            shift.MondayLunchInTime = "02:30";
            // 22:00 to 06:00 wraps past midnight: 2 hours before it plus 6 after gives 8, and the
            // 02:00 to 02:30 lunch leaves 7.5.
            Assert.Equal(8m, shift.CalculateShiftLength(Monday));
            Assert.Equal(7.5m, shift.CalculateWorkLength(Monday));
        }

        [Fact]
        public void DayOffAndMissingTimesGiveNoLength()
        {
            Shift shift = DayShift();
            // Tuesday is not enabled, so both the work length and the shift start come back null
            // rather than zero.
            Assert.Null(shift.CalculateWorkLength(Monday.AddDays(1)));
            Assert.Null(shift.ShiftStartTime(Monday.AddDays(1)));
            // An end time that is not a valid time, such as the blank pattern "__:__", makes both
            // lengths null.
            shift.MondayEndTime = "__:__";
            Assert.Null(shift.CalculateShiftLength(Monday));
            Assert.Null(shift.CalculateWorkLength(Monday));
        }

        /// <summary>
        /// Saturday and Sunday carry 8 hours too but are switched off, so the tests show that the
        /// day flags, not the hour fields, decide which days count.
        /// </summary>
        private static Machine WeekdayMachine()
        {
            Machine machine = new Machine();
            machine.Monday = machine.Tuesday = machine.Wednesday = machine.Thursday = machine.Friday = true;
            machine.Saturday = machine.Sunday = false;
            machine.MondayHours = machine.TuesdayHours = machine.WednesdayHours = machine.ThursdayHours = machine.FridayHours = 8m;
            machine.SaturdayHours = machine.SundayHours = 8m;
            return machine;
        }

        [Fact]
        public void MachineCalendarCountsOnlyWorkDays()
        {
            Machine machine = WeekdayMachine();
            // Five enabled days at 8 hours each give 40; the weekend's hours are ignored.
            Assert.Equal(40d, Machine.GetWeeklyWorkHours(machine));
            // 20 hours from Monday: Monday and Tuesday take 16, and the remaining 4 fall on
            // Wednesday, two days on.
            Assert.Equal(Monday.AddDays(2), Machine.GetWorkDateForNextXHours(machine, Monday, 20));
            // Friday's 8 hours leave 2, the weekend adds none, Monday finishes them.
            Assert.Equal(Monday.AddDays(7), Machine.GetWorkDateForNextXHours(machine, Monday.AddDays(4), 10));
            // Monday plus 5 days is Saturday, which is switched off.
            Assert.False(Machine.IsWorkDay(machine, Monday.AddDays(5)));
        }

        [Fact]
        public void NoHoursToScheduleStaysOnTheStartDate()
        {
            Machine machine = WeekdayMachine();
            // Both zero and NaN hours return the start date unchanged instead of advancing it.
            Assert.Equal(Monday, Machine.GetWorkDateForNextXHours(machine, Monday, 0));
            Assert.Equal(Monday, Machine.GetWorkDateForNextXHours(machine, Monday, double.NaN));
        }
    }

    /// <summary>
    /// Payment terms: due and discount dates by days, months or period.
    /// </summary>
    public class TermDateTests
    {
        /// <summary>
        /// Builds a term type holding only its code; the term methods choose counting by days, by
        /// months or by period from this code.
        /// </summary>
        private static TermType Type(string code)
        {
            TermType type = new TermType();
            type.Code = code;
            return type;
        }

        [Fact]
        public void DueDateByDaysMonthsAndPeriod()
        {
            DateTime invoiceDate = new DateTime(2024, 1, 15);
            Term term = new Term();
            term.DueDays = 30;
            term.DueMonths = 2;
            term.DueType = Type("001");
            // Code "001" counts days: January 15 plus 30 days is February 14.
            Assert.Equal(new DateTime(2024, 2, 14), term.CalculateDueDate(invoiceDate));
            term.DueType = Type("002");
            // Code "002" counts months: January 15 plus 2 months is March 15.
            Assert.Equal(new DateTime(2024, 3, 15), term.CalculateDueDate(invoiceDate));
            // Period: the 10th of the month after next month's start, two months on.
            term.DueDays = 10;
            term.DueType = Type("003");
            // With DueDays 10 and DueMonths 2 the expected date is April 10, so under this code
            // the day count becomes a day of the month.
            Assert.Equal(new DateTime(2024, 4, 10), term.CalculateDueDate(invoiceDate));
        }

        [Fact]
        public void DiscountDateUsesItsOwnTypeAndTermWithoutTypeKeepsTheDate()
        {
            DateTime invoiceDate = new DateTime(2024, 1, 15);
            Term term = new Term();
            term.DiscountDays = 10;
            term.DueDays = 30;
            // Neither DiscountType nor DueType is set, so both dates fall back to the invoice date
            // even though day counts are present.
            Assert.Equal(invoiceDate, term.CalculateDiscountDate(invoiceDate));
            Assert.Equal(invoiceDate, term.CalculateDueDate(invoiceDate));
            term.DiscountType = Type("001");
            // Only DiscountType is needed for the discount date: code "001" adds the 10
            // DiscountDays, giving January 25.
            Assert.Equal(new DateTime(2024, 1, 25), term.CalculateDiscountDate(invoiceDate));
        }
    }

    /// <summary>
    /// The formula engine that operation setup and run formulas go through.
    /// </summary>
    public class CalculationTests
    {
        [Fact]
        public void VariablesAreSubstitutedByWholeName()
        {
            // LEN starts with the same letter as L, so substituting by whole name is what keeps
            // LEN from being read as L followed by EN.
            var variables = new List<KeyValuePair<string, decimal>>
            {
                new KeyValuePair<string, decimal>("L", 12m),
                new KeyValuePair<string, decimal>("W", 2.5m),
                new KeyValuePair<string, decimal>("LEN", 3m)
            };
            // 12 * 2.5 / 2 = 15.
            Assert.Equal(15m, Formula.Evaluate("L*W/2", variables));
            // 12 % 5 is the remainder 2; adding LEN, which is 3, gives 5.
            Assert.Equal(5m, Formula.Evaluate("LEN+(L%5)", variables));
            // A tiny result, whose text has an exponent, still comes back.
            Assert.Equal(0.00001m, Formula.Evaluate("L/1200000", variables));
        }

        [Fact]
        public void DivisionByZeroAndBadFormulasGiveNull()
        {
            // Division by zero, a trailing operator and an unknown variable all return null rather
            // than throwing.
            Assert.Null(Formula.Evaluate("1/0"));
            Assert.Null(Formula.Evaluate("2*"));
            Assert.Null(Formula.Evaluate("X+1", new List<KeyValuePair<string, decimal>>()));
        }
    }

    /// <summary>
    /// Quote bill-of-material costing with price and markup breaks, and the quote's
    /// per-quantity figures built on it.
    /// </summary>
    public class QuoteCostingTests
    {
        /// <summary>
        /// Builds the hardware case: item type "003", calculation type "302", a quoting unit of 1
        /// and two parts per piece. Break 1 starts at quantity 1 with price 5 and a 20 percent
        /// markup. Break 2 starts at quantity 100 with price 4 and a 10 percent markup.
        /// </summary>
        private static QuoteAssembly Hardware()
        {
            ItemType itemType = new ItemType();
            itemType.Code = "003";
            Item item = new Item();
            item.ItemType = itemType;
            CalculationType calculationType = new CalculationType();
            calculationType.Code = "302";
            UnitOfMeasureSet unitOfMeasureSet = new UnitOfMeasureSet();
            unitOfMeasureSet.QuotingUnitOfMeasureValue = 1m;
            QuoteAssembly quoteAssembly = new QuoteAssembly();
            quoteAssembly.Item = item;
            quoteAssembly.CalculationType = calculationType;
            quoteAssembly.UnitOfMeasureSet = unitOfMeasureSet;
            quoteAssembly.QuantityPerInverse = 1m;
            quoteAssembly.QuantityRequired = 2m;
            quoteAssembly.Quantity1 = 1m;
            quoteAssembly.Price1 = 5m;
            quoteAssembly.MarkupPercentage1 = 20m;
            quoteAssembly.Quantity2 = 100m;
            quoteAssembly.Price2 = 4m;
            quoteAssembly.MarkupPercentage2 = 10m;
            return quoteAssembly;
        }

        [Fact]
        public void HardwareCostFollowsThePriceBreakOfTheRequiredQuantity()
        {
            QuoteAssembly quoteAssembly = Hardware();
            // 10 pieces need 20 parts: break 1 at 5 each, two parts per piece.
            Assert.Equal(10m, quoteAssembly.CalculateCost(10m, false));
            // 60 pieces need 120 parts: break 2 at 4.
            Assert.Equal(8m, quoteAssembly.CalculateCost(60m, false));
            // The price applies the markup of the same break to the per-piece cost: 10 * 1.2 = 12
            // for 10 pieces, and 8 * 1.1 = 8.8 for 60 pieces.
            Assert.Equal(12m, quoteAssembly.CalculatePrice(10m, 10m));
            Assert.Equal(8.8m, quoteAssembly.CalculatePrice(60m, 8m));
        }

        [Fact]
        public void SetupAndMinimumChargesAreSpreadOverTheQuantity()
        {
            QuoteAssembly quoteAssembly = Hardware();
            quoteAssembly.SetupCharge = 50m;
            // The setup charge of 50, spread over 10 pieces, adds 5 to the 10 per piece, giving
            // 15. Passing true as the second argument leaves this case unchanged.
            Assert.Equal(15m, quoteAssembly.CalculateCost(10m, false));
            Assert.Equal(15m, quoteAssembly.CalculateCost(10m, true));
            quoteAssembly.SetupCharge = null;
            quoteAssembly.MinimumCharge = 500m;
            // 20 parts at 5 cost 100 in total, which is under the minimum charge of 500. Spreading
            // 500 over 10 pieces raises the per-piece cost to 50.
            Assert.Equal(50m, quoteAssembly.CalculateCost(10m, false));
        }

        /// <summary>
        /// A quote whose bill of material is the single hardware assembly, so the quote's figures
        /// derive from that one assembly.
        /// </summary>
        private static Quote QuoteWithHardware()
        {
            Quote quote = new Quote();
            quote.QuoteAssemblyList.Add(Hardware());
            return quote;
        }

        [Fact]
        public void QuoteQuantityPricesTheBillOfMaterialWithTheQuantityMarkup()
        {
            Quote quote = QuoteWithHardware();
            QuoteQuantity quoteQuantity = new QuoteQuantity();
            quoteQuantity.Quantity = 10m;
            quoteQuantity.MarkupPercentage = 50m;
            // Recalculating with an empty lookup list fills the quantity's cost and price fields
            // from the bill of material.
            quote.RecalculateQuantity(quoteQuantity, new ObservableCollection<LookupTableValue>(), true, false);
            // HardwareCost of 10 and HardwarePrice of 12 come from break 1. The quantity's own 50
            // percent markup on 12 gives a Price of 18, and times 10 pieces an ExtendedPrice of
            // 180.
            Assert.Equal(10m, quoteQuantity.HardwareCost);
            Assert.Equal(12m, quoteQuantity.HardwarePrice);
            Assert.Equal(10m, quoteQuantity.Cost);
            Assert.Equal(18m, quoteQuantity.Price);
            Assert.Equal(180m, quoteQuantity.ExtendedPrice);
            // As a margin, 50 percent doubles the price.
            quote.CalculatePrice(quoteQuantity, false);
            // Called with false, CalculatePrice treats the percentage as a margin: 12 / (1 - 0.5)
            // = 24.
            Assert.Equal(24m, quoteQuantity.Price);
        }

        [Fact]
        public void SalePriceGivesBackTheMarkupAndFullMarginHasNoPrice()
        {
            Quote quote = QuoteWithHardware();
            QuoteQuantity quoteQuantity = new QuoteQuantity();
            quoteQuantity.Quantity = 10m;
            quote.RecalculateQuantity(quoteQuantity, new ObservableCollection<LookupTableValue>(), true, false);
            quoteQuantity.SalePrice = 15m;
            quote.CalculateMarkup(quoteQuantity, true);
            // A sale price of 15 against the hardware price of 12 is read back as a 25 percent
            // markup, since 12 * 1.25 = 15.
            Assert.Equal(25m, quoteQuantity.MarkupPercentage);
            quoteQuantity.MarkupPercentage = 100m;
            quote.CalculatePrice(quoteQuantity, false);
            // A 100 percent margin would mean dividing by 1 - 1 = 0, so Price is left null.
            Assert.Null(quoteQuantity.Price);
        }
    }

    /// <summary>
    /// Vendor price breaks of an item: lookup, sorting and sell prices.
    /// </summary>
    public class ItemVendorPriceBreakTests
    {
        [Fact]
        public void PriceIsTheHighestBreakReachedPlusTheCommodityCharge()
        {
            Item item = new Item();
            item.CommodityPrice = 2m;
            item.CommodityPercentage = 50m;
            ItemVendor itemVendor = new ItemVendor();
            itemVendor.Quantity1 = 1m; itemVendor.Price1 = 10m;
            itemVendor.Quantity2 = 10m; itemVendor.Price2 = 9m;
            itemVendor.Quantity3 = 100m; itemVendor.Price3 = 8m;
            // The commodity charge is 3 in every case: the commodity price of 2 plus 50 percent of
            // it. 25 pieces reach break 2, so the price is 9 + 3 = 12.
            Assert.Equal(12m, itemVendor.GetPrice(item, 25m));
            // 100 pieces reach break 3 exactly, so the price is 8 + 3 = 11.
            Assert.Equal(11m, itemVendor.GetPrice(item, 100m));
            // Below the first break the first price still applies; without an item no charge.
            Assert.Equal(13m, itemVendor.GetPrice(item, 0.5m));
            // Without an item, 25 pieces get the bare break 2 price of 9.
            Assert.Equal(9m, itemVendor.GetPrice(null, 25m));
        }

        [Fact]
        public void SortDropsEmptyAndRepeatedBreaksAndOrdersByQuantity()
        {
            ItemVendor itemVendor = new ItemVendor();
            // Sets the breaks out of order on purpose. Slot 2 is left empty, slot 4 has a price
            // but no quantity, and slot 5 repeats quantity 10 from slot 3.
            itemVendor.Quantity1 = 100m; itemVendor.Price1 = 8m; itemVendor.SellPrice1 = 9.6m;
            itemVendor.Quantity3 = 10m; itemVendor.Price3 = 9m; itemVendor.MarkupPercentage3 = 20m; itemVendor.SellPrice3 = 10.8m;
            itemVendor.Price4 = 12m;
            itemVendor.Quantity5 = 10m; itemVendor.Price5 = 7m;
            itemVendor.SortBreakOuts();
            // Slot 4's price of 12 with no quantity comes first, at quantity 1, followed by 10 and
            // 100. Of the two breaks at quantity 10, slot 3's price of 9 is kept and slot 5's
            // price of 7 is dropped.
            Assert.Equal(new decimal?[] { 1m, 10m, 100m, null }, new[] { itemVendor.Quantity1, itemVendor.Quantity2, itemVendor.Quantity3, itemVendor.Quantity4 });
            Assert.Equal(new decimal?[] { 12m, 9m, 8m, null }, new[] { itemVendor.Price1, itemVendor.Price2, itemVendor.Price3, itemVendor.Price4 });
            // Slot 3's markup moves with its break into slot 2.
            Assert.Equal(20m, itemVendor.MarkupPercentage2);
            // Sell prices move with their breaks.
            Assert.Equal(new decimal?[] { null, 10.8m, 9.6m }, new[] { itemVendor.SellPrice1, itemVendor.SellPrice2, itemVendor.SellPrice3 });
            // The repeated break's slot 5 is cleared by the sort.
            Assert.Null(itemVendor.Quantity5);
        }

        [Fact]
        public void SellPriceFromMarkupOrMarginAndMarkupFromSellPrice()
        {
            Item item = new Item();
            item.CommodityPrice = 2m;
            item.CommodityPercentage = 50m;
            ItemVendor itemVendor = new ItemVendor();
            itemVendor.Quantity1 = 1m; itemVendor.Price1 = 10m; itemVendor.MarkupPercentage1 = 30m;
            itemVendor.Quantity2 = 10m; itemVendor.Price2 = 10m; itemVendor.SellPrice2 = 26m;
            itemVendor.CalculateBreakOuts(item, true);
            // Slot 1: the price of 10 plus the commodity charge of 3 is 13, and a 30 percent
            // markup makes 16.9. Slot 2 works backwards from its sell price: 26 against 13 is a
            // 100 percent markup.
            Assert.Equal(16.9m, itemVendor.SellPrice1);
            Assert.Equal(100m, itemVendor.MarkupPercentage2);
            // 5 pieces fall in break 1, so break 1's sell price applies.
            Assert.Equal(16.9m, itemVendor.GetSellPrice(5m));
            itemVendor.MarkupPercentage1 = 35m;
            itemVendor.CalculateBreakOuts(item, false);
            // Passed false, the percentage is taken as a margin: 13 / (1 - 0.35) = 20.
            Assert.Equal(20m, itemVendor.SellPrice1);
        }

        [Fact]
        public void FullMarginAndMissingQuantityClearTheSlot()
        {
            ItemVendor itemVendor = new ItemVendor();
            itemVendor.Quantity1 = 1m; itemVendor.Price1 = 10m; itemVendor.MarkupPercentage1 = 100m;
            itemVendor.Price2 = 5m; itemVendor.SellPrice2 = 6m;
            itemVendor.CalculateBreakOuts(new Item(), false);
            // With false selecting margin, a 100 percent margin leaves no sell price for slot 1.
            Assert.Null(itemVendor.SellPrice1);
            // Slot 2 has no quantity, so its price and sell price are cleared.
            Assert.Null(itemVendor.Price2);
            Assert.Null(itemVendor.SellPrice2);
        }
    }

    /// <summary>
    /// Daily hours of a time-clock entry against its shift.
    /// </summary>
    public class TimeClockDailyHoursTests
    {
        private static readonly DateTime Monday = new DateTime(2024, 1, 1);

        /// <summary>
        /// Builds a Monday entry against an 08:00 to 17:00 shift that allows 8 hours before
        /// overtime 1. Clock-in is 40 seconds past 08:00 and lunch runs 12:00 to 12:30. The caller
        /// chooses the entry type's paid flag and the clock-out hour.
        /// </summary>
        private static TimeClockEntry Entry(bool paid, int outHour)
        {
            Shift shift = new Shift();
            shift.Monday = true;
            shift.MondayStartTime = "08:00";
            shift.MondayEndTime = "17:00";
            shift.MondayLunchOutTime = "12:00";
            shift.MondayLunchInTime = "12:30";
            shift.MondayOT1 = 8m;
            shift.MondayOT1Enabled = true;
            TimeClockEntryType type = new TimeClockEntryType();
            type.PaidHours = paid;
            type.CalculateTowardsOverTimeHours = true;
            TimeClockEntry entry = new TimeClockEntry();
            entry.Shift = shift;
            entry.TimeClockEntryType = type;
            entry.ClockIn = Monday.AddHours(8).AddSeconds(40);
            entry.LunchOut = Monday.AddHours(12);
            entry.LunchIn = Monday.AddHours(12).AddMinutes(30);
            entry.ClockOut = Monday.AddHours(outHour);
            return entry;
        }

        [Fact]
        public void HoursPastTheDailyThresholdAreOvertime()
        {
            TimeClockEntry entry = Entry(true, 17);
            entry.FigureDailyHours(0m);
            // 08:00:40 to 17:00, less the half-hour lunch, is expected as 8.5 total hours, so the
            // extra 40 seconds do not show.
            Assert.Equal(0.5m, entry.LunchHours);
            Assert.Equal(8.5m, entry.TotalHours);
            // Regular hours stop at the MondayOT1 threshold of 8, and the remaining 0.5 goes to
            // overtime 1.
            Assert.Equal(8m, entry.RegularHours);
            Assert.Equal(0.5m, entry.Overtime1Hours);
            // With 40 hours already worked the whole day is overtime.
            entry.FigureDailyHours(40m);
            Assert.Equal(0m, entry.RegularHours);
            Assert.Equal(8.5m, entry.Overtime1Hours);
        }

        [Fact]
        public void UnpaidAndIncompleteEntries()
        {
            TimeClockEntry entry = Entry(false, 16);
            entry.FigureDailyHours(0m);
            // With an unpaid type and clock-out at 16:00, the 7.5 hours (8 less lunch) are unpaid,
            // and none are regular.
            Assert.Equal(7.5m, entry.UnpaidHours);
            Assert.Equal(0m, entry.RegularHours);
            entry.LunchIn = null;
            // With LunchIn missing the entry is incomplete, and both total and unpaid hours drop
            // to zero.
            entry.FigureDailyHours(0m);
            Assert.Equal(0m, entry.TotalHours);
            Assert.Equal(0m, entry.UnpaidHours);
        }
    }

    /// <summary>
    /// Purchase order and invoice line amounts.
    /// </summary>
    public class LineCalculationTests
    {
        /// <summary>
        /// The code of the billing address's first sales tax type decides how the second tax is
        /// figured. The rates are 5 and 10 percent, and amounts are shown in home currency.
        /// </summary>
        private static PurchaseOrder Order(string salesTaxType1Code)
        {
            SalesTaxType salesTaxType = new SalesTaxType();
            salesTaxType.Code = salesTaxType1Code;
            Address address = new Address();
            address.SalesTaxType1 = salesTaxType;
            PurchaseOrder purchaseOrder = new PurchaseOrder();
            purchaseOrder.ShowByHomeCurrency = true;
            purchaseOrder.BillingAddress = address;
            purchaseOrder.SalesTax1Rate = 5m;
            purchaseOrder.SalesTax2Rate = 10m;
            return purchaseOrder;
        }

        private static PurchaseOrderLine Line()
        {
            PurchaseOrderLine line = new PurchaseOrderLine();
            line.Quantity = 4m;
            line.VendorUnit = 1m;
            line.Price = 25m;
            line.Taxable = true;
            return line;
        }

        [Fact]
        public void PurchaseOrderLineTaxesAndCompoundSecondTax()
        {
            PurchaseOrderLine line = Line();
            line.Calculate(Order("001"), null, 2);
            // Quantity 4 at 25 is 100. Under "001" each tax is taken on that 100 separately,
            // giving 5 and 10.
            Assert.Equal(5m, line.SalesTax1Amount);
            Assert.Equal(10m, line.SalesTax2Amount);
            // The extended amount carries the taxes.
            Assert.Equal(115m, line.ExtendedAmount);
            line.Calculate(Order("002"), null, 2);
            // Under "002" the second tax is compounded on the first: 10 percent of 105 is 10.5, so
            // the total is 100 + 5 + 10.5 = 115.5.
            Assert.Equal(10.5m, line.SalesTax2Amount);
            Assert.Equal(115.5m, line.ExtendedAmount);
        }

        [Fact]
        public void MinimumLotPriceAndMissingOrder()
        {
            PurchaseOrderLine line = Line();
            line.Taxable = false;
            line.Minimum = 150m;
            line.Calculate(Order("001"), null, 2);
            // Taxes are off here, and 4 * 25 = 100 is below the Minimum of 150, so the minimum is
            // charged.
            Assert.Equal(150m, line.ExtendedAmount);
            line.Minimum = 0m;
            line.LotPrice = true;
            line.Calculate(Order("001"), null, 2);
            // As a lot price, the 25 is the whole line amount, not a price per unit.
            Assert.Equal(25m, line.ExtendedAmount);
            // Without an order every total is cleared.
            line.Calculate(null, null, 2);
            Assert.Null(line.ExtendedAmount);
        }

        [Fact]
        public void InvoiceLineExtendedAmountIsRounded()
        {
            InvoiceLine line = new InvoiceLine();
            line.Quantity = 3m;
            line.VendorUnit = 1m;
            line.Price = 1.333m;
            line.CalculateExtendedAmount(2);
            // 3 * 1.333 = 3.999, which rounded to 2 decimals is 4.
            Assert.Equal(4m, line.ExtendedAmount);
            line.Price = null;
            line.CalculateExtendedAmount(2);
            // A null price gives an amount of zero, not null.
            Assert.Equal(0m, line.ExtendedAmount);
        }
    }
}
