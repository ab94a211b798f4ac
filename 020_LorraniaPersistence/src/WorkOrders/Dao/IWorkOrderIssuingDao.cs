/*
 * Extends IBaseDao<WorkOrderIssuing> with issuing lists by work order id, or by work order id
 * together with release id.
 */
namespace Lorrania.Persistence.WorkOrders.Dao
{
	using System.Collections.Generic;
	using Lorrania.BusinessObjects;
	using Lorrania.Persistence.WorkOrders.DaoImpl;
	
	public interface IWorkOrderIssuingDao : IBaseDao<WorkOrderIssuing>
	{
		List<WorkOrderIssuing> FindByWorkOrderId(int id);
		List<WorkOrderIssuing> FindByWorkOrderIdAndWorkOrderReleaseId( int workOrderId, int workOrderReleaseId );
	}
}
