/*
 * Typed DAO contract for Organization, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IOrganizationDao : IBaseDao<Organization>
    {
    }
}
