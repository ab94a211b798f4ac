/*
 * Flags choosing which related records load together with a MachineMaintenanceScheduleWorkOrder:
 * creator, cycle repeat, due-by and estimated down-time types, failure type, internal worker,
 * priority, reminder, schedule, status, machine, schedule type, supervisor and party. All are
 * plain auto-properties that default to false, so nothing extra loads unless a caller sets them.
 */
using Lorrania.BusinessObjects.LoadOptions;
using System.Data.Linq;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class MachineMaintenanceScheduleWorkOrderDataLoadOptions : BaseDataLoadOptions<MachineMaintenanceScheduleWorkOrder>
    {
        public bool CreatorLoadWithMachineMaintenanceScheduleWorkOrder { get; set; }
        public bool CycleRepeatTypeLoadWithMachineMaintenanceScheduleWorkOrder { get; set; }
        public bool CycleDueByTypeLoadWithMachineMaintenanceScheduleWorkOrder { get; set; }
        public bool CycleEstimateDownTimeTypeLoadWithMachineMaintenanceScheduleWorkOrder { get; set; }
        public bool FailureTypeLoadWithMachineMaintenanceScheduleWorkOrder { get; set; }
        public bool InternalWorkerLoadWithMachineMaintenanceScheduleWorkOrder { get; set; }      
        public bool MachineMaintenancePriorityLoadWithMachineMaintenanceScheduleWorkOrder { get; set; } 
        public bool MachineMaintenanceReminderLoadWithMachineMaintenanceScheduleWorkOrder { get; set; }  
        public bool MachineMaintenanceScheduleLoadWithMachineMaintenanceScheduleWorkOrder { get; set; }
        public bool MachineMaintenanceScheduleWorkOrderStatusLoadWithMachineMaintenanceScheduleWorkOrder { get; set; }
        public bool MachineLoadWithMachineMaintenanceScheduleWorkOrder { get; set; }
        /// <summary>
        /// These three name Machine rather than the work order as the record they load with, and
        /// follow the flag that loads the machine itself.
        /// </summary>
        public bool WorkCenterLoadWithMachine { get; set; }
        public bool MachineTypeLoadWithMachine { get; set; }
        public bool SiteLoadWithMachine { get; set; }
        public bool MachineMaintenanceScheduleTypeLoadWithMachineMaintenanceScheduleWorkOrder { get; set; }
        public bool SupervisorLoadWithMachineMaintenanceScheduleWorkOrder { get; set; }
        public bool PartyLoadWithMachineMaintenanceScheduleWorkOrder { get; set; }
        

    } 

}
