/*
 * Connects the labor statuses of work order assemblies to the DAO taken from the shared factory.
 * Only a constructor is declared, so all other behaviour comes from BaseManager.
 */
using Lorrania.Services.WorkOrders.Service;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.Persistence;
using Lorrania.Persistence.WorkOrders.Dao;

namespace Lorrania.Services.WorkOrders.ServiceImpl
{
    public class WorkOrderAssemblyLaborStatusManager : BaseManager<WorkOrderAssemblyLaborStatus>, IWorkOrderAssemblyLaborStatusManager
    {
        #region Constructors

        public WorkOrderAssemblyLaborStatusManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IWorkOrderAssemblyLaborStatusDao>();
        }
        
        #endregion
    }
}
