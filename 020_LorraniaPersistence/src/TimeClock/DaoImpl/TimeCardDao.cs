/*
 * Loads, validates, computes and posts employee time cards through LINQ to SQL; each public method
 * opens its own data context, often through a LorraniaTransaction, and finishes before returning.
 * Read methods turn off object tracking and use the instance's LoadOptions to eager-load User,
 * PayPeriod and PayrollCycle, because the returned cards leave their context. Monthly and weekly
 * range helpers derive a card's StartDate and EndDate from a payroll cycle's month days or week
 * interval. TimeCardCalculations runs the daily, weekly, work-total and other-total passes in that
 * order, each reloading the card in its own transaction. PostTimeCard applies accruals and usage
 * before stamping the card and its entries as posted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using LinqKit;

using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Persistence.TimeClock.Dao;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.TimeClock.DaoImpl
{
    /// <summary>
    /// Class for handling Time Card related items within Database
    /// </summary>
    public class TimeCardDao : BaseDao<TimeCard>, ITimeCardDao
    {
        #region Linq Query

        /// <summary>
        /// Compiled once and shared by every instance, so the expression is translated a single
        /// time. It filters only by owning user; FindByUserID adds the ordering and the row limit
        /// on top of the returned query.
        /// </summary>
        static readonly Func<LorraniaDataContext, int, IQueryable<TimeCard>>
            compiledFindByUserID = CompiledQuery.Compile(
            (LorraniaDataContext dc, int userID) =>
                dc.TimeCards.Where(tc => tc.UserFK == userID)
            );

        /// <summary>
        /// Matches the user's unposted cards (Posted false or null) in the given payroll cycle
        /// whose range strictly contains the given time. A time that falls exactly on a StartDate
        /// or EndDate matches no card.
        /// </summary>
        static readonly Func<LorraniaDataContext, int, int?, DateTime, IQueryable<TimeCard>>
            compiledGetEmployeeCurrentTimeCard = CompiledQuery.Compile(
            (LorraniaDataContext ctx, int userID, int? payrollCycleID, DateTime time) =>
                ctx.TimeCards.Where(tc => tc.UserFK == userID
                    && (tc.Posted == false || tc.Posted == null)
                    && tc.PayrollCycleFK == payrollCycleID
                    && tc.StartDate < time
                    && tc.EndDate > time)
            );

        #endregion        

        #region CTOR

        /// <summary>
        /// Default Constructor
        /// </summary>
        public TimeCardDao()
        {
            // Passing null makes every card read by this instance eager-load its User,
            // PayrollCycle and PayPeriod.
            LoadOptions = SetupLoadOptions(null);
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Builds a new DataLoadOptions on every call and stores it nowhere itself. The constructor
        /// keeps the result in LoadOptions, and the read methods assign it to each new context
        /// before that context's first query.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(TimeCardDataLoadOptions loadOptions)
        {
            // A new options object is built each time, so changing the flags here never alters
            // options already handed to a context.
            DataLoadOptions dl = new DataLoadOptions();

            // A supplied options object loads only the associations it flags. With tracking off in
            // the read methods, an association left unflagged cannot be loaded later from a
            // returned card.
            if (loadOptions != null)
            {
                if (loadOptions.TimeCardLoadWithUser)
                    dl.LoadWith<TimeCard>(TimeCard1 => TimeCard1.User);
                if (loadOptions.TimeCardWithPayPeriod)
                    dl.LoadWith<TimeCard>(TimeCard1 => TimeCard1.PayPeriod);
                if (loadOptions.TimeCardWithPayrollCycle)
                    dl.LoadWith<TimeCard>(TimeCard1 => TimeCard1.PayrollCycle);
            }
            else
            {
                // No options object means all three associations are loaded, which is the set the
                // constructor asks for.
                dl.LoadWith<TimeCard>(TimeCard1 => TimeCard1.User);
                dl.LoadWith<TimeCard>(TimeCard1 => TimeCard1.PayrollCycle);
                dl.LoadWith<TimeCard>(TimeCard1 => TimeCard1.PayPeriod);
            }

            return dl;
        }

        /// <summary>
        /// Gets a list of Time Cards Identified by the Payroll Cycle
        /// </summary>
        /// <param name="payrollCycleId">the Time Card Payroll Cycle </param>
        /// <returns>The Found list of Time Cards</returns>
        public List<TimeCard> FindByPayrollCycle(int payrollCycleId)
        {
            // Returns every card of the cycle ordered by PostedDate ascending. An unmatched id
            // yields an empty list, not null.
            List<TimeCard> timecards = null;

            using (LorraniaDataContext dc = new LorraniaDataContext())
            {
                // Tracking is off because the cards are only read. This also turns off deferred
                // loading, so only the associations named in LoadOptions are usable on the
                // returned cards.
                dc.ObjectTrackingEnabled = false;
                dc.LoadOptions = LoadOptions;
                // The Select is an identity projection. The filter and the later OrderBy run
                // together as one SQL statement when ToList executes.
                var query = dc.TimeCards
                            .Where(timeCard1 => timeCard1.PayrollCycleFK == payrollCycleId)
                            .Select(TimeCard => TimeCard);
                timecards = query.OrderBy(timeCard1 => timeCard1.PostedDate).ToList();
            }

            // The list was fully materialized before the context was disposed, so it stays usable
            // afterwards.
            return timecards;
        }

        /// <summary>
        /// Gets a list of Time Cards Identified by the Pay Period
        /// </summary>
        /// <param name="payPeriodID">the Time Card Pay Period </param>
        /// <returns>The Found list of Time Cards</returns>
        public List<TimeCard> FindByPayPeriod(int payPeriodID)
        {
            List<TimeCard> timecards = null;

            // Same kind of read as FindByPayrollCycle, but run on the DataContext of a
            // LorraniaTransaction.
            using (LorraniaTransaction t = new LorraniaTransaction())
            using (LorraniaDataContext dc = t.DataContext)
            {
                dc.ObjectTrackingEnabled = false;
                dc.LoadOptions = LoadOptions;
                var query = dc.TimeCards
                            .Where(timeCard1 => timeCard1.PayPeriodFK == payPeriodID)
                            .Select(TimeCard => TimeCard);

                // Ordering by User.LastName and then FirstName goes through the association inside
                // the query, so SQL sorts on the joined user columns rather than in memory.
                timecards = query.OrderBy(timeCard1 => timeCard1.User.LastName)
                                .ThenBy(timeCard1 => timeCard1.User.FirstName).ToList();

                // Complete is called only after ToList has run, so the transaction spans the whole
                // read.
                t.Complete();
            }

            return timecards;
        }

        /// <summary>
        /// Gets a list of Time Cards Identified by a set filter
        /// </summary>
        /// <param name="user"></param>
        /// <param name="payrollCycle"></param>
        /// <param name="shift"></param>
        /// <param name="department"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns>THe found Time Cards</returns>
        public List<TimeCard> FindByFilter(User user, PayrollCycle payrollCycle, Shift shift, Department department, DateTime? start, DateTime? end)
        {
            // Returns null, not an empty list, when any step throws, so callers must treat null as
            // a failed query.
            List<TimeCard> timecards = null;

            try
            {
                using (LorraniaDataContext dc = new LorraniaDataContext())
                {
                    dc.LoadOptions = LoadOptions;
                    dc.ObjectTrackingEnabled = false;
                    // Each non-null argument adds one AND condition to a predicate that starts as
                    // always-true, so passing all nulls and no dates returns every time card.
                    Expression<Func<TimeCard, bool>> tc = PredicateBuilder.True<TimeCard>();

                    if (user != null)
                        tc = tc.And(tc_ => tc_.UserFK == user.UserPK);
                    if (payrollCycle != null)
                        tc = tc.And(tc_ => tc_.PayrollCycleFK == payrollCycle.PayrollCyclePK);
                    if (shift != null)
                        tc = tc.And(tc_ => tc_.ShiftFK == shift.ShiftPK);
                    if (department != null)
                        tc = tc.And(tc_ => tc_.DepartmentFK == department.DepartmentPK);
                    // The start bound is strict, so a card starting exactly at start is excluded.
                    if (start.HasValue)
                        tc = tc.And(tc_ => tc_.StartDate.Value > start.Value);
                    if (end.HasValue)
                    {
                        // end is moved to 23:59:59 of its own calendar day before the comparison,
                        // so any time of day given for end covers the whole day. For example, an
                        // end at 14:30 becomes 23:59:59 of that day, and a card must end strictly
                        // before that moment to be returned.
                        DateTime temp = end.Value;
#pragma warning disable 1717
                        end = temp.Subtract(temp.TimeOfDay);
                        end = end.Value.Add(new TimeSpan(23, 59, 59));
                        // The lambda captures the variable end, so the value it compares is the
                        // one present when ToList translates the query, which is the adjusted
                        // value.
                        tc = tc.And(tc_ => tc_.EndDate.Value < end.Value);
                    }

                    // The composed expression becomes a single SQL WHERE clause. No filtering
                    // happens in memory.
                    timecards = dc.TimeCards.Where(tc).ToList();
                }
            }
            catch
            {
                timecards = null;
            }

            return timecards;
        }

        /// <summary>
        /// Gets The List of Time Cards associated with the UserID - Ordered By Start Time and Limited by the number of rows passed in
        /// </summary>
        /// <param name="userID">The User ID</param>
        /// <param name="rowCount">Amount of Rows desired</param>
        /// <returns>A Collection of Time Cards</returns>
        public List<TimeCard> FindByUserID(int userID, int rowCount)
        {
            // Returns the newest cards first by StartDate, at most rowCount of them. A rowCount of
            // zero gives an empty list.
            using (LorraniaDataContext dc = new LorraniaDataContext())
            {
                dc.ObjectTrackingEnabled = false;
                // LoadOptions must be set before the compiled query runs, because a context's load
                // options cannot be changed once it has executed a query.
                dc.LoadOptions = LoadOptions;
                return compiledFindByUserID(dc, userID).OrderByDescending(tc => tc.StartDate).Take(rowCount).ToList();
            }
        }

        /// <summary>
        /// Gets the users Current Active Time Card based ont he current Server Time and the Users Assigned Payroll Cycle found on the Users Object
        /// </summary>
        /// <param name="user">Users Object</param>
        /// <returns>The found Users Current Active Time Card based ont he current Server Time and Payroll Cycle</returns>
        public TimeCard GetEmployeeCurrentTimeCard(User user)
        {
            try
            {
                using (LorraniaDataContext dc = new LorraniaDataContext())
                {
                    dc.ObjectTrackingEnabled = false;
                    dc.LoadOptions = LoadOptions;
                    // The time window is checked against the database server's clock, not this
                    // machine's clock.
                    var nowTime = dc.GetServerDate();

                    // The user's UserPK and PayrollCycleFK feed the compiled query. A null user
                    // throws here, and the catch turns that into null.
                    List<TimeCard> timecards = compiledGetEmployeeCurrentTimeCard(dc, user.UserPK, user.PayrollCycleFK, nowTime).ToList();
                    // Exactly one match is required: no match and several overlapping unposted
                    // cards both return null. The single match is read again through FindById, not
                    // returned as loaded here.
                    if (timecards.Count == 1)
                        return FindById(timecards[0].Id);
                    return null;
                }
            }
            catch
            {
                // Any exception, including a database failure, is reported the same way as "no
                // current card".
                return null;
            }
        }

        /// <summary>
        /// Validates if a Timeclock entry overlaps into another timecards
        /// </summary>
        /// <param name="newTimeCard"> New Time Clock </param>
        /// <returns>true if valid time Clock is valid and will not overlap with another timeClock, false if otherwise</returns>
        public bool ValidateTimeCard(TimeCard newTimeCard)
        {
            try
            {
                using (LorraniaDataContext dc = new LorraniaDataContext())
                {
                    // Single throws when the user row does not exist. The catch turns that into
                    // false, as it does for every other exception.
                    User u = (from user in dc.Users where user.UserPK == newTimeCard.UserFK select user).Single();

                    // A user without a Shift can never get a valid card.
                    if (u.Shift == null)
                        return false;


                    // Three overlap tests are run against the user's cards in the same payroll
                    // cycle: an existing start inside the new range, an existing end inside it, or
                    // an existing card that encloses it. All bounds are inclusive, so a new range
                    // that ends at the exact instant an existing card starts is rejected.
                    var tcqry = (from tc in dc.TimeCards
                                 where
                                     tc.UserFK == newTimeCard.UserFK
                                     && (tc.PayrollCycleFK == newTimeCard.PayrollCycleFK)
                                     && (((tc.StartDate >= newTimeCard.StartDate && tc.StartDate <= newTimeCard.EndDate)
                                     || (tc.EndDate >= newTimeCard.StartDate && tc.EndDate <= newTimeCard.EndDate)
                                     || (tc.StartDate <= newTimeCard.StartDate && tc.EndDate >= newTimeCard.EndDate)))
                                 select tc).Distinct();

                    List<TimeCard> timecards = tcqry.ToList();
                    // A single overlapping row is enough to make the card invalid.
                    if (timecards.Count > 0)
                        return false;

                    return true;
                }
            }
            catch (Exception ex)
            { string s = ex.Message; return false; }
        }

        /// <summary>
        /// Creates a new Time Card for a Users assigned Monthly PayrollCycle
        /// </summary>
        /// <param name="payrollCycle"> Users Payroll Cicle</param>
        /// <returns>The New Monthly TimeCard with set Start & End Date</returns>
        private TimeCard CreateMonthlyTimeCard(PayrollCycle payrollCycle)
        {
            // The context here is used only to read the database server's current time.
            var md = new LorraniaDataContext();
            DateTime currentTime = md.GetServerDate();
            DateTime nowDate;
            DateTime startDate = DateTime.MinValue;
            DateTime endDate = DateTime.MaxValue;

            #region Calculates Start/End Times
            // Start and end days are picked from the cycle's configured month days relative to
            // today's day number, and each is clamped to the length of the current month.
            int startDay = this.GetMonthlyStartDay(payrollCycle, currentTime);
            int endDay = this.GetMonthlyEndDay(payrollCycle, currentTime);

            // Equal days arise, for example, when only FirstMonthDay is configured. The card then
            // spans one month that begins on that day.
            if (startDay == endDay)
                if (startDay == currentTime.Day)
                {
                    // Today is the boundary day, so the card runs from today's midnight to one
                    // second before the same day next month.
                    startDate = currentTime;
                    startDate = startDate.Date;
                    endDate = startDate.AddMonths(1);
                    endDate = endDate.AddSeconds(-1);
                }
                else
                {
                    // Otherwise the card ends one second before this month's boundary day and
                    // starts one month earlier.
                    endDate = new DateTime(currentTime.Year, currentTime.Month, endDay);
                    startDate = endDate.AddMonths(-1);
                    endDate = endDate.AddSeconds(-1);
                }
            else
                if (startDay < endDay)
                {
                    // Both days fall in the current month. The card starts at midnight on startDay
                    // and ends at 23:59:59 on the day before endDay; days 1 and 15 give day 1
                    // 00:00:00 through day 14 23:59:59.
                    startDate = new DateTime(currentTime.Year, currentTime.Month, startDay);
                    endDate = new DateTime(currentTime.Year, currentTime.Month, endDay, 23, 59, 59, 0);
                    endDate = endDate.AddDays(-1);
                }
                else
                    if (currentTime.Day >= startDay)
                    {
                        // Today is on or after the start day, so the card starts this month and
                        // ends at 23:59:59 the day before endDay of next month. With month days 5
                        // and 20 and today the 25th, the start day is 20 and the wrapped end day
                        // is 5, giving the 20th through the 4th of next month.
                        startDate = new DateTime(currentTime.Year, currentTime.Month, startDay);
                        nowDate = startDate.AddMonths(1);
                        endDate = new DateTime(nowDate.Year, nowDate.Month, endDay, 23, 59, 59, 0);
                        endDate = endDate.AddDays(-1);
                    }
                    else
                    {
                        // Today is before the start day, so the card began last month. Trace with
                        // month days 5 and 20 and today the 3rd: the start day is 20 and the end
                        // day is 5. The card runs from the 20th of last month to the 4th of this
                        // month at 23:59:59.
                        startDate = new DateTime(currentTime.Year, currentTime.Month, startDay );
                        startDate = startDate.AddMonths(-1);
                        endDate = new DateTime(currentTime.Year, currentTime.Month, endDay, 23, 59, 59, 0);
                        endDate = endDate.AddDays(-1);
                    }
            #endregion

            // Only StartDate and EndDate are set. The user, the cycle and all other fields are
            // left for the caller.
            TimeCard timecard = new TimeCard();
            timecard.StartDate = startDate;
            timecard.EndDate = endDate;

            return timecard;
        }

        /// <summary>
        /// Calculate's an Appropriate End Day For a Users assigned Monthly PayrollCycle
        /// </summary>
        /// <param name="payrollCycle">Users Payroll Cicle</param>
        /// <param name="date">Date to Calculate From</param>
        /// <returns>The Designated End Day for the Users Monthly Time Card</returns>
        private int GetMonthlyEndDay(PayrollCycle payrollCycle, DateTime date)
        {
            // Returns the first configured month day that is strictly after the date's day,
            // checking First, Second, Third and Forth in that order, so the days are expected in
            // ascending order. When no day is later, it wraps to FirstMonthDay. For days 1 and 15,
            // day 10 gives 15 and day 20 gives 1. FirstMonthDay must have a value, or .Value
            // throws.
            if (date.Day < payrollCycle.FirstMonthDay.Value)
                return ValidateMonthEndDay(payrollCycle.FirstMonthDay.Value, date);
            if (payrollCycle.SecondMonthDay.HasValue)
                if (date.Day < payrollCycle.SecondMonthDay.Value)
                    return ValidateMonthEndDay(payrollCycle.SecondMonthDay.Value, date);
            if (payrollCycle.ThirdMonthDay.HasValue)
                if (date.Day < payrollCycle.ThirdMonthDay.Value)
                    return ValidateMonthEndDay(payrollCycle.ThirdMonthDay.Value, date);
            if (payrollCycle.ForthMonthDay.HasValue)
                if (date.Day < payrollCycle.ForthMonthDay.Value)
                    return ValidateMonthEndDay(payrollCycle.ForthMonthDay.Value, date);

            // The wrap case means the period ends at FirstMonthDay of the following month,
            // although the clamp below still uses the date's own month length.
            return ValidateMonthEndDay(payrollCycle.FirstMonthDay.Value, date);
        }

        /// <summary>
        /// Calculate's an Appropriate Start Day For a Users assigned Monthly PayrollCycle
        /// </summary>
        /// <param name="payrollCycle">Users Payroll Cicle</param>
        /// <param name="date">Date to Calculate From</param>
        /// <returns>The Designated Start Day for the Users Monthly Time Card</returns>
        private int GetMonthlyStartDay(PayrollCycle payrollCycle, DateTime date)
        {
            // Checks the later month days first and returns the latest one on or before the date's
            // day. A day before FirstMonthDay belongs to a period that began last month, so it
            // takes the latest configured day. For days 1 and 15, day 20 gives 15 and day 10 gives
            // 1; for days 5 and 20, day 3 gives 20.
            if (payrollCycle.ForthMonthDay.HasValue)
                if (date.Day >= payrollCycle.ForthMonthDay.Value || date.Day < payrollCycle.FirstMonthDay.Value)
                    return ValidateMonthStartDay(payrollCycle.ForthMonthDay.Value, date);
            if (payrollCycle.ThirdMonthDay.HasValue)
                if (date.Day >= payrollCycle.ThirdMonthDay.Value || date.Day < payrollCycle.FirstMonthDay.Value)
                    return ValidateMonthStartDay(payrollCycle.ThirdMonthDay.Value, date);
            if (payrollCycle.SecondMonthDay.HasValue)
                if (date.Day >= payrollCycle.SecondMonthDay.Value || date.Day < payrollCycle.FirstMonthDay.Value)
                    return ValidateMonthStartDay(payrollCycle.SecondMonthDay.Value, date);

            // FirstMonthDay is the start whenever no later configured day has been reached, and
            // when the date is before none of them.
            return ValidateMonthStartDay(payrollCycle.FirstMonthDay.Value, date);
        }

        /// <summary>
        /// Validates if a Day will be valid for a date
        /// </summary>
        /// <param name="day">Day to Validate</param>
        /// <param name="date">Date to Validate against</param>
        /// <returns></returns>
        private int ValidateMonthStartDay(int day, DateTime date)
        {
            // Clamps a month day to the length of the date's month, so 31 becomes 30 in a 30-day
            // month and 28 in a non-leap February. The month used is always the date's own month.
            int daysInMonth = DateTime.DaysInMonth(date.Year, date.Month);

            if (daysInMonth < day)
                return daysInMonth;
            return day;
        }

        /// <summary>
        /// Validates if a Day will be valid for a date
        /// </summary>
        /// <param name="day">Day to Validate</param>
        /// <param name="date">Date to Validate against</param>
        /// <returns></returns>
        private int ValidateMonthEndDay(int day, DateTime date)
        {
            // The same clamp, applied to end days.
            int daysInMonth = DateTime.DaysInMonth(date.Year, date.Month);

            if (daysInMonth < day)
                return daysInMonth;
            return day;
        }

        /// <summary>
        /// Creates a new Time Card for a Users assigned Weekly PayrollCycle
        /// </summary>
        /// <param name="payrollCycle">Users Payroll Cicle</param>
        /// <returns>THe new Weekly TimeCard with set Start & End Date</returns>
        private TimeCard CreateWeeklyTimeCard(PayrollCycle payrollCycle)
        {
            // The context here is used only to read the database server's current time.
            var md = new LorraniaDataContext();
            DateTime nowDate = md.GetServerDate();
            // Periods are anchored at the date part of FirstStartDate, and each period lasts
            // WeekIntervals weeks.
            DateTime startDate = payrollCycle.FirstStartDate.Value;
            startDate = startDate.Date;
            // Whole days since the anchor are divided into whole weeks and rounded down to a
            // multiple of WeekIntervals, which locates the period that contains now. With
            // WeekIntervals 2 and now 20 days after the anchor: 20 days, 2 weeks, interval 1 and
            // 14 days. The card runs from anchor plus 14 days to one second before anchor plus 28
            // days.
            TimeSpan dif = nowDate - startDate;
            Int32 days = dif.Days;
            Int64 weeks = days / 7;
            // Integer division truncates toward zero. A WeekIntervals of 0 throws
            // DivideByZeroException.
            Int64 interval = (weeks / payrollCycle.WeekIntervals.Value);
            double newDays = interval * payrollCycle.WeekIntervals.Value * 7;

            DateTime newStartDate = startDate.AddDays(newDays);
            // The end is one full interval after the start, less one second, so consecutive
            // periods meet without sharing an instant.
            DateTime endDate = newStartDate.AddDays(payrollCycle.WeekIntervals.Value * 7);
            endDate = endDate.AddSeconds(-1);

            TimeCard timeCard = new TimeCard();
            timeCard.StartDate = newStartDate;
            timeCard.EndDate = endDate;

            return timeCard;
        }

        /// <summary>
        /// Gets the next Weekly Start/End Date for a Timecard
        /// </summary>
        /// <param name="payrollCycle">the payroll cycle</param>
        /// <param name="forDate">the Date to get the ranges for</param>
        /// <returns>a Time Card with start and end dates Populated</returns>
        public TimeCard GetWeeklyDateRange(PayrollCycle payrollCycle, DateTime forDate)
        {
            TimeCard tc = new TimeCard();

            try
            {
                using (LorraniaDataContext dc = new LorraniaDataContext())
                {
                    // Uses the same arithmetic as the weekly card creation, applied to forDate.
                    // With WeekIntervals 2, a forDate up to 13 days before the anchor gives
                    // negative days, but truncation yields interval 0, so the anchor's first
                    // period is returned.
                    DateTime startDate = payrollCycle.FirstStartDate.Value;
                    startDate = startDate.Date;
                    TimeSpan dif = forDate - startDate;
                    Int32 days = dif.Days;
                    Int64 weeks = days / 7;
                    Int64 interval = (weeks / payrollCycle.WeekIntervals.Value);
                    double newDays = interval * payrollCycle.WeekIntervals.Value * 7;

                    DateTime newStartDate = startDate.AddDays(newDays);
                    // The range is WeekIntervals times seven days long, ending one second before
                    // the next period begins.
                    DateTime endDate = newStartDate.AddDays(payrollCycle.WeekIntervals.Value * 7);
                    endDate = endDate.AddSeconds(-1);

                    tc.StartDate = newStartDate;
                    tc.EndDate = endDate;
                }
            }
            catch (Exception ex)
            {
                // Exceptions, such as a null FirstStartDate or WeekIntervals, go back to the
                // caller.
                throw ex;
            }

            return tc;
        }

        /// <summary>
        /// Gets the next Monthly Start/End Date for a Timecard
        /// </summary>
        /// <param name="payrollCycle">the payroll cycle</param>
        /// <param name="forDate">the Date to get the ranges for</param>
        /// <returns>a Time Card with start and end dates Populated</returns>
        public TimeCard GetMonthlyDateRange(PayrollCycle payrollCycle, DateTime forDate)
        {
            new LorraniaDataContext();
            // Uses the same day selection as the monthly card creation, but relative to forDate
            // instead of the server clock.
            int startDay = this.GetMonthlyStartDay(payrollCycle, forDate);
            int endDay = this.GetMonthlyEndDay(payrollCycle, forDate);

            // These placeholders are replaced in every branch below.
            DateTime startDate = DateTime.Now;
            DateTime endDate = DateTime.Now;

            if (startDay == endDay)
                if (startDay == forDate.Day)
                {
                    // forDate is itself the boundary day, so the range runs one month from its
                    // midnight, less one second.
                    startDate = forDate.Date;
                    startDate = startDate.Date;
                    endDate = startDate.AddMonths(1);
                    endDate = endDate.AddSeconds(-1);
                }
                else
                {
                    endDate = new DateTime(forDate.Year, forDate.Month, endDay);
                    // When forDate is past the boundary day, the end moves into next month so the
                    // range still contains forDate. With the single day 10, a forDate on the 20th
                    // gives the 10th of this month to one second before the 10th of next month. A
                    // forDate on the 5th gives the 10th of last month to one second before the
                    // 10th of this month.
                    if (forDate.Day > endDay)
                        endDate = endDate.AddMonths(1);
                    startDate = endDate.AddMonths(-1);
                    endDate = endDate.AddSeconds(-1);
                }
            else
                if (startDay < endDay)
                {
                    // Both days fall in forDate's month, so the range ends at 23:59:59 on the day
                    // before endDay.
                    startDate = new DateTime(forDate.Year, forDate.Month, startDay);
                    endDate = new DateTime(forDate.Year, forDate.Month, endDay, 23, 59, 59, 0);
                    endDate = endDate.AddDays(-1);
                }
                else
                    if (forDate.Day >= startDay)
                    {
                        // The range crosses into next month, ending the day before endDay there.
                        startDate = new DateTime(forDate.Year, forDate.Month, startDay);
                        DateTime nowDate = startDate.AddMonths(1);
                        endDate = new DateTime(nowDate.Year, nowDate.Month, endDay, 23, 59, 59, 0);
                        endDate = endDate.AddDays(-1);
                    }
                    else
                    {
                        // The range began last month and ends the day before endDay of forDate's
                        // month.
                        startDate = new DateTime(forDate.Year, forDate.Month, startDay );
                        startDate = startDate.AddMonths(-1);
                        endDate = new DateTime(forDate.Year, forDate.Month, endDay, 23, 59, 59, 0);
                        endDate = endDate.AddDays(-1);
                    }
            

            return new TimeCard() { StartDate = startDate, EndDate = endDate};
        }


        /// <summary>
        /// Determines what a Users Accrual Amounts Were for a Time Card after Divining the Users Employement, Regualr Hours Worked, and Accrual Settings
        /// </summary>
        /// <param name="timeCardID">The TimeCard associated with the Time Clock Entries to Use</param>
        /// <param name="daysWorked">The Number of Days Worked</param>
        /// <param name="hoursWorked">The Number of Hours Worked</param>
        public void FigureUserAccrual(int timeCardID, int daysWorked, decimal hoursWorked)
        {
            try
            {
                using (LorraniaTransaction transaction = new LorraniaTransaction())
                using (LorraniaDataContext dc = transaction.DataContext)
                {
                    // Card, user, employment type and the user's existing accruals are loaded
                    // inside one transaction. A card or user that does not exist makes Single
                    // throw, and that exception reaches the caller.
                    TimeCard timecard = dc.TimeCards.Where(tc => tc.TimeCardPK == timeCardID).Single();
                    User user = dc.Users.Where(u => u.UserPK == timecard.UserFK).Single();
                    EmploymentType employmentType = dc.EmploymentTypes
                        .Where(eta => eta.EmploymentTypePK == user.EmploymentTypeFK).SingleOrDefault();
                    List<UserAccrual> useraccruals =  dc.UserAccruals.Where(ua => ua.UserFK == user.UserPK).ToList();

                    // Without an employment type there are no accrual rules, so the transaction
                    // completes with nothing submitted.
                    if (employmentType == null)
                    { transaction.Complete(); return; }

                    DateTime now = dc.GetServerDate().Date;

                    // Each accrual rule of the employment type is applied once per call. Calling
                    // this twice for the same card grants hours twice.
                    foreach (EmploymentTypeAccrual eta in employmentType.EmploymentTypeAccruals)
                    {
                        UserAccrual ua = null;
                        int daysForInit = 0;

                        if (eta != null && eta.DaysToActivate != null && eta.DaysToActivate > 0)
                            daysForInit = eta.DaysToActivate.Value;

                        // The user's accrual for this rule is matched on TimeClockAccrualFK. If
                        // several match, the last one in the list is used.
                        foreach (UserAccrual tempUA in useraccruals)
                            if (tempUA.TimeClockAccrualFK == eta.TimeClockAccrualFK)
                                ua = tempUA;

                        // A user accrual that does not exist yet is created with the rule's
                        // InitialAccrualAmount, or 0, as both accrued and yearly hours. An Edit
                        // log entry tied to this card is also created, and both are inserted by
                        // the final SubmitChanges.
                        if (ua == null)
                        {
                            ua = new UserAccrual();
                            ua.User = user;
                            ua.TimeClockAccrual = eta.TimeClockAccrual;
                            ua.HoursAccrued = eta.InitialAccrualAmount != null ? eta.InitialAccrualAmount : new decimal(0);
                            ua.YearlyAccrual = eta.InitialAccrualAmount != null ? eta.InitialAccrualAmount : new decimal(0);
                            ua.HoursTaken = new decimal(0);

                            UserAccrualLog log = new UserAccrualLog();
                            log.TimeCard = timecard;
                            log.SubmitDate = dc.GetServerDate();
                            log.EditHoursAmount = eta.InitialAccrualAmount != null ? eta.InitialAccrualAmount.Value : new decimal(0);
                            log.UserAccrual = ua;
                            log.Comment = "Initial Accrual Amount";
                            log.AdjustmentType = (int)UserAccrualLog.AdjustmentTypeEnum.Edit;

                            dc.UserAccrualLogs.InsertOnSubmit(log);
                            dc.UserAccruals.InsertOnSubmit(ua);
                        }


                        decimal accrualGranted = 0;

                        // The grant scales AccrualRate by the work done per AccrualInterval,
                        // counted in days or in hours according to AccrualIntervalType. For
                        // example, a rate of 2 per 40 hours and 60 hours worked give 2 × 1.5 = 3.
                        // A null or non-positive interval grants nothing.
                        if (eta.AccrualInterval != null && eta.AccrualInterval > 0
                            && (TimeClockDictionary.AccrualIntervalTypeEnum)eta.AccrualIntervalType.Value == TimeClockDictionary.AccrualIntervalTypeEnum.Days)
                            accrualGranted = eta.AccrualRate != null && eta.AccrualInterval != null ? eta.AccrualRate.Value * (daysWorked / eta.AccrualInterval.Value) : 0;
                        else if (eta.AccrualInterval != null && eta.AccrualInterval > 0
                            && (TimeClockDictionary.AccrualIntervalTypeEnum)eta.AccrualIntervalType.Value == TimeClockDictionary.AccrualIntervalTypeEnum.Hours)
                            accrualGranted = eta.AccrualRate != null && eta.AccrualInterval != null ? eta.AccrualRate.Value * (hoursWorked / eta.AccrualInterval.Value) : 0;

                        // A null yearly total is treated as zero so the cap comparisons below have
                        // a number to compare.
                        if (ua.YearlyAccrual == null)
                            ua.YearlyAccrual = 0;

                        // A null lifetime cap takes MaxAmount. The rule entity is tracked by this
                        // context, so SubmitChanges writes this default back to the database.
                        if (eta.TotalAccrualAmount == null)
                            eta.TotalAccrualAmount = eta.MaxAmount;

                        // With caps enabled, nothing is granted once the yearly total has reached
                        // MaxAmount or total hours have reached the lifetime cap.
                        if ((eta.EnableMax != null)
                            && (eta.EnableMax.Value == true) && 
                            ((eta.MaxAmount != null) && ((ua.YearlyAccrual >= eta.MaxAmount.Value) || (ua.TotalHours >= eta.TotalAccrualAmount)))
                            )
                            accrualGranted = 0;
                        else if (((eta.EnableMax != null)
                            && (eta.EnableMax.Value == true) && eta.MaxAmount != null
                            && ua.YearlyAccrual + accrualGranted > eta.MaxAmount.Value)
                            || ua.TotalHours + accrualGranted > eta.TotalAccrualAmount)
                        {
                            // A grant that would cross a cap is cut to the room that is left. The
                            // lifetime test is not gated by EnableMax, but it is false whenever
                            // TotalAccrualAmount is null. Example: MaxAmount 80, yearly 78,
                            // lifetime cap 200, total 190 and a grant of 5 give a yearly room of 2
                            // and no lifetime crossing, so 2 is granted.
                            decimal yearlyLeft = 0;
                            decimal totalLeft = 0;

                            if (ua.YearlyAccrual + accrualGranted > eta.MaxAmount)
                                yearlyLeft = eta.MaxAmount.Value - ua.YearlyAccrual.Value;

                            if (ua.TotalHours + accrualGranted > eta.TotalAccrualAmount)
                                totalLeft = eta.TotalAccrualAmount.Value - ua.TotalHours;

                            // When both caps would be crossed, the smaller room wins. A yearly
                            // room of 2 and a lifetime room of 4 grant 2.
                            if (yearlyLeft != 0 && totalLeft != 0)
                                if (yearlyLeft < totalLeft)
                                    accrualGranted = eta.MaxAmount.Value - ua.YearlyAccrual.Value;
                                else
                                    accrualGranted = eta.TotalAccrualAmount.Value - ua.TotalHours;
                            else
                                if (yearlyLeft != 0)
                                    accrualGranted = eta.MaxAmount.Value - ua.YearlyAccrual.Value;
                                else if (totalLeft != 0)
                                    accrualGranted = eta.TotalAccrualAmount.Value - ua.TotalHours;
                        }

                        // The grant, which may be zero, is added to both yearly and accrued hours.
                        ua.YearlyAccrual = ua.YearlyAccrual != null ? ua.YearlyAccrual + accrualGranted : accrualGranted;
                        ua.HoursAccrued = ua.HoursAccrued != null ? ua.HoursAccrued + accrualGranted : accrualGranted;

                        // Only positive grants produce a log entry.
                        if (accrualGranted > 0)
                        {
                            UserAccrualLog log = new UserAccrualLog();
                            log.TimeCard = timecard;
                            log.SubmitDate = dc.GetServerDate();
                            log.EditHoursAmount = accrualGranted;
                            log.UserAccrual = ua;
                            log.AdjustmentType = (int)UserAccrualLog.AdjustmentTypeEnum.Edit;

                            dc.UserAccrualLogs.InsertOnSubmit(log);
                        }
                    }
                    // All inserts and updates for every rule are sent in one SubmitChanges.
                    dc.SubmitChanges();
                    transaction.Complete();
                }
            }
            catch (Exception e)
            {
                // Any exception reaches the caller, so PostTimeCard stops before posting.
                throw e;
            } 
        }


        /// <summary>
        /// Determines what a Users Accrual Usage Was for a Time Card from its Time Clock Entries
        /// </summary>
        /// <param name="timeCardID">The TimeCard associated with the Time Clock Entries to Use</param>
        /// <returns>THe operation result</returns>
        public bool FiguareUserAccrualUsage(int timeCardID)
        {
            try
            {
                using (LorraniaTransaction transaction = new LorraniaTransaction())
                using (LorraniaDataContext dc = transaction.DataContext)
                {
                    // Only entries whose type is linked to an accrual change the balances.
                    TimeCard timecard = dc.TimeCards.Where(tc => tc.TimeCardPK == timeCardID).Single();
                    foreach (TimeClockEntry entry in timecard.TimeClockEntries)
                        if (entry.TimeClockEntryType.TimeClockAccrual != null)
                        {
                            // This query sees only rows already in the database. A user accrual
                            // inserted earlier in this loop is still pending, so the change set is
                            // searched next, which keeps two entries of the same new accrual on
                            // one record.
                            UserAccrual ua = dc.UserAccruals.Where(ua_ => ua_.UserFK == timecard.UserFK && ua_.TimeClockAccrualFK == entry.TimeClockEntryType.TimeClockAccrualFK).SingleOrDefault();
                            if (ua == null)
                                ua = dc.GetChangeSet().Inserts.OfType<UserAccrual>().Where(ua_ => ua_.UserFK == timecard.UserFK && ua_.TimeClockAccrualFK == entry.TimeClockEntryType.TimeClockAccrualFK).FirstOrDefault();
                            // When no record exists anywhere, a new one starts with zero balances.
                            if (ua == null)
                            {
                                ua = new UserAccrual();
                                ua.User = timecard.User;
                                ua.TimeClockAccrual = entry.TimeClockEntryType.TimeClockAccrual;
                                ua.HoursAccrued = new decimal(0);
                                ua.HoursTaken = new decimal(0);
                                ua.YearlyAccrual = new decimal(0);
                                dc.UserAccruals.InsertOnSubmit(ua);
                            }
                            decimal hours = 0;
                            if (entry.TotalHours != null)
                                hours = (decimal)entry.TotalHours;

                            // Hours taken grow by the entry's TotalHours, with null counted as 0.
                            ua.HoursTaken = ua.HoursTaken + hours;

                            // Only positive usage is logged, as a Usage adjustment tied to this
                            // card.
                            if (hours > 0)
                            {

                                UserAccrualLog log = new UserAccrualLog();
                                log.TimeCard = timecard;
                                log.SubmitDate = dc.GetServerDate();
                                log.EditHoursAmount = hours;
                                log.UserAccrual = ua;
                                log.AdjustmentType = (int)UserAccrualLog.AdjustmentTypeEnum.Usage;

                                dc.UserAccrualLogs.InsertOnSubmit(log);
                            }

                        }

                    dc.SubmitChanges();
                    transaction.Complete();
                    return true;
                }
            }
            catch
            {
                // Any failure returns false. Complete is not reached when the exception comes
                // before it.
                return false;
            }
        }


        /// <summary>
        /// Totals a Time Cards Hours by Time Clock Entry Type
        /// </summary>
        /// <param name="timeCardID"></param>
        /// <returns></returns>
        public bool FigureTotals(int timeCardID)
        {
            // Works only on entry types that are neither regular hours nor any overtime type.
            // Those four categories are handled by FigureWorkTotals.
            try
            {
                using (LorraniaTransaction transaction = new LorraniaTransaction())
                using (LorraniaDataContext dc = transaction.DataContext)
                {

                    // Get Time Card
                    TimeCard timecard = dc.TimeCards.Where(tc => tc.TimeCardPK == timeCardID).Single();
                    User user = dc.Users.Where(u => u.UserPK == timecard.UserFK).Single();

                    // TimeClockEntries
                    List<TimeClockEntry> temp_tc =
                        dc.TimeClockEntries.Where(te => te.TimeCardFK == timecard.TimeCardPK).ToList();

                    // TimeCardTotal
                    List<TimeCardTotal> t_tcards =
                        dc.TimeCardTotals.Where(tt => tt.TimeCardFK == timecard.TimeCardPK).ToList();

                    // Existing totals of those types are set to zero first, so a rerun recomputes
                    // the sums instead of adding to old ones. A type with no entries left keeps a
                    // zero total.
                    foreach (TimeCardTotal tct in t_tcards)
                    {
                        if (!tct.TimeClockEntryType.Overtime1 && !tct.TimeClockEntryType.Overtime2 && !tct.TimeClockEntryType.Overtime3 && !tct.TimeClockEntryType.RegularHours)
                        {
                            tct.TotalHours = 0;
                        }
                    }

                    foreach (TimeClockEntry tce in temp_tc)
                    {
                        TimeClockEntryType tcet = tce.TimeClockEntryType;
                        if (!tcet.Overtime1 && !tcet.Overtime2 && !tcet.Overtime3 && !tcet.RegularHours)
                        {
                            TimeCardTotal temp_tct = null;


                            // Looks up the total for this entry type in the working list, which
                            // also holds totals created earlier in this loop.
                            temp_tct = t_tcards.Find(delegate(TimeCardTotal t)
                            {
                                int? temp = t.TimeClockEntryTypeFK;
                                return temp == tcet.TimeClockEntryTypePK;
                            });

                            if (temp_tct == null)
                            {
                                // A new total is inserted and added to the list, so later entries
                                // of the same type add to it instead of creating a second row.
                                temp_tct = new TimeCardTotal();
                                temp_tct.TimeClockEntryType = tcet;
                                temp_tct.TimeCard = timecard;
                                dc.TimeCardTotals.InsertOnSubmit(temp_tct);
                                temp_tct.TotalHours = 0;
                                t_tcards.Add(temp_tct);
                            }

                            // An entry with null TotalHours adds nothing, though it may still have
                            // created its type's total.
                            if (tce.TotalHours != null)
                                temp_tct.TotalHours += (decimal)tce.TotalHours;
                        }
                    }

                    // decimal.Round with two places uses banker's rounding, so 7.125 becomes 7.12
                    // and 7.135 becomes 7.14.
                    foreach (TimeCardTotal tct in t_tcards)
                        tct.TotalHours = decimal.Round(tct.TotalHours, 2);

                    dc.SubmitChanges();
                    transaction.Complete();

                    return true;
                }
            }
            catch (Exception ex)
            {
                // Unlike the sibling passes, failures here are thrown rather than returned as
                // false.
                throw ex;
            }
        }

        /// <summary>
        /// Totals a Time Cards Work Hours 
        /// </summary>
        /// <param name="timeCardID"></param>
        /// <returns></returns>
        public bool FigureWorkTotals(int timeCardID)
        {
            try
            {
                using (LorraniaTransaction transaction = new LorraniaTransaction())
                using (LorraniaDataContext dc = transaction.DataContext)
                {
                    // Get Time Card
                    TimeCard timecard = dc.TimeCards.Where(tc => tc.TimeCardPK == timeCardID).Single();

                    decimal regHours = 0;
                    decimal ot1 = 0;
                    decimal ot2 = 0;
                    decimal ot3 = 0;

                    // Sums the entries' regular and three overtime hour fields. The casts throw on
                    // a null value, which ends in false.
                    foreach (TimeClockEntry tce in timecard.TimeClockEntries)
                    {
                        regHours += (decimal)tce.RegularHours;
                        ot1 += (decimal)tce.Overtime1Hours;
                        ot2 += (decimal)tce.Overtime2Hours;
                        ot3 += (decimal)tce.Overtime3Hours;
                    }

                    // Each category allows at most one total per card. A second matching row makes
                    // SingleOrDefault throw, which also ends in false.
                    TimeCardTotal regTotal = dc.TimeCardTotals.Where(tct => tct.TimeCardFK == timecard.TimeCardPK && tct.TimeClockEntryType.RegularHours == true).SingleOrDefault();
                    TimeCardTotal ot1Total = dc.TimeCardTotals.Where(tct => tct.TimeCardFK == timecard.TimeCardPK && tct.TimeClockEntryType.Overtime1 == true).SingleOrDefault();
                    TimeCardTotal ot2Total = dc.TimeCardTotals.Where(tct => tct.TimeCardFK == timecard.TimeCardPK && tct.TimeClockEntryType.Overtime2 == true).SingleOrDefault();
                    TimeCardTotal ot3Total = dc.TimeCardTotals.Where(tct => tct.TimeCardFK == timecard.TimeCardPK && tct.TimeClockEntryType.Overtime3 == true).SingleOrDefault();

                    // A total that does not exist yet is created under the single entry type
                    // flagged for that category. If there is no such type, or there are several,
                    // the exception is caught and the method returns false, so its message never
                    // reaches the caller.
                    if (regTotal == null)
                    {
                        regTotal = new TimeCardTotal();
                        regTotal.TimeCard = timecard;
                        regTotal.TotalHours = decimal.Round(regHours, 2);
                        TimeClockEntryType type = dc.TimeClockEntryTypes.Where(tct => tct.RegularHours == true).SingleOrDefault();
                        if (type == null)
                            throw new Exception("Regular Hour entry type not found:\nCreate a Regular Hour Time Clock Entry Type");

                        regTotal.TimeClockEntryType = type;
                        dc.TimeCardTotals.InsertOnSubmit(regTotal);
                    }
                    else
                        regTotal.TotalHours = decimal.Round(regHours, 2);

                    if (ot1Total == null)
                    {
                        ot1Total = new TimeCardTotal();
                        ot1Total.TimeCard = timecard;
                        ot1Total.TotalHours = decimal.Round(ot1,2);
                        TimeClockEntryType type = dc.TimeClockEntryTypes.Where(tct => tct.Overtime1 == true).SingleOrDefault();
                        if (type == null)
                            throw new Exception("Overtime 1 entry type not found:\nCreate an Overtime 1 Time Clock Entry Type");

                        ot1Total.TimeClockEntryType = type;
                        dc.TimeCardTotals.InsertOnSubmit(ot1Total);
                    }
                    else
                        ot1Total.TotalHours = ot1;

                    if (ot2Total == null)
                    {
                        ot2Total = new TimeCardTotal();
                        ot2Total.TimeCard = timecard;
                        ot2Total.TotalHours = decimal.Round(ot2, 2);
                        TimeClockEntryType type = dc.TimeClockEntryTypes.Where(tct => tct.Overtime2 == true).SingleOrDefault();
                        if (type == null)
                            throw new Exception("Overtime 2 entry type not found:\nCreate an Overtime 2 Time Clock Entry Type");

                        ot2Total.TimeClockEntryType = type;
                        dc.TimeCardTotals.InsertOnSubmit(ot2Total);
                    }
                    else
                        ot2Total.TotalHours = decimal.Round(ot2, 2); ;

                    if (ot3Total == null)
                    {
                        ot3Total = new TimeCardTotal();
                        ot3Total.TimeCard = timecard;
                        ot3Total.TotalHours = decimal.Round(ot3, 2);
                        TimeClockEntryType type = dc.TimeClockEntryTypes.Where(tct => tct.Overtime3 == true).SingleOrDefault();
                        if (type == null)
                            throw new Exception("Overtime 3 entry type not found:\nCreate an Overtime 3 Time Clock Entry Type");

                        ot3Total.TimeClockEntryType = type;
                        dc.TimeCardTotals.InsertOnSubmit(ot3Total);
                    }
                    else
                        ot3Total.TotalHours = decimal.Round(ot3, 2);


                    // All four totals are saved together in one SubmitChanges.
                    dc.SubmitChanges();
                    transaction.Complete();

                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Figures out a TimeCards Weekly Hours
        ///  - Regular, OT1, OT2, OT3
        /// </summary>
        /// <param name="timeCardID">The Id of the Time Card to Calculate</param>
        public bool FigureWeeklyHours(int timeCardID)
        {
            try
            {
                using (LorraniaTransaction transaction = new LorraniaTransaction())
                using (LorraniaDataContext dc = transaction.DataContext)
                {
                    // Get Time Card
                    TimeCard timecard = dc.TimeCards.Where(tc => tc.TimeCardPK == timeCardID).Single();
                    // Needs the card, the user's shift and the card's pay period. If any of them
                    // does not exist, Single throws and the method returns false.
                    Shift shift = dc.Shifts.Where(s => s.ShiftPK == timecard.User.ShiftFK).Single();
                    PayPeriod payPeriod = dc.PayPeriods.Where(pp => pp.PayPeriodPK == timecard.PayPeriodFK).Single();

                    // Entries are walked in ClockIn order so the weekly counters grow
                    // chronologically.
                    List<TimeClockEntry> t_teList =
                        (from te in timecard.TimeClockEntries orderby te.ClockIn select (te)).ToList();
                    // The first week covers the pay period's start date and the six days after it,
                    // compared by date only.
                    DateTime tempStart = ((DateTime)payPeriod.StartDate).Date;
                    DateTime tempEnd = tempStart.AddDays(6);

                    decimal regHours = 0;
                    decimal ot1 = 0;
                    decimal ot2 = 0;
                    decimal otFinalOT1 = 0;
                    decimal otFinalOT2 = 0;

                    // Room in the OT1 band per week. It is effectively unlimited (999999) when no
                    // later band is enabled and 0 when weekly OT1 is off. Otherwise it is the gap
                    // to the next threshold: WeeklyOT1 40 and WeeklyOT2 50 leave 10 hours.
                    otFinalOT1 = (shift.WeeklyOT1Enabled) ? 999999 : 0;

                    if (shift.WeeklyOT1Enabled)
                        if (shift.WeeklyOT2Enabled)
                            otFinalOT1 = shift.WeeklyOT2 - shift.WeeklyOT1;
                        else if (shift.WeeklyOT3Enabled && shift.WeeklyOT3 != null)
                            otFinalOT1 = (decimal)shift.WeeklyOT3 - shift.WeeklyOT1;

                    // Room in the OT2 band: the gap from WeeklyOT2 to WeeklyOT3 when OT3 is
                    // enabled.
                    otFinalOT2 = (shift.WeeklyOT2Enabled) ? 999999 : 0;
                    if (shift.WeeklyOT2Enabled)
                        if (shift.WeeklyOT3Enabled && shift.WeeklyOT3 != null)
                            otFinalOT2 = (decimal)shift.WeeklyOT3 - shift.WeeklyOT2;


                    foreach (TimeClockEntry te in t_teList)
                    {
                        // An entry outside the current week starts a new week. The counters reset,
                        // and the window steps forward seven days at a time until it contains the
                        // entry.
                        if ((te.ClockIn.Value.Date >= tempStart && te.ClockIn.Value.Date <= tempEnd) == false)
                        {
                            regHours = 0;
                            ot1 = 0;
                            ot2 = 0;

                            while ((te.ClockIn.Value.Date >= tempStart.Date && te.ClockIn.Value.Date <= tempEnd.Date) == false)
                            {
                                // An entry before the window or after the pay period's end stops
                                // the whole method with false, before anything is saved.
                                if (te.ClockIn.Value.Date < tempStart.Date || te.ClockIn.Value.Date > payPeriod.EndDate.Value.Date)
                                {
                                    return false;
                                }

                                if (te.ClockIn.Value.Date < tempStart.Date || te.ClockIn.Value.Date > tempEnd.Date)
                                {
                                    tempStart = tempEnd.AddDays(1);
                                    tempEnd = tempStart.AddDays(6);
                                }
                            }
                        }
                        
                        // Room still left this week in the OT1 and OT2 bands.
                        decimal calcOt1 = otFinalOT1 - ot1;
                        decimal calcOt2 = otFinalOT2 - ot2;

                        if (te.TimeClockEntryType.CalculateTowardsOverTimeHours)
                        {
                            // Adjust Overtime Hours
                            if (shift.WeeklyOT1Enabled && shift.WeeklyOT1 > 0)
                            {
                                // Overtime already on the entry is added to the weekly counters,
                                // and any part beyond a band's room is pushed to the next band.
                                // With 10 hours of OT1 room, 8 already counted and an entry
                                // carrying 4 OT1 hours, 2 hours move to OT2 and the counter stops
                                // at 10.
                                if (te.Overtime1Hours > 0 || te.Overtime2Hours > 0)
                                {
                                    ot1 = ot1 + (decimal)te.Overtime1Hours;
                                    if (ot1 > calcOt1 && calcOt1 > 0)
                                    {
                                        decimal Overhours = ot1 - calcOt1;
                                        te.Overtime1Hours = te.Overtime1Hours - Overhours;
                                        te.Overtime2Hours = te.Overtime2Hours + Overhours;
                                        ot1 = calcOt1;
                                    }
                                    ot2 = ot2 + (decimal)te.Overtime2Hours;
                                    if (ot2 > calcOt2 && calcOt2 > 0)
                                    {
                                        decimal Overhours = ot2 - calcOt2;
                                        te.Overtime2Hours = te.Overtime2Hours - Overhours;
                                        te.Overtime3Hours = te.Overtime3Hours + Overhours;
                                        ot2 = calcOt2;
                                    }
                                }

                                // regHours is the week's running straight time: each entry's total
                                // hours less its overtime hours.
                                regHours += (decimal)te.TotalHours;
                                // Entries whose type is itself an overtime type add to the total
                                // but are not reallocated.
                                if (te.TimeClockEntryType.Overtime1 == false && te.TimeClockEntryType.Overtime2 == false && te.TimeClockEntryType.Overtime3 == false)
                                {
                                    decimal totalHours = (decimal)te.Overtime1Hours + (decimal)te.Overtime2Hours + (decimal)te.Overtime3Hours;
                                    regHours = regHours - totalHours;


                                    // Check if Over Hours are present
                                    if (shift.WeeklyOT1Enabled && regHours >= shift.WeeklyOT1 && shift.WeeklyOT1 != null && shift.WeeklyOT1 > 0)
                                    {
                                        // Once straight time reaches WeeklyOT1, the excess moves
                                        // out of regular hours, but never more than the entry's
                                        // own regular hours. It fills OT1 room, then OT2 room,
                                        // then OT3. With WeeklyOT1 40 and 43 straight hours after
                                        // an 8-hour entry, 3 hours move; a following 8-hour entry
                                        // brings the total to 51 and moves all 8 of its hours.
                                        decimal tempOT = regHours - shift.WeeklyOT1;
                                        tempOT = Math.Min(tempOT, (decimal)te.RegularHours);
                                        if ((calcOt1 > 0) && (tempOT > 0))
                                        {
                                            if (tempOT <= calcOt1)
                                            {
                                                te.RegularHours = te.RegularHours - tempOT;
                                                te.Overtime1Hours = te.Overtime1Hours + tempOT;
                                                ot1 = ot1 + tempOT;
                                                tempOT = 0;
                                            }
                                            else
                                            {
                                                te.RegularHours = te.RegularHours - calcOt1;
                                                te.Overtime1Hours = te.Overtime1Hours + calcOt1;
                                                ot1 = ot1 + calcOt1;
                                                tempOT -= calcOt1;
                                                calcOt1 = 0;
                                            }
                                        }

                                        // Hours that did not fit in OT1 spill into the remaining
                                        // OT2 room.
                                        if (calcOt2 > 0 && tempOT > 0)
                                        {
                                            if (tempOT < calcOt2)
                                            {
                                                te.RegularHours = te.RegularHours - tempOT;
                                                te.Overtime2Hours = te.Overtime2Hours + tempOT;
                                                ot2 = ot2 + tempOT;
                                                tempOT = 0;
                                            }
                                            else
                                            {
                                                te.RegularHours = te.RegularHours - calcOt2;
                                                te.Overtime2Hours = te.Overtime2Hours + calcOt2;
                                                ot2 = ot2 + calcOt2;
                                                tempOT = tempOT - calcOt2;
                                                calcOt2 = 0;
                                            }
                                        }

                                        // Whatever fits in neither band goes to OT3.
                                        if (tempOT > 0)
                                        {
                                            te.RegularHours = te.RegularHours - tempOT;
                                            te.Overtime3Hours = te.Overtime3Hours + tempOT;
                                            tempOT = 0;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The adjusted entries are tracked, so SubmitChanges writes the reallocation.
                    dc.SubmitChanges();
                    transaction.Complete();
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Figures out a TimeCards Daily Hours
        ///  - Regular, OT1, OT2, OT3
        /// </summary>
        /// <param name="timeCardID">The Id of the Time Card to Calculate</param>
        public bool FigureDailyHours(int timeCardID)
        {
            try
            {
                using (LorraniaTransaction transaction = new LorraniaTransaction())
                using (LorraniaDataContext dc = transaction.DataContext)
                {
                    // Get Time Card
                    TimeCard timecard = dc.TimeCards.Where(tc => tc.TimeCardPK == timeCardID).Single();


                    // Entries are walked in ClockIn order, and dailyHours holds the hours already
                    // counted on the same calendar day.
                    List<TimeClockEntry> t_teList =
                        (from te in timecard.TimeClockEntries orderby te.ClockIn select (te)).ToList();
                    decimal dailyHours = 0;
                    Nullable<DateTime> tempTime = null;
                    foreach (TimeClockEntry te in t_teList)
                    {
                        // A new calendar day resets the running total.
                        if (tempTime == null || ((DateTime)tempTime).Date != te.ClockIn.Value.Date)
                        {
                            tempTime = te.ClockIn.Value.Date;
                            dailyHours = 0;
                        }


                        // The entry receives the hours worked before it on that day. Its own hours
                        // are added only afterwards.
                        te.FigureDailyHours(dailyHours);

                        // Only entries that are paid and count toward overtime raise the day's
                        // total.
                        if (te.TimeClockEntryType.PaidHours && te.TimeClockEntryType.CalculateTowardsOverTimeHours)
                            dailyHours += (decimal)te.TotalHours;
                    }


                    dc.SubmitChanges();
                    transaction.Complete();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Runs the four calculation passes in the order they depend on: daily splits, weekly
        /// reallocation of those splits, regular and overtime totals, then the other-type totals.
        /// Each pass calls Complete on its own transaction, so a later failure does not undo an
        /// earlier pass. FigureTotals throws instead of returning false, and the catch turns that
        /// into false.
        /// </summary>
        public bool TimeCardCalculations(int timeCardID)
        {
            try
            {
                if (!FigureDailyHours(timeCardID))
                    return false;
                if (!FigureWeeklyHours(timeCardID))
                    return false;
                if (!FigureWorkTotals(timeCardID))
                    return false;
                if (!FigureTotals(timeCardID))
                    return false;

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Posts a Timecard and TimeClockEntries
        /// </summary>
        /// <param name="timeCardID">Time Card To Post</param>
        /// <returns>Post Operation Result</returns>
        public bool PostTimeCard(int timeCardID)
        {
            try
            {
                using (LorraniaTransaction transaction = new LorraniaTransaction())
                using (LorraniaDataContext dc = transaction.DataContext)
                {
                    // The card must exist or Single throws, and that exception reaches the caller.
                    TimeCard timecard = dc.TimeCards.Where(tc => tc.TimeCardPK == timeCardID).Single();
                    decimal totalHours = 0;
                    int numberOfWorkDays = 0;
                    List<DateTime> WorkDays = new List<DateTime>();

                    // Hours and distinct work days come only from entries whose type counts toward
                    // accruals.
                    if (timecard.TimeClockEntries != null)
                        foreach (TimeClockEntry temp in timecard.TimeClockEntries)
                            if (temp.TimeClockEntryType.CalculateTowardsAccruals)
                            {
                                if (temp.TotalHours != null)
                                    totalHours = totalHours + (decimal)temp.TotalHours;

                                DateTime day = temp.ClockIn.Value.Date;
                                // Days are counted once per date, so three such entries on two
                                // dates give 2 work days.
                                if (!WorkDays.Exists(delegate(DateTime d) { return d.Date == day; }))
                                {
                                    WorkDays.Add(day);
                                    numberOfWorkDays++;
                                }
                            }

                    // The accrual grant and the usage update each run in their own transaction and
                    // context. Grant exceptions reach the caller, while a usage failure returns
                    // false before anything is posted.
                    FigureUserAccrual(timeCardID, numberOfWorkDays, totalHours);
                    if (!FiguareUserAccrualUsage(timeCardID))
                        return false;

                    // Entries are read again through this context so that their posted flags are
                    // tracked and saved.
                    List<TimeClockEntry> temp_teList =
                        dc.TimeClockEntries.Where(te => te.TimeCardFK == timeCardID).ToList();

                    // One server timestamp is shared by the card and all of its entries.
                    DateTime postTime = dc.GetServerDate();
                    foreach (TimeClockEntry te in temp_teList)
                    {
                        te.Posted = true;
                        te.PostedDate = postTime;
                    }
                    timecard.Posted = true;
                    timecard.PostedDate = postTime;

                    dc.SubmitChanges();
                    transaction.Complete();

                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        /// <summary>
        /// Deletes an unposted Time Card together with its Time Clock Entries and Totals
        /// </summary>
        /// <param name="timecard">The Time Card to Delete</param>
        /// <returns>An empty string when the Time Card was deleted</returns>
        public override string Delete(TimeCard timecard)
        {
            string returnValue;
            try
            {
                using (LorraniaTransaction transaction = new LorraniaTransaction())
                using (LorraniaDataContext dc = transaction.DataContext)
                {
                    // Reloads the card in this context so its entries and totals can be deleted
                    // along with it.
                    var TimeCard = dc.TimeCards.Where(tc => tc.TimeCardPK == timecard.TimeCardPK).Single();

                    // A posted card cannot be deleted; the InvalidOperationException reaches the
                    // caller.
                    if (TimeCard.Posted != null && TimeCard.Posted == true)
                        throw new InvalidOperationException();

                    // Entries, totals and the card are all removed in one SubmitChanges.
                    dc.TimeClockEntries.DeleteAllOnSubmit(TimeCard.TimeClockEntries);
                    dc.TimeCardTotals.DeleteAllOnSubmit(TimeCard.TimeCardTotals);
                    dc.TimeCards.DeleteOnSubmit(TimeCard);
                    dc.SubmitChanges();
                    transaction.Complete();
                }
                // Success returns an empty string; failures throw.
                returnValue = "";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return returnValue;
        }

        /// <summary>
        /// Finds Employees that were Absent, Late, Late from Lunch or Left Early within a Date Range
        /// </summary>
        /// <param name="start">Start of the Date Range</param>
        /// <param name="end">End of the Date Range</param>
        /// <param name="user">Optional User to check</param>
        /// <param name="shift">Optional Shift to check</param>
        /// <param name="department">Optional Department to check</param>
        /// <param name="checkAbsent">Check for Absences</param>
        /// <param name="checkLate">Check for Late Clock Ins</param>
        /// <param name="checkLateLunch">Check for Late Lunches</param>
        /// <param name="checkLeftLate">Check for Leaving Early</param>
        /// <returns>The found Absent Employees, or null on failure</returns>
        public List<AbsentEmployee> FindAbsentLateEmployee(DateTime start, DateTime end, User user, Shift shift, Department department, bool checkAbsent, bool checkLate, bool checkLateLunch, bool checkLeftLate)
        {
            List<AbsentEmployee> absentEmployees;
            try
            {
                absentEmployees = new List<AbsentEmployee>();
                using (LorraniaDataContext dc = new LorraniaDataContext())
                {
                    Expression<Func<TimeCard, bool>> timeCardFilter =
                        PredicateBuilder.True<TimeCard>();

                    // Cards that end on or after start are the candidates.
                    timeCardFilter = timeCardFilter.And(tc_ => tc_.EndDate >= start);

                    // A given user takes precedence: the shift and department filters apply only
                    // when no user is passed.
                    if (user != null)
                        timeCardFilter = timeCardFilter.And(tc_ => tc_.UserFK == user.UserPK);
                    else
                    {
                        if (shift != null)
                            timeCardFilter = timeCardFilter.And(tc_ => tc_.User.ShiftFK == shift.ShiftPK);
                        if (department != null)
                            timeCardFilter = timeCardFilter.And(tc_ => tc_.User.DepartmentFK == department.DepartmentPK);
                    }

                    // Candidate cards are loaded once, and every day below reuses the same list.
                    List<TimeCard> tcr = dc.TimeCards.Where(timeCardFilter).ToList();

                    DateTime currentDate = start;
                    // The do-while checks start even when end is before it.
                    do
                    {
                        foreach (TimeCard tc in tcr)
                            if (tc.StartDate <= currentDate && tc.EndDate.Value.Date >= currentDate)
                            {


                                bool isLate = false;
                                bool isAbsent = false;
                                bool isLateLunch = false;
                                bool isLeftEarly = false;

                                decimal lateMinutes = 0;
                                decimal lateLunchMinutes = 0;
                                decimal leftEarlyMinutes = 0;
                                string shiftName = "";
                                string shiftInT = "";
                                string ClockIn = "";

                                // The day's entries come through the card's association, ordered
                                // by ClockIn.
                                List<TimeClockEntry> tces = tc.TimeClockEntries.Where(te => te.ClockIn.Value.Date == currentDate).OrderBy(te => te.ClockIn).ToList<TimeClockEntry>();

                                if(tces == null || tces.Count <= 0)
                                {
                                    // A day with no entries counts as absent only when the user's
                                    // shift is scheduled on that weekday.
                                    if ((checkAbsent))
                                    {
                                        DayOfWeek dow = currentDate.DayOfWeek;
                                        switch (dow)
                                        {
                                            case DayOfWeek.Sunday:
                                                isAbsent = tc.User.Shift.Sunday;
                                                break;
                                            case DayOfWeek.Monday:
                                                isAbsent = tc.User.Shift.Monday;
                                                break;
                                            case DayOfWeek.Tuesday:
                                                isAbsent = tc.User.Shift.Tuesday;
                                                break;
                                            case DayOfWeek.Wednesday:
                                                isAbsent = tc.User.Shift.Wednesday;
                                                break;
                                            case DayOfWeek.Thursday:
                                                isAbsent = tc.User.Shift.Thursday;
                                                break;
                                            case DayOfWeek.Friday:
                                                isAbsent = tc.User.Shift.Friday;
                                                break;
                                            case DayOfWeek.Saturday:
                                                isAbsent = tc.User.Shift.Saturday;
                                                break;
                                        }


                                        if (isAbsent)
                                            shiftName = tc.User.Shift.Name;
                                    }
                                }
                                else
                                {


                                    if (checkLateLunch)
                                    {
                                        // The first entry whose lunch is longer than the shift's
                                        // allowed length is reported. An allowance of 30 minutes
                                        // is 0.5 hours, so a 0.75-hour lunch is 15 minutes late.
                                        foreach (TimeClockEntry te in tces)
                                        {
                                            if (te.Shift.DailyScanLunch)
                                            {
                                                if (te.Shift.DailyLunchLength != null && te.LunchHours != null)
                                                {
                                                    decimal lateLunchHours = ((decimal)te.Shift.DailyLunchLength / 60);
                                                    if (lateLunchHours > 0 && lateLunchHours < (decimal)te.LunchHours)
                                                    {
                                                        isLateLunch = true;
                                                        lateLunchMinutes = (((decimal)te.LunchHours - lateLunchHours) * 60);
                                                        shiftName = te.Shift.Name;  
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    if (checkLeftLate)
                                    {
                                        // Leaving early compares the sum of the day's positive
                                        // entry hours with the shift's work length for that date.
                                        // 7.5 hours against 8 gives 30 minutes.
                                        decimal? workLength = tc.User.Shift.CalculateWorkLength(currentDate);
                                        if (workLength != null)
                                        {
                                            //iterate the TCEs to get total Paid Hours
                                            decimal totalHours = 0;
                                            foreach(TimeClockEntry tce in tces)
                                                if (tce.TotalHours != null && ((decimal)tce.TotalHours) > 0)
                                                {
                                                    totalHours += ((decimal)tce.TotalHours);
                                                }

                                            if (totalHours < (decimal)workLength)
                                            {
                                                isLeftEarly = true;
                                                leftEarlyMinutes = ((decimal)workLength - totalHours) * 60;
                                                shiftName = tc.User.Shift.Name;  
                                            }
                                        }
                                    }


                                    if (checkLate)
                                    {
                                        // Lateness uses only the day's first entry, comparing its
                                        // ClockIn with the scheduled shift-in time on that date. A
                                        // positive hour difference is reported in minutes.
                                        TimeClockEntry tce = tces[0];
                                        if (tce.ShiftInSpan != null)
                                        {
                                            DateTime day = ((DateTime)tce.ClockIn).Date;
                                            DateTime dt1 = day.Add((TimeSpan)tce.ShiftInSpan);

                                            decimal lateHours = TimeClockEntry.FigureHourDifference(dt1, tce.ClockIn);

                                            if (lateHours > 0)
                                            {
                                                isLate = true;
                                                lateMinutes = lateHours * 60;
                                                shiftName = tce.Shift.Name;
                                                shiftInT = ((TimeSpan)tce.ShiftInSpan).ToString();
                                                ClockIn = ((DateTime)tce.ClockIn).ToShortTimeString();
                                            }
                                        }
                                    }


                                }

                                // One record per card per day carries every flag found. shiftName
                                // holds the name set by the last check that fired.
                                if (isAbsent || isLate || isLateLunch || isLeftEarly)
                                {
                                    AbsentEmployee absEmp = new AbsentEmployee();

                                    absEmp.Date = currentDate;
                                    absEmp.EmployeeName = tc.User.FullName;
                                    absEmp.EmployeeID = tc.User.Id;
                                    absEmp.Shift = shiftName;
                                    absEmp.ShiftInTime = shiftInT;
                                    absEmp.ClockInTime = ClockIn;
                                    absEmp.IsLate = isLate;
                                    absEmp.IsAbsent = isAbsent;
                                    absEmp.IsLateLunch = isLateLunch;
                                    absEmp.IsLeftEarly = isLeftEarly;
                                    absEmp.Phone1 = tc.User.Phone1;
                                    absEmp.Phone2 = tc.User.Phone2;

                                    if (isLate)
                                        absEmp.LateLengthMin = lateMinutes;

                                    if (isLateLunch)
                                        absEmp.LateLunchMin = lateLunchMinutes;

                                    if (isLeftEarly)
                                        absEmp.LeftEarlyMin = leftEarlyMinutes;


                                    // The department name is filled only when the user has a
                                    // department.
                                    if (tc.User.Department != null)
                                        absEmp.Department = tc.User.Department.Name;

                                    absentEmployees.Add(absEmp);
                                }
                            }
                        // Every day after the first starts at midnight.
                        currentDate = currentDate.Date.AddDays(1);
                    } while (currentDate <= end);
                }
                return absentEmployees;
            }
            catch
            {
                // Any failure returns null rather than partial results.
                return null;
            }
        }
    }
}
