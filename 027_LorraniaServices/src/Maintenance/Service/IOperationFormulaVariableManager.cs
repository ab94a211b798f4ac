/*
 * Extends IBaseManager for OperationFormulaVariable with one list lookup keyed by a formula id.
 */
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IOperationFormulaVariableManager : IBaseManager<OperationFormulaVariable>
    {
        System.Collections.Generic.List<OperationFormulaVariable> FindByFormulaId(int formulaId);
    }
}
