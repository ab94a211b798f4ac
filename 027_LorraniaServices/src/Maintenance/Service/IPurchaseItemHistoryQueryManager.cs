/*
 * Adds to the shared IBaseManager operations for PurchaseItemHistoryQuery a lookup that takes one
 * id and a start and end date.
 */
using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;



namespace Lorrania.Services.Maintenance.Service
{
	public interface IPurchaseItemHistoryQueryManager : IBaseManager<PurchaseItemHistoryQuery>
		{
		/// <summary>
		/// The id is the only key; start and end are both required DateTime values, not nullable.
		/// </summary>
		List<PurchaseItemHistoryQuery> FindByItemIdAndDates(int id, DateTime start, DateTime end);

		}
}
