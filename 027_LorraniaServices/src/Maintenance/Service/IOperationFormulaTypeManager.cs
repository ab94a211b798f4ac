/*
 * Manager contract for OperationFormulaType entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IOperationFormulaTypeManager : IBaseManager<OperationFormulaType>
    {
    }
}
