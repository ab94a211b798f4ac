/*
 * Records employee time clock events (clock-in, clock-out, lunch out, lunch in) and employee error
 * reports on TimeClockEntry records held by an ITimeClockEntryDao from DaoFactory. Before writing,
 * each action method runs its matching Allow check. Each check reads the user's latest
 * regular-hours entry through GetRecentRegularHoursEntryByUserId and returns a
 * TimeClockEntryError. Any result other than None is returned and nothing is saved. Times come
 * from the database server through LorraniaDataContext.GetServerDate. Clock-in creates a new
 * current entry on the user's current time card; the later actions stamp the entry that
 * GetRecentRegularHoursEntryByUserId returns and save it.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.TimeClock.Dao;
using Lorrania.Services.TimeClock.Service;
using Lorrania.Services.WorkOrders.Service;

#endregion

namespace Lorrania.Services.TimeClock.ServiceImpl
{
    public class TimeClockEntryManager : BaseManager<TimeClockEntry>, ITimeClockEntryManager
    {
        /// <summary>
        /// EmployeeClockOut compares the clocked-in hours against this value. At or above it, the
        /// entry is flagged for review and EntryTooLong is returned, but the clock-out is still
        /// saved.
        /// </summary>
        private const int MaxHourClockedInForDay = 21;

        #region Constructors

        public TimeClockEntryManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<ITimeClockEntryDao>();
        }

        #endregion

        #region ITimeClockEntryManager Members

        public DataLoadOptions SetupLoadOptions(TimeClockEntryDataLoadOptions loadOptions)
        {
            return ((ITimeClockEntryDao)Dao).SetupLoadOptions(loadOptions);
        }

        public List<TimeClockEntry> GetTimeClockEntries(TimeClockEntryType entryType, User user,
                                                        DateTime start, DateTime end)
        {
            return ((ITimeClockEntryDao) Dao).GetTimeClockEntries(entryType, user, start, end);
        }

        public List<TimeClockEntry> FindByTimeCard(int timeCardID)
        {
            return ((ITimeClockEntryDao)Dao).FindByTimeCard(timeCardID);
        }

        public List<TimeClockEntry> FindErrorEntries(User user)
        {
            return ((ITimeClockEntryDao)Dao).FindErrorEntries(user);
        }

        public List<TimeClockEntry> FindErrorEntries(PayPeriod payPeriod)
        {
            return ((ITimeClockEntryDao)Dao).FindErrorEntries(payPeriod);
        }

        /// <summary>
        /// Every Allow check and the clock-out and lunch actions get their entry from this call.
        /// Which entry counts as most recent and as regular hours is decided in the DAO.
        /// </summary>
        public TimeClockEntry GetRecentRegularHoursEntryByUserId(int id)
        {
            return ((ITimeClockEntryDao) Dao).GetRecentRegularHoursEntryByUserId(id);
        }

        public EmployeeClockInState GetClockInStateByUserId(int id)
        {
            return ((ITimeClockEntryDao) Dao).GetClockInStateByUserId(id);
        }

        public bool AddHolidayEntriesToPayPeriod(List<TimeCard> timecards, TimeClockEntry timeClockEntry)
        {
            return ((ITimeClockEntryDao)Dao).AddHolidayEntriesToPayPeriod(timecards, timeClockEntry);
        }

        public bool EmployeeReportError(TimeClockEntry entry, string errorReport)
        {
            var dm = new LorraniaDataContext();
            DateTime serverDate = dm.GetServerDate();
            // The comment is appended to, not replaced, so repeated reports stack in order: a
            // server timestamp line, the report text, then a blank line. If EmployeeComment is
            // null, string concatenation treats it as empty, so the first report starts the text.
            entry.EmployeeComment += serverDate.ToString();
            entry.EmployeeComment += "\n";
            entry.EmployeeComment += errorReport;
            entry.EmployeeComment += "\n\n";
            // Reporting reopens review: ReviewRequired is set and both ManagerReviewed and
            // IssueResolved are cleared, even if the entry was already resolved.
            entry.ReviewRequired = true;
            entry.ManagerReviewed = false;
            entry.IssueResolved = false;
            
            Save(entry);

            // The result is true once Save returns; no outcome of the save is inspected.
            return true;
        }

        public bool ResolveIssue(TimeClockEntry entry)
        {
            return ((ITimeClockEntryDao) Dao).ResolveIssue(entry);
        }

        public TimeClockDictionary.TimeClockEntryError EmployeeClockIn(User user)
        {
            var dm = new LorraniaDataContext();
            // The clock-in time is the database server's clock, not the calling machine's.
            DateTime serverDate = dm.GetServerDate();


            // A user without a shift is rejected before AllowEmployeeClockIn, because that check
            // reads user.Shift.
            if (user != null && user.Shift == null)
                return TimeClockDictionary.TimeClockEntryError.UserHasNoShift;

            // This covers the open-entry, non-shift-day and too-early rules, all checked at the
            // server time; any error is returned unchanged.
            TimeClockDictionary.TimeClockEntryError timeClockEntryError = AllowEmployeeClockIn(user, serverDate);

            if (timeClockEntryError != TimeClockDictionary.TimeClockEntryError.None)
                return timeClockEntryError;

            ManagerFactory.GetInstance().GetManager<ITimeClockEntryTypeManager>();

            // The entry type is the first cached TimeClockEntryType with RegularHours set. If none
            // exists, RegSalaryTimeClockTypeInvalid is returned further down.
            var regSalaryEntryType =
                Cache.CachedData.TimeClockEntryTypeList.Where(tc => tc.RegularHours).FirstOrDefault();

            var timeCardManager = ManagerFactory.GetInstance().GetManager<ITimeCardManager>();
            // The new entry is attached to whatever time card this returns. A null result leads to
            // TimecardNotCreated below, and nothing is saved.
            TimeCard employeeCurrentTimeCard = timeCardManager.GetEmployeeCurrentTimeCard(user);

            var shiftManager = ManagerFactory.GetInstance().GetManager<IShiftManager>();
            // The new entry's Shift comes from this lookup by id, not from the user.Shift object
            // itself.
            Shift userShift = shiftManager.FindById(user.Shift.Id);

            if (regSalaryEntryType == null)
                return TimeClockDictionary.TimeClockEntryError.RegSalaryTimeClockTypeInvalid;

            if (user == null)
                return TimeClockDictionary.TimeClockEntryError.UserIsNull;

            if (user.Shift == null)
                return TimeClockDictionary.TimeClockEntryError.UserHasNoShift;

            if (employeeCurrentTimeCard == null)
                return TimeClockDictionary.TimeClockEntryError.TimecardNotCreated;


            // ClockIn and ScanIn get the same server time and the entry is marked current.
            // ClockOut and the lunch fields are not set here, and the later Allow checks test
            // exactly those fields.
            var newTimeClockEntry = new TimeClockEntry();

            newTimeClockEntry.IsCurrent = true;
            newTimeClockEntry.User = user;
            newTimeClockEntry.ClockIn = serverDate;
            newTimeClockEntry.ScanIn = serverDate;
            newTimeClockEntry.Shift = userShift;
            newTimeClockEntry.TimeClockEntryType = regSalaryEntryType;
            newTimeClockEntry.TimeCard = employeeCurrentTimeCard;

            var dao = (ITimeClockEntryDao)Dao;

            dao.Save(newTimeClockEntry);
            return TimeClockDictionary.TimeClockEntryError.None;

        }

        public TimeClockDictionary.TimeClockEntryError EmployeeClockOut(User user, Division division)
        {
            // This rejects a user with no open entry, one still out at lunch, or, when the
            // division requires it, one still clocked in to work orders.
            TimeClockDictionary.TimeClockEntryError error = AllowEmployeeClockOut(user, division);
            if (error != TimeClockDictionary.TimeClockEntryError.None)
                return error;

            ManagerFactory.GetInstance().GetManager<ITimeClockEntryTypeManager>();

            var dm = new LorraniaDataContext();
            DateTime serverDate = dm.GetServerDate();

            if (user == null)
                return TimeClockDictionary.TimeClockEntryError.UserIsNull;

            // AllowEmployeeClockOut has already ensured that this entry exists and has no
            // ClockOut.
            var currentEntry = GetRecentRegularHoursEntryByUserId(user.Id);

            //check if current entry is longer than 21 hours
            if ((serverDate - currentEntry.ClockIn.Value).TotalHours >= MaxHourClockedInForDay)
            {
                // Example: clocking in at 06:00 and out at 03:00 the next day gives 21 hours,
                // which meets the limit, so the entry is flagged; 20.9 hours would not be. The
                // error is kept and the clock-out still proceeds.
                currentEntry.ReviewRequired = true;
                currentEntry.IssueResolved = false;
                error = TimeClockDictionary.TimeClockEntryError.EntryTooLong;
            }

            // Once ClockOut is set, the entry no longer counts as open, so the next
            // AllowEmployeeClockIn does not report PreviousEntryNotEnded.
            currentEntry.ClockOut = serverDate;
            currentEntry.ScanOut = serverDate;
            currentEntry.IsCurrent = false;
            currentEntry.IsChanged = true;

            var dao = (ITimeClockEntryDao)Dao;

            dao.Save(currentEntry);
            // This is None, or EntryTooLong for a completed but over-long entry.
            return error;

        }

        public TimeClockDictionary.TimeClockEntryError EmployeeLunchOut(User user)
        {
            // This requires an open entry with no LunchOut yet, so lunch out is stamped once per
            // entry.
            TimeClockDictionary.TimeClockEntryError error = AllowEmployeeLunchOut(user);
            if (error != TimeClockDictionary.TimeClockEntryError.None)
                return error;

            var dm = new LorraniaDataContext();
            DateTime serverDate = dm.GetServerDate();

            if (user == null)
                return TimeClockDictionary.TimeClockEntryError.UserIsNull;

            var currentEntry = GetRecentRegularHoursEntryByUserId(user.Id);

            // Only the lunch-out fields change. While LunchIn stays unset, AllowEmployeeClockOut
            // refuses with CannotClockOutOnLunch.
            currentEntry.LunchOut = serverDate;
            currentEntry.ScanLunchOut = serverDate;
            currentEntry.IsChanged = true;

            var dao = (ITimeClockEntryDao)Dao;

            dao.Save(currentEntry);
            return TimeClockDictionary.TimeClockEntryError.None;

        }

        public TimeClockDictionary.TimeClockEntryError EmployeeLunchIn(User user)
        {
            // This requires an open entry with LunchOut set and LunchIn not yet set.
            TimeClockDictionary.TimeClockEntryError error = AllowEmployeeLunchIn(user);
            if (error != TimeClockDictionary.TimeClockEntryError.None)
                return error;

            var dm = new LorraniaDataContext();
            DateTime serverDate = dm.GetServerDate();

            if (user == null)
                return TimeClockDictionary.TimeClockEntryError.UserIsNull;

            var currentEntry = GetRecentRegularHoursEntryByUserId(user.Id);

            // Setting LunchIn completes the lunch pair, which lets AllowEmployeeClockOut pass its
            // lunch check again.
            currentEntry.LunchIn = serverDate;
            currentEntry.ScanLunchIn = serverDate;

            currentEntry.IsChanged = true;

            var dao = (ITimeClockEntryDao)Dao;

            dao.Save(currentEntry);
            return TimeClockDictionary.TimeClockEntryError.None;

        }

        /// <summary>
        /// Determines whether [is employee able to clock in at currentTime].
        /// </summary>
        /// <param name="user">The user.</param>
        /// <param name="currentTime">The current time.</param>
        /// <returns>
        /// 	<c>true</c> if [is employee able to clock in at currentTime] [the specified user]; otherwise, <c>false</c>.
        /// </returns>
        public TimeClockDictionary.TimeClockEntryError AllowEmployeeClockIn(User user, DateTime currentTime)
        {
            // A null result means there is no earlier entry, which passes the first check.
            TimeClockEntry lastTimeClockEntry = GetRecentRegularHoursEntryByUserId(user.Id);

            //if the last timeclock entry was not ended (clock out)
            if (lastTimeClockEntry != null &&
                (lastTimeClockEntry.ClockOut.HasValue == false))
            {
                return TimeClockDictionary.TimeClockEntryError.PreviousEntryNotEnded;
            }

            //if employee cannot clock in on nonshift days and this is not a shift day
            if (!(user.Shift.AllowClockInNonShiftDays.GetValueOrDefault() && user.Shift.AllowClockInNonShiftDays.HasValue) &&
                (user.Shift.IsAWorkDay(currentTime) == false))
            {
                // This is reached only when IsAWorkDay is false and AllowClockInNonShiftDays is
                // not an explicit true; a null setting counts as false.
                return TimeClockDictionary.TimeClockEntryError.ClockInOnNonShiftDay;
            }

            //if the employee's shift parameter allows clocking in prior to shift start time
            if (user.Shift.MinuteAllowClockInPriorToShift.HasValue &&
                (user.Shift.MinuteAllowClockInPriorToShift.Value > 0))
            {
                // Example: a shift starting 08:00 with 30 minutes allowed gives an allowed time of
                // 07:30. Clocking in at 07:20 returns TooEarlyClockIn and 07:40 passes. A null or
                // zero allowance skips this whole check, so clock-in is then accepted at any time
                // of day.
                DateTime? shiftStart = user.Shift.ShiftStartTime(currentTime);
                DateTime? shiftEnd = user.Shift.ShiftEndTime(currentTime);
                if (shiftStart != null)
                {
                    // After the day's shift has ended, the comparison moves to the next day's
                    // start. Example: a shift from 08:00 to 16:00 with 30 minutes allowed,
                    // clocking in at 23:00, is checked against 07:30 the next day and gets
                    // TooEarlyClockIn. If shiftEnd is null, the lifted comparison is false and
                    // today's start is kept.
                    if (currentTime > shiftEnd)
                        shiftStart = user.Shift.ShiftStartTime(currentTime.AddDays(1));

                    DateTime allowedTime =
                        shiftStart.Value.Subtract(new TimeSpan(0, user.Shift.MinuteAllowClockInPriorToShift.Value, 0));

                    if (allowedTime > currentTime)
                        return TimeClockDictionary.TimeClockEntryError.TooEarlyClockIn;
                }
            }

            // None means every rule passed, and EmployeeClockIn goes on to build the entry.
            return TimeClockDictionary.TimeClockEntryError.None;
        }

        /// <summary>
        /// Determines whether [is employee able to clock out at currentTime].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if [is employee able to clock out at currentTime] [the specified user]; otherwise, <c>false</c>.
        /// </returns>
        public TimeClockDictionary.TimeClockEntryError AllowEmployeeClockOut(User user, Division division)
        {
            TimeClockEntry lastTimeClockEntry = GetRecentRegularHoursEntryByUserId(user.Id);
            // Clock-out needs an open entry. Having no entry at all and having a last entry
            // already clocked out both report ClockInNotPresent.
            if (lastTimeClockEntry == null || (lastTimeClockEntry.ClockOut.HasValue))
            {
                return TimeClockDictionary.TimeClockEntryError.ClockInNotPresent;
            }

            // An entry with LunchOut set and LunchIn missing is still at lunch.
            if(lastTimeClockEntry.LunchOut.HasValue && !lastTimeClockEntry.LunchIn.HasValue)
            {
                return TimeClockDictionary.TimeClockEntryError.CannotClockOutOnLunch;
            }

            // A null CheckTimeClockWithJobClockIn counts as false; only an explicit true turns on
            // the work order check.
            if (division.DivisionParameter.CheckTimeClockWithJobClockIn.GetValueOrDefault() && division.DivisionParameter.CheckTimeClockWithJobClockIn.HasValue)
            {
                var workOrderCollectionManager = ManagerFactory.GetInstance().GetManager<IWorkOrderCollectionManager>();
                // Any positive count of work order clock-ins for the user blocks the time clock
                // clock-out.
                if (workOrderCollectionManager.CountClockInByUserId(user.Id) > 0)
                    return TimeClockDictionary.TimeClockEntryError.CannotClockOutIfClockedIn;
            }
            return TimeClockDictionary.TimeClockEntryError.None;
        }

        /// <summary>
        /// Determines whether [is employee able to lunch out].
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>
        /// 	<c>true</c> if [is employee able to lunch out]; otherwise, <c>false</c>.
        /// </returns>
        public TimeClockDictionary.TimeClockEntryError AllowEmployeeLunchOut(User user)
        {
            TimeClockEntry lastTimeClockEntry = GetRecentRegularHoursEntryByUserId(user.Id);

            // This uses the same open-entry rule as clock-out: a missing or already clocked-out
            // entry gives ClockInNotPresent.
            if (lastTimeClockEntry == null || (lastTimeClockEntry.ClockOut.HasValue))
            {
                return TimeClockDictionary.TimeClockEntryError.ClockInNotPresent;
            }

            // A second lunch out on the same entry reports LunchOutAlreadyPresent, even after
            // LunchIn has been set.
            if (lastTimeClockEntry.LunchOut.HasValue)
            {
                return TimeClockDictionary.TimeClockEntryError.LunchOutAlreadyPresent;
            }


            return TimeClockDictionary.TimeClockEntryError.None;

        }

        /// <summary>
        /// Determines whether [is employee able to lunch in].
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>
        /// 	<c>true</c> if [is employee able to lunch in]; otherwise, <c>false</c>.
        /// </returns>
        public TimeClockDictionary.TimeClockEntryError AllowEmployeeLunchIn(User user)
        {
            TimeClockEntry lastTimeClockEntry = GetRecentRegularHoursEntryByUserId(user.Id);

            if (lastTimeClockEntry == null || (lastTimeClockEntry.ClockOut.HasValue))
            {
                return TimeClockDictionary.TimeClockEntryError.ClockInNotPresent;
            }

            // LunchIn is tested before LunchOut. An entry with LunchIn set reports
            // LunchInAlreadyPresent whatever LunchOut holds, and one with both missing reports
            // LunchOutNotPresent.
            if (lastTimeClockEntry.LunchIn.HasValue)
            {
                return TimeClockDictionary.TimeClockEntryError.LunchInAlreadyPresent;
            }

            if (!lastTimeClockEntry.LunchOut.HasValue)
            {
                return TimeClockDictionary.TimeClockEntryError.LunchOutNotPresent;
            }

            return TimeClockDictionary.TimeClockEntryError.None;
        }
        #endregion

    }
}
