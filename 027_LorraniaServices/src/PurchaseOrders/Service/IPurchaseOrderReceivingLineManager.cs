/*
 * Extends IBaseManager for PurchaseOrderReceivingLine with list lookups by receiving and by item
 * over a date range.
 */
using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.PurchaseOrders.Service;
using System.ServiceModel;
using static Lorrania.BusinessObjects.Enums.SearchDictionary;

namespace Lorrania.Services.PurchaseOrders.Service
{
	public interface IPurchaseOrderReceivingLineManager : IBaseManager<PurchaseOrderReceivingLine>
	{
		List<PurchaseOrderReceivingLine> FindByPurchaseOrderReceivingId(int id);

        /// <summary>
        /// itemId comes first, then fromDate and toDate; both dates are required DateTime values.
        /// </summary>
        List<PurchaseOrderReceivingLine> FindByDatesAndItemId(int itemId, DateTime fromDate, DateTime toDate);
	}
}
