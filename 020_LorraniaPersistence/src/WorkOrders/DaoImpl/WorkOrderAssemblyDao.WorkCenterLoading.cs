/*
 * Builds and runs one filtered, sorted LINQ to SQL query over work order assemblies for a work
 * center loading search. The method opens its own data context, turns off object tracking and asks
 * for work order, item, work center, release and status data to be eager loaded. It then narrows
 * the query one criteria field at a time. Each Where wraps the previous query, so all filters are
 * combined with AND. Nothing reaches the database until ToList, which runs inside the using block
 * while the context is still open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using LinqKit;
using System.Data.Linq;
using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.BusinessObjects.Utilities;
using Lorrania.Persistence.QueryParameters;
using System.Data.SqlClient;
using Lorrania.BusinessObjects.Enums;
using System.Transactions;
using System.Data;

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    /// <summary>
    /// Provides database services of WorkOrderAssembly business object.
    /// </summary>
    public partial class WorkOrderAssemblyDao : BaseDao<WorkOrderAssembly>, IWorkOrderAssemblyDao
    {

        #region Select Methods

        /// <summary>
        /// The criteria and its WorkOrderStatus, WorkCenter, ItemType and Division must be
        /// non-null, because each is dereferenced without a check. The result is a list, empty when
        /// nothing matches.
        /// </summary>
        public List<WorkOrderAssembly> FindByCriteria(WorkOrderWorkCenterLoadingSearchCriteria criteria)
        {
            List<WorkOrderAssembly> workOrderAssemblies = null;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // Tells DataContext not to keep track of the objects retrieved, for query efficiency.
                dataContext.ObjectTrackingEnabled = false;

                // These flags choose which related objects are fetched together with the
                // assemblies. The context is disposed before the caller reads properties such as
                // WorkOrder or Item, so the data has to be loaded now.
                WorkOrderAssemblyDataLoadOptions loadOptions = new WorkOrderAssemblyDataLoadOptions();
                loadOptions.WorkOrderLoadWithWorkOrderAssembly = true;
                loadOptions.PartyLoadWithWorkOrder = true;
                loadOptions.WorkOrderStatusLoadWithWorkOrder = true;
                loadOptions.WorkOrderTotalLoadWithWorkOrder = true;
                loadOptions.ItemLoadWithWorkOrderAssembly = true;
                loadOptions.ItemTypeLoadWithItem = true;
                loadOptions.WorkOrderAssemblyLaborStatusLoadWithWorkOrderAssembly = true;
                loadOptions.WorkCenterLoadWithWorkOrderAssembly = true;
                loadOptions.WorkOrderReleaseLoadWithWorkOrderAssembly = true;
                loadOptions.ItemLoadWithWorkOrderRelease = true;
                dataContext.LoadOptions = SetupLoadOptions(loadOptions);

                IQueryable<WorkOrderAssembly> query = dataContext.WorkOrderAssemblies;

                // Both range ends are inclusive. If DateRangeTo carries a midnight time, rows
                // later on that same day are left out. An enum value with no case here adds no
                // date filter.
                switch (criteria.WorkOrderWorkCenterLoadingDateOptionsEnum)
                {
                    case WorkOrderDictionary.WorkOrderWorkCenterLoadingDateOptionsEnum.ScheduleStartperationDate:
                        query = query.Where(workOrderAssembly1 => workOrderAssembly1.ScheduleStartDateAndTime >= criteria.DateRangeFrom &&
                                            workOrderAssembly1.ScheduleStartDateAndTime <= criteria.DateRangeTo);
                        break;
                    case WorkOrderDictionary.WorkOrderWorkCenterLoadingDateOptionsEnum.WorkOrderDueDate:
                        query = query.Where(workOrderAssembly1 => workOrderAssembly1.WorkOrder.DueDate >= criteria.DateRangeFrom &&
                                            workOrderAssembly1.WorkOrder.DueDate <= criteria.DateRangeTo);
                        break;
                    case WorkOrderDictionary.WorkOrderWorkCenterLoadingDateOptionsEnum.WorkOrderSchedulingExpectedStartDate:
                        query = query.Where(workOrderAssembly1 => workOrderAssembly1.WorkOrder.SchedulingExpectedStartDate >= criteria.DateRangeFrom &&
                                            workOrderAssembly1.WorkOrder.SchedulingExpectedStartDate <= criteria.DateRangeTo);
                        break;

                }

                // PendingIn and New both match Pending. PendingIn adds Late, while New adds
                // Started. Any other status value adds no filter.
                switch (criteria.WorkOrderWorkCenterStatusEnum)
                {
                    case WorkOrderDictionary.WorkOrderWorkCenterStatusEnum.PendingIn:
                        query = query.Where(workOrderAssembly1 => workOrderAssembly1.WorkOrderAssemblyLaborStatusFK == (byte)WorkOrderDictionary.WorkOrderAssemblyLaborStatusEnum.Pending ||
                                            workOrderAssembly1.WorkOrderAssemblyLaborStatusFK == (byte)WorkOrderDictionary.WorkOrderAssemblyLaborStatusEnum.Late);
                        break;
                    case WorkOrderDictionary.WorkOrderWorkCenterStatusEnum.InProgress:
                        query = query.Where(workOrderAssembly1 => workOrderAssembly1.WorkOrderAssemblyLaborStatusFK == (byte)WorkOrderDictionary.WorkOrderAssemblyLaborStatusEnum.Started);
                        break;
                    case WorkOrderDictionary.WorkOrderWorkCenterStatusEnum.Completed:
                        query = query.Where(workOrderAssembly1 => workOrderAssembly1.WorkOrderAssemblyLaborStatusFK == (byte)WorkOrderDictionary.WorkOrderAssemblyLaborStatusEnum.Completed);
                        break;
                    case WorkOrderDictionary.WorkOrderWorkCenterStatusEnum.New:
                        query = query.Where(workOrderAssembly1 => workOrderAssembly1.WorkOrderAssemblyLaborStatusFK == (byte)WorkOrderDictionary.WorkOrderAssemblyLaborStatusEnum.Pending ||
                                            workOrderAssembly1.WorkOrderAssemblyLaborStatusFK == (byte)WorkOrderDictionary.WorkOrderAssemblyLaborStatusEnum.Started);
                        break;
                }

                // This filter is applied in every search, so only work orders with a ReleasedDate
                // are returned.
                query = query.Where(workOrderAssembly1 =>  workOrderAssembly1.WorkOrder.ReleasedDate != null);

                //Show WorkOrder released or closed
                if (criteria.WorkOrderStatus.Code != "001")
                {
                    // This runs only when the status code is not "001". With that code, work
                    // orders of every status pass this step.
                    query = query.Where(workOrderAssembly1 => workOrderAssembly1.WorkOrder.WorkOrderStatusFK == criteria.WorkOrderStatus.Id);
                }

                // A CellNumber of zero or less means any cell.
                if (criteria.CellNumber > 0)
                {
                    query = query.Where(workOrderAssembly1 => workOrderAssembly1.WorkOrder.CellNumber == criteria.CellNumber);
                }

                // A WorkCenter Id of zero or less means any work center.
                if (criteria.WorkCenter.Id > 0)
                {                    
                    query = query.Where(workOrderAssembly1 => workOrderAssembly1.WorkCenterFK == criteria.WorkCenter.Id);
                }

                // This filters on the item type of the work order's item, not the assembly's own
                // item.
                if (criteria.ItemType.Id > 0)
                {                    
                    query = query.Where(workOrderAssembly1 => workOrderAssembly1.WorkOrder.Item.ItemTypeFK == criteria.ItemType.Id);
                }

                // An empty Material skips this filter. Otherwise MaterialDescription must match
                // exactly, not partially.
                if (criteria.Material != String.Empty)
                {
                    query = query.Where(workOrderAssembly1 => workOrderAssembly1.MaterialDescription == criteria.Material);
                }

                // Unlike the filters above, the division has no "all" value, so results always
                // come from one division.
                query = query.Where(workOrderAssembly1 => workOrderAssembly1.WorkOrder.DivisionFK == criteria.Division.Id);

                // The sort key follows the chosen date option. Values without a case fall back to
                // WorkOrderNumber, and these are also the values that received no date filter.
                switch(criteria.WorkOrderWorkCenterLoadingDateOptionsEnum)
                {
                    case WorkOrderDictionary.WorkOrderWorkCenterLoadingDateOptionsEnum.ScheduleStartperationDate:
                        query = query.OrderBy(workOrderAssembly1 => workOrderAssembly1.ScheduleStartDateAndTime);
                        break;
                    case WorkOrderDictionary.WorkOrderWorkCenterLoadingDateOptionsEnum.WorkOrderDueDate:
                        query = query.OrderBy(workOrderAssembly1 => workOrderAssembly1.WorkOrder.DueDate);
                        break;
                    case WorkOrderDictionary.WorkOrderWorkCenterLoadingDateOptionsEnum.WorkOrderSchedulingExpectedStartDate:
                        query = query.OrderBy(workOrderAssembly1 => workOrderAssembly1.WorkOrder.SchedulingExpectedStartDate);
                        break;
                    default:
                        query = query.OrderBy(workOrderAssembly1 => workOrderAssembly1.WorkOrder.WorkOrderNumber);
                        break;
                }

                // The whole composed query runs here as a single SQL statement.
                workOrderAssemblies = query.ToList();


            }
            return workOrderAssemblies;
        }
        #endregion

    }
}
