/*
 * Forwards OperationFormulaVariable lookups to the IOperationFormulaVariableDao that the
 * constructor takes from DaoFactory.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class OperationFormulaVariableManager : BaseManager<OperationFormulaVariable>, IOperationFormulaVariableManager
    {
        public OperationFormulaVariableManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IOperationFormulaVariableDao>();
        }

        public List<OperationFormulaVariable> FindByFormulaId(int formulaId)
        {
            var result = new List<OperationFormulaVariable>();
            var dao = (IOperationFormulaVariableDao)this.Dao;
            // Passes the formula id through unchanged and returns the DAO's list with no extra
            // filtering here.
            result = dao.FindByFormulaId(formulaId);
            return result;
        }
    }
}
