/*
 * Helpers that prepare widget SQL text. ReplaceFromToDateTime turns a range keyword into from and
 * to dates relative to the local current date, returns them through its ref parameters as short
 * date strings, and writes them into the #FromDate and #ToDate placeholders as yyyyMMdd.
 * RemoveSQLCondition cuts one "column = parameter" condition, together with its trailing AND, out
 * of the SQL text.
 */
using System;

using PriveVik;
using Lorrania.Client.Controls;

namespace Lorrania.Client.Util
{
    public class StartupWidgetUtil
    {
        /// <summary>
        /// The range keyword must equal an upper-cased enum name, such as "THISWEEK". If no keyword
        /// matches, the caller's own strFromDate and strToDate stay unchanged and are still
        /// substituted. A null keyword throws at the first comparison.
        /// </summary>
        public static string ReplaceFromToDateTime(string sql, string strDateRangeType, ref string strFromDate, ref string strToDate)
        {
            string result = sql;
            DateTime now = DateTime.Now;

            if (IsRangeType(strDateRangeType, WidgetDateRangeType.Today))
            {
                strFromDate = now.ToShortDateString();
                strToDate = strFromDate;
            }
            if (IsRangeType(strDateRangeType, WidgetDateRangeType.Yesterday))
            {
                strFromDate = now.AddDays(-1).ToShortDateString();
                strToDate = strFromDate;
            }
            if (IsRangeType(strDateRangeType, WidgetDateRangeType.Tomorrow))
            {
                strFromDate = now.AddDays(1).ToShortDateString();
                strToDate = strFromDate;
            }

            // weekStart acts as the week's first day: this week is weekStart to +6, last week is
            // -7 to -1, and next week is +7 to +13, seven days each.
            if (IsRangeType(strDateRangeType, WidgetDateRangeType.ThisWeek))
            {
                DateTime weekStart = MDateTimeUtils.LastDateOfWeek(now, DayOfWeek.Sunday);
                strFromDate = weekStart.ToShortDateString();
                strToDate = weekStart.AddDays(6).ToShortDateString();
            }
            if (IsRangeType(strDateRangeType, WidgetDateRangeType.LastWeek))
            {
                DateTime weekStart = MDateTimeUtils.LastDateOfWeek(now, DayOfWeek.Sunday);
                strFromDate = weekStart.AddDays(-7).ToShortDateString();
                strToDate = weekStart.AddDays(-1).ToShortDateString();
            }
            if (IsRangeType(strDateRangeType, WidgetDateRangeType.NextWeek))
            {
                DateTime weekStart = MDateTimeUtils.LastDateOfWeek(now, DayOfWeek.Sunday);
                strFromDate = weekStart.AddDays(7).ToShortDateString();
                strToDate = weekStart.AddDays(13).ToShortDateString();
            }

            // Stepping months from day 1 keeps the previous and next month on their first day,
            // which becomes the from date.
            DateTime monthStart = new DateTime(now.Year, now.Month, 1);
            if (IsRangeType(strDateRangeType, WidgetDateRangeType.ThisMonth))
            {
                strFromDate = monthStart.ToShortDateString();
                strToDate = MDateTimeUtils.LastDateOfMonth(now).ToShortDateString();
            }
            if (IsRangeType(strDateRangeType, WidgetDateRangeType.LastMonth))
            {
                DateTime lastMonth = monthStart.AddMonths(-1);
                strFromDate = lastMonth.ToShortDateString();
                strToDate = MDateTimeUtils.LastDateOfMonth(lastMonth).ToShortDateString();
            }
            if (IsRangeType(strDateRangeType, WidgetDateRangeType.NextMonth))
            {
                DateTime nextMonth = monthStart.AddMonths(1);
                strFromDate = nextMonth.ToShortDateString();
                strToDate = MDateTimeUtils.LastDateOfMonth(nextMonth).ToShortDateString();
            }

            if (IsRangeType(strDateRangeType, WidgetDateRangeType.ThisQuarter))
            {
                SetQuarterDates(now, ref strFromDate, ref strToDate);
            }
            // Three months back from the month start always lands in the previous quarter. In
            // month 5 it reaches month 2, so DatesOfQuarter gives the quarter that holds month 2.
            // In month 1 it reaches month 10 of the year before.
            if (IsRangeType(strDateRangeType, WidgetDateRangeType.LastQuarter))
            {
                SetQuarterDates(monthStart.AddMonths(-3), ref strFromDate, ref strToDate);
            }
            if (IsRangeType(strDateRangeType, WidgetDateRangeType.NextQuarter))
            {
                SetQuarterDates(monthStart.AddMonths(3), ref strFromDate, ref strToDate);
            }
            if (IsRangeType(strDateRangeType, WidgetDateRangeType.FirstQuarter))
            {
                SetQuarterDates(new DateTime(now.Year, 1, 1), ref strFromDate, ref strToDate);
            }
            if (IsRangeType(strDateRangeType, WidgetDateRangeType.SecondQuarter))
            {
                SetQuarterDates(new DateTime(now.Year, 4, 1), ref strFromDate, ref strToDate);
            }
            if (IsRangeType(strDateRangeType, WidgetDateRangeType.ThirdQuarter))
            {
                SetQuarterDates(new DateTime(now.Year, 7, 1), ref strFromDate, ref strToDate);
            }
            if (IsRangeType(strDateRangeType, WidgetDateRangeType.FourthQuarter))
            {
                SetQuarterDates(new DateTime(now.Year, 10, 1), ref strFromDate, ref strToDate);
            }

            if (IsRangeType(strDateRangeType, WidgetDateRangeType.ThisYear))
            {
                strFromDate = new DateTime(now.Year, 1, 1).ToShortDateString();
                strToDate = new DateTime(now.Year, 12, 31).ToShortDateString();
            }
            if (IsRangeType(strDateRangeType, WidgetDateRangeType.LastYear))
            {
                strFromDate = new DateTime(now.Year - 1, 1, 1).ToShortDateString();
                strToDate = new DateTime(now.Year - 1, 12, 31).ToShortDateString();
            }
            if (IsRangeType(strDateRangeType, WidgetDateRangeType.NextYear))
            {
                strFromDate = new DateTime(now.Year + 1, 1, 1).ToShortDateString();
                strToDate = new DateTime(now.Year + 1, 12, 31).ToShortDateString();
            }

            // The dates go out as current-culture short date strings and are parsed back in the
            // same culture before formatting.
            result = result.Replace("#FromDate", ToSqlDate(strFromDate));
            result = result.Replace("#ToDate", ToSqlDate(strToDate));
            return result;
        }

        /// <summary>
        /// Text that does not parse as a date is inserted unchanged.
        /// </summary>
        private static string ToSqlDate(string strDate)
        {
            DateTime date;
            return DateTime.TryParse(strDate, out date) ? date.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) : strDate;
        }

        /// <summary>
        /// The comparison is ordinal and case-sensitive, so lower-case keywords never match.
        /// </summary>
        private static bool IsRangeType(string strDateRangeType, WidgetDateRangeType rangeType)
        {
            return strDateRangeType.Equals(rangeType.ToString().ToUpper());
        }

        /// <summary>
        /// Entries 0 and 1 of the returned array are used as the first and last day of the quarter.
        /// </summary>
        private static void SetQuarterDates(DateTime date, ref string strFromDate, ref string strToDate)
        {
            DateTime[] quarterDates = MDateTimeUtils.DatesOfQuarter(date);
            strFromDate = quarterDates[0].ToShortDateString();
            strToDate = quarterDates[1].ToShortDateString();
        }

        public static string RemoveSQLCondition(string sql, string paramName)
        {
            // The " |" marker makes sure a condition at the very end still has a character after
            // it, and it lets a leftover "AND" before the end be found.
            string result = sql + " |";
            int paramIndex = result.IndexOf(paramName);
            if (paramIndex < 0)
            {
                return sql;
            }

            // For a qualified column, the nearest '.' before the parameter is found, and the step
            // below moves back to the space before the table alias.
            int startIndex = result.LastIndexOf(".", paramIndex);
            if (startIndex < 0)
            {
                // Without a dot, the text is assumed to read "Column = @p". The search skips back
                // over the space before the parameter and over the operator, landing on the last
                // character of the column name.
                startIndex = result.LastIndexOf(" ", result.LastIndexOf(" ", paramIndex) - 1) - 1;
            }
            startIndex = result.LastIndexOf(" ", startIndex);

            // The end is set just past the next "AND". With none, the end is one character past
            // the parameter, which takes in the space before the marker.
            int endIndex = result.IndexOf("AND", paramIndex);
            if (endIndex < 0)
            {
                endIndex = paramIndex + paramName.Length + 1;
            }
            else
            {
                endIndex += 3;
            }

            // Every occurrence of the computed condition text is removed, not only the first.
            string condition = result.Substring(startIndex, endIndex - startIndex);
            result = result.Replace(condition, "");
            // These lines strip an "AND" left before the marker when the removed condition was the
            // last one. For example, "... = 1 AND a.S = @S |" becomes "... = 1 AND|" and then "...
            // = 1 ".
            result = result.Replace("AND  |", "");
            result = result.Replace("AND |", "");
            result = result.Replace("AND|", "");
            result = result.Replace("|", "");
            return result;
        }
    }
}
