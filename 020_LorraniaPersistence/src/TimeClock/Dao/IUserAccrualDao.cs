/*
 * Adds user accrual access to IBaseDao<UserAccrual>, with a per-user list, a filtered search and a
 * totals calculation that returns a bool.
 */
namespace Lorrania.Persistence.TimeClock.Dao
{
	using System.Collections.Generic;
	using Lorrania.BusinessObjects;
	using Lorrania.Persistence.TimeClock.DaoImpl;
	
	public interface IUserAccrualDao : IBaseDao<UserAccrual>
	{
		List<UserAccrual> FindByUser(int userID);
		/// <summary>
		/// Each filter is passed as a business object rather than an id, and the Shift, Department,
		/// EmploymentType and PayrollCycle types are fully namespace-qualified.
		/// </summary>
		List<UserAccrual> FindByFilter(TimeClockAccrual accrualType, Lorrania.BusinessObjects.Shift shift, Lorrania.BusinessObjects.Department department, Lorrania.BusinessObjects.EmploymentType employmentType, Lorrania.BusinessObjects.PayrollCycle payrollCycle);
		bool CalculateTotals(UserAccrual userAccrual);
	}
}
