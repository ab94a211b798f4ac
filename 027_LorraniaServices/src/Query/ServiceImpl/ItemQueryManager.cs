/*
 * Serves item and inventory queries for reports. Two methods return untyped DataTables built from
 * inventory quantity and inventory transaction criteria, and a third returns ActivityLog objects
 * for an activity log search. Every call casts the inherited Dao, set in the constructor from the
 * factory, to IItemQueryDao and passes the criteria straight through.
 */
using System.Data;
using System.Collections.Generic;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.Query.Dao;
using Lorrania.Persistence.QueryParameters;
using Lorrania.Services.Query.Service;

namespace Lorrania.Services.Query.ServiceImpl
{
    public class ItemQueryManager : BaseManager<Item>, IItemQueryManager
    {
        public ItemQueryManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IItemQueryDao>();
        }

        public DataTable FindByCondition(InventoryQuantityControlCriteria criteria)
        {
            // The DataTable comes back exactly as the data access object builds it, so its columns
            // are defined there, not here.
            var dao = (IItemQueryDao)Dao;
            return dao.FindByCondition(criteria);
        }

        public DataTable FindByTransactionCondition(InventoryTransactionReportCriteria criteria)
        {
            var dao = (IItemQueryDao)Dao;
            return dao.FindByTransactionCondition(criteria);
        }

        /// <summary>
        /// Unlike the other two methods, this one returns typed ActivityLog objects even though the
        /// manager is declared over Item.
        /// </summary>
        public List<ActivityLog> FindByActivity(ActivityLogReportSearchCriteria criteria)
        {
            var dao = (IItemQueryDao)Dao;
            return dao.FindByActivity(criteria);
        }
    }
}
