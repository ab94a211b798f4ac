/*
 * Typed DAO contract for QuoteSalesperson, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IQuoteSalespersonDao : IBaseDao<QuoteSalesperson>
    {
    }
}
