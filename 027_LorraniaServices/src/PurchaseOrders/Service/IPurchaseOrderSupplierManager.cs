/*
 * Adds to IBaseManager for PurchaseOrderSupplier a list lookup keyed by purchase order id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.PurchaseOrders.Service;
namespace Lorrania.Services.PurchaseOrders.Service
{
	public interface IPurchaseOrderSupplierManager : IBaseManager<PurchaseOrderSupplier>
	{
		List<PurchaseOrderSupplier> FindByPurchaseOrderId(int id);
	}
}
