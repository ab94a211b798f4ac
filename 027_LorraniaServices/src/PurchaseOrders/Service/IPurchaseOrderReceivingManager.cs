/*
 * Extends IBaseManager for PurchaseOrderReceiving with a criteria search and a yes-or-no check on
 * unposting one receiving.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.PurchaseOrders.Service;
using System.ServiceModel;
using Lorrania.Persistence.PurchaseOrdersParameters;

namespace Lorrania.Services.PurchaseOrders.Service
{
	public interface IPurchaseOrderReceivingManager : IBaseManager <PurchaseOrderReceiving>
	{

		List<PurchaseOrderReceiving> FindByCriteria(PurchaseOrderReceivingMainSearchCriteria criteria);

		/// <summary>
		/// Returns a bool for a receiving id, so callers can test before attempting to unpost.
		/// </summary>
		bool CanUnpostPurchaseOrderReceiving(int id);
	}
}
