/*
 * Options of the purchase order, purchase RFQ, purchase order request and receiving report screens
 * and DAOs. Where the screens and the DAOs spell an option differently, the other names follow
 * as synonyms.
 */
namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>
    /// The class only groups enums; it has no members of its own.
    /// </summary>
    public class PurchaseOrderDictionary
    {
        /// <summary>
        /// No is 0, so an unset value of this enum means No.
        /// </summary>
        public enum PurchaseOrderQueryBOMEnum { No, Raw, WIP, PhantomHeader, MiscellaneousItem, ServicesItem, ToolingItem }

        public enum PurchaseOrderQueryDateRangeOptionsEnum { None, Entered, CreatedDate, DueDate, ClosedDate }

        public enum PurchaseOrderQueryRejectedOptionsEnum { Rejected, NotRejected }

        public enum PurchaseOrderQuerySortOptionsEnum { None, PurchaseOrderNumber, PartNo, Customer, StartDate, DueDate, ClosedDate }

        /// <summary>
        /// The values run from All 0 to Invoice 5, and Recieved (3) is matched by that spelling.
        /// </summary>
        public enum PurchaseOrderReceivingDateRangeOptionsEnum { All, Entered, Created, Due, Recieved, Invoice }

        public enum PurchaseOrderReceivingSortOptionsEnum
        {
            Link, PO, Item, PurchaseOrderReceivingOrderDate, ReceiveDate, Customer, Location, DueDate, InvoiceDate
        }

        public enum PurchaseOrderRequestDateOptionsEnum { None, DateApproved, DueByDate, RequestDate }

        public enum PurchaseOrderSearchByEnum
        {
            None, PO, Supplier, DateRange, ARMNumber, VendorPartNumber, CustomerPartNumber,
            /// <summary>
            /// Date and PurchaseOrderDate share DateRange's value, 3.
            /// </summary>
            Date = DateRange, PurchaseOrderDate = DateRange
        }

        public enum PurchaseRFQSearchByEnum
        {
            SearchByPurchaseRFQNumber, SearchByParty, SearchByDateRange, PartNumber, OrderDate,
            /// <summary>
            /// SupplierName equals SearchByParty (1) and CreatedDate equals SearchByDateRange (2);
            /// OrderDate (4) is a separate option.
            /// </summary>
            SupplierName = SearchByParty, CreatedDate = SearchByDateRange
        }

        public enum PurchaseRFQueryDateRangeOptionsEnum
        {
            Creation, Due, Submitted, Closed,
            /// <summary>
            /// CreateDate equals Creation (0), so it is also the default.
            /// </summary>
            CreateDate = Creation
        }

        public enum PurchaseRFQuerySortOptionsEnum
        {
            None, PONumber, Supplier, Status, Description, DueDate, ItemType, CreateDate, PartNumber, SubmittedDate,
            /// <summary>
            /// PurchaseOrderNumber equals PONumber (1).
            /// </summary>
            PurchaseOrderNumber = PONumber
        }
    }
}
