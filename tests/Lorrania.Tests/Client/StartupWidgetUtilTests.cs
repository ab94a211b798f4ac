/*
 * Tests StartupWidgetUtil. It replaces #FromDate and #ToDate in widget SQL with the bounds of a
 * named range, written as yyyyMMdd whatever the culture, and hands the bounds back through the ref
 * arguments as short date strings. The tests cover weeks starting on Sunday, months, quarters and
 * a user-defined range. A separate method removes a parameter's condition from a WHERE clause
 * along with its AND.
 */
using System;
using System.Globalization;
using System.Threading;
using Lorrania.Client.Util;
using Xunit;

namespace Lorrania.Tests.Client
{
    public class StartupWidgetUtilTests
    {
        /// <summary>
        /// Runs the replacement with empty bounds. It checks that the SQL holds the yyyyMMdd forms
        /// of the dates written back into from and to, then returns those dates.
        /// </summary>
        private static string[] Range(string rangeType)
        {
            string from = "", to = "";
            string sql = StartupWidgetUtil.ReplaceFromToDateTime("WHERE d BETWEEN '#FromDate' AND '#ToDate'", rangeType, ref from, ref to);
            Assert.Equal("WHERE d BETWEEN '" + DateTime.Parse(from).ToString("yyyyMMdd") + "' AND '" + DateTime.Parse(to).ToString("yyyyMMdd") + "'", sql);
            return new[] { from, to };
        }

        /// <summary>
        /// Gives the expected bounds as current-culture short dates, the same form the ref strings
        /// come back in.
        /// </summary>
        private static string[] Dates(DateTime from, DateTime to)
        {
            return new[] { from.ToShortDateString(), to.ToShortDateString() };
        }

        [Fact]
        public void WeeksStartOnSunday()
        {
            // Sunday is DayOfWeek 0, so subtracting the day's number lands on Sunday. A Wednesday,
            // 3, goes back three days.
            DateTime sunday = DateTime.Today.AddDays(-(int)DateTime.Today.DayOfWeek);
            Assert.Equal(Dates(sunday, sunday.AddDays(6)), Range("THISWEEK"));
            Assert.Equal(Dates(sunday.AddDays(-7), sunday.AddDays(-1)), Range("LASTWEEK"));
        }

        [Fact]
        public void MonthsAndQuartersRunToTheirLastDay()
        {
            DateTime today = DateTime.Today;
            DateTime month = new DateTime(today.Year, today.Month, 1);
            // Last month runs from one month before the first of this month to the day before this
            // month's first.
            Assert.Equal(Dates(month.AddMonths(-1), month.AddDays(-1)), Range("LASTMONTH"));
            // The named quarters are fixed months of the current year, ending on their last day.
            Assert.Equal(Dates(new DateTime(today.Year, 4, 1), new DateTime(today.Year, 6, 30)), Range("SECONDQUARTER"));
            Assert.Equal(Dates(new DateTime(today.Year, 10, 1), new DateTime(today.Year, 12, 31)), Range("FOURTHQUARTER"));
            // The current quarter's first month is computed with integer division. For May, (5 -
            // 1) / 3 * 3 + 1 = 4, so last quarter runs from January to the end of March.
            DateTime quarter = new DateTime(today.Year, (today.Month - 1) / 3 * 3 + 1, 1);
            Assert.Equal(Dates(quarter.AddMonths(-3), quarter.AddDays(-1)), Range("LASTQUARTER"));
        }

        [Fact]
        public void AnUnknownRangeLeavesTheDatesAsGiven()
        {
            string from = "1/1/2000", to = "1/2/2000";
            // USERDEFINED keeps the given bounds. The from date is only rewritten as yyyyMMdd in
            // the SQL, and to is left unchanged.
            Assert.Equal("20000101", StartupWidgetUtil.ReplaceFromToDateTime("#FromDate", "USERDEFINED", ref from, ref to));
            Assert.Equal("1/2/2000", to);
        }

        [Fact]
        public void DatesGoIntoTheSqlInOneFormWhateverTheCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // en-GB reads dates day first, so text like 31/01 is valid only in this culture. The
            // SQL must still get yyyyMMdd.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
            try
            {
                string from = "31/01/2024", to = "29/02/2024";
                Assert.Equal("d BETWEEN '20240131' AND '20240229'",
                    StartupWidgetUtil.ReplaceFromToDateTime("d BETWEEN '#FromDate' AND '#ToDate'", "USERDEFINED", ref from, ref to));
                // THISYEAR starts on the first of January of the current year.
                Assert.Equal("'" + DateTime.Today.Year + "0101'", StartupWidgetUtil.ReplaceFromToDateTime("'#FromDate'", "THISYEAR", ref from, ref to));
            }
            finally
            {
                // Restoring the culture keeps the change from leaking into other tests on this
                // thread.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void RemovingAConditionDropsItAndItsAnd()
        {
            // The condition and its preceding AND are cut, which leaves the space before them. SQL
            // without the parameter comes back unchanged.
            Assert.Equal("SELECT * FROM i WHERE i.Type = 1 ",
                StartupWidgetUtil.RemoveSQLCondition("SELECT * FROM i WHERE i.Type = 1 AND i.Salesperson = @Salesperson", "@Salesperson"));
            Assert.Equal("SELECT * FROM i WHERE i.Type = 1", StartupWidgetUtil.RemoveSQLCondition("SELECT * FROM i WHERE i.Type = 1", "@Salesperson"));
        }

        [Fact]
        public void RemovingAConditionOnAColumnWithoutAliasDropsItAndItsAnd()
        {
            // Columns with no table alias and a # marker instead of an @ parameter are handled the
            // same way.
            Assert.Equal("SELECT * FROM i WHERE Type = 1 ",
                StartupWidgetUtil.RemoveSQLCondition("SELECT * FROM i WHERE Type = 1 AND Salesperson = #SalespersonId", "#SalespersonId"));
        }
    }
}
