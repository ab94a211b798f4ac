/*
 * Checks a single time clock entry against a pay period and moves its times onto a shift's
 * schedule. ValidateTimeEntry runs ordered checks and returns the localized text of the first one
 * that fails, or an empty string. The four Shift...Time lookups each read a time string for the
 * weekday from a Shift and parse it, giving null when the string is missing or unreadable.
 * SetDefaultShiftTime calls all four lookups. It replaces each recorded time that has a scheduled
 * counterpart with that time on the clock-in date, then moves times that fall past midnight of an
 * overnight shift to the next day. TimeCardTotalHours and CombineDateTime are separate helpers.
 */
using System;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.Resources;

namespace Lorrania.TimeClock.TimeClockUtil
{
    /// <summary>
    /// Holds no state; every member is static.
    /// </summary>
    public class TimeEntryUtil
    {
        /// <summary>
        /// The pay period's StartDate and EndDate are read through .Value, so both must be set.
        /// Otherwise the call throws instead of returning a message.
        /// </summary>
        public static string ValidateTimeEntry(Lorrania.BusinessObjects.TimeClockEntry entry, Lorrania.BusinessObjects.PayPeriod payPeriod)
        {
            // Stays empty when every check passes, so an empty result means the entry is valid.
            string msg = "";
            // ClockIn is the only required time; lunch-out, lunch-in and clock-out may each be
            // null.
            if (entry.ClockIn == null)
            {
                msg = LorraniaGUILanguage.GetGUIText("TimeEntryUtil", "FillInClockInMessage");
                return msg;
            }
            // Both bounds are inclusive, so a ClockIn equal to StartDate or EndDate passes. Only
            // ClockIn is checked against the start; the later times are checked only against the
            // end.
            if (entry.ClockIn.Value < payPeriod.StartDate.Value || entry.ClockIn.Value > payPeriod.EndDate.Value)
            {
                msg = LorraniaGUILanguage.GetGUIText("TimeEntryUtil", "ClockInDateRangeError");
            }
            else
            {
                //check lunch out time may be null.
                if (entry.LunchOut != null && entry.ClockOut != null && entry.LunchIn == null)
                {
                    // Reached when lunch-out and clock-out are both set but lunch-in is not. While
                    // clock-out is still empty, a lone lunch-out is accepted.
                    msg = LorraniaGUILanguage.GetGUIText("TimeEntryUtil", "MissingLunchInError");
                    return msg;
                }

                // ClockIn is known to be non-null here, so this lifted comparison only yields true
                // for a real lunch-out earlier than clock-in.
                if (entry.LunchOut != null && entry.LunchOut < entry.ClockIn)
                {
                    msg = LorraniaGUILanguage.GetGUIText("TimeEntryUtil", "LunchOutBeforeClockInError");
                    return msg;
                }
                if (entry.LunchOut != null && entry.LunchOut.Value > payPeriod.EndDate.Value)
                {
                    msg = LorraniaGUILanguage.GetGUIText("TimeEntryUtil", "LunchOutAfterEndPeriodError");
                    return msg;
                }
                //check lunch in time, may be null.
                if (entry.LunchIn != null)
                {
                    // A lunch-in needs a lunch-out, whether or not clock-out is set.
                    if (entry.LunchOut == null)
                    {
                        msg = LorraniaGUILanguage.GetGUIText("TimeEntryUtil", "LunchOutMissingError");
                        return msg;
                    }
                    // Only a strictly earlier lunch-in is rejected; equal times pass.
                    if (entry.LunchIn  < entry.LunchOut )
                    {
                        msg = LorraniaGUILanguage.GetGUIText("TimeEntryUtil", "LunchInBeforeLunchOutError");
                        return msg;
                    }
                    if (entry.LunchIn.Value > payPeriod.EndDate.Value)
                    {
                        msg = LorraniaGUILanguage.GetGUIText("TimeEntryUtil", "LunchInAfterEndPeriodError");
                        return msg;
                    }
                }
                //check clock out time may be null.

                //Check Clock Out Time  
                if (entry.ClockOut != null)
                {
                    // The clock-out checks run in this order, so a clock-out past the period end
                    // is reported before any ordering error.
                    if (entry.ClockOut.Value > payPeriod.EndDate.Value)
                    {
                        msg = LorraniaGUILanguage.GetGUIText("TimeEntryUtil", "ClockOutAfterEndPeriodError");
                        return msg;
                    }
                    // Skipped when there is no lunch-in; the clock-in comparison below still
                    // applies.
                    if (entry.LunchIn != null && entry.ClockOut < entry.LunchIn)
                    {
                        msg = LorraniaGUILanguage.GetGUIText("TimeEntryUtil", "ClockOutBeforeLunchInError");
                        return msg;
                    }
                    // A clock-out equal to clock-in passes, which gives an entry of zero length.
                    if (entry.ClockOut < entry.ClockIn)
                    {
                        msg = LorraniaGUILanguage.GetGUIText("TimeEntryUtil", "ClockOutBeforeClockInError");
                        return msg;
                    }
                }
                else
                {
                    // Without a clock-out, the entry is valid once the lunch checks above pass.
                    return String.Empty;
                }
            }
            // Holds the date-range message from the first check, or is empty when all clock-out
            // checks passed.
            return msg;

        }

        /// <summary>
        /// The hours of a time card: the totals of its regular and overtime entry types.
        /// </summary>
        public static decimal TimeCardTotalHours(System.Collections.Generic.IEnumerable<TimeCardTotal> totals)
        {
            // An entry counts when its type has any of the four flags set; types with none are
            // left out. An empty sequence sums to 0.
            return totals.Where(t => t.TimeClockEntryType.RegularHours || t.TimeClockEntryType.Overtime1
                || t.TimeClockEntryType.Overtime2 || t.TimeClockEntryType.Overtime3).Sum(t => t.TotalHours);
        }

        /// <summary>
        /// Returns null if either part is missing.
        /// </summary>
        public static DateTime? CombineDateTime(DateTime? date, TimeSpan? timespan)
        {
            if (!date.HasValue || !timespan.HasValue)
                return null;
            // The time of day on date is dropped, and the lifted DateTime + TimeSpan? keeps the
            // result nullable. For example, a date at 14:30 combined with 08:15 gives that date at
            // 08:15. A timespan of 24 hours or more carries into the following days.
            return  date.Value.Date + timespan;
          
        }

        /// <summary>
        /// Get ClockIn time from shift table according to the day input
        /// </summary>
        /// <param name="shift"></param>
        /// <param name="day"></param>
        /// <returns></returns>
        public static TimeSpan? ShiftClockInTime(Shift shift, DateTime? day)
        {
            // The weekday of day chooses which start-time string of the shift is parsed.
            if (shift == null || !day.HasValue)
                return null;
            // A null or unparseable string makes TimeSpan.Parse throw; the empty catch turns that
            // into a null result, the same as no schedule for that day.
            try
            {
                switch (day.Value.DayOfWeek)
                {
                    case DayOfWeek.Sunday:
                        return TimeSpan.Parse(shift.SundayStartTime);

                    case DayOfWeek.Monday:
                        return TimeSpan.Parse(shift.MondayStartTime);

                    case DayOfWeek.Tuesday:
                        return TimeSpan.Parse(shift.TuesdayStartTime);

                    case DayOfWeek.Wednesday:
                        return TimeSpan.Parse(shift.WednesdayStartTime);

                    case DayOfWeek.Thursday:
                        return TimeSpan.Parse(shift.ThursdayStartTime);

                    case DayOfWeek.Friday:
                        return TimeSpan.Parse(shift.FridayStartTime);

                    case DayOfWeek.Saturday:
                        return TimeSpan.Parse(shift.SaturdayStartTime);

                    // Reached only for a DayOfWeek value outside the seven named days; it falls
                    // through to null.
                    default:
                        break;
                }
            }
            catch
            {}
            return null;

        }

       
        /// <summary>
        /// Get LunchOut time from shift table according to the day input
        /// </summary>
        /// <param name="shift"></param>
        /// <param name="day"></param>
        /// <returns></returns>
        public static TimeSpan? ShiftLunchOutTime(Shift shift, DateTime? day)
        {
            // Same lookup as ShiftClockInTime, but reads the lunch-out strings.
            if (shift == null || !day.HasValue)
                return null;
            try
            {
                switch (day.Value.DayOfWeek)
                {
                    case DayOfWeek.Sunday:
                        return TimeSpan.Parse(shift.SundayLunchOutTime);

                    case DayOfWeek.Monday:
                        return TimeSpan.Parse(shift.MondayLunchOutTime);

                    case DayOfWeek.Tuesday:
                        return TimeSpan.Parse(shift.TuesdayLunchOutTime);

                    case DayOfWeek.Wednesday:
                        return TimeSpan.Parse(shift.WednesdayLunchOutTime);

                    case DayOfWeek.Thursday:
                        return TimeSpan.Parse(shift.ThursdayLunchOutTime);

                    case DayOfWeek.Friday:
                        return TimeSpan.Parse(shift.FridayLunchOutTime);

              
                    case DayOfWeek.Saturday:
                        return TimeSpan.Parse(shift.SaturdayLunchOutTime);

                    default:
                        break;
                }
            }
            catch
            { 
            }
            return null;

        }

        /// <summary>
        /// Get LunchIn time from shift table according to the day input
        /// </summary>
        /// <param name="shift"></param>
        /// <param name="day"></param>
        /// <returns></returns>
        public static TimeSpan? ShiftLunchInTime(Shift shift, DateTime? day)
        {
            // Same lookup as ShiftClockInTime, but reads the lunch-in strings.
            if (shift == null || !day.HasValue)
                return null;
            try
            {
                switch (day.Value.DayOfWeek)
                {
                    case DayOfWeek.Sunday:
                        return TimeSpan.Parse(shift.SundayLunchInTime);

                    case DayOfWeek.Monday:
                        return TimeSpan.Parse(shift.MondayLunchInTime);

                    case DayOfWeek.Tuesday:
                        return TimeSpan.Parse(shift.TuesdayLunchInTime);

                    case DayOfWeek.Wednesday:
                        return TimeSpan.Parse(shift.WednesdayLunchInTime);

                    case DayOfWeek.Thursday:
                        return TimeSpan.Parse(shift.ThursdayLunchInTime);

                    case DayOfWeek.Friday:
                        return TimeSpan.Parse(shift.FridayLunchInTime);

                    case DayOfWeek.Saturday:
                        return TimeSpan.Parse(shift.SaturdayLunchInTime);

                    default:
                        break;
                }
            }
            catch
            { 
            }
            return null;

        }

        /// <summary>
        /// Get ClockOut time from shift table according to the day input
        /// </summary>
        /// <param name="shift"></param>
        /// <param name="day"></param>
        /// <returns></returns>
        public static TimeSpan? ShiftClockOutTime(Shift shift, DateTime? day)
        {
            // Same lookup as ShiftClockInTime, but reads the end-time strings.
            if (shift == null || !day.HasValue)
                return null;
            try
            {
                switch (day.Value.DayOfWeek)
                {
                    case DayOfWeek.Sunday:
                        return TimeSpan.Parse(shift.SundayEndTime);

                    case DayOfWeek.Monday:
                        return TimeSpan.Parse(shift.MondayEndTime);

                    case DayOfWeek.Tuesday:
                        return TimeSpan.Parse(shift.TuesdayEndTime);

                    case DayOfWeek.Wednesday:
                        return TimeSpan.Parse(shift.WednesdayEndTime);

                    case DayOfWeek.Thursday:
                        return TimeSpan.Parse(shift.ThursdayEndTime);

                    case DayOfWeek.Friday:
                        return TimeSpan.Parse(shift.FridayEndTime);

                    case DayOfWeek.Saturday:
                        return TimeSpan.Parse(shift.SaturdayEndTime);

                    default:
                        break;
                }
            }
            catch
            { 
             }
            return null;

        }
       

        /// <summary>
        /// Changes the entry in place and does nothing without a shift. Null times stay null, and a
        /// recorded time with no parseable scheduled time for its day keeps its value.
        /// </summary>
        public static void SetDefaultShiftTime(Lorrania.BusinessObjects.TimeClockEntry timeEntry)
        {
            if (timeEntry.Shift != null)
            {
                // ClockIn's weekday picks the schedule; with ClockIn null, shiftClockIn is null
                // and no rollover below can happen.
                TimeSpan? shiftClockIn = ShiftClockInTime(timeEntry.Shift, timeEntry.ClockIn);
                if (timeEntry.ClockIn != null && shiftClockIn != null)
                {
                    // Cuts ClockIn to midnight so adding the scheduled time gives exactly that
                    // time on the same date.
                    timeEntry.ClockIn = timeEntry.ClockIn.Value.Date;
                    timeEntry.ClockIn = timeEntry.ClockIn.Value.Add(shiftClockIn.Value);
                }
                // The clock-in date anchors the weekday and the date for every time. Each field
                // falls back to its own date only when ClockIn is null.
                TimeSpan? shiftLunchOut = ShiftLunchOutTime(timeEntry.Shift, timeEntry.ClockIn ?? timeEntry.LunchOut);
                if (timeEntry.LunchOut != null && shiftLunchOut != null)
                {
                    timeEntry.LunchOut = (timeEntry.ClockIn ?? timeEntry.LunchOut).Value.Date;
                    timeEntry.LunchOut = timeEntry.LunchOut.Value.Add(shiftLunchOut.Value);
                }
                TimeSpan? shiftLunchIn = ShiftLunchInTime(timeEntry.Shift, timeEntry.ClockIn ?? timeEntry.LunchIn);
                if (timeEntry.LunchIn != null && shiftLunchIn != null)
                {
                    timeEntry.LunchIn = (timeEntry.ClockIn ?? timeEntry.LunchIn).Value.Date;
                    timeEntry.LunchIn = timeEntry.LunchIn.Value.Add(shiftLunchIn.Value);
                }
                TimeSpan? shiftClockOut = ShiftClockOutTime(timeEntry.Shift, timeEntry.ClockIn ?? timeEntry.ClockOut);
                if (timeEntry.ClockOut != null && shiftClockOut != null)
                {
                    timeEntry.ClockOut = (timeEntry.ClockIn ?? timeEntry.ClockOut).Value.Date;
                    timeEntry.ClockOut = timeEntry.ClockOut.Value.Add(shiftClockOut.Value);
                }
                // The rollovers run after all four times are placed on the anchor date, comparing
                // scheduled times of day only. For a shift scheduled 22:00 to 06:00, ClockOut is
                // first set to 06:00 on the clock-in date. Because 22:00 > 06:00, ClockOut then
                // moves one day later.
                if (timeEntry.LunchOut != null && shiftClockIn != null && shiftLunchOut != null)
                {
                    if (shiftClockIn.Value > shiftLunchOut.Value)
                    {
                        timeEntry.LunchOut = timeEntry.LunchOut.Value.AddDays(1);
                    }
                }
                // A scheduled lunch-in earlier in the day than the scheduled clock-in is treated
                // as the next morning of the same shift.
                if (timeEntry.LunchIn != null && shiftClockIn != null && shiftLunchIn != null)
                {
                    if (shiftClockIn.Value > shiftLunchIn.Value)
                    {
                        timeEntry.LunchIn = timeEntry.LunchIn.Value.AddDays(1);
                    }
                }
                // Equal start and end times leave ClockOut on the same day as ClockIn.
                if (timeEntry.ClockOut != null && shiftClockIn != null && shiftClockOut != null)
                {
                    if (shiftClockIn.Value > shiftClockOut.Value)
                    {
                        timeEntry.ClockOut = timeEntry.ClockOut.Value.AddDays(1);
                    }
                }
            }
        }
        
        
    }
}
