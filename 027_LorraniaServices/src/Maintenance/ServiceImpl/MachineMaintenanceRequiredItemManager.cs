/*
 * Looks up and removes machine maintenance required items through the
 * IMachineMaintenanceRequiredItemDao that the constructor takes from DaoFactory and keeps in the
 * inherited Dao property. Three finders select items by maintenance schedule, schedule work order
 * or schedule request id, and one method deletes by schedule id. Each casts Dao to the interface
 * and forwards the id unchanged.
 */
using System.Collections.Generic;
using System.ServiceModel;

using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;

using ServiceImpl = Lorrania.Services.Maintenance.ServiceImpl;

using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    #region MachineMaintenanceRequiredItem Manager
    public class MachineMaintenanceRequiredItemManager : BaseManager<MachineMaintenanceRequiredItem>, IMachineMaintenanceRequiredItemManager
    {
        public MachineMaintenanceRequiredItemManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IMachineMaintenanceRequiredItemDao>();
        }
        public List<MachineMaintenanceRequiredItem> FindByMachineMaintenanceScheduleId(int id)
        {
            // The null start value is always overwritten by the DAO result before return, so
            // callers get exactly what the DAO gives; the two later finders follow the same
            // pattern.
            List<MachineMaintenanceRequiredItem> list = null;
            IMachineMaintenanceRequiredItemDao dao = (IMachineMaintenanceRequiredItemDao)this.Dao;
            list = dao.FindByMachineMaintenanceScheduleId(id);
            return list;
        }

        /// <summary>
        /// Returns nothing, so callers learn of a failed delete only through an exception from the
        /// DAO.
        /// </summary>
        public void DeleteByMachineMaintenanceScheduleId(int id)
        {
            IMachineMaintenanceRequiredItemDao dao = (IMachineMaintenanceRequiredItemDao)this.Dao;
            dao.DeleteByMachineMaintenanceScheduleId(id);
        }
        public List<MachineMaintenanceRequiredItem> FindByMachineMaintenanceScheduleWorkOrderId(int id)
        {
            List<MachineMaintenanceRequiredItem> list = null;
            IMachineMaintenanceRequiredItemDao dao = (IMachineMaintenanceRequiredItemDao)this.Dao;
            list = dao.FindByMachineMaintenanceScheduleWorkOrderId(id);
            return list;
        }
        public List<MachineMaintenanceRequiredItem> FindByMachineMaintenanceScheduleRequestId(int id)
        {
            List<MachineMaintenanceRequiredItem> list = null;
            IMachineMaintenanceRequiredItemDao dao = (IMachineMaintenanceRequiredItemDao)this.Dao;
            list = dao.FindByMachineMaintenanceScheduleRequestId(id);
            return list;
        }
    }
    #endregion
}
