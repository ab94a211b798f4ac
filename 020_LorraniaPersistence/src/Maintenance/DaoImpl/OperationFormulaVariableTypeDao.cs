/*
 * Data access object for OperationFormulaVariableType records, built on BaseDao; its empty
 * constructor assigns no LoadOptions.
 */
namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    using System.Data.Linq;
    using Lorrania.BusinessObjects;
    using Lorrania.Persistence.Maintenance.Dao;

    public class OperationFormulaVariableTypeDao : BaseDao<OperationFormulaVariableType>, IOperationFormulaVariableTypeDao
    {
        public OperationFormulaVariableTypeDao()
        {
        }
    }
}
