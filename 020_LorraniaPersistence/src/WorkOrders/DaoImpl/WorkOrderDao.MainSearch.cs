/*
 * Searches a division's work orders by one field picked from the criteria. The public
 * FindByCriteria makes a read-only data context, applies the class's LoadOptions and runs the
 * query built by the internal overload. That overload narrows by division, then status, then the
 * chosen field: a date column checked against a range, a text column, the expediter number, or a
 * job's sales or purchase order number. Date and text filters are built as expression trees so
 * LINQ to SQL can translate them. TextMethod turns the criteria's search position into the string
 * method name that DaoUtil.TextMatches uses. Results come back in descending WorkOrderPK order,
 * optionally capped.
 */
#region using directives

using Lorrania.BusinessObjects;
using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.Persistence.WorkOrdersParameters;
using System.Data.Linq;
using LinqKit;
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Resources;



#endregion
/// <summary>
/// Name: WorkOrderDao
/// Description: 
/// This class is a Data Access Object for work order. It contains showing current and old 
/// work orders in WorkOrders page.
/// Date: 
/// 01.09.2017
/// </summary>


namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    public partial class WorkOrderDao : BaseDao<WorkOrder>,IWorkOrderDao
    {
        /// <summary>
        /// The division's work orders of the criteria's status (or all but the cancelled ones when it
        /// names none) whose searched field matches: a date field within DateRangeFrom (when set) and
        /// DateRangeTo, a text field by SearchAt. The newest come first, at most Count of them.
        /// </summary>
        public List<WorkOrder> FindByCriteria(WorkOrderMainSearchCriteria criteria, int divisionId)
        {
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // Entities read through this context cannot be submitted back through it, because
                // tracking is off.
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                // The query is materialized here because the context is disposed when the using
                // block ends.
                return FindByCriteria(dataContext, criteria, divisionId).ToList();
            }
        }

        /// <summary>
        /// Returns an unexecuted query, so the given context must stay alive until the result is
        /// enumerated.
        /// </summary>
        internal static IQueryable<WorkOrder> FindByCriteria(LorraniaDataContext dataContext, WorkOrderMainSearchCriteria criteria, int divisionId)
        {
            IQueryable<WorkOrder> query = dataContext.WorkOrders.Where(workOrder1 => workOrder1.DivisionFK == divisionId);
            // A status Id of 0 or less counts as unset. A specific status wins over excluding the
            // cancelled one, and with neither set, no status filter is added.
            if (criteria.WorkOrderStatus != null && criteria.WorkOrderStatus.Id > 0)
                query = query.Where(workOrder1 => workOrder1.WorkOrderStatusFK == criteria.WorkOrderStatus.Id);
            else if (criteria.CancelledStatus != null && criteria.CancelledStatus.Id > 0)
                query = query.Where(workOrder1 => workOrder1.WorkOrderStatusFK != criteria.CancelledStatus.Id);

            // The switch sets at most one of these. The Expeditor and order-number cases filter
            // the query directly and leave both null.
            Expression<Func<WorkOrder, DateTime?>> date = null;
            Expression<Func<WorkOrder, string>> text = null;
            switch (criteria.Search)
            {
                case WorkOrderDictionary.WorkOrderSearchTypeEnum.ClosedDate: date = workOrder1 => workOrder1.ClosedDate; break;
                case WorkOrderDictionary.WorkOrderSearchTypeEnum.ConfirmedDate: date = workOrder1 => workOrder1.ConfirmedDate; break;
                case WorkOrderDictionary.WorkOrderSearchTypeEnum.CreateDate: date = workOrder1 => workOrder1.CreateDate; break;
                case WorkOrderDictionary.WorkOrderSearchTypeEnum.DueDate: date = workOrder1 => workOrder1.DueDate; break;
                case WorkOrderDictionary.WorkOrderSearchTypeEnum.InitialReleaseDate: date = workOrder1 => workOrder1.InitialReleaseDate; break;
                case WorkOrderDictionary.WorkOrderSearchTypeEnum.PlannedStartDate: date = workOrder1 => workOrder1.PlannedStartDate; break;
                case WorkOrderDictionary.WorkOrderSearchTypeEnum.ReleaseDate: date = workOrder1 => workOrder1.ReleasedDate; break;
                case WorkOrderDictionary.WorkOrderSearchTypeEnum.ReleaseToMaufacturingDate: date = workOrder1 => workOrder1.ReleasedToManufacturingDate; break;
                case WorkOrderDictionary.WorkOrderSearchTypeEnum.LastWorkedDate:
                    // Uses the latest DateStamp among the work order's collection rows. In SQL the
                    // MAX of no rows is NULL, which fails both range bounds, so orders never
                    // worked are left out.
                    date = workOrder1 => dataContext.WorkOrderCollections.Where(workOrderCollection1 => workOrderCollection1.WorkOrderNumber == workOrder1.WorkOrderPK)
                        .Max(workOrderCollection1 => workOrderCollection1.DateStamp);
                    break;
                case WorkOrderDictionary.WorkOrderSearchTypeEnum.Expeditor:
                    int expediter;
                    // A non-numeric value such as "12a" yields an always-false filter and no rows,
                    // rather than no filter.
                    query = int.TryParse(criteria.SeachValue, out expediter)
                        ? query.Where(workOrder1 => workOrder1.ExpediterNumber == expediter)
                        : query.Where(workOrder1 => false);
                    break;
                case WorkOrderDictionary.WorkOrderSearchTypeEnum.PartDescription: text = workOrder1 => workOrder1.ItemDescription; break;
                case WorkOrderDictionary.WorkOrderSearchTypeEnum.PartNumber: text = workOrder1 => workOrder1.PartNumber; break;
                case WorkOrderDictionary.WorkOrderSearchTypeEnum.RouterNumber: text = workOrder1 => workOrder1.Router.RouterNumber; break;
                case WorkOrderDictionary.WorkOrderSearchTypeEnum.Customer: text = workOrder1 => workOrder1.Party.Name; break;
                case WorkOrderDictionary.WorkOrderSearchTypeEnum.SalesOrderNumber:
                case WorkOrderDictionary.WorkOrderSearchTypeEnum.PurchaseOrderNumber:
                    // The cast gives the conditional a type, since two bare lambdas have none.
                    Expression<Func<WorkOrderJob, string>> jobText = criteria.Search == WorkOrderDictionary.WorkOrderSearchTypeEnum.SalesOrderNumber
                        ? (Expression<Func<WorkOrderJob, string>>)(workOrderJob1 => workOrderJob1.SalesOrderNumber) : (workOrderJob1 => workOrderJob1.PurchaseOrderNumber);
                    var jobs = dataContext.WorkOrderJobs.Where(DaoUtil<WorkOrderJob>.TextMatches(jobText, TextMethod(criteria.SearchAt), criteria.SeachValue));
                    // Keeps work orders that have at least one job matching the text.
                    query = query.Where(workOrder1 => jobs.Any(workOrderJob1 => workOrderJob1.WorkOrderFK == workOrder1.WorkOrderPK));
                    break;
                // Any search type not listed above searches the work order number.
                default: text = workOrder1 => workOrder1.WorkOrderNumber; break;
            }
            // With DateRangeFrom unset, a date search adds no filter at all and DateRangeTo is
            // ignored. The range includes From and excludes To, so midnight Monday to midnight
            // next Monday covers seven whole days.
            if (date != null && criteria.DateRangeFrom != DateTime.MinValue)
            {
                // The comparison reuses the selector's body and parameter. The constant is typed
                // DateTime? to match the nullable body, as Expression.GreaterThanOrEqual requires
                // the same type on both sides.
                query = query.Where(Expression.Lambda<Func<WorkOrder, bool>>(
                    Expression.GreaterThanOrEqual(date.Body, Expression.Constant(criteria.DateRangeFrom, typeof(DateTime?))), date.Parameters));
                query = query.Where(Expression.Lambda<Func<WorkOrder, bool>>(
                    Expression.LessThan(date.Body, Expression.Constant(criteria.DateRangeTo, typeof(DateTime?))), date.Parameters));
            }
            if (text != null)
                query = query.Where(DaoUtil<WorkOrder>.TextMatches(text, TextMethod(criteria.SearchAt), criteria.SeachValue));

            query = query.OrderByDescending(workOrder1 => workOrder1.WorkOrderPK);
            // A Count of 0 or less means no limit.
            return criteria.Count > 0 ? query.Take(criteria.Count) : query;
        }

        /// <summary>
        /// The string method of a search position: the whole text for Table and ExactString.
        /// </summary>
        internal static string TextMethod(SearchDictionary.SearchAtEnumAdv searchAt)
        {
            switch (searchAt)
            {
                case SearchDictionary.SearchAtEnumAdv.Beginning: return "StartsWith";
                case SearchDictionary.SearchAtEnumAdv.End: return "EndsWith";
                case SearchDictionary.SearchAtEnumAdv.All: return "Contains";
                // Any position not listed above compares the whole text.
                default: return "Equals";
            }
        }
    }
}
