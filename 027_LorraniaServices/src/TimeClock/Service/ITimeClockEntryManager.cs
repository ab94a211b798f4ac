using System;
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.BusinessObjects.Enums;

using static Lorrania.BusinessObjects.Enums.TimeClockDictionary;

namespace Lorrania.Services.TimeClock.Service
{
    public interface ITimeClockEntryManager : IBaseManager<TimeClockEntry>
    {

        DataLoadOptions SetupLoadOptions(TimeClockEntryDataLoadOptions loadOptions);

        /// <summary>
        /// Gets the entries of a user from start to end, includes management, inactive timecard etc.
        /// For dashboard use
        /// </summary>
        List<TimeClockEntry> GetTimeClockEntries(TimeClockEntryType entryType, User user, DateTime start, DateTime end);


        /// <summary>
        /// Gets all entries belonging to a timecard
        /// </summary>
        List<TimeClockEntry> FindByTimeCard(int timeCardID);


        /// <summary>
        /// Finds all entries that has user or timecard status error, or missing clock out, that were not the most recent entry type
        /// </summary>
        List<TimeClockEntry> FindErrorEntries(User user);
        /// <summary>
        /// Finds all entries that has user or timecard status error, or missing clock out, that were not the most recent entry type
        /// </summary>
        List<TimeClockEntry> FindErrorEntries(PayPeriod payPeriod);


        /// <summary>
        /// Gets the user lastest entry , excluding lunch entries
        /// </summary>
        TimeClockEntry GetRecentRegularHoursEntryByUserId(int id);
        /// <summary>
        /// Get the  ClockInState of a user, return enums defined in enums, so it can be used in a webservice
        /// </summary>
        EmployeeClockInState GetClockInStateByUserId(int id);


        /// <summary>
        /// Allow the user to post a report with the error
        /// </summary>
        bool EmployeeReportError(TimeClockEntry entry, string errorReport);
        /// <summary>
        /// Resolves the issue with the entry
        /// </summary>
        bool ResolveIssue(TimeClockEntry entry);


        /// <summary>
        /// Clocks in the user
        /// </summary>
        TimeClockEntryError EmployeeClockIn(User user);
        /// <summary>
        /// Clocks out the user, checking for other work centers
        /// </summary>
        TimeClockEntryError EmployeeClockOut(User user, Division division);
        /// <summary>
        /// Clock the user into lunch
        /// </summary>
        TimeClockEntryError EmployeeLunchIn(User user);
        /// <summary>
        /// Clocks the user out of lunch
        /// </summary>
        TimeClockEntryError EmployeeLunchOut(User user);


        TimeClockEntryError AllowEmployeeClockIn(User user, DateTime currentTime);
        TimeClockEntryError AllowEmployeeClockOut(User user, Division division);
        TimeClockEntryError AllowEmployeeLunchIn(User user);
        TimeClockEntryError AllowEmployeeLunchOut(User user);


        bool AddHolidayEntriesToPayPeriod(List<TimeCard> timecards, TimeClockEntry timeClockEntry);
    }
}
