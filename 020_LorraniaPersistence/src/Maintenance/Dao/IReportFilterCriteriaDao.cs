/*
 * Data-access contract for ReportFilterCriteria, listing entries that match a report type code, a
 * division id and a user id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IReportFilterCriteriaDao : IBaseDao<ReportFilterCriteria>
    {
        List<ReportFilterCriteria> FindByCondition(string reportTypeCode, int divisionId, int userId);
    }
}
