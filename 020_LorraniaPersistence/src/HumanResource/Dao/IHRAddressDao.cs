/*
 * Typed DAO contract for HRAddress, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.HumanResource.Dao
{
    public interface IHRAddressDao : IBaseDao<HRAddress>
    {
    }
}
