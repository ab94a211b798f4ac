/*
 * Data-access contract for ReportDivisionUser, adding a list lookup by report division id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IReportDivisionUserDao : IBaseDao<ReportDivisionUser>
    {
        List<ReportDivisionUser> FindByReportDivisionId(int reportDivisionId);
    }
}
