/*
 * Holds two flags, false by default, that choose whether Item and Supplier records load with a
 * MachineMaintenanceRequiredItem.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class MachineMaintenanceRequiredItemDataLoadOptions : BaseDataLoadOptions<MachineMaintenanceRequiredItem>
    {
        public bool ItemLoadWithMachineMaintenanceRequiredItem { get; set; }
        public bool SupplierLoadWithMachineMaintenanceRequiredItem { get; set; }
    }
}
