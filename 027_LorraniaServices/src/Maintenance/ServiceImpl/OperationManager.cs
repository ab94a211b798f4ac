using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;


namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// This service handles all method invocations for Operation .
    /// </summary>
    public class OperationManager : BaseManager<Operation>, IOperationManager
    {
         /// <summary>
        /// This is an empty constructor that just inherits the base CTOR and sets the DAO.
        /// </summary>
        public OperationManager() : base() 
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IOperationDao>();
        }
    }
}
