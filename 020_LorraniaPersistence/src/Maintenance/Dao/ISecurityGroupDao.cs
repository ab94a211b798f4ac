/*
 * Typed DAO contract for SecurityGroup, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface ISecurityGroupDao : IBaseDao<SecurityGroup>
    {
    }
}
