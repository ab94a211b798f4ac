/*
 * Provides a query for the OperationFormulaVariable rows of one formula id.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IOperationFormulaVariableDao : IBaseDao<OperationFormulaVariable>
    {
        List<OperationFormulaVariable> FindByFormulaId(int formulaId);
    }
}
