/*
 * Extends IBaseManager for QualityControl with lookups that each take one int id, plus a search
 * that returns AddQCSearch rows instead of QualityControl records.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
namespace Lorrania.Services.Maintenance.Service
{
	public interface IQualityControlManager : IBaseManager<QualityControl>
	{		
		List<QualityControl> FindByItemId(int id );
		
		List<QualityControl> FindByPurchaseOrderReceivingId(int id);
		
		List<QualityControl> FindBySalesOrderId (int id);
		
		List<QualityControl> FindBySalesOrderLineId (int id);
		
		List<QualityControl> FindByWorkOrderId(int id);

		/// <summary>
		/// The four flags and itemId are always passed together, with no overload for partial
		/// criteria.
		/// </summary>
		List<AddQCSearch> FindForADDQC(bool addWorkOrders, bool addSalesOrdes, bool addPOReceiving, bool excludeClosed, int itemId);
	}
}
