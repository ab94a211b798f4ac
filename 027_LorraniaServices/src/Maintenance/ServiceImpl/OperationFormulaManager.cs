using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;


namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// This service handles all method invocations for OperationFormula .
    /// </summary>
    public class OperationFormulaManager : BaseManager<OperationFormula>, IOperationFormulaManager
    {
        /// <summary>
        /// This is an empty constructor that just inherits the base CTOR and sets the DAO.
        /// </summary>
        public OperationFormulaManager()
            : base()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IOperationFormulaDao>();
        }
    }
}
