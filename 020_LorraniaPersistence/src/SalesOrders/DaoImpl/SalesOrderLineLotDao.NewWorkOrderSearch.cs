/*
 * Finds sales order lots that work orders can be created from and returns them as JobNumberQuery
 * rows. The internal static overload picks lots by status code, narrows them with each criterion
 * that is set and orders them by due date. The public overload runs that query in its own
 * read-only data context and projects each lot with customer, item, inventory and work order
 * details.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Persistence.SalesOrders.DaoImpl
{
    public partial class SalesOrderLineLotDao
    {
        /// <summary>
        /// The sales order lots to create work orders from (new jobs): firm lots, with forecast and
        /// planned ones when asked, without a work order unless IncludeJobsWithWO, narrowed by each
        /// criterion given; by due date.
        /// </summary>
        public List<JobNumberQuery> FindByCondition(NewWorkOrderSearchCriteria newWorkOrderSearchCriteria)
        {
            // The context is disposed at the end of this block, so ToList must read all rows
            // before then.
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                // QuantityToFabricate is due minus shipped, with nulls as 0: 12 due and 5 shipped
                // gives 7. WorkOrderNumber is the first linked work order's number, or the default
                // when the lot has none. Every row is marked NewFromJobNumber.
                return FindByCondition(dataContext, newWorkOrderSearchCriteria).Select(salesOrderLineLot1 => new JobNumberQuery
                {
                    Id = salesOrderLineLot1.SalesOrderLineLotPK,
                    SalesOrderLineLotId = salesOrderLineLot1.SalesOrderLineLotPK,
                    SalesOrderLineId = salesOrderLineLot1.SalesOrderLineFK,
                    SalesOrderId = salesOrderLineLot1.SalesOrderLine.SalesOrderFK,
                    CustomerId = salesOrderLineLot1.SalesOrderLine.SalesOrder.CustomerFK,
                    Customer = salesOrderLineLot1.SalesOrderLine.SalesOrder.Party1.Name,
                    ItemId = salesOrderLineLot1.SalesOrderLine.ItemFK,
                    PartNumber = salesOrderLineLot1.SalesOrderLine.PartNumber,
                    Revision = salesOrderLineLot1.SalesOrderLine.Revision,
                    ItemDescription = salesOrderLineLot1.SalesOrderLine.Item.Description,
                    ItemType = salesOrderLineLot1.SalesOrderLine.Item.ItemType.Description,
                    JobNumber = salesOrderLineLot1.SalesOrderLine.JobNumber,
                    PurchaseOrderNumber = salesOrderLineLot1.SalesOrderLine.SalesOrder.PurchaseOrderNumber,
                    DueDate = salesOrderLineLot1.DueDate,
                    QuantityDue = salesOrderLineLot1.QuantityDue,
                    QuantityShipped = salesOrderLineLot1.QuantityShipped,
                    QuantityToFabricate = (salesOrderLineLot1.QuantityDue ?? 0) - (salesOrderLineLot1.QuantityShipped ?? 0),
                    QuantityDemand = salesOrderLineLot1.SalesOrderLine.Item.ItemInventory.QuantityDemand,
                    QuantityOnHand = salesOrderLineLot1.SalesOrderLine.Item.ItemInventory.QuantityOnHand,
                    QuantityWIP = salesOrderLineLot1.SalesOrderLine.Item.ItemInventory.QuantityWorkInProcess,
                    SalesOrderLineLotStatus = salesOrderLineLot1.SalesOrderLineLotStatus.Description,
                    WorkOrderNumber = salesOrderLineLot1.WorkOrderJobs.Select(workOrderJob1 => workOrderJob1.WorkOrder.WorkOrderNumber).FirstOrDefault(),
                    WorkOrderAddType = WorkOrderAddTypeEnum.NewFromJobNumber
                }).ToList();
            }
        }

        /// <summary>
        /// Every filter below is combined with AND. An optional criterion left null, zero or
        /// negative adds none.
        /// </summary>
        internal static IQueryable<SalesOrderLineLot> FindByCondition(LorraniaDataContext dataContext, NewWorkOrderSearchCriteria criteria)
        {
            // "003" is always accepted, and each flag adds one more code. With both flags set,
            // lots in any of the three codes pass.
            List<string> statusCodes = new List<string> { "003" };
            if (criteria.IncludeForecast)
                statusCodes.Add("001");
            if (criteria.IncludePlanned)
                statusCodes.Add("002");
            // The code list is sent as an IN list against the lot status's Code.
            IQueryable<SalesOrderLineLot> query = dataContext.SalesOrderLineLots
                .Where(salesOrderLineLot1 => statusCodes.Contains(salesOrderLineLot1.SalesOrderLineLotStatus.Code));
            // Unless IncludeJobsWithWO is set, lots already linked to a work order job are left
            // out.
            if (!criteria.IncludeJobsWithWO)
                query = query.Where(salesOrderLineLot1 => !salesOrderLineLot1.WorkOrderJobs.Any());
            // A party or item whose Id is 0 or less counts as not chosen.
            if (criteria.Party != null && criteria.Party.Id > 0)
                query = query.Where(salesOrderLineLot1 => salesOrderLineLot1.SalesOrderLine.SalesOrder.CustomerFK == criteria.Party.Id);
            if (criteria.Item != null && criteria.Item.Id > 0)
                query = query.Where(salesOrderLineLot1 => salesOrderLineLot1.SalesOrderLine.ItemFK == criteria.Item.Id);
            if (criteria.JobNumber > 0)
                query = query.Where(salesOrderLineLot1 => salesOrderLineLot1.SalesOrderLine.JobNumber == criteria.JobNumber);
            if (criteria.SalesOrderNumber > 0)
                query = query.Where(salesOrderLineLot1 => salesOrderLineLot1.SalesOrderLine.SalesOrder.SalesOrderNumber == criteria.SalesOrderNumber);
            // Each date bound drops the time. The upper bounds use the next midnight with a strict
            // less-than, so the last chosen day is included whole, for both due and expected
            // release dates.
            if (criteria.DueDateRangeFrom != null)
                query = query.Where(salesOrderLineLot1 => salesOrderLineLot1.DueDate >= criteria.DueDateRangeFrom.Value.Date);
            if (criteria.DueDateRangeTo != null)
                query = query.Where(salesOrderLineLot1 => salesOrderLineLot1.DueDate < criteria.DueDateRangeTo.Value.Date.AddDays(1));
            if (criteria.ExpectedReleaseDateRangeFrom != null)
                query = query.Where(salesOrderLineLot1 => salesOrderLineLot1.ExpectedReleaseDate >= criteria.ExpectedReleaseDateRangeFrom.Value.Date);
            if (criteria.ExpectedReleaseDateRangeTo != null)
                query = query.Where(salesOrderLineLot1 => salesOrderLineLot1.ExpectedReleaseDate < criteria.ExpectedReleaseDateRangeTo.Value.Date.AddDays(1));
            // Lots due on the same date stay in key order, so the listing is repeatable.
            return query.OrderBy(salesOrderLineLot1 => salesOrderLineLot1.DueDate).ThenBy(salesOrderLineLot1 => salesOrderLineLot1.SalesOrderLineLotPK);
        }
    }
}
