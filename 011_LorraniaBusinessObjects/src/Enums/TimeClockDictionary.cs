/*
 * Time clock options and the errors of clocking in and out. TimeClockEntryManager returns its own
 * names for the errors; they are synonyms of the names the screens compare with and look up in
 * Lorrania.Client's TimeClockEntryErrorDictionary (None is NoError: no error).
 */
namespace Lorrania.BusinessObjects.Enums
{
    public class TimeClockDictionary
    {
        /// <summary>
        /// EmploymentTypeAccrual.AccrualIntervalType: 1 is hours (the employment type screen stores
        /// 1 for hours, the accrual DAO grants per hours worked), 0 per days worked.
        /// </summary>
        public enum AccrualIntervalTypeEnum { Days = 0, Hours = 1, Year = 2 }

        public enum TimeClockEntryError
        {
            NoError, NotClockedIn, NotClockedOut, NotLunchOut, NotLunchIn, AlreadyClockedIn,
            AlreadyClockedOut, AlreadyLunchOut, AlreadyLunchIn, NoRegularHourType, DatabaseError,
            NoShift, NoTimeCard, OverMaxTime, NonWorkDay, ShiftNotStarted, ClockedIntoJob, UserIsNull,
            None = NoError, NoErrors = NoError, RegSalaryTimeClockTypeInvalid = NoRegularHourType,
            UserHasNoShift = NoShift, TimecardNotCreated = NoTimeCard, EntryTooLong = OverMaxTime,
            PreviousEntryNotEnded = AlreadyClockedIn, ClockInOnNonShiftDay = NonWorkDay,
            TooEarlyClockIn = ShiftNotStarted, ClockInNotPresent = NotClockedIn,
            CannotClockOutOnLunch = NotLunchIn, CannotClockOutIfClockedIn = ClockedIntoJob,
            LunchOutAlreadyPresent = AlreadyLunchOut, LunchInAlreadyPresent = AlreadyLunchIn,
            LunchOutNotPresent = NotLunchOut
        }
    }
}
