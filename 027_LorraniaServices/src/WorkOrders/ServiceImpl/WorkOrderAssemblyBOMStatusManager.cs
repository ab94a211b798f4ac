    /*
     * Manager for work order assembly BOM statuses with no members of its own; its constructor
     * takes the status DAO from the factory, and all operations are inherited.
     */
    using Lorrania.Persistence;
    using Lorrania.BusinessObjects;
    using Lorrania.Persistence.WorkOrders.Dao;
    using Lorrania.Services.WorkOrders.Service;
    using System.Data.Linq;
    using Lorrania.BusinessObjects.LoadOptions;
    
namespace Lorrania.Services.WorkOrders.ServiceImpl
{
    public class WorkOrderAssemblyBOMStatusManager : BaseManager<WorkOrderAssemblyBOMStatus>, IWorkOrderAssemblyBOMStatusManager
    {
        public WorkOrderAssemblyBOMStatusManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IWorkOrderAssemblyBOMStatusDao>();
        }
    }

}
