/*
 * Data-access contract for ReportType, adding a list lookup by report group id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IReportTypeDao : IBaseDao<ReportType>
    {
        List<ReportType> FindByReportGroupId(int id);
    }
}
