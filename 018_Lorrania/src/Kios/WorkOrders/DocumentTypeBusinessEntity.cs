/*
 * The codes of the document types (DocumentType.Code), one for each kind of record a document is
 * attached to; they are the codes 012's document windows compare.
 */
namespace Lorrania.Kios.WorkOrders
{
    public static class DocumentTypeBusinessEntity
    {
        public const string InvoiceDocumentTypeCode = "001";
        public const string ItemDocumentTypeCode = "002";
        public const string MachineMaintenanceScheduleDocumentTypeCode = "003";
        public const string PurchaseOrderDocumentTypeCode = "004";
        public const string QuoteDocumentTypeCode = "005";
        public const string RequestForQuoteDocumentTypeCode = "006";
        public const string RouterDocumentTypeCode = "007";
        public const string SalesOrderDocumentTypeCode = "008";
        public const string WorkOrderDocumentTypeCode = "009";
        public const string RouterWorkCenterDocumentTypeCode = "010";
        public const string PurchaseOrderReceivingDocumentTypeCode = "011";
        public const string MWGProjectDocumentTypeCode = "012";
        public const string WorkOrderNestDocumentTypeCode = "013";
        public const string QualityControlDocumentTypeCode = "014";
    }
}
