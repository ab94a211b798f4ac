/*
 * Typed DAO contract for OperationFormulaType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IOperationFormulaTypeDao : IBaseDao<OperationFormulaType>
    {
    }
}
