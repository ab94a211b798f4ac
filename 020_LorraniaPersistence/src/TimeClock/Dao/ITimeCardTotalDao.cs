/*
 * Extends IBaseDao<TimeCardTotal> with one query that lists the totals belonging to a time card,
 * given its integer id.
 */
namespace Lorrania.Persistence.TimeClock.Dao
{
	using System.Collections.Generic;
	using Lorrania.BusinessObjects;
	using Lorrania.Persistence.TimeClock.DaoImpl;
	
	public interface ITimeCardTotalDao : IBaseDao<TimeCardTotal>
	{
		List<TimeCardTotal> FindTimeCardTotalsByTimeCard(int timeCardID);
	}
}
