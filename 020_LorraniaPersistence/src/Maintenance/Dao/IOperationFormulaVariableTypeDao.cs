/*
 * Typed DAO contract for OperationFormulaVariableType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IOperationFormulaVariableTypeDao : IBaseDao<OperationFormulaVariableType>
    {
    }
}
