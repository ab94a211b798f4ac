/*
 * Adds to IBaseManager for PurchaseRFQ a search that takes one PurchaseRFQMainSearchCriteria
 * object and returns a list.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Persistence.PurchaseOrdersParameters;

namespace Lorrania.Services.PurchaseOrders.Service
{
	public interface IPurchaseRFQManager : IBaseManager<PurchaseRFQ>
	{
		List<PurchaseRFQ> FindByCriteria(PurchaseRFQMainSearchCriteria criteria);
	}
}
