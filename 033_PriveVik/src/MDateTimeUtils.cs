using System;

namespace PriveVik
{
	/// <summary>
	/// Calendar helpers for date ranges (weeks, months, quarters).
	/// </summary>
	public static class MDateTimeUtils
	{
		/// <summary>
		/// The last date on or before date that falls on day, e.g. the Sunday that starts date's week.
		/// </summary>
		public static DateTime LastDateOfWeek(DateTime date, DayOfWeek day)
		{
			return date.Date.AddDays(-(((int)date.DayOfWeek - (int)day + 7) % 7));
		}

		public static DateTime LastDateOfMonth(DateTime date)
		{
			return new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));
		}

		/// <summary>
		/// The first and the last date of date's calendar quarter.
		/// </summary>
		public static DateTime[] DatesOfQuarter(DateTime date)
		{
			DateTime first = new DateTime(date.Year, (date.Month - 1) / 3 * 3 + 1, 1);
			return new[] { first, first.AddMonths(3).AddDays(-1) };
		}
	}
}
