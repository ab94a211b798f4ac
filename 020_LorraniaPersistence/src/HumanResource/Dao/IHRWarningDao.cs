/*
 * Typed DAO contract for HRWarning, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.HumanResource.Dao
{
    public interface IHRWarningDao : IBaseDao<HRWarning>
    {
    }
}
