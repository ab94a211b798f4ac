/*
 * Data access for MachineMaintenanceScheduleWorkOrderStatus that declares no members of its own
 * and relies entirely on the generic BaseDao it inherits.
 */
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class MachineMaintenanceScheduleWorkOrderStatusDao : BaseDao<MachineMaintenanceScheduleWorkOrderStatus>, IMachineMaintenanceScheduleWorkOrderStatusDao
    {
        public MachineMaintenanceScheduleWorkOrderStatusDao() : base()
        {
        }
    }
}
