/*
 * Extends IBaseManager for SalesOrderSalesperson with a single lookup by salesperson and a list
 * lookup by sales order.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.SalesOrders.Service;
namespace Lorrania.Services.SalesOrders.Service
{
	public interface ISalesOrderSalespersonManager : IBaseManager<SalesOrderSalesperson>
	{
		/// <summary>
		/// Returns one record, not a list, for a salesperson id.
		/// </summary>
		SalesOrderSalesperson FindBySalesPersonId(int salesPersonID);
		
		List<SalesOrderSalesperson> FindBySalesOrderId(int salesOrderID);
		
	}
}
