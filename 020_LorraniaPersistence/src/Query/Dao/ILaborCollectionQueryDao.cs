/*
 * Query contract typed on WorkOrderCollection. Both of its searches return DataTable results, from
 * labor collection report criteria or from a general SearchCriteria.
 */
using System.Data;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Persistence.Query.Dao
{
    public interface ILaborCollectionQueryDao : IBaseDao<WorkOrderCollection>
    {
        DataTable FindByCondition(LaborCollectionReportSearchCriteria criteria);
        DataTable FindLaborEfficiencyReportByCondition(SearchCriteria criteria);
    }
}
