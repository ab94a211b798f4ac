/*
 * Typed DAO contract for Term, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface ITermDao : IBaseDao<Term>
    {
    }
}
