/*
 * Query contract for ItemShippedQuery rows, adding a list lookup by sales order id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Query.Dao
{
    public interface IItemShippedQueryDao : IBaseDao<ItemShippedQuery>
    {
        List<ItemShippedQuery> FindBySalesOrderId(int id);
    }
}
