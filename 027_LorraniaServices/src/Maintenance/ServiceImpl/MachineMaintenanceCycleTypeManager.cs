/*
 * Binds MachineMaintenanceCycleType records to the IMachineMaintenanceCycleTypeDao from
 * DaoFactory. All of its operations come from BaseManager.
 */
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.DaoImpl;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class MachineMaintenanceCycleTypeManager : BaseManager<MachineMaintenanceCycleType>, IMachineMaintenanceCycleTypeManager
    {
        public MachineMaintenanceCycleTypeManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IMachineMaintenanceCycleTypeDao>();
        }
    }
}
