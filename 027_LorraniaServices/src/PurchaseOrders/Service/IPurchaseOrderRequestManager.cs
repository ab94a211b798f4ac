/*
 * Adds to IBaseManager for PurchaseOrderRequest a search driven by one
 * PurchaseOrderRequestSearchCriteria object.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Persistence.PurchaseOrdersParameters;

namespace Lorrania.Services.PurchaseOrders.Service
{
	public interface IPurchaseOrderRequestManager : IBaseManager<PurchaseOrderRequest>
	{

		List<PurchaseOrderRequest> FindByCriteria (PurchaseOrderRequestSearchCriteria criteria);
	}
}
