using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.DaoImpl;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// Summary description for MachineMaintenanceScheduleWorkOrderManager
    /// </summary>
    public class MachineMaintenanceScheduleWorkOrderManager : BaseManager<MachineMaintenanceScheduleWorkOrder>, IMachineMaintenanceScheduleWorkOrderManager
    {
        public MachineMaintenanceScheduleWorkOrderManager()
        {
            this.Dao = Lorrania.Persistence.DaoFactory.GetInstance().GetDao<IMachineMaintenanceScheduleWorkOrderDao>();
        }

        #region Read Functions

        /// <summary>
        /// Search machine maintenance schedule work order by machine maintenance schedule Id
        /// </summary>
        /// <param name="id">machine maintenance schedule id</param>
        /// <returns>list of machine maintenance schedule work order</returns>
        public List<MachineMaintenanceScheduleWorkOrder> FindByMachineMaintenanceScheduleId(int id)
        {
            IMachineMaintenanceScheduleWorkOrderDao dao = (IMachineMaintenanceScheduleWorkOrderDao)this.Dao;
            return dao.FindByMachineMaintenanceScheduleId(id);
        }

        /// <summary>
        /// Delete by the foreign key
        /// </summary>
        /// <param name="id">foreign key</param>
        public void DeleteByMachineMaintenanceScheduleId(int id)
        {
            IMachineMaintenanceScheduleWorkOrderDao dao = (IMachineMaintenanceScheduleWorkOrderDao)this.Dao;
            dao.DeleteByMachineMaintenanceScheduleId(id);
        }

        /// <summary>
        /// Delete by the foreign key and lock indicator
        /// </summary>
        /// <param name="id">foreign key</param>
        /// <param name="isLock">lock indicator</param>
        public void DeleteByMachineMaintenanceScheduleIdAndLock(int id, bool isLock)
        {
            IMachineMaintenanceScheduleWorkOrderDao dao = (IMachineMaintenanceScheduleWorkOrderDao)this.Dao;
            dao.DeleteByMachineMaintenanceScheduleIdAndLock(id, isLock);
        }

        public List<MachineMaintenanceScheduleWorkOrder> FindByCondition(Division division, WorkCenter workCenter, Machine machine, MachineMaintenanceSchedule machineMaintenanceSchedule, Site site, User employee, ObservableCollection<MachineMaintenanceScheduleWorkOrderStatus> machineMaintenanceScheduleWorkOrderStatusList, MachineMaintenancePriority machineMaintenancePriority, DateTime? fromDate, DateTime? toDate)
        {
            List<MachineMaintenanceScheduleWorkOrder> result = null;
            IMachineMaintenanceScheduleWorkOrderDao dao = (IMachineMaintenanceScheduleWorkOrderDao)this.Dao;
            result = dao.FindByCondition(division, workCenter, machine, machineMaintenanceSchedule, site, employee, machineMaintenanceScheduleWorkOrderStatusList, machineMaintenancePriority, fromDate, toDate);
            return result;
        }

        /// <summary>
        /// Find for machine maintenance single work order report
        /// </summary>
        /// <param name="id">machine maintenance schedule work order id</param>
        /// <returns>machine maintenance schedule work order</returns>
        public MachineMaintenanceScheduleWorkOrder FindForMachineMaintenanceSingleWorkOrderReport(int id)
        {
            IMachineMaintenanceScheduleWorkOrderDao dao = (IMachineMaintenanceScheduleWorkOrderDao)this.Dao;
            return dao.FindForMachineMaintenanceSingleWorkOrderReport(id);
        }
        #endregion
    }
}
