/*
 * Typed DAO contract for TermType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface ITermTypeDao : IBaseDao<TermType>
    {
    }
}
