/*
 * Builds the three compiled work order job lookups and the default eager-loading set once, when
 * the object is created. The finders in the other half of the class reuse them with a new data
 * context per call.
 */
using System;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.WorkOrders.Dao;
using System.Data.Linq;

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    public partial class WorkOrderJobDao : BaseDao<WorkOrderJob>, IWorkOrderJobDao
    {
        /// <summary>
        /// Each compiled query takes a data context and a foreign key id and returns the matching
        /// jobs. The query is translated once and can run against any LorraniaDataContext.
        /// </summary>
        private Func<LorraniaDataContext, int, IQueryable<WorkOrderJob>> compiledQueryFindBySalesOrderLineId;
        private Func<LorraniaDataContext, int, IQueryable<WorkOrderJob>> compiledQueryFindBySalesOrderLineLotId;
        private Func<LorraniaDataContext, int, IQueryable<WorkOrderJob>> compiledQueryFindByWorkOrderId;

        public WorkOrderJobDao()
        {
            // These queries filter on SalesOrderLineFK, SalesOrderLineLotFK and WorkOrderFK; the
            // Select passes each job through unchanged.
            compiledQueryFindBySalesOrderLineId = CompiledQuery.Compile<LorraniaDataContext, int, IQueryable<WorkOrderJob>>(
                (dataContext2, id2) => dataContext2.WorkOrderJobs
                    .Where(workOrderJob1 => workOrderJob1.SalesOrderLineFK == id2)
                    .Select(workOrderJob => workOrderJob));

            compiledQueryFindBySalesOrderLineLotId = CompiledQuery.Compile<LorraniaDataContext, int, IQueryable<WorkOrderJob>>(
                (dataContext2, id2) => dataContext2.WorkOrderJobs
                    .Where(workOrderJob1 => workOrderJob1.SalesOrderLineLotFK == id2)
                    .Select(workOrderJob => workOrderJob));

            compiledQueryFindByWorkOrderId = CompiledQuery.Compile<LorraniaDataContext, int, IQueryable<WorkOrderJob>>(
                (dataContext2, id2) => dataContext2.WorkOrderJobs
                    .Where(workOrderJob1 => workOrderJob1.WorkOrderFK == id2)
                    .Select(workOrderJob => workOrderJob));

            // Sets the full default load options, which FindByWorkOrderId relies on when it sorts
            // by lot due date.
            this.LoadOptions = SetupLoadOptions(null);
        }
    }
}
