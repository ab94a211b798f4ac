/*
 * Load options for MachineMaintenanceScheduleWorkOrderActivity with two switches, both false by
 * default, naming its work order type and employee records.
 */
using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class MachineMaintenanceScheduleWorkOrderActivityDataLoadOptions : BaseDataLoadOptions<MachineMaintenanceScheduleWorkOrderActivity>
    {
        public bool MachineMaintenanceScheduleWorkOrderTypeLoadWithMachineMaintenanceScheduleWorkOrderActivity {get;set;}
        public bool EmployeeLoadWithMachineMaintenanceScheduleWorkOrderActivity {get;set;}
    }
}
