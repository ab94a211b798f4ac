using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// This service handles all method invocations for ProjectStatus .
    /// </summary>
    public class ProjectStatusManager : BaseManager<ProjectStatus>, IProjectStatusManager
    {
         /// <summary>
        /// This is an empty constructor that just inherits the base CTOR and sets the DAO.
        /// </summary>
        public ProjectStatusManager() : base() 
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IProjectStatusDao>();
        }
    }
}
