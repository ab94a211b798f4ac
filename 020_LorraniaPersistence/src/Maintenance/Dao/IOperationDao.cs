/*
 * Typed DAO contract for Operation, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IOperationDao : IBaseDao<Operation>
    {
    }
}
