/*
 * Typed DAO contract for HRAward, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.HumanResource.Dao
{
    public interface IHRAwardDao : IBaseDao<HRAward>
    {
    }
}
