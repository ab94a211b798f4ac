/*
 * Typed DAO contract for SalesTaxRoundingType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface ISalesTaxRoundingTypeDao : IBaseDao<SalesTaxRoundingType>
    {
    }
}
