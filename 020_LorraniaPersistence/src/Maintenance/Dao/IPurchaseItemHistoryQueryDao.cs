/*
 * Data-access contract for PurchaseItemHistoryQuery, adding one lookup by item id within a start
 * and end date.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IPurchaseItemHistoryQueryDao : IBaseDao<PurchaseItemHistoryQuery>
    {
        List<PurchaseItemHistoryQuery> FindByItemIdAndDates(int id, System.DateTime start, System.DateTime end);
    }
}
