/*
 * Typed DAO contract for CurrencyCode, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface ICurrencyCodeDao : IBaseDao<CurrencyCode>
    {
    }
}
