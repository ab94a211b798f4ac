/*
 * Adds to IBaseManager for PurchaseRFQSupplierLine a list lookup keyed by purchase RFQ supplier
 * id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.PurchaseOrders.Service;

namespace Lorrania.Services.PurchaseOrders.Service
{
	public interface IPurchaseRFQSupplierLineManager : IBaseManager<PurchaseRFQSupplierLine>
	{

		List<PurchaseRFQSupplierLine> FindByPurchaseRFQSupplierId(int id);
	}
}
