/*
 * Queries SalesOrderCorrespondance records by date range, user, correspondence type and sales
 * order, in the combinations each method names. Every method casts the inherited Dao, set in the
 * constructor to the ISalesOrderCorrespondanceDao from DaoFactory, then calls the DAO method of
 * the same name with the same arguments and returns its list unchanged. No filtering, sorting or
 * argument checks happen here, so any rule on date order or empty results lives in the DAO.
 */
using System.Collections.Generic;
using System;

using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.SalesOrders.Dao;
using Lorrania.Services.SalesOrders.Service;

namespace Lorrania.Services.SalesOrders.ServiceImpl
{
    /// <summary>
    /// Description: Methods for getting SalesOrderCorrespondance business objects.
    /// </summary>
    public class SalesOrderCorrespondanceManager : BaseManager<SalesOrderCorrespondance>, ISalesOrderCorrespondanceManager
    {
        public SalesOrderCorrespondanceManager()
        {
            // This must run first, because every finder below casts this field to
            // ISalesOrderCorrespondanceDao.
            base.Dao = DaoFactory.GetInstance().GetDao<ISalesOrderCorrespondanceDao>();
        }

        /// <summary>
        /// fromDate and toDate pass through untouched, so whether the range includes its end points
        /// is decided by the DAO.
        /// </summary>
        public List<SalesOrderCorrespondance> FindByDateRange(DateTime fromDate, DateTime toDate)
        {
            List<SalesOrderCorrespondance> returnList = null;
            var dao = (ISalesOrderCorrespondanceDao)Dao;
            returnList = dao.FindByDateRange(fromDate, toDate);

            return returnList;
        }

        /// <summary>
        /// Here userID comes first, while the type-keyed methods below take the type before userID,
        /// so argument order differs between these methods.
        /// </summary>
        public List<SalesOrderCorrespondance> FindByDateRangeAndUserID(int userID, DateTime fromDate, DateTime toDate)
        {
            List<SalesOrderCorrespondance> returnList = null;
            var dao = (ISalesOrderCorrespondanceDao)Dao;
            returnList = dao.FindByDateRangeAndUserID(userID, fromDate, toDate);

            return returnList;
        }

        /// <summary>
        /// This is the narrowest filter in the class, combining user, both dates and correspondence
        /// type.
        /// </summary>
        public List<SalesOrderCorrespondance> FindByDateRangeUserIDCorrespondanceType(int userID, DateTime fromDate, DateTime toDate, SalesOrderCorrespondanceType type)
        {
            List<SalesOrderCorrespondance> returnList = null;
            var dao = (ISalesOrderCorrespondanceDao)Dao;
            returnList = dao.FindByDateRangeUserIDCorrespondanceType(userID, fromDate, toDate, type);

            return returnList;
        }

        public List<SalesOrderCorrespondance> FindByCorrespondanceType(SalesOrderCorrespondanceType type)
        {
            List<SalesOrderCorrespondance> returnList = null;
            var dao = (ISalesOrderCorrespondanceDao)Dao;
            returnList = dao.FindByCorrespondanceType(type);

            return returnList;
        }

        public List<SalesOrderCorrespondance> FindByCorrespondanceTypeAndUserID(SalesOrderCorrespondanceType type, int userID)
        {
            List<SalesOrderCorrespondance> returnList = null;
            var dao = (ISalesOrderCorrespondanceDao)Dao;
            returnList = dao.FindByCorrespondanceTypeAndUserID(type, userID);

            return returnList;
        }

        public List<SalesOrderCorrespondance> FindByCorrespondanceTypeAndDateRange(SalesOrderCorrespondanceType type, DateTime fromDate, DateTime toDate)
        {
            List<SalesOrderCorrespondance> returnList = null;
            var dao = (ISalesOrderCorrespondanceDao)Dao;
            returnList = dao.FindByCorrespondanceTypeAndDateRange(type, fromDate, toDate);

            return returnList;
        }

        /// <summary>
        /// This is the only lookup keyed to a single sales order instead of to dates, users or
        /// types.
        /// </summary>
        public List<SalesOrderCorrespondance> FindBySalesOrderId(int salesOrderId)
        {
            List<SalesOrderCorrespondance> returnList = null;
            var dao = (ISalesOrderCorrespondanceDao)Dao;
            returnList = dao.FindBySalesOrderId(salesOrderId);

            return returnList;
        }
    }
}
