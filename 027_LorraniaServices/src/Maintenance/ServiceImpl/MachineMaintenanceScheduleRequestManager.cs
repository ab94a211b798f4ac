/*
 * Manager for machine maintenance schedule requests. The constructor fetches the DAO from the
 * factory, and both extra queries cast the inherited Dao to the request DAO interface and return
 * its results unchanged.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class MachineMaintenanceScheduleRequestManager : BaseManager<MachineMaintenanceScheduleRequest>, IMachineMaintenanceScheduleRequestManager
    {
        public MachineMaintenanceScheduleRequestManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IMachineMaintenanceScheduleRequestDao>();
        }

        /// <summary>
        /// Passes each filter object and both nullable date bounds to the DAO as is, so how null
        /// filters or missing dates narrow the search is decided there, not here.
        /// </summary>
        public List<MachineMaintenanceScheduleRequest> FindByCondition(Division division, WorkCenter workCenter, Machine machine, User requester, MachineMaintenanceScheduleRequestStatus machineMaintenanceScheduleRequestStatus, DateTime? fromDate, DateTime? toDate)
        {
            // The null initialisation is replaced at once, so the method returns exactly the list
            // that the DAO produced.
            List<MachineMaintenanceScheduleRequest> machineMaintenanceScheduleRequestList = null;
            machineMaintenanceScheduleRequestList = ((IMachineMaintenanceScheduleRequestDao)Dao).FindByCondition(division, workCenter, machine, requester, machineMaintenanceScheduleRequestStatus, fromDate, toDate);
            return machineMaintenanceScheduleRequestList;
        }

        /// <summary>
        /// Returns whatever single request the DAO associates with the given schedule work order
        /// id, with no further checks here.
        /// </summary>
        public MachineMaintenanceScheduleRequest FindFirstByMachineMaintenanceScheduleWorkOrderId(int id)
        {
            MachineMaintenanceScheduleRequest machineMaintenanceScheduleRequest = null;
            machineMaintenanceScheduleRequest = ((IMachineMaintenanceScheduleRequestDao)Dao).FindFirstByMachineMaintenanceScheduleWorkOrderId(id);
            return machineMaintenanceScheduleRequest;
        }
    }

}
