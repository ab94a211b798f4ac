using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Persistence.SalesOrders.Dao
{
    public interface ISalesOrderCorrespondanceDao : IBaseDao<SalesOrderCorrespondance>
    {
        /// <summary>
        /// Find By Date Range
        /// </summary>
        /// <param name="fromDate">From Date</param>
        /// <param name="toDate">To Date</param>
        /// <returns>List</returns>
        List<SalesOrderCorrespondance> FindByDateRange(DateTime fromDate, DateTime toDate);

        /// <summary>
        /// Find By Date Range and User ID
        /// </summary>
        /// <param name="userID">user id</param>
        /// <param name="fromDate">from date</param>
        /// <param name="toDate">to date</param>
        /// <returns></returns>
        List<SalesOrderCorrespondance> FindByDateRangeAndUserID(int userID, DateTime fromDate, DateTime toDate);

        /// <summary>
        /// Find By Date Range
        /// </summary>
        /// <param name="userID">User ID</param>
        /// <param name="fromDate">From Date</param>
        /// <param name="toDate">To Date</param>
        /// <param name="type">Type</param>
        /// <returns>List</returns>
        List<SalesOrderCorrespondance> FindByDateRangeUserIDCorrespondanceType(int userID, DateTime fromDate, DateTime toDate, SalesOrderCorrespondanceType type);

        /// <summary>
        /// Find By Date Type
        /// </summary>
        /// <param name="type">Type</param>
        /// <returns>List</returns>
        List<SalesOrderCorrespondance> FindByCorrespondanceType(SalesOrderCorrespondanceType type);

        /// <summary>
        /// Filter by correspondance type and user ID.
        /// </summary>
        /// <param name="type">correspondance type</param>
        /// <param name="userID">user ID</param>
        /// <returns>List</returns>
        List<SalesOrderCorrespondance> FindByCorrespondanceTypeAndUserID(SalesOrderCorrespondanceType type, int userID);

        /// <summary>
        /// Find By Correspondance type and date range.
        /// </summary>
        /// <param name="type">correspondace type</param>
        /// <param name="fromDate">from date</param>
        /// <param name="toDate">to date</param>
        /// <returns>List</returns>
        List<SalesOrderCorrespondance> FindByCorrespondanceTypeAndDateRange(SalesOrderCorrespondanceType type, DateTime fromDate, DateTime toDate);

                        /// <summary>
        /// Find by Sales Order ID
        /// </summary>
        /// <param name="salesOrderId">salesOrder ID</param>
        /// <returns>List</returns>
        List<SalesOrderCorrespondance> FindBySalesOrderId(int salesOrderId);
    }
}
