/*
 * Provides the generic BaseManager operations for OperationFormulaType records, backed by the DAO
 * that the shared DaoFactory instance resolves for IOperationFormulaTypeDao when the manager is
 * constructed.
 */
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.DaoImpl;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// Summary description for OperationFormulaTypeManager
    /// </summary>
    public class OperationFormulaTypeManager : BaseManager<OperationFormulaType>, IOperationFormulaTypeManager
    {
        public OperationFormulaTypeManager()
        {
            this.Dao = Lorrania.Persistence.DaoFactory.GetInstance().GetDao<IOperationFormulaTypeDao>();
        }
    }
}
