/*
 * Tests LorraniaValueParser, which turns typed text into decimal, date and time values for a
 * control and formats numbers back to text. Its inputs are the text, the control's current value,
 * a format, optional bounds and a culture. The tests also cover LorraniaGridPreferences, which
 * stores each grid's column order as a named line in a text file and reads it back.
 */
using System;
using System.Globalization;
using System.IO;
using Lorrania.Controls;
using Xunit;

namespace Lorrania.Tests.Controls
{
    public class ValueParserTests
    {
        /// <summary>
        /// A fixed culture keeps parsing and formatting independent of the machine's settings.
        /// </summary>
        private static readonly CultureInfo EnUs = new CultureInfo("en-US");

        [Fact]
        public void NumberTextBecomesTheValue()
        {
            decimal? value;
            // The arguments are text, current value, format, minimum, maximum and culture.
            // Currency signs and group separators are accepted.
            Assert.True(LorraniaValueParser.TryReadNumber("$1,234.50", null, "#,##0.00", null, null, EnUs, out value));
            Assert.Equal(1234.50m, value);
            // A number in parentheses reads as negative.
            Assert.True(LorraniaValueParser.TryReadNumber("(5)", 2m, "", null, null, EnUs, out value));
            Assert.Equal(-5m, value);
        }

        [Fact]
        public void EmptyTextClearsAndOtherTextIsRejected()
        {
            decimal? value;
            // Whitespace alone succeeds and clears the value to null.
            Assert.True(LorraniaValueParser.TryReadNumber("  ", 5m, "", null, null, EnUs, out value));
            Assert.Null(value);
            Assert.False(LorraniaValueParser.TryReadNumber("12a", 5m, "", null, null, EnUs, out value));
        }

        [Fact]
        public void TextShowingTheValueKeepsItsPrecision()
        {
            decimal? value;
            // 1.2345 shows as "1.23" under two decimals. Typing that same text is not a new value,
            // so the stored precision is kept. "1.24" differs, so it is read as new.
            Assert.False(LorraniaValueParser.TryReadNumber("1.23", 1.2345m, "#,##0.00", null, null, EnUs, out value));
            Assert.True(LorraniaValueParser.TryReadNumber("1.24", 1.2345m, "#,##0.00", null, null, EnUs, out value));
        }

        [Fact]
        public void NumberIsHeldWithinItsBounds()
        {
            decimal? value;
            // Out-of-range numbers are clamped: 150 becomes the maximum 100, and -3 becomes the
            // minimum 0.
            LorraniaValueParser.TryReadNumber("150", null, "", 0m, 100m, EnUs, out value);
            Assert.Equal(100m, value);
            LorraniaValueParser.TryReadNumber("-3", null, "", 0m, 100m, EnUs, out value);
            Assert.Equal(0m, value);
        }

        [Fact]
        public void NumbersShowInTheirFormat()
        {
            Assert.Equal("1,234.50", LorraniaValueParser.FormatNumber(1234.5m, "#,##0.00", EnUs));
            // An empty format gives the plain number, and a null value gives empty text.
            Assert.Equal("7", LorraniaValueParser.FormatNumber(7, "", EnUs));
            Assert.Equal(string.Empty, LorraniaValueParser.FormatNumber(null, "#,##0.00", EnUs));
        }

        [Fact]
        public void TimeIsPutOnTheDayOfTheValue()
        {
            DateTime? value;
            // Only the time of day changes. The 8:00 of the current value becomes 14:30 on the
            // same day.
            Assert.True(LorraniaValueParser.TryParseTime("2:30 PM", new DateTime(2020, 3, 4, 8, 0, 0), EnUs, out value));
            Assert.Equal(new DateTime(2020, 3, 4, 14, 30, 0), value);
            Assert.False(LorraniaValueParser.TryParseTime("25:99", DateTime.Today, EnUs, out value));
        }

        [Fact]
        public void DateShowingTheValueIsNoNewValue()
        {
            string pattern = EnUs.DateTimeFormat.ShortDatePattern;
            DateTime? typed;
            // IsNewDate compares dates as shown under the pattern, so a value at 10:15 on the
            // typed day is not new. A null typed date against a value counts as new.
            LorraniaValueParser.TryParseDate("3/4/2020", EnUs, out typed);
            Assert.False(LorraniaValueParser.IsNewDate(typed, new DateTime(2020, 3, 4, 10, 15, 0), pattern, EnUs));
            Assert.True(LorraniaValueParser.IsNewDate(null, new DateTime(2020, 3, 4), pattern, EnUs));
        }
    }

    public class GridPreferencesTests
    {
        [Fact]
        public void ColumnOrderIsSavedPerGrid()
        {
            // This folder does not exist yet, so the first Load finds no file and returns null.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "GridPreferences.txt");
            try
            {
                Assert.Null(LorraniaGridPreferences.Load(file, "Screen.grid"));

                LorraniaGridPreferences.Save(file, "Screen.grid", new[] { 2, 0, 1 });
                LorraniaGridPreferences.Save(file, "Other.grid", new[] { 0, 1 });
                // Saving a grid again replaces its earlier order and leaves the other grid's line
                // in place.
                LorraniaGridPreferences.Save(file, "Screen.grid", new[] { 1, 0, 2 });

                Assert.Equal(new[] { 1, 0, 2 }, LorraniaGridPreferences.Load(file, "Screen.grid"));
                Assert.Equal(new[] { 0, 1 }, LorraniaGridPreferences.Load(file, "Other.grid"));
                // Grid names match whole, so "Screen" does not find "Screen.grid".
                Assert.Null(LorraniaGridPreferences.Load(file, "Screen"));
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(file), true);
            }
        }

        [Fact]
        public void DamagedLineCountsAsMissing()
        {
            string file = Path.GetTempFileName();
            try
            {
                // A line is the grid name, "=" and comma-separated indexes. An entry that is not a
                // number makes Load return null.
                File.WriteAllText(file, "Screen.grid=2,x,1\n");
                Assert.Null(LorraniaGridPreferences.Load(file, "Screen.grid"));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
