/*
 * Finds work order assemblies to offer for purchase order creation, filtered by the settings in a
 * CreatePOParameter. One exact combination of settings takes a fast path through a query that is
 * compiled once and kept in FindToCreatePOCompiledQuery, together with its load options in
 * FindToCreatePOCompiledQueryLoadOptions. Every other combination builds a query step by step,
 * adding one Where clause for each filter that is set. Both paths use a non-tracking data context
 * that eagerly loads the item, router, item type, party, work order and BOM status of each
 * assembly. The general path writes adjusted dates back into the caller's parameter object.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.BusinessObjects.Utilities;
using CysaVio;
using Lorrania.Persistence.WorkOrders.Dao;

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    public partial class WorkOrderAssemblyDao : BaseDao<WorkOrderAssembly>, IWorkOrderAssemblyDao
    {
        /// <summary>
        /// Returns a fully loaded list from either path; createPOParameter must not be null,
        /// because its properties are read with no check.
        /// </summary>
        public List<WorkOrderAssembly> FindToCreatePO(CreatePOParameter createPOParameter)
        {
            List<WorkOrderAssembly> returnValue = null;

            // The fast path applies only when status code is "001", the date option is release
            // date, the range is exactly one month back to today, and every other filter is at its
            // default; any difference breaks out to the general query.
            if (createPOParameter.WorkOrderAssemblyBOMStatus != null)
            {
                switch (createPOParameter.WorkOrderAssemblyBOMStatus.Code)
                {
                    case "001":
                        {
                            switch (createPOParameter.DateOptions)
                            {
                                case CreatePOEnum.ReleaseDate:
                                    {
                                        // Both dates must be exact midnight values; for example,
                                        // if today is 15 March, only a start of 15 February 00:00
                                        // and an end of 15 March 00:00 match, and any time
                                        // component sends the call down the general path.
                                        if (createPOParameter.StartDate == DateTime.Today.Date.AddMonths(-1) && createPOParameter.EndDate == DateTime.Today.Date)
                                        {
                                            // These defaults match what the compiled query
                                            // hard-codes: no vendor, item, item type or work order
                                            // filter, only positive required quantities, and no
                                            // issued-quantity comparison.
                                            if (createPOParameter.Vendor == null
                                                && createPOParameter.Item == null
                                                && createPOParameter.ItemType == null
                                                && createPOParameter.WONumber == 0
                                                && !createPOParameter.ShowWhenQtyReqEqlsZero
                                                && !createPOParameter.ShowWhereQtyReqGTQtyIssued)
                                            {
                                                // The query is compiled on first use and then
                                                // reused; the load options built alongside it are
                                                // kept so that every later context gets the same
                                                // eager-loading setup.
                                                if (FindToCreatePOCompiledQuery == null)
                                                {
                                                    WorkOrderAssemblyDataLoadOptions workOrderAssemblyDataLoadOptions = new WorkOrderAssemblyDataLoadOptions();
                                                    workOrderAssemblyDataLoadOptions.ItemRouterLoadWithWorkOrderAssembly = true;
                                                    workOrderAssemblyDataLoadOptions.ItemLoadWithRouter = true;
                                                    workOrderAssemblyDataLoadOptions.ItemLoadWithWorkOrderAssembly = true;
                                                    workOrderAssemblyDataLoadOptions.ItemTypeLoadWithItem = true;
                                                    workOrderAssemblyDataLoadOptions.PartyLoadWithItem = true;
                                                    workOrderAssemblyDataLoadOptions.WorkOrderLoadWithWorkOrderAssembly = true;
                                                    workOrderAssemblyDataLoadOptions.WorkOrderAssemblyBOMStatusLoadWithWorkOrderAssembly = true;

                                                    FindToCreatePOCompiledQueryLoadOptions = SetupLoadOptions(workOrderAssemblyDataLoadOptions);

                                                    // The status id is the only runtime parameter; the
                                                    // release window is half-open, from one month before
                                                    // today up to but not including tomorrow, so all of
                                                    // today is included.
                                                    FindToCreatePOCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? workOrderAssemblyBOMStatusId1) =>
                                                        dataContext1.WorkOrderAssemblies.Where(workOrderAssembly1 => workOrderAssembly1.WorkOrder.ReleasedDate >= DateTime.Today.Date.AddMonths(-1) && workOrderAssembly1.WorkOrder.ReleasedDate < DateTime.Today.Date.AddDays(1)
                                                            && workOrderAssembly1.WorkOrderAssemblyBOMStatusFK == workOrderAssemblyBOMStatusId1
                                                            && workOrderAssembly1.QuantityRequired > new decimal(0)));
                                                }

                                                using (LorraniaDataContext dataContext = new LorraniaDataContext())
                                                {
                                                    // Tracking is off because the results are only read
                                                    // and returned.
                                                    dataContext.ObjectTrackingEnabled = false;
                                                    dataContext.LoadOptions = FindToCreatePOCompiledQueryLoadOptions;
                                                    // ToList runs the query while the context is still
                                                    // open; returning the deferred sequence would let it
                                                    // run after the context was disposed.
                                                    returnValue = FindToCreatePOCompiledQuery(dataContext, createPOParameter.WorkOrderAssemblyBOMStatus.Id).ToList();
                                                }

                                                return returnValue;
                                            }
                                        }
                                        // Breaking here, instead of returning, passes the call on
                                        // to the general query below.
                                        break;
                                    }
                            }
                            break;
                        }
                }
            }
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;

                WorkOrderAssemblyDataLoadOptions loadOptions = new WorkOrderAssemblyDataLoadOptions();
                loadOptions.ItemRouterLoadWithWorkOrderAssembly = true;
                loadOptions.ItemLoadWithRouter = true;
                loadOptions.ItemLoadWithWorkOrderAssembly = true;
                loadOptions.ItemTypeLoadWithItem = true;
                loadOptions.PartyLoadWithItem = true;
                loadOptions.WorkOrderLoadWithWorkOrderAssembly = true;
                loadOptions.WorkOrderAssemblyBOMStatusLoadWithWorkOrderAssembly = true;
                
                dataContext.LoadOptions = SetupLoadOptions(loadOptions);

                // Each filter below composes onto this IQueryable, so nothing reaches the database
                // until ToList at the end.
                IQueryable<WorkOrderAssembly> queryResults = dataContext.WorkOrderAssemblies;

                // No date filter is applied when StartDate is null, even if EndDate is set.
                if (createPOParameter.StartDate != null)
                {
                    // Dates earlier than the smallest SQL Server datetime are clamped to that
                    // minimum so the value can be sent as a query parameter; the clamped value
                    // stays on the caller's object.
                    if (createPOParameter.StartDate.Value.Date < System.Data.SqlTypes.SqlDateTime.MinValue.Value.Date)
                    {
                        createPOParameter.StartDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value.Date;
                    }

                    // A missing end date turns the range into the single start day.
                    if (createPOParameter.EndDate == null)
                    {
                        createPOParameter.EndDate = createPOParameter.StartDate;
                    }

                    // The filters below add one day to the end date, which would go past the
                    // largest SQL datetime, so a maximum end date is stepped back one day first.
                    if (createPOParameter.EndDate.Value.Date == System.Data.SqlTypes.SqlDateTime.MaxValue.Value.Date)
                    {
                        createPOParameter.EndDate = createPOParameter.EndDate.Value.AddDays(-1);
                    }

                    // Each range is half-open on the end date plus one day; for example, start 1
                    // May and end 3 May keep values at or after 1 May 00:00 and before 4 May
                    // 00:00, so all of 3 May counts. Date option values not listed here add no
                    // date filter.
                    switch (createPOParameter.DateOptions)
                    {
                        case CreatePOEnum.OnDockDate:
                            queryResults = queryResults.Where(workOrderAssembly1 =>
                                workOrderAssembly1.OnDockDate >= createPOParameter.StartDate.Value
                                && workOrderAssembly1.OnDockDate < createPOParameter.EndDate.Value.AddDays(1));
                            break;
                        case CreatePOEnum.DueDate:
                            queryResults = queryResults.Where(workOrderAssembly1 =>
                                workOrderAssembly1.WorkOrder.DueDate >= createPOParameter.StartDate.Value
                                && workOrderAssembly1.WorkOrder.DueDate < createPOParameter.EndDate.Value.AddDays(1));
                            break;
                        case CreatePOEnum.ReleaseDate:
                            queryResults = queryResults.Where(workOrderAssembly1 =>
                                workOrderAssembly1.WorkOrder.ReleasedDate >= createPOParameter.StartDate.Value
                                && workOrderAssembly1.WorkOrder.ReleasedDate < createPOParameter.EndDate.Value.AddDays(1));
                            break;
                    }
                }

                // An assembly matches when either its own item or its router's item is the
                // selected item.
                if (createPOParameter.Item != null)
                {
                    queryResults = queryResults.Where(workOrderAssembly1 =>
                        workOrderAssembly1.ItemFK == createPOParameter.Item.Id
                        || workOrderAssembly1.Router.ItemFK == createPOParameter.Item.Id);
                }

                // WONumber is compared with the work order key, and only assemblies with no work
                // center are kept.
                if (createPOParameter.WONumber > 0)
                {
                    queryResults = queryResults.Where(workOrderAssembly1 => 
                        workOrderAssembly1.WorkOrderFK == createPOParameter.WONumber
                        && workOrderAssembly1.WorkCenterFK == null);
                }

                if (createPOParameter.Vendor != null)
                {
                    // Matches when the vendor is the party on the assembly's item or router item,
                    // or when an ItemVendors row links the vendor to either of those items; the
                    // subqueries are translated into the same SQL statement.
                    queryResults = queryResults.Where(workOrderAssembly1 =>
                        (workOrderAssembly1.Item.PartyFK == createPOParameter.Vendor.Id
                        || workOrderAssembly1.Router.Item.PartyFK == createPOParameter.Vendor.Id)
                        || (dataContext.ItemVendors.Where(itemVendor => itemVendor.PartyFK == createPOParameter.Vendor.Id).Select(itemVendor => itemVendor.ItemFK).Distinct().Contains(workOrderAssembly1.ItemFK)
                        || dataContext.ItemVendors.Where(itemVendor => itemVendor.PartyFK == createPOParameter.Vendor.Id).Select(itemVendor => itemVendor.ItemFK).Distinct().Contains(workOrderAssembly1.Router.ItemFK)
                        ));
                }

                if (createPOParameter.ItemType != null)
                {
                    // Matches when the assembly's item has the selected type, or when its router
                    // belongs to an item of that type.
                    queryResults = queryResults.Where(workOrderAssembly1 =>
                        dataContext.Items.Where(item => item.ItemTypeFK == createPOParameter.ItemType.Id).Select(item => item.ItemPK).Distinct().Contains((int)workOrderAssembly1.ItemFK)
                        || dataContext.Routers.Where(router => dataContext.Items.Where(item => item.ItemTypeFK == createPOParameter.ItemType.Id).Select(item => item.ItemPK).Distinct().Contains((int)router.ItemFK)).Select(router => router.RouterPK).Distinct().Contains((int)workOrderAssembly1.RouterFK));
                }

                // A chosen status is matched by id; with no status chosen, only assemblies whose
                // status code is "007" are left out.
                if (createPOParameter.WorkOrderAssemblyBOMStatus != null)
                {
                    queryResults = queryResults.Where(workOrderAssembly1 => 
                        workOrderAssembly1.WorkOrderAssemblyBOMStatusFK == createPOParameter.WorkOrderAssemblyBOMStatus.Id);
                }
                else
                {
                    queryResults = queryResults.Where(workOrderAssembly1 => 
                        workOrderAssembly1.WorkOrderAssemblyBOMStatus.Code != "007");
                }

                // By default, rows with a zero or negative required quantity are dropped.
                if (!createPOParameter.ShowWhenQtyReqEqlsZero)
                {
                    queryResults = queryResults.Where(workOrderAssembly1 =>
                        workOrderAssembly1.QuantityRequired > 0);
                }

                if (createPOParameter.ShowWhereQtyReqGTQtyIssued)
                {
                    // The comparison runs per row in SQL, keeping assemblies that still need more
                    // issued than has been issued.
                    queryResults = queryResults.Where(workOrderAssembly1 =>
                        workOrderAssembly1.QuantityRequired > workOrderAssembly1.QuantityIssued);
                }

                // The composed filters run here as one query, while the context is still open.
                returnValue = queryResults.ToList();
            }

            return returnValue;
        }
    }
}
