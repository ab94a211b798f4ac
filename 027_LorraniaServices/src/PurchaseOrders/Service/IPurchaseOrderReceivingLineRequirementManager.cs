/*
 * Adds to IBaseManager for PurchaseOrderReceivingLineRequirement a list lookup keyed by one int
 * id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.PurchaseOrders.Service;
namespace Lorrania.Services.PurchaseOrders.Service
{
	public interface IPurchaseOrderReceivingLineRequirementManager : IBaseManager<PurchaseOrderReceivingLineRequirement>
	{

		/// <summary>
		/// The single int is the only filter.
		/// </summary>
		List<PurchaseOrderReceivingLineRequirement> FindByPurchaseOrderReceivingLineID(int purchaseOrderLineID);
	}
}
