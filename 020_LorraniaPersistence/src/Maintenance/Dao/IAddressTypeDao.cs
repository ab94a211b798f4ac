/*
 * Typed DAO contract for AddressType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IAddressTypeDao : IBaseDao<AddressType>
    {
    }
}
