/*
 * Typed DAO contract for ShippingMethodType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IShippingMethodTypeDao : IBaseDao<ShippingMethodType>
    {
    }
}
