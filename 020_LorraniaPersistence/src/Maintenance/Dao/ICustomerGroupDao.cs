/*
 * Typed DAO contract for CustomerGroup, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface ICustomerGroupDao : IBaseDao<CustomerGroup>
    {
    }
}
