/*
 * Extends IBaseManager for WorkOrderCollection with two searches that both return DataTable
 * results.
 */
using Lorrania.BusinessObjects;
using Lorrania.Services.Query.Service;
using Lorrania.Persistence.QueryParameters;
using System.Data;

namespace Lorrania.Services.Query.Service
{
    public interface ILaborCollectionQueryManager : IBaseManager<WorkOrderCollection>
    {
        DataTable FindByCondition(LaborCollectionReportSearchCriteria criteria);

        /// <summary>
        /// Takes the general SearchCriteria type rather than a report-specific criteria class.
        /// </summary>
        DataTable FindLaborEfficiencyReportByCondition(SearchCriteria criteria);
    }
}
