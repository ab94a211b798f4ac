/*
 * Declares the data access contract for WorkOrderAssemblyBOMStatus, inheriting IBaseDao unchanged.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.WorkOrders.Dao
{
    public interface IWorkOrderAssemblyBOMStatusDao : IBaseDao<WorkOrderAssemblyBOMStatus>
    {
    }
}
