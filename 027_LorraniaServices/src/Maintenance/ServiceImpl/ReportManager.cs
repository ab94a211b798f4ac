using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;


namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// This service handles all method invocations for Report .
    /// </summary>
    public class ReportManager : BaseManager<Report>, IReportManager
    {
         /// <summary>
        /// This is an empty constructor that just inherits the base CTOR and sets the DAO.
        /// </summary>
        public ReportManager() : base() 
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IReportDao>();
        }
    }
}
