/*
 * Declares the data access contract for WorkOrderAssemblyLaborStatus, inheriting IBaseDao
 * unchanged.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.WorkOrders.Dao
{
    public interface IWorkOrderAssemblyLaborStatusDao : IBaseDao<WorkOrderAssemblyLaborStatus>
    {
    }
}
