/*
 * Typed DAO contract for UserCodeCategory, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.HumanResource.Dao
{
    public interface IUserCodeCategoryDao : IBaseDao<UserCodeCategory>
    {
    }
}
