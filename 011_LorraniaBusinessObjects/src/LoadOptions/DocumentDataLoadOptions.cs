/*
 * Adds fifteen bool flags to BaseDataLoadOptions<Document>. Each is false until set, and none is
 * tied to another in this class.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class DocumentDataLoadOptions : BaseDataLoadOptions<Document>
    {
        public bool ApprivedByLoadWithDocument { get; set; }
        public bool EmployeeLoadWithDocument { get; set; }
        public bool DocumentTypeByLoadWithDocument { get; set; }
        public bool InvoiceLoadWithDocument { get; set; }
        public bool ItemLoadWithDocument { get; set; }
        /// <summary>
        /// This one names Item rather than Document as its anchor. Setting it does not turn on
        /// ItemLoadWithDocument; each flag must be set on its own.
        /// </summary>
        public bool ItemInventoryLoadWithItem { get; set; }
        public bool MachineMaintenanceScheduleLoadWithDocument { get; set; }
        public bool PurchaseOrderLoadWithDocument { get; set; }
        public bool QuoteLoadWithDocument { get; set; }
        public bool RequestForQuoteLoadWithDocument { get; set; }
        public bool RouterLoadWithDocument { get; set; }
        public bool RouterWorkCenterLoadWithDocument { get; set; }
        public bool SalesOrderLoadWithDocument { get; set; }
        public bool WorkOrderLoadWithDocument { get; set; }
        public bool WorkOrderNestLoadWithDocument { get; set; }
    }
}
