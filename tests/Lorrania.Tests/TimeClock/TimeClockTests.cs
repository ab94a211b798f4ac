/*
 * Checks TimeEntryUtil's punch validation and shift defaults, the accrual figures on UserAccrual
 * and UserAccrualLog, and the named parts of three time clock reports. ValidateTimeEntry returns
 * an empty string for a valid entry or a localized message for a broken rule, so the tests compare
 * against the same text looked up through LorraniaGUILanguage. SetDefaultShiftTime reads the
 * shift's times for the day of the entry's clock-in and writes the punches from them. Every time
 * entry is built from hour offsets on one Monday inside a one-week pay period.
 */
using System;
using Lorrania.BusinessObjects;
using Lorrania.Resources;
using Lorrania.TimeClock.Report.Design;
using Lorrania.TimeClock.TimeClockUtil;
using Xunit;

namespace Lorrania.Tests.TimeClock
{
    /// <summary>
    /// The time entry rules that the edit and holiday windows check before saving an entry into a pay
    /// period, and the shift times they put on a new entry.
    /// </summary>
    public class TimeEntryUtilTests
    {
        // 2024-03-04 is a Monday.
        private static readonly DateTime Monday = new DateTime(2024, 3, 4);

        /// <summary>
        /// A pay period from Monday 00:00 to Sunday 23:59, one week long.
        /// </summary>
        private static PayPeriod Week()
        {
            return new PayPeriod { StartDate = Monday, EndDate = Monday.AddDays(6).AddHours(23).AddMinutes(59) };
        }

        /// <summary>
        /// Each argument is an hour offset from Monday midnight, and a null leaves that punch
        /// empty, so open or partial entries can be built.
        /// </summary>
        private static TimeClockEntry Entry(double clockIn, double? lunchOut, double? lunchIn, double? clockOut)
        {
            TimeClockEntry entry = new TimeClockEntry();
            entry.ClockIn = Monday.AddHours(clockIn);
            entry.LunchOut = lunchOut.HasValue ? Monday.AddHours(lunchOut.Value) : (DateTime?)null;
            entry.LunchIn = lunchIn.HasValue ? Monday.AddHours(lunchIn.Value) : (DateTime?)null;
            entry.ClockOut = clockOut.HasValue ? Monday.AddHours(clockOut.Value) : (DateTime?)null;
            return entry;
        }

        /// <summary>
        /// Looks up the message under the TimeEntryUtil section, which is the same text the
        /// validator returns.
        /// </summary>
        private static string Error(string key)
        {
            return LorraniaGUILanguage.GetGUIText("TimeEntryUtil", key);
        }

        [Fact]
        public void CompleteAndOpenEntriesInsideThePeriodAreValid()
        {
            Assert.Equal(string.Empty, TimeEntryUtil.ValidateTimeEntry(Entry(8, 12, 12.5, 17), Week()));
            // An entry with a lunch out but no lunch in and no clock out is still open, and it
            // passes.
            Assert.Equal(string.Empty, TimeEntryUtil.ValidateTimeEntry(Entry(8, 12, null, null), Week()));
        }

        [Fact]
        public void ClockInMustBeGivenAndInsideThePeriod()
        {
            TimeClockEntry entry = Entry(8, 12, 12.5, 17);
            entry.ClockIn = null;
            Assert.Equal(Error("FillInClockInMessage"), TimeEntryUtil.ValidateTimeEntry(entry, Week()));
            // A clock-in one hour before Monday midnight falls on the Sunday before the period.
            Assert.Equal(Error("ClockInDateRangeError"), TimeEntryUtil.ValidateTimeEntry(Entry(-1, null, null, 7), Week()));
        }

        [Fact]
        public void LunchMustBeCompleteAndInOrder()
        {
            // A lunch in becomes required once a clock out is given, unlike the open entry above.
            Assert.Equal(Error("MissingLunchInError"), TimeEntryUtil.ValidateTimeEntry(Entry(8, 12, null, 17), Week()));
            Assert.Equal(Error("LunchOutBeforeClockInError"), TimeEntryUtil.ValidateTimeEntry(Entry(8, 7, 12.5, 17), Week()));
            // A lunch in with no lunch out fails as well.
            Assert.Equal(Error("LunchOutMissingError"), TimeEntryUtil.ValidateTimeEntry(Entry(8, null, 12.5, 17), Week()));
            Assert.Equal(Error("LunchInBeforeLunchOutError"), TimeEntryUtil.ValidateTimeEntry(Entry(8, 12, 11, 17), Week()));
        }

        [Fact]
        public void ClockOutMustFollowAndStayInsideThePeriod()
        {
            // A clock out at 12:15 comes after clock-in but before the 12:30 lunch in.
            Assert.Equal(Error("ClockOutBeforeLunchInError"), TimeEntryUtil.ValidateTimeEntry(Entry(8, 12, 12.5, 12.25), Week()));
            // With no lunch, clock out is compared with clock-in directly.
            Assert.Equal(Error("ClockOutBeforeClockInError"), TimeEntryUtil.ValidateTimeEntry(Entry(8, null, null, 7), Week()));
            // 168 + 1 hours lands on the next Monday at 01:00, past the Sunday 23:59 end.
            Assert.Equal(Error("ClockOutAfterEndPeriodError"), TimeEntryUtil.ValidateTimeEntry(Entry(8, null, null, 24 * 7 + 1), Week()));
        }

        [Fact]
        public void ShiftTimesAfterMidnightOfANightShiftFallOnTheNextDay()
        {
            Shift shift = new Shift();
            shift.MondayStartTime = "22:00";
            shift.MondayLunchOutTime = "02:00";
            shift.MondayLunchInTime = "02:30";
            shift.MondayEndTime = "06:00";
            // All punches start at Monday midnight, and only the clock-in date decides which day's
            // shift times are read.
            TimeClockEntry entry = Entry(0, 0, 0, 0);
            entry.Shift = shift;

            TimeEntryUtil.SetDefaultShiftTime(entry);

            // Times earlier than the 22:00 start are placed on the next day, so the night shift
            // runs from Monday 22:00 to Tuesday 06:00.
            Assert.Equal(Monday.AddHours(22), entry.ClockIn);
            Assert.Equal(Monday.AddDays(1).AddHours(2), entry.LunchOut);
            Assert.Equal(Monday.AddDays(1).AddHours(2.5), entry.LunchIn);
            Assert.Equal(Monday.AddDays(1).AddHours(6), entry.ClockOut);
        }

        [Fact]
        public void ApplyingANightShiftAgainKeepsThePunchesOnTheNextDay()
        {
            Shift shift = new Shift { MondayStartTime = "22:00", MondayLunchOutTime = "02:00", MondayLunchInTime = "02:30", MondayEndTime = "06:00",
                TuesdayStartTime = "08:00", TuesdayLunchOutTime = "12:00", TuesdayLunchInTime = "12:30", TuesdayEndTime = "16:00" };
            TimeClockEntry entry = Entry(0, 0, 0, 0);
            entry.Shift = shift;

            TimeEntryUtil.SetDefaultShiftTime(entry);
            // After the first call ClockOut is on Tuesday, yet the second call still uses Monday's
            // times, so the day comes from clock-in; Tuesday's 08:00 times would show up
            // otherwise.
            TimeEntryUtil.SetDefaultShiftTime(entry);

            Assert.Equal(Monday.AddHours(22), entry.ClockIn);
            Assert.Equal(Monday.AddDays(1).AddHours(2), entry.LunchOut);
            Assert.Equal(Monday.AddDays(1).AddHours(6), entry.ClockOut);
        }

        [Fact]
        public void ShiftWithoutTimesForTheDayLeavesTheEntry()
        {
            TimeClockEntry entry = Entry(9, 12, 12.5, 17);
            // A start time of "__:__" for the day leaves all punches as they were.
            entry.Shift = new Shift { MondayStartTime = "__:__" };

            TimeEntryUtil.SetDefaultShiftTime(entry);

            Assert.Equal(Monday.AddHours(9), entry.ClockIn);
            Assert.Equal(Monday.AddHours(17), entry.ClockOut);
        }
    }

    /// <summary>
    /// The accrual figures the accrual screens show after an adjustment.
    /// </summary>
    public class AccrualTests
    {
        [Fact]
        public void RemainingHoursAreAccruedLessTakenAndNothingWhileEitherIsMissing()
        {
            UserAccrual accrual = new UserAccrual { HoursAccrued = 40.125m, HoursTaken = 12m };
            // 40.125 − 12 = 28.125.
            Assert.Equal(28.125m, accrual.TotalHours);
            // The remaining hours string shows two decimals, and 28.125 appears as "28.12".
            Assert.Equal("28.12", accrual.RemainingHours);
            accrual.HoursTaken = null;
            // If either figure is null, the total is 0 and the display shows "0".
            Assert.Equal(0m, accrual.TotalHours);
            Assert.Equal("0", accrual.DisplayAccruedHours);
        }

        [Fact]
        public void AdjustmentTypeShowsAccruedOrTaken()
        {
            Assert.Equal("Hours Accrued", new UserAccrualLog { AdjustmentType = 0 }.AdjustmentTypeDisplay);
            Assert.Equal("Hours Taken", new UserAccrualLog { AdjustmentType = 1 }.AdjustmentTypeDisplay);
            // An unset adjustment type shows an empty string.
            Assert.Equal("", new UserAccrualLog().AdjustmentTypeDisplay);
        }
    }

    /// <summary>
    /// The report designs hold the parameters and subreport that their screens fill by name.
    /// </summary>
    public class TimeClockReportTests
    {
        [Fact]
        public void ScreensFindTheNamedPartsOfTheirReports()
        {
            // The as cast gives null for a control of another type, so this checks both the name
            // and that the control is a subreport.
            Assert.NotNull(new TimeCardReport().FindControl("totalsSubreport", true) as DevExpress.XtraReports.UI.XRSubreport);
            AttendanceDetailReport detail = new AttendanceDetailReport();
            Assert.NotNull(detail.Parameters["attDetailStartDate"]);
            Assert.NotNull(detail.Parameters["attDetailEndDate"]);
            AttendanceSummaryReport summary = new AttendanceSummaryReport();
            Assert.NotNull(summary.Parameters["attSummaryStartDate"]);
            Assert.NotNull(summary.Parameters["attSummaryEndDate"]);
        }
    }
}
