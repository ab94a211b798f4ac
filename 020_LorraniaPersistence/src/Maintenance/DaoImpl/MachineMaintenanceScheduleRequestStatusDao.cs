/*
 * MachineMaintenanceScheduleRequestStatus rows are accessed wholly through the inherited BaseDao
 * members; the empty constructor adds no setup.
 */
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class MachineMaintenanceScheduleRequestStatusDao : BaseDao<MachineMaintenanceScheduleRequestStatus>, IMachineMaintenanceScheduleRequestStatusDao
    {
        public MachineMaintenanceScheduleRequestStatusDao()
        {
        }       
    }
}
