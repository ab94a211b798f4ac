using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.TimeClock.Service
{
    public interface ITimeCardManager : IBaseManager<TimeCard>
    {
        List<TimeCard> FindByPayrollCycle(int payrollCycleId);
        List<TimeCard> FindByPayPeriod(int payPeriodID);
        List<TimeCard> FindByFilter(User user, PayrollCycle payrollCycle, Shift shift, Department department, DateTime? start, DateTime? end);
        /// <summary>
        /// Finds the users who were absent or late during the supplied date period.
        /// </summary>
        /// <param name="start">The start date of the period to check</param>
        /// <param name="end">The end date of the period to check</param>
        /// <param name="user">User to filter by</param>
        /// <param name="shift">Shift to filter by</param>
        /// <param name="department">Department to filter by</param>
        /// <param name="checkAbsent">If true, will only find a user if they didn't clock in for the entire day</param>
        /// <param name="checkLate">If true, will only find a user if they clocked In after the schedule start time</param>
        /// <param name="checkLateLunch">If true, will only find a user if they clocked In after their lunch check in time</param>
        /// <param name="checkLeftEarly">If true, will only find a user if they clocked out before their schedule end time</param>
        List<AbsentEmployee> FindAbsentLateEmployee(DateTime start, DateTime end, User user, Shift shift, Department department, bool checkAbsent, bool checkLate, bool checkLateLunch, bool checkLeftEarly);
        /// <summary>
        /// Finds all the Timecards associated with a user
        /// </summary>
        /// <param name="userID">User ID</param>
        /// <param name="rowCount">Number of timecards to return, newest first</param>
        List<TimeCard> FindByUserID(int userID, int rowCount);
        /// <summary>
        /// Finds a timecard for the supplied date in the given payroll cycle
        /// </summary>
        /// <param name="payrollCycle">The payroll cycle to base the dates on</param>
        /// <param name="forDate">The date to create the weekly timecard for</param>
        TimeCard GetWeeklyDateRange(PayrollCycle payrollCycle, DateTime forDate);
        /// <summary>
        /// Finds a timecard for the supplied date in the given payroll cycle
        /// </summary>
        /// <param name="payrollCycle">The payroll cycle to base the dates on</param>
        /// <param name="forDate">The date to create the monthly timecard for</param>
        TimeCard GetMonthlyDateRange(PayrollCycle payrollCycle, DateTime forDate);
        /// <summary>
        /// Finds the current timecard for an employee based on the date it is
        /// </summary>
        /// <param name="user">User to base the current time on</param>
        TimeCard GetEmployeeCurrentTimeCard(User user);
        /// <summary>
        /// Checks the properties of a timcard to determine if it should be saved
        /// </summary>
        /// <param name="newTimeCard">Timecard to validate</param>
        bool ValidateTimeCard(TimeCard newTimeCard);
        /// <summary>
        /// Sets the Posted property to true for the given timecard
        /// </summary>
        /// <param name="timeCardID">Timecard to post</param>
        bool PostTimeCard(int timeCardID);
        /// <summary>
        /// Fills in the total hours for each day sub timecard
        /// </summary>
        /// <param name="timeCardID">Timecard to calculate</param>
        bool FigureWeeklyHours(int timeCardID);
        /// <summary>
        /// Calculates the daily totals for  each data subtimecard
        /// </summary>
        /// <param name="timeCardID">Timecard to calculate</param>
        bool FigureDailyHours(int timeCardID);
        /// <summary>
        /// Calculates the hour totals for each subtimecard and its timecard entries
        /// </summary>
        /// <param name="timeCardID">TImecard to calculate</param>
        bool TimeCardCalculations(int timeCardID);
        /// <summary>
        /// Gathers the timecard total data
        /// </summary>
        /// <param name="timeCardID">Timecard to calculate</param>
        bool FigureTotals(int timeCardID);
    }
}
