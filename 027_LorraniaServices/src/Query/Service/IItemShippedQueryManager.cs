/*
 * Adds to IBaseManager for ItemShippedQuery a list lookup keyed by sales order id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Query.Service;

namespace Lorrania.Services.Query.Service
{
	public interface IItemShippedQueryManager : IBaseManager<ItemShippedQuery>
	{
		List<ItemShippedQuery> FindBySalesOrderId(int id);
	}
}
