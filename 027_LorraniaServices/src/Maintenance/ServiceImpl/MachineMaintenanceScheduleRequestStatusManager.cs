/*
 * Manager for maintenance request statuses with no extra members; the constructor only obtains the
 * status DAO from the factory, and every operation comes from the base class.
 */
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class MachineMaintenanceScheduleRequestStatusManager : BaseManager<MachineMaintenanceScheduleRequestStatus>, IMachineMaintenanceScheduleRequestStatusManager
    {
        public MachineMaintenanceScheduleRequestStatusManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IMachineMaintenanceScheduleRequestStatusDao>();
        }
    }

}
