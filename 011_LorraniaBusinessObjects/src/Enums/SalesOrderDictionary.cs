/*
 * Options of the sales order search and the sales order report. The first names are those of the
 * Lorrania.Client text dictionary, in its order; the sales order screens' and the DAOs' names for
 * the same option follow as synonyms.
 */
namespace Lorrania.BusinessObjects.Enums
{
    public class SalesOrderDictionary
    {
        public enum POStatusOptionsEnum
        {
            AllPOs, ReceivedPOs, UnreceivedPOs,
            All = AllPOs, PoReceived = ReceivedPOs, PoNotyetReceived = UnreceivedPOs
        }

        public enum SalesOrderDateRangeOptionsEnum
        {
            None, CloseDate, DueDate, ExpectedRelease, LogDate, PromisedDate,
            ConsiderAll = None, OrderDate = LogDate, PromiseDate = PromisedDate
        }

        public enum SalesOrderSearchByEnum
        {
            Customer, DateRange, DueDate, Invoice, JobNumber, PartDescription, PartNumber, PONumber,
            Quote, RMA, SalesOrderNumber, WorkOrderNumber, BillingCompanyName, HistoryAdjustment,
            HistorySales,
            SalesOrderStatusAndCreateDate = DateRange, Part = PartNumber, ItemNumber = PartNumber,
            Description = PartDescription, ItemDescription = PartDescription,
            PurchaseOrderNumber = PONumber, RMANumber = RMA, WorkOrder = WorkOrderNumber
        }

        public enum SalesOrderSortOptionsEnum
        {
            None, CustomerAlpha, PartNumber, JobNumber, Catalog, Location, TotalDollarValue,
            ShippedDollarValue, DueDate, InvoiceDate, LoggedDate, ConfirmedDate, ExpectedReleasedDate,
            ClosedDate, PromisedDate, PONumber, Buyer, ItemClass,
            CustomerName = CustomerAlpha, Part = PartNumber, Job = JobNumber, Value = TotalDollarValue,
            ShippedAmount = ShippedDollarValue, OrderDate = LoggedDate,
            ExpectedReleaseDate = ExpectedReleasedDate, PromiseDate = PromisedDate, PurchaseOrder = PONumber
        }

        public enum SalesOrderViewOptionsEnum
        {
            All, SingalPartNumber, SinglePOQuery,
            BackLog = All, PartNumber = SingalPartNumber, PurchaseOrderNumber = SinglePOQuery
        }

        /// <summary>
        /// Whether the sales order lines' jobs have work orders, and whether those are released.
        /// </summary>
        public enum WorkOrderReleasedOptionsEnum
        {
            All, ReleasedAndUnreleased, Released, Unreleased, NoAssignedWorkOrder,
            GeneratedAndReleased = ReleasedAndUnreleased, GeneratedButNoTReleased = Released,
            GenereatedButNotReleased = Unreleased, NotGenerated = NoAssignedWorkOrder
        }
    }
}
