/*
 * Data access for WorkOrderNestStatus records on BaseDao, whose constructor assigns LINQ to SQL
 * load options that request no eager loading.
 */
using Lorrania.BusinessObjects;
using Lorrania.Persistence.WorkOrders.Dao;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;
using LinqKit;
using System.Data.Linq.SqlClient;

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    public class WorkOrderNestStatusDao : BaseDao<WorkOrderNestStatus>, 
        IWorkOrderNestStatusDao 
    {
        public WorkOrderNestStatusDao():base()
        {
            LoadOptions = this.SetupLoadOptions(null);
        }

        /// <summary>
        /// Ignores its argument, null included, and returns an empty DataLoadOptions, so no
        /// associated entities are prefetched with each status.
        /// </summary>
        public System.Data.Linq.DataLoadOptions SetupLoadOptions(WorkOrderNestStatusDataLoadOptions loadOptions)
        {
            DataLoadOptions options = new DataLoadOptions();

            return options;
        }
    }
}
