/*
 * Declares the time card data-access contract on top of IBaseDao<TimeCard>. It combines lookups
 * that return one TimeCard or a list with a search that yields AbsentEmployee rows. It also
 * declares calculation, validation and posting calls, most of which take only an integer time card
 * id and report a bool.
 */
namespace Lorrania.Persistence.TimeClock.Dao
{
	using System;
	using System.Collections.Generic;
	using Lorrania.BusinessObjects;
	using Lorrania.Persistence.TimeClock.DaoImpl;
	
	public interface ITimeCardDao : IBaseDao<TimeCard>
	{
		TimeCard GetEmployeeCurrentTimeCard(User user);
		List<TimeCard> FindByPayrollCycle(int payrollCycleId);
		List<TimeCard> FindByPayPeriod(int payPeriodID);
		/// <summary>
		/// The start and end dates are nullable DateTime values, so a caller can pass null for
		/// either bound while still supplying the object filters.
		/// </summary>
		List<TimeCard> FindByFilter(User user, PayrollCycle payrollCycle, Shift shift, Department department, DateTime? start, DateTime? end);
		List<TimeCard> FindByUserID( int userID, int rowCount );
		TimeCard GetWeeklyDateRange(PayrollCycle payrollCycle, DateTime forDate );
		TimeCard GetMonthlyDateRange(PayrollCycle payrollCycle, DateTime forDate );
		/// <summary>
		/// Absence, lateness, late lunch and leaving early are four separate bool arguments, so a
		/// caller can ask for any combination of them.
		/// </summary>
		List<AbsentEmployee> FindAbsentLateEmployee(DateTime start, DateTime end, User user, Shift shift, Department department, bool checkAbsent, bool checkLate, bool checkLateLunch, bool checkLeftEarly);

		void FigureUserAccrual(int timeCardID, int daysWorked, decimal hoursWorked);
		
		bool FiguareUserAccrualUsage(int timeCardID);
		bool FigureTotals( int timeCardID );
		bool ValidateTimeCard(TimeCard newTimeCard);
		bool PostTimeCard( int timeCardID );
		bool FigureWeeklyHours( int timeCardID );
		bool FigureDailyHours( int timeCardID );
		bool TimeCardCalculations(int timeCardID);
	}
}
