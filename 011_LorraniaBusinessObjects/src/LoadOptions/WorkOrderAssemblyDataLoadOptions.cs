/*
 * Extends BaseDataLoadOptions<WorkOrderAssembly> with twenty bool auto-properties, each false on a
 * new instance. Most are named for WorkOrderAssembly. Others are named for Router, Item, WorkOrder
 * or WorkOrderRelease. The class reads none of them, so each must be set on its own.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class WorkOrderAssemblyDataLoadOptions : BaseDataLoadOptions<WorkOrderAssembly>
    {
        public bool WorkCenterLoadWithWorkOrderAssembly { get; set; }
        public bool WorkOrderLoadWithWorkOrderAssembly { get; set; }
        public bool CurrentRouterLoadWithWorkOrderAssembly { get; set; }
        public bool ItemRouterLoadWithWorkOrderAssembly { get; set; }
        public bool ItemLoadWithWorkOrderAssembly { get; set; }
        /// <summary>
        /// Named for Router, not WorkOrderAssembly. It is independent of
        /// CurrentRouterLoadWithWorkOrderAssembly and ItemRouterLoadWithWorkOrderAssembly.
        /// </summary>
        public bool ItemLoadWithRouter { get; set; }
        public bool ItemInventoryLoadWithItem { get; set; }
        public bool ItemTypeLoadWithItem { get; set; }
        public bool WorkOrderAssemblyLaborStatusLoadWithWorkOrderAssembly { get; set; }
        public bool WorkOrderAssemblyBOMStatusLoadWithWorkOrderAssembly { get; set; }
        /// <summary>
        /// PartyLoadWithItem and PartyLoadWithWorkOrder are two separate flags, so setting one
        /// leaves the other false.
        /// </summary>
        public bool PartyLoadWithItem { get; set; }
        public bool PartyLoadWithWorkOrder { get; set; }
        /// <summary>
        /// Named for WorkOrder. It stays independent of WorkOrderLoadWithWorkOrderAssembly.
        /// </summary>
        public bool WorkOrderStatusLoadWithWorkOrder { get; set; }
        public bool WorkOrderTotalLoadWithWorkOrder { get; set; }
        public bool WorkOrderReleaseLoadWithWorkOrderAssembly { get; set; }
        /// <summary>
        /// Named for WorkOrderRelease. It is a separate flag from
        /// WorkOrderReleaseLoadWithWorkOrderAssembly.
        /// </summary>
        public bool ItemLoadWithWorkOrderRelease { get; set; }
        public bool OperationLoadWithWorkOrderAssembly { get; set; }
        public bool SupplierLoadWithWorkOrderAssembly { get; set; }
        public bool UnitOfMeasureSetLoadWithWorkOrderAssembly { get; set; }
        public bool ParentRouterLoadWithWorkOrderAssembly { get; set; }
    }
}
