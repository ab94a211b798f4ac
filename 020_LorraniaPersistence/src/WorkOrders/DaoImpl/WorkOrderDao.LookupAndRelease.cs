using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;
using CysaVio;
using LinqKit;

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    public partial class WorkOrderDao : BaseDao<WorkOrder>, IWorkOrderDao
    {
        #region WorkOrder

        /// <summary>
        /// Finds a work order using work order Number
        /// </summary>
        /// <param name="woNumber">string work order number</param>
        /// <returns>Work Order</returns>
        public WorkOrder FindByWorkOrderNumber(string woNumber)
        {
            WorkOrder workOrder = null;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = this.LoadOptions;

                workOrder = CompiledQueryFindByWorkOrderNumber(dataContext,
                    woNumber).FirstOrDefault();
            }

            return workOrder;
        }

        /// <summary>
        /// Find all current work orders in a WorkOrderCollection for a given operator.  
        /// </summary>
        /// <param name="userID">operator user ID to find current work orders for</param>
        /// <returns>a list of WorkOrders that are currently being worked on by a given operator</returns>
        public List<WorkOrder> FindClockedIntoWO(int userID)
        {
            List<WorkOrder> orders = new List<WorkOrder>();
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                // these load options are a performance boost
                WorkOrderDataLoadOptions loadOptions = new WorkOrderDataLoadOptions();
                loadOptions.WorkOrderTotalLoadWithWorkOrder = true;
                loadOptions.WorkOrderStatusLoadWithWorkOrder = true;
                loadOptions.RouterLoadWithWorkOrder = true;
                loadOptions.PartyLoadWithWorkOrder = true;
                dataContext.LoadOptions = SetupLoadOptions(loadOptions);

                var findActiveQuery = from woc in dataContext.WorkOrderCollections
                                      join wo in dataContext.WorkOrders
                                      on woc.WorkOrderNumber equals wo.WorkOrderPK
                                      where woc.IsActive == true && woc.EmployeeFK == userID    // IsActive is true if still clocked in
                                      select wo;

                orders = findActiveQuery.ToList();
            }
            return orders;
        }
               
        /// <summary>
        /// Find released work orders based on the supplied criteria.  Criteria is used to restrict matches.
        /// </summary>
        /// <param name="divisionID">work order must be in the given division</param>
        /// <param name="workorderNumber">optional exact work order number</param>
        /// <param name="createdStart">optional start date for creation date</param>
        /// <param name="createdEnd">optional end date for creation date</param>
        /// <param name="dueStart">optional start date for due date</param>
        /// <param name="dueEnd">optional end date for due date</param>
        /// <returns>list of released work orders</returns>
        public List<WorkOrder> FindReleasedWorkOrder(int divisionID, string workorderNumber, DateTime? createdStart,
            DateTime? createdEnd, DateTime? dueStart, DateTime? dueEnd)
        {
            List<WorkOrder> ret;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                // these load options are a performance boost
                WorkOrderDataLoadOptions loadOptions = new WorkOrderDataLoadOptions();
                loadOptions.WorkOrderTotalLoadWithWorkOrder = true;
                loadOptions.WorkOrderStatusLoadWithWorkOrder = true;
                loadOptions.RouterLoadWithWorkOrder = true;
                loadOptions.PartyLoadWithWorkOrder = true;
                dataContext.LoadOptions = SetupLoadOptions(loadOptions);

                IQueryable<WorkOrder> foundWorkOrders =
                    from wo in dataContext.WorkOrders
                    where wo.ReleasedDate != null && wo.DivisionFK == divisionID
                    select wo;

                if (workorderNumber != null && workorderNumber.Trim().Length > 0)
                {
                    foundWorkOrders = from wo in foundWorkOrders
                                      where wo.WorkOrderNumber == workorderNumber
                                      select wo;
                }
                if (createdStart != null)
                {
                    foundWorkOrders = from wo in foundWorkOrders
                                      where wo.CreateDate >= (DateTime)createdStart
                                      select wo;
                }
                if (createdEnd != null)
                {
                    foundWorkOrders = from wo in foundWorkOrders
                                      where wo.CreateDate <= (DateTime)createdEnd
                                      select wo;
                }
                if (dueStart != null)
                {
                    foundWorkOrders = from wo in foundWorkOrders
                                      where wo.DueDate >= (DateTime)dueStart
                                      select wo;
                }
                if (dueEnd != null)
                {
                    foundWorkOrders = from wo in foundWorkOrders
                                      where wo.DueDate <= (DateTime)dueEnd
                                      select wo;
                }
                 
                ret = foundWorkOrders.ToList();
            }
            return ret;
        }

        /// <summary>
        /// Executes usp_ReleaseWorkOrder to run a release engine on a 
        /// work order
        /// </summary>
        /// <param name="id">work order ID to run release</param>
        public void ReleaseWorkOrder(int id)
        {
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ExecuteCommand("exec usp_ReleaseWorkOrder {0}", id);
                dataContext.ExecuteCommand("exec usp_CalculateWorkOrder {0}", id);
            }
        }

        /// <summary>
        /// Executes usp_UnreleaseWorkOrder and recalculates the work order
        /// </summary>
        /// <param name="id">the id of the work order to unrelease</param>
        public void UnreleaseWorkOrder(int id)
        {
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ExecuteCommand("exec usp_UnreleaseWorkOrder {0}", id);
                dataContext.ExecuteCommand("exec usp_CalculateWorkOrder {0}", id);
            }
        }

        /// <summary>
        /// Calls usp_CalculateWorkOrder to recalculate a total for a work 
        /// order whose routings have changed
        /// </summary>
        /// <param name="id">the id of the work order to calculate</param>
        public void CalculateWorkOrder(int id)
        {
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ExecuteCommand("exec usp_CalculateWorkOrder {0}", id);
            }
        }
        #endregion

        /// <summary>
        /// Find an work order by id
        /// </summary>
        /// <param name="workOrderId">the primary key of the work order</param>
        /// <returns>a work order</returns>
        public WorkOrder FindByWorkOrderId(int workOrderId)
        {
            WorkOrder workOrder = null;

            using (LorraniaTransaction transaction = new LorraniaTransaction())
            {
                using (LorraniaDataContext dataContext = transaction.DataContext)
                {
                    dataContext.ObjectTrackingEnabled = false;
                    dataContext.LoadOptions = this.LoadOptions;

                    workOrder = compiledFindByWorkOrderId(dataContext,
                        workOrderId).SingleOrDefault();
                }
                transaction.Complete();
            }

            return workOrder;
        }
        public static Func<LorraniaDataContext, int?, IQueryable<WorkOrder>> FindbyItemQuery { get; set; }
        
        /// <summary>
        /// Find Work Orders by Item
        /// </summary>
        /// <param name="itemId">the id of the item</param>
        /// <returns>the item's work orders ordered by due date</returns>
        public List<WorkOrder> FindbyItem(int itemId)
        {
            List<WorkOrder> workOrders = null;
            if (FindbyItemQuery == null)
                FindbyItemQuery = CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<WorkOrder>>(
                    (dataContext1, itemId1) =>
                    dataContext1.WorkOrders.Where(
                    workOrder1 => workOrder1.ItemFK == itemId1 &&
                        workOrder1.WorkOrderStatus.Code != "002").Select(
                        workOrder =>
                        workOrder
                        ));


            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = new System.Data.Linq.DataLoadOptions();

                workOrders =FindbyItemQuery(dataContext,
                        itemId).OrderBy(f => f.DueDate).ToList();
            }
            return workOrders;
        }
    }
}
