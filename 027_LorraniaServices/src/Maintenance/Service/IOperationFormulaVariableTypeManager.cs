/*
 * Manager contract for OperationFormulaVariableType entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IOperationFormulaVariableTypeManager : IBaseManager<OperationFormulaVariableType>
    {
    }
}
