/*
 * Typed DAO contract for QuoteBuyer, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IQuoteBuyerDao : IBaseDao<QuoteBuyer>
    {
    }
}
