/*
 * Query contract typed on SalesOrder with two DataTable searches: one for report criteria and one
 * for MPS.
 */
using System.Data;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Persistence.Query.Dao
{
    public interface ISalesOrderQueryDao : IBaseDao<SalesOrder>
    {
        DataTable FindByCondition(SalesOrderReportSearchCriteria criteria);
        /// <summary>
        /// Takes a code, an item id, a calendar period, a fiscal calendar, a division id and a
        /// start date as separate arguments.
        /// </summary>
        DataTable FindForMPS(string code, int itemID, CalendarPeriod calendar, FiscalCalendar fiscal,  int divisionID, System.DateTime startDate);
    }
}
