/*
 * Checks that a run of digits is read as a date in the field order of the current culture's short
 * date pattern. The test switches the thread culture and restores the saved one in finally, so
 * other tests keep their culture. Under de-DE the day comes first and under en-US the month;
 * digits that do not form a valid date come back as SqlDateTime.MinValue.
 */
using System;
using System.Data.SqlTypes;
using System.Globalization;
using System.Threading;
using CysaVio.Utilities;
using Xunit;

namespace Lorrania.Tests.Client
{
    // Dates typed as digits in the sales order lot and blanket line entries.
    public class DateEntryTests
    {
        [Fact]
        public void DigitsFollowTheUsersShortDatePatternAndWrongOnesGiveTheMinimumDate()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                // With false the pattern is digits only, with no separators. With true it keeps
                // the culture's separator, which gives the dotted form under de-DE.
                Assert.Equal("ddMMyyyy", DateTimeUtil.SetDateFormatting(false));
                Assert.Equal(new DateTime(2024, 3, 15), DateTimeUtil.ConvertNumericDatesToRegion("15032024"));
                Assert.Equal("15.03.2024", new DateTime(2024, 3, 15).ToString(DateTimeUtil.SetDateFormatting(true)));

                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                Assert.Equal(new DateTime(2024, 3, 15), DateTimeUtil.ConvertNumericDatesToRegion("03152024"));
                // Read month first, 15 is not a valid month, so the minimum date comes back.
                Assert.Equal(SqlDateTime.MinValue.Value, DateTimeUtil.ConvertNumericDatesToRegion("15032024"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
