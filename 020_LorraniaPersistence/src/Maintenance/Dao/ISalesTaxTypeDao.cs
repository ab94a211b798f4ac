/*
 * Typed DAO contract for SalesTaxType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface ISalesTaxTypeDao : IBaseDao<SalesTaxType>
    {
    }
}
