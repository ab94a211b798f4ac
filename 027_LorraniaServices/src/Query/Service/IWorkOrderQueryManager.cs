/*
 * Extends IBaseManager for WorkOrder with four DataTable searches. Each takes its own criteria
 * type: work orders, their BOM, work center loading, and global scheduling.
 */
using Lorrania.BusinessObjects;
using Lorrania.Services.Query.Service;
using System.Data;
using System.ServiceModel;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Services.Query.Service
{
	public interface IWorkOrderQueryManager: IBaseManager<WorkOrder>
	{
 
        DataTable FindByCondition(WorkOrderReportCriteria criteria);

        DataTable FindByWorkOrderBOMCondition(WorkOrderBOMReportCriteria criteria);

        DataTable FindByWorkOrderWorkCenterCondition(WorkOrderWorkCenterLoadingSearchCriteria criteria);

        /// <summary>
        /// Unlike the other three members, the name does not start with Find, but it also returns a
        /// DataTable.
        /// </summary>
        DataTable GlobalSchedulingCondition(GlobalSchedulingSearchCriteria criteria);

	}
}
