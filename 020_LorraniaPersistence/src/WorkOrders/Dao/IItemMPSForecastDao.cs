/*
 * Extends IBaseDao<ItemMPSForecast> with a lookup by item id and MPS type id, and a bulk delete
 * whose declared result type is Exception. It also has an MPS query that returns a
 * System.Data.DataTable rather than typed objects.
 */
namespace Lorrania.Persistence.WorkOrders.Dao
{
	using System;
	using System.Collections.Generic;
	using Lorrania.BusinessObjects;
	using Lorrania.Persistence.WorkOrders.DaoImpl;
	
	public interface IItemMPSForecastDao : IBaseDao<ItemMPSForecast>
	{
		List<ItemMPSForecast> FindByItemID(int itemId, int itemMPSTypeId);
		Exception DeleteMultipeItemMPSForecast(List<ItemMPSForecast> forecasts);
		System.Data.DataTable FindForMPS(int itemID, CalendarPeriod calendar, FiscalCalendar fiscal, DateTime startDate, ItemMPSType itemMPSType);
	}
}
