/*
 * Extends BaseDataLoadOptions<WorkOrderJob> with eight bool flags, each false until set. Several
 * are named for SalesOrder rather than WorkOrderJob. Nothing here makes them depend on
 * SalesOrderLoadWithWorkOrderJob.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class WorkOrderJobDataLoadOptions : BaseDataLoadOptions<WorkOrderJob>
    {
        public bool SalesOrderLoadWithWorkOrderJob { get; set; }
        public bool BuyerLoadWithSalesOrder { get; set; }
        public bool BillingAddressLoadWithSalesOrder { get; set; }
        public bool CustomerLoadWithSalesOrder { get; set; }
        public bool ShippingAddressLoadWithSalesOrder { get; set; }
        public bool TermLoadWithSalesOrder { get; set; }
        /// <summary>
        /// The line and lot flags are separate from each other and from the SalesOrder flags above.
        /// </summary>
        public bool SalesOrderLineLoadWithWorkOrderJob { get; set; }
        public bool SalesOrderLineLotLoadWithWorkOrderJob { get; set; }
    }
}
