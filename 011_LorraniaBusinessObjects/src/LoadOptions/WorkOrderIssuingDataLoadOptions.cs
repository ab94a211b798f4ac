/*
 * Extends BaseDataLoadOptions<WorkOrderIssuing> with ten bool flags, each false until set. Some
 * are named for WorkOrderIssuing, and others for Item, ItemInventoryLocation or Router. This class
 * keeps no rule between them.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class WorkOrderIssuingDataLoadOptions : BaseDataLoadOptions<WorkOrderIssuing>
    {
        public bool EmployeeLoadWithWorkOrderIssuing { get; set; }
        public bool ItemLoadWithWorkOrderIssuing { get; set; }
        public bool ItemInventoryLoadWithItem { get; set; }
        public bool ItemInventoryLocationLoadWithWorkOrderIssuing { get; set; }
        /// <summary>
        /// Named for ItemInventoryLocation. It is independent of
        /// ItemInventoryLocationLoadWithWorkOrderIssuing above.
        /// </summary>
        public bool LocationLoadWithItemInventoryLocation { get; set; }
        public bool PurchaseOrderLoadWithWorkOrderIssuing { get; set; }
        public bool RouterLoadWithWorkOrderIssuing { get; set; }
        public bool ItemLoadWithRouter { get; set; }
        /// <summary>
        /// SubstituteItemLoadWithRouter and ItemLoadWithRouter are separate flags; each is set on
        /// its own.
        /// </summary>
        public bool SubstituteItemLoadWithRouter { get; set; }
        public bool VendorLoadWithWorkOrderIssuing { get; set; }
    }
}
