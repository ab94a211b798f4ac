/*
 * Extends IBaseManager for SalesOrder with a DataTable report search and a DataTable query for
 * MPS.
 */
using System;
using Lorrania.BusinessObjects;
using Lorrania.Services.Query.Service;
using System.Data;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Services.Query.Service
{
    public interface ISalesOrderQueryManager : IBaseManager<SalesOrder>
    {
        DataTable FindByCondition(SalesOrderReportSearchCriteria criteria);

        /// <summary>
        /// Combines a code string, an item, two calendar objects, a division, and a start date in
        /// one call.
        /// </summary>
        DataTable FindForMPS(string code, int itemID, CalendarPeriod calendar, FiscalCalendar fiscal, int divisionID, DateTime startDate);
    }
}
