/*
 * Reads work order completion records through LINQ to SQL, by primary key, by item, by work order,
 * or by item within a date window. Four compiled queries are built once as static delegates and
 * shared by every instance. Each finder opens its own short-lived data context, turns off change
 * tracking, applies the LoadOptions value set in the constructor, runs one compiled query and
 * materializes the result before the context is disposed. Entities come back detached, with
 * related objects filled only as far as the load options ask.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.WorkOrders.Dao;

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    public class WorkOrderCompletionDao : BaseDao<WorkOrderCompletion>, IWorkOrderCompletionDao
    {
        /// <summary>
        /// Compiled once and shared by all instances; it returns a query rather than an entity, so
        /// FindById picks the single row with FirstOrDefault.
        /// </summary>
        public static Func<LorraniaDataContext, int, IQueryable<WorkOrderCompletion>> compiledQueryFindById = 
            CompiledQuery.Compile((LorraniaDataContext dataContext, int id) =>
                                  (from workOrderCompletion in dataContext.WorkOrderCompletions
                                   where workOrderCompletion.WorkOrderCompletionPK == id
                                   select workOrderCompletion)
                );

        /// <summary>
        /// Both bounds are exclusive: with fromDate 1 March 00:00 and toDate 2 March 00:00, a
        /// record stamped exactly at either instant is left out.
        /// </summary>
        static Func<LorraniaDataContext, int, DateTime, DateTime, IQueryable<WorkOrderCompletion>> compiledQueryFindByDatesAndItemId = 
            CompiledQuery.Compile((LorraniaDataContext dataContext, int itemId, DateTime fromDate, DateTime toDate) =>
                                  (from workOrderCompletion in dataContext.WorkOrderCompletions
                                   where ( workOrderCompletion.ItemFK == itemId 
                                          && workOrderCompletion.DateStamp > fromDate
                                          && workOrderCompletion.DateStamp < toDate
                                          )
                                   select workOrderCompletion)
               );

        /// <summary>
        /// Returns every completion for the item, with no date limit.
        /// </summary>
        static Func<LorraniaDataContext, int, IQueryable<WorkOrderCompletion>> compiledQueryFindByItem =
            CompiledQuery.Compile((LorraniaDataContext dataContext, int itemId) =>
                                  (from workOrderCompletion in dataContext.WorkOrderCompletions
                                   where (workOrderCompletion.ItemFK == itemId )
                                   select workOrderCompletion)
               );

        /// <summary>
        /// Filters on the work order foreign key, so one work order can yield several completions.
        /// </summary>
        static Func<LorraniaDataContext, int, IQueryable<WorkOrderCompletion>> compiledQueryFindByWorkOrder =
            CompiledQuery.Compile((LorraniaDataContext dataContext, int workOrderId) =>
                                  (from workOrderCompletion in dataContext.WorkOrderCompletions
                                   where (workOrderCompletion.WorkOrderFK == workOrderId)
                                   select workOrderCompletion)
               );


        public WorkOrderCompletionDao()
        {
            // Passing null takes the branch that eagerly loads all four relationships, so every
            // finder returns fully populated graphs by default.
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Builds a new DataLoadOptions from the caller's flags and returns it without assigning it
        /// anywhere. A non-null argument with every flag false gives empty options, so no related
        /// object is fetched.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(WorkOrderCompletionDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();


            if (loadOptions != null)
            {                
                if (loadOptions.ItemLoadWithWorkOrderCompletion)
                    dataLoadOptions.LoadWith<WorkOrderCompletion>(workOrderCompletion1 => workOrderCompletion1.Item);
                // This uses the same item flag as the line above, so an item's inventory is loaded
                // only when the item itself is loaded.
                if (loadOptions.ItemLoadWithWorkOrderCompletion)
                    dataLoadOptions.LoadWith<Item>(item1 => item1.ItemInventory);
                if (loadOptions.UserLoadWithWorkOrderCompletion)
                    dataLoadOptions.LoadWith<WorkOrderCompletion>(workOrderCompletion1 => workOrderCompletion1.User);
                if (loadOptions.WorkOrderLoadWithWorkOrderCompletion)
                    dataLoadOptions.LoadWith<WorkOrderCompletion>(workOrderCompletion1 => workOrderCompletion1.WorkOrder);
            }
            else
            {
                dataLoadOptions.LoadWith<WorkOrderCompletion>(workOrderCompletion1 => workOrderCompletion1.Item);
                dataLoadOptions.LoadWith<Item>(item1 => item1.ItemInventory);
                dataLoadOptions.LoadWith<WorkOrderCompletion>(workOrderCompletion1 => workOrderCompletion1.User);
                dataLoadOptions.LoadWith<WorkOrderCompletion>(workOrderCompletion1 => workOrderCompletion1.WorkOrder);
            }

            return dataLoadOptions;
        }


        public override WorkOrderCompletion FindById(int id)
        {
            WorkOrderCompletion architecturalBoa;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // With tracking off, the returned entities are read-only for this context and
                // deferred loading does not run. Any relationship missing from LoadOptions
                // therefore stays unloaded after the context is disposed.
                dataContext.ObjectTrackingEnabled = false;
                // LINQ to SQL accepts load options only before the context's first query, so this
                // must stay ahead of the query call.
                dataContext.LoadOptions = LoadOptions;
                // Yields null when no row has this key.
                architecturalBoa = compiledQueryFindById(dataContext, id).FirstOrDefault();
            }

            return architecturalBoa;
        }


        public List<WorkOrderCompletion> FindByDatesAndItemId(int itemId, DateTime fromDate, DateTime toDate)
        {
            List<WorkOrderCompletion> workOrderCompletionList;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                // ToList runs the query while the context is still open. Returning the lazy query
                // would make enumeration fail once the context is disposed.
                workOrderCompletionList = compiledQueryFindByDatesAndItemId(dataContext, itemId, fromDate, toDate).ToList();
            }

            return workOrderCompletionList;
        }

        public List<WorkOrderCompletion> FindByItem(int itemId)
        {
            List<WorkOrderCompletion> workOrderCompletionList;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                // Materialized inside the using block for the same reason as in
                // FindByDatesAndItemId.
                workOrderCompletionList = compiledQueryFindByItem(dataContext, itemId).ToList();
            }

            return workOrderCompletionList;
        }


        public List<WorkOrderCompletion> FindByWorkOrder(int workOrderId)
        {
            List<WorkOrderCompletion> workOrderCompletionList;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                // Returns an empty list, not null, when the work order has no completions.
                workOrderCompletionList = compiledQueryFindByWorkOrder(dataContext, workOrderId).ToList();
            }

            return workOrderCompletionList;
        }




    }
}
