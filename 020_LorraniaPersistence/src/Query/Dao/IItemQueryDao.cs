using System.Collections.Generic;
using System.Data;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Persistence.Query.Dao
{
    public  interface IItemQueryDao : IBaseDao<Item>
    {
        /// <summary>
        /// Used in the Check Quantities in Inventory Report
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns>Datatable</returns>
        DataTable FindByCondition(InventoryQuantityControlCriteria criteria);
        DataTable FindByTransactionCondition(InventoryTransactionReportCriteria criteria);
        List<ActivityLog> FindByActivity(ActivityLogReportSearchCriteria criteria);
    }
}
