/*
 * Provides WorkOrderStatus persistence through BaseDao, with a load plan that never eagerly loads
 * any association.
 */
#region

using System.Data.Linq;
using System.Linq.Expressions;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.WorkOrders.Dao;

#endregion

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    public class WorkOrderStatusDao : BaseDao<WorkOrderStatus>, IWorkOrderStatusDao
    {
        #region constructors

        public WorkOrderStatusDao()
        {
            // Sets an empty plan, since SetupLoadOptions adds nothing.
            LoadOptions = SetupLoadOptions(null);
        }

        #endregion

        #region SetupLoadOptions

        /// <summary>
        /// Ignores its argument, including null, and always returns an empty DataLoadOptions.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(WorkOrderStatusDataLoadOptions loadOptions)
        {
            var options = new DataLoadOptions();

            return options;
        }

        #endregion

    }
}
