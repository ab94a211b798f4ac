/*
 * Typed DAO contract for OperationOperationRelation, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IOperationOperationRelationDao : IBaseDao<OperationOperationRelation>
    {
    }
}
