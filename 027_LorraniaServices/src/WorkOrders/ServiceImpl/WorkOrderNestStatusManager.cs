/*
 * Exposes WorkOrderNestStatus objects only through the inherited BaseManager operations. The
 * constructor's sole step wires Dao to the IWorkOrderNestStatusDao from DaoFactory.
 */
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.Services.WorkOrders.Service;

namespace Lorrania.Services.WorkOrders.ServiceImpl
{
    /// <summary>
    /// Description: Business logic for the WorkOrderNestStatus object.
    /// </summary>
    public class WorkOrderNestStatusManager : BaseManager<WorkOrderNestStatus>, IWorkOrderNestStatusManager
    {
        public WorkOrderNestStatusManager()
        {
            base.Dao = DaoFactory.GetInstance().GetDao<IWorkOrderNestStatusDao>();
        }
    }
}
