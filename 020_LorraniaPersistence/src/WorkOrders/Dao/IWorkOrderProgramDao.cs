/*
 * Extends IBaseDao<WorkOrderProgram> with program lists for a nest id: all programs, those not
 * clocked in, and those clocked in.
 */
namespace Lorrania.Persistence.WorkOrders.Dao
{
	using System.Collections.Generic;
	using Lorrania.BusinessObjects;
	using Lorrania.Persistence.WorkOrders.DaoImpl;
	
	public interface IWorkOrderProgramDao : IBaseDao<WorkOrderProgram>
	{
		List<WorkOrderProgram> FindByWorkOrderNestId(int workOrderNestId);
		List<WorkOrderProgram> FindNotClockInByWorkOrderNestId(int id);
		List<WorkOrderProgram> FindClockedInByWorkOrderNestId(int id);
	}
}
