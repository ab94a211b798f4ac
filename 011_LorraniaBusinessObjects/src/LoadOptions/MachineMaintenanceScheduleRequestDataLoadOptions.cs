/*
 * Holds eighteen independent boolean flags, each false until set, that choose which related
 * records load with a MachineMaintenanceScheduleRequest. They cover its machine, division, cycle
 * types and people, as well as its priority, reminder, status, availability, failure type and work
 * order.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class MachineMaintenanceScheduleRequestDataLoadOptions : BaseDataLoadOptions<MachineMaintenanceScheduleRequest>
    {
        /// <summary>
        /// Each flag is read and written on its own and nothing here checks combinations, so any
        /// mix of the eighteen is accepted.
        /// </summary>
        public bool MachineLoadWithMachineMaintenanceScheduleRequest { get; set; }
        public bool WorkCenterLoadWithMachine { get; set; }
        public bool MachineMaintenanceScheduleTypeLoadWithMachineMaintenanceScheduleRequest { get; set; }

        public bool DivisionLoadWithMachineMaintenanceScheduleRequest { get; set; }
        public bool CycleRepeatTypeLoadWithMachineMaintenanceScheduleRequest { get; set; }
        public bool CycleDueByTypeLoadWithMachineMaintenanceScheduleRequest { get; set; }
        public bool CycleEstimateDownTimeTypeLoadWithMachineMaintenanceScheduleRequest { get; set; }
        public bool CreatorLoadWithMachineMaintenanceScheduleRequest { get; set; }

        public bool InternalWorkerLoadWithMachineMaintenanceScheduleRequest { get; set; }
        public bool SupervisorLoadWithMachineMaintenanceScheduleRequest { get; set; }
        public bool PartyLoadWithMachineMaintenanceScheduleRequest { get; set; }
        public bool MachineMaintenancePriorityLoadWithMachineMaintenanceScheduleRequest { get; set; }

        public bool MachineMaintenanceReminderLoadWithMachineMaintenanceScheduleRequest { get; set; }
        public bool MachineMaintenanceScheduleRequestStatusLoadWithMachineMaintenanceScheduleRequest { get; set; }
        public bool MachineAvailabilityLoadWithMachineMaintenanceScheduleRequest { get; set; }
        public bool FailureTypeLoadWithMachineMaintenanceScheduleRequest { get; set; }
        /// <summary>
        /// Work order and work order status have separate flags; setting one leaves the other
        /// false.
        /// </summary>
        public bool MachineMaintenanceScheduleWorkOrderLoadWithMachineMaintenanceScheduleRequest { get; set; }
        public bool MachineMaintenanceScheduleWorkOrderStatusLoadMachineMaintenanceScheduleWorkOrder { get; set; }
    }
}
