/*
 * Declares time clock entry access over IBaseDao<TimeClockEntry>. Entries can be queried by type,
 * user and date window, or by time card. Other calls return a user's clock-in state or apply
 * holiday entries and resolve issues, reporting success as a bool.
 */
namespace Lorrania.Persistence.TimeClock.Dao
{
	using System;
	using System.Collections.Generic;
	using Lorrania.BusinessObjects;
	using Lorrania.Persistence.TimeClock.DaoImpl;

	using Lorrania.BusinessObjects.Enums;
	
	public interface ITimeClockEntryDao : IBaseDao<TimeClockEntry>
	{
		List<TimeClockEntry> GetTimeClockEntries( TimeClockEntryType entryType, User user, DateTime start, DateTime end );
		List<TimeClockEntry> FindByTimeCard( int timeCardID );
		/// <summary>
		/// FindErrorEntries is overloaded: this form filters by User, and the next one filters by
		/// PayPeriod.
		/// </summary>
		List<TimeClockEntry> FindErrorEntries( User user );
		List<TimeClockEntry> FindErrorEntries(PayPeriod payPeriod);
		TimeClockEntry GetRecentRegularHoursEntryByUserId(int id);
		EmployeeClockInState GetClockInStateByUserId(int id);
		bool AddHolidayEntriesToPayPeriod(List<TimeCard> timecards, TimeClockEntry timeClockEntry);
		bool ResolveIssue(TimeClockEntry entry);
	}
}
