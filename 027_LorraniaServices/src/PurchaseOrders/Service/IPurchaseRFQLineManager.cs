/*
 * Adds to IBaseManager for PurchaseRFQLine a list lookup keyed by purchase RFQ id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.PurchaseOrders.Service;

namespace Lorrania.Services.PurchaseOrders.Service
{
	public interface IPurchaseRFQLineManager : IBaseManager<PurchaseRFQLine>
	{
		List<PurchaseRFQLine> FindByPurchaseRFQId(int id);
	}
}
