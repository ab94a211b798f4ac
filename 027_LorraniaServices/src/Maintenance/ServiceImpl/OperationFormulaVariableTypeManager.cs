using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;


namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// This service handles all method invocations for OperationFormulaVariableType .
    /// </summary>
    public class OperationFormulaVariableTypeManager : BaseManager<OperationFormulaVariableType>, IOperationFormulaVariableTypeManager
    {
        /// <summary>
        /// This is an empty constructor that just inherits the base CTOR and sets the DAO.
        /// </summary>
        public OperationFormulaVariableTypeManager()
            : base()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IOperationFormulaVariableTypeDao>();
        }
    }
}
