/*
 * Extends IBaseManager for SalesOrderCorrespondance with list lookups that combine a date range, a
 * user id, and a correspondence type in different ways, plus a lookup by sales order. Each
 * date-range member takes a required fromDate and toDate.
 */
using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.SalesOrders.Service;

namespace Lorrania.Services.SalesOrders.Service
{
	public interface ISalesOrderCorrespondanceManager : IBaseManager<SalesOrderCorrespondance>
    {
        List<SalesOrderCorrespondance> FindByDateRange(DateTime fromDate, DateTime toDate);

        /// <summary>
        /// userID comes before the dates here.
        /// </summary>
        List<SalesOrderCorrespondance> FindByDateRangeAndUserID(int userID, DateTime fromDate, DateTime toDate);

        /// <summary>
        /// Combines all three filters; the type parameter comes last.
        /// </summary>
        List<SalesOrderCorrespondance> FindByDateRangeUserIDCorrespondanceType(int userID, DateTime fromDate, DateTime toDate, SalesOrderCorrespondanceType type);

        List<SalesOrderCorrespondance> FindByCorrespondanceType(SalesOrderCorrespondanceType type);

        /// <summary>
        /// The type comes first here, then userID.
        /// </summary>
        List<SalesOrderCorrespondance> FindByCorrespondanceTypeAndUserID(SalesOrderCorrespondanceType type, int userID);

        List<SalesOrderCorrespondance> FindByCorrespondanceTypeAndDateRange(SalesOrderCorrespondanceType type, DateTime fromDate, DateTime toDate);

        /// <summary>
        /// The only member keyed by a sales order rather than by dates, user, or type.
        /// </summary>
        List<SalesOrderCorrespondance> FindBySalesOrderId(int salesOrderId);
	}
}
