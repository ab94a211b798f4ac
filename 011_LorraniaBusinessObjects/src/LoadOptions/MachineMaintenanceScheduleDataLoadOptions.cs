/*
 * Load options for MachineMaintenanceSchedule, made of independent boolean switches that all start
 * false; each is named for one related record to fetch with the schedule.
 */
using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class MachineMaintenanceScheduleDataLoadOptions : BaseDataLoadOptions<MachineMaintenanceSchedule>
    {
        public bool MachineLoadWithMachineMaintenanceSchedule {get;set;}
        public bool MachineMaintenanceScheduleTypeLoadWithMachineMaintenanceSchedule {get;set;}
        public bool DivisionLoadWithMachineMaintenanceSchedule {get;set;}

        /// <summary>
        /// The three Cycle switches are separate, so each cycle-related record is turned on or off
        /// on its own.
        /// </summary>
        public bool CycleRepeatTypeLoadWithMachineMaintenanceSchedule { get; set; }
        public bool CycleDueByTypeLoadWithMachineMaintenanceSchedule { get; set; }
        public bool CycleEstimateDownTimeTypeLoadWithMachineMaintenanceSchedule { get; set; }


        public bool CreatorLoadWithMachineMaintenanceSchedule { get; set; }
        public bool SupervisorLoadWithMachineMaintenanceSchedule { get; set; }
        public bool InternalWorkerLoadWithMachineMaintenanceSchedule { get; set; }
        /// <summary>
        /// Unlike its neighbours, this switch ends in MachineMaintenanceScheduleRequest rather than
        /// MachineMaintenanceSchedule, so callers must use this exact name.
        /// </summary>
        public bool PartyLoadWithMachineMaintenanceScheduleRequest { get; set; }

        public bool MachineMaintenancePriorityLoadWithMachineMaintenanceSchedule { get; set; }


        public bool MaintenanceReminderLoadWithMachineMaintenanceSchedule {get;set;}
    }
}
