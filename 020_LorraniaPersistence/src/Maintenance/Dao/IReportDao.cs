/*
 * Typed DAO contract for Report, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IReportDao : IBaseDao<Report>
    {
    }
}
