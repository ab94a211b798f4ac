/*
 * Adds accrual log access to IBaseDao<UserAccrualLog>: a lookup by a UserAccrual object, and a
 * bulk save that takes a list of users, one log and an accrual type.
 */
namespace Lorrania.Persistence.TimeClock.Dao
{
	using System.Collections.Generic;
	using Lorrania.BusinessObjects;
	using Lorrania.Persistence.TimeClock.DaoImpl;
	
	public interface IUserAccrualLogDao : IBaseDao<UserAccrualLog>
	{
		List<UserAccrualLog> FindByUserAccrual( UserAccrual userAccrual );
		bool SaveAccrualLogs(List<User> users, UserAccrualLog log, TimeClockAccrual accrualType);

	}
}
