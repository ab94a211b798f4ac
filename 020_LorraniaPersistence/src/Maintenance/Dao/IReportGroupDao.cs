/*
 * Typed DAO contract for ReportGroup, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IReportGroupDao : IBaseDao<ReportGroup>
    {
    }
}
