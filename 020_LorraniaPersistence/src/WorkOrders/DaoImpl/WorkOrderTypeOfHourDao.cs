/*
 * Data access for WorkOrderTypeOfHour rows built on BaseDao, whose load options request no related
 * entities.
 */
using System.Data.Linq;
using System.Data.Linq.SqlClient;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.WorkOrders.Dao;

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    public class WorkOrderTypeOfHourDao : BaseDao<WorkOrderTypeOfHour>, IWorkOrderTypeOfHourDao
    {
        public WorkOrderTypeOfHourDao() {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// The argument is ignored, so null and every flag combination yield the same empty
        /// options.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(WorkOrderTypeOfHourDataLoadOptions loadOptions) {
            DataLoadOptions dlo = new DataLoadOptions();
            return dlo;
        }
    }
}
