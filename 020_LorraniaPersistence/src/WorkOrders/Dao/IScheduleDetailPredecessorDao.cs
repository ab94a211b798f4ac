/*
 * Adds two link lookups to IBaseDao<ScheduleDetailPredecessor>: one keyed by successor id and one
 * keyed by predecessor id, each returning a list.
 */
namespace Lorrania.Persistence.WorkOrders.Dao
{
	using System.Collections.Generic;
	using Lorrania.BusinessObjects;
	using Lorrania.Persistence.WorkOrders.DaoImpl;
	
	public interface IScheduleDetailPredecessorDao : IBaseDao<ScheduleDetailPredecessor>
	{
		List<ScheduleDetailPredecessor> FindPredecessorById(int successorID);
		List<ScheduleDetailPredecessor> FindSuccessorById(int predecessorID);
	}
}
