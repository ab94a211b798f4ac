/*
 * Load options for PurchaseOrderLineRequirement with six switches, all false by default, set out
 * in pairs: the first of each pair names a record tied to the requirement, and the second names a
 * record tied to that record.
 */
using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class PurchaseOrderLineRequirementDataLoadOptions: BaseDataLoadOptions<PurchaseOrderLineRequirement>
    {
        public bool PurchaseOrderLineLoadWithPurchaseOrderLineRequirement
        {get;set;}

        public bool PurchaseOrderLineStatusLoadWithPurchaseOrderLine
        {get;set;}

        public bool WorkOrderAssemblyLoadWithPurchaseOrderLineRequirement
        {get;set;}

        public bool WorkOrderLoadWithWorkOrderAssembly
        {get;set;}

        public bool ItemLoadWithPurchaseOrderLineRequirement
        {get;set;}

        public bool ItemInventoryLoadWithItem
        {get;set;}

    }
}
