/*
 * Load options for MachineMaintenanceScheduleType with one switch, false unless set, for its
 * Machine.
 */
using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class MachineMaintenanceScheduleTypeDataLoadOptions : BaseDataLoadOptions<MachineMaintenanceScheduleType>
    {
        public bool MachineLoadWithMachineMaintenanceScheduleType {get;set;}
    }
}
