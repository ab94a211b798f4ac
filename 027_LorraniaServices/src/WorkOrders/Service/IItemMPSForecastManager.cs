using System;
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects;
using System.Data;

namespace Lorrania.Services.WorkOrders.Service
{
    public interface IItemMPSForecastManager : IBaseManager<ItemMPSForecast>
    {
        List<ItemMPSForecast> FindByItemID(int itemId, int itemMPSTypeId);
        Exception DeleteMultipeItemMPSForecast(List<ItemMPSForecast> forecasts);
        /// <summary>
        /// Finds and calculates the forecasted MPS for the supplied item from the startTime in the calendar respectively
        /// </summary>
        /// <param name="itemID">Item to use the primary key</param>
        /// <param name="calendar">Calendar Type</param>
        /// <param name="fiscal">FiscalCalendar (since, calendar type can be Fiscal)</param>
        /// <param name="startDate">Start time(should be item.MPSSTime) that needs to use</param>
        /// <param name="itemMPSType">Only Forecast</param>
        DataTable FindForMPS(int itemID, CalendarPeriod calendar, FiscalCalendar fiscal, DateTime startDate, ItemMPSType itemMPSType);
    }
}
