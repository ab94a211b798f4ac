/*
 * Fetches one work order total by primary key through a LINQ to SQL compiled query. The query is
 * compiled once per DAO instance and reused by FindById on a fresh non-tracking context each call,
 * so its translation is not repeated.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    public class WorkOrderTotalDao : BaseDao<WorkOrderTotal>, IWorkOrderTotalDao
    {
        /// <summary>
        /// Built when the instance is created; the Select is an identity projection and the Where
        /// filters on WorkOrderTotalPK.
        /// </summary>
        private Func<LorraniaDataContext, int, IQueryable<WorkOrderTotal>> compiledQuery = CompiledQuery.Compile<LorraniaDataContext, int, IQueryable<WorkOrderTotal>>(
            (dataContext2, id2) => dataContext2.WorkOrderTotals.Select(workOrderTotal => workOrderTotal).Where(workOrderTotal1 => workOrderTotal1.WorkOrderTotalPK == id2));

        public WorkOrderTotalDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Always returns empty options whatever is passed, so no related rows are eager-loaded.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(WorkOrderTotalDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();
            return dataLoadOptions;
        }
        #region WorkOrderTotal

        public override WorkOrderTotal FindById(int id)
        {
            // initial value
            WorkOrderTotal workOrderTotal = null;

            using (LorraniaDataContext db = new LorraniaDataContext())
            {
                db.ObjectTrackingEnabled = false;
                db.LoadOptions = LoadOptions;

                IQueryable<WorkOrderTotal> WorkOrderTotals = compiledQuery(db, id);

                //This will do the call immediately
                workOrderTotal = WorkOrderTotals.FirstOrDefault();
            }
            // Null when no row has the key.
            return workOrderTotal;

            #endregion WorkOrderTotal
        }
    }
}
