/*
 * Manager contract for OperationFormula entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IOperationFormulaManager : IBaseManager<OperationFormula>
    {
    }
}
