/*
 * Options of the invoice, pick list and invoice report screens and DAOs. The first names of each
 * enum are those of the Lorrania.Client text dictionaries, in their order (some screens compare a
 * combo's SelectedIndex with these values); other layers' spellings of the same option follow as
 * synonyms.
 */
namespace Lorrania.BusinessObjects.Enums
{
    public class InvoiceDictionary
    {
        public enum InvoiceDateRangeOptionsEnum
        {
            None, ShipDate, ConfirmedDate, PostedDate,
            All = None, ByConfirmDate = ConfirmedDate, ByPostDate = PostedDate,
            Ship = ShipDate, Confirm = ConfirmedDate, Post = PostedDate
        }

        public enum InvoiceLookupByEnum
        {
            PartNumber, JobNumber, SalesOrderNumber, PurchaseOrderNumber, DueDate, InvoiceNumber,
            Part = PartNumber, ShippedDate = DueDate
        }

        public enum InvoiceSearchByEnum
        {
            InvoiceNumber, Customer, DateRange, QuoteNumber, JobNumber, ItemNumber, SalesOrderNumber,
            RMANumber, PartNumber, PurchaseOrderNumber, Status,
            InvoiceID = InvoiceNumber, CustomerName = Customer, All = DateRange, InvoiceDate = DateRange,
            ShipDate = DateRange, Quote = QuoteNumber, Item = ItemNumber, SalesOrder = SalesOrderNumber,
            PurchaseOrder = PurchaseOrderNumber
        }

        public enum InvoiceSortOptionsCustomerEnum { None, Customer, Amount, Count }

        public enum InvoiceSortOptionsDetailEnum
        {
            None, Customer, Invoice, PartNumber, PurchaseOrder, ShipDate, ConfirmedDate, PostedDate,
            Amount, InvoiceDate, DueDate,
            InvoiceNumber = Invoice, PurchaseOrderNumber = PurchaseOrder
        }

        public enum InvoiceStatusTypeEnum
        {
            All, NotConfirmed, Confirmed, NotPosted, Posted,
            None = All, Approved = Confirmed, Billed = Posted,
            Open = NotConfirmed, Pending = NotConfirmed, Finalized = Confirmed, Shipped = Confirmed,
            Unposted = NotPosted, Voided = NotPosted
        }

        public enum PickListOrderBy { PartNumber, LineReferenceNumber }
    }
}
