/*
 * Manages machine maintenance schedules and adds a lookup of all schedules for one machine id. The
 * constructor picks the data access object from the factory, and the lookup casts the inherited
 * Dao to its specific interface to reach the query.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;
using System.Collections.Generic;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class MachineMaintenanceScheduleManager : BaseManager<MachineMaintenanceSchedule>, IMachineMaintenanceScheduleManager
    {
        public MachineMaintenanceScheduleManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IMachineMaintenanceScheduleDao>();
        }

        public List<MachineMaintenanceSchedule> FindByMachineId(int id)
        {
            // results ends up holding exactly the list the data access object returns; nothing is
            // filtered, sorted or copied here.
            List<MachineMaintenanceSchedule> results = null;
            // The cast throws InvalidCastException if Dao holds anything other than an
            // IMachineMaintenanceScheduleDao.
            IMachineMaintenanceScheduleDao specificDao = (IMachineMaintenanceScheduleDao)Dao;
            results = specificDao.FindByMachineId(id);
            return results;
        }
    }
}
