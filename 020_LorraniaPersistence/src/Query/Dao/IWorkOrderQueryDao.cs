/*
 * Query contract typed on WorkOrder whose four searches each return a DataTable. They take report,
 * BOM report, work center loading or global scheduling criteria.
 */
using System.Data;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Persistence.Query.Dao
{
    public interface IWorkOrderQueryDao : IBaseDao<WorkOrder>
    {
        DataTable FindByCondition(WorkOrderReportCriteria criteria);
        DataTable FindByWorkOrderBOMCondition(WorkOrderBOMReportCriteria criteria);

        DataTable FindByWorkOrderWorkCenterCondition(WorkOrderWorkCenterLoadingSearchCriteria criteria);
                        
        DataTable GlobalSchedulingCondition(GlobalSchedulingSearchCriteria criteria);
    }
}
