using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence.QueryParameters;


namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// This service handles all method invocations for ConfirmingStatement .
    /// </summary>
    public class ConfirmingStatementManager : BaseManager<ConfirmingStatement>, IConfirmingStatementManager
    {
         /// <summary>
        /// This is an empty constructor that just inherits the base CTOR and sets the DAO.
        /// </summary>
        public ConfirmingStatementManager() : base() 
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IConfirmingStatementDao>();
        }

    }
}
