/*
 * Typed DAO contract for OperationFormula, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IOperationFormulaDao : IBaseDao<OperationFormula>
    {
    }
}
