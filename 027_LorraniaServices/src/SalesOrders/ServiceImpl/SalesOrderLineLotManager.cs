/*
 * Manager for SalesOrderLineLot records. It looks lots up by sales order, order line, item or date
 * range, counts a line's lots by status code, and runs a search that yields JobNumberQuery rows.
 * The constructor binds Dao to ISalesOrderLineLotDao, and every method casts to that interface and
 * returns the DAO result unchanged.
 */
using System;
using System.Collections.Generic;
using System.Transactions;

using Lorrania.Persistence;
using Lorrania.Persistence.SalesOrders.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Services.SalesOrders.Service;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Services.SalesOrders.ServiceImpl
{
    public class SalesOrderLineLotManager : BaseManager<SalesOrderLineLot>, ISalesOrderLineLotManager
    { 

        #region ISalesOrderLineLotManager Members

        public SalesOrderLineLotManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<ISalesOrderLineLotDao>();

        }

        /// <summary>
        /// includeClosed is forwarded as given, and the DAO decides what counts as closed; the null
        /// default is always replaced.
        /// </summary>
        public List<SalesOrderLineLot> FindBySalesOrderId(int id, bool includeClosed)
        {
            List<SalesOrderLineLot> objs =  null;
            ISalesOrderLineLotDao dao = (ISalesOrderLineLotDao)Dao;
            objs = dao.FindBySalesOrderId(id, includeClosed);
            return objs;
        }

        /// <summary>
        /// Lookup by one order line ID.
        /// </summary>
        public List<SalesOrderLineLot> FindBySalesOrderLineId(int id)
        {
            ISalesOrderLineLotDao dao = (ISalesOrderLineLotDao)Dao;
            return dao.FindBySalesOrderLineId(id);
        }

        /// <summary>
        /// Lookup by item ID.
        /// </summary>
        public List<SalesOrderLineLot> FindByItem(int itemId)
        {
            ISalesOrderLineLotDao dao = (ISalesOrderLineLotDao)Dao;
            return dao.FindByItem(itemId);
        }

        /// <summary>
        /// Returns a count rather than a list: the number of the line's lots whose status matches
        /// the string code, as the DAO reports it.
        /// </summary>
        public int CountBySalesOrderLineIdAndStatusCode(int id, string code)
        {
            ISalesOrderLineLotDao dao = (ISalesOrderLineLotDao)Dao;
            return dao.CountBySalesOrderLineIdAndStatusCode(id, code);
        }

        /// <summary>
        /// The DateTypeEnum value is forwarded with the start and end bounds, and the DAO
        /// interprets it.
        /// </summary>
        public List<SalesOrderLineLot> FindByDateRange(DateTime start, DateTime end, BusinessObjects.Enums.DateTypeEnum dateType)
        {
            ISalesOrderLineLotDao dao = (ISalesOrderLineLotDao)Dao;
            return dao.FindByDateRange(start, end, dateType);
        }

        /// <summary>
        /// Returns JobNumberQuery rows rather than SalesOrderLineLot entities; the DAO builds them
        /// from the NewWorkOrderSearchCriteria.
        /// </summary>
        public List<JobNumberQuery> FindByCondition(NewWorkOrderSearchCriteria newWorkOrderSearchCriteria)
        {
            ISalesOrderLineLotDao dao = (ISalesOrderLineLotDao)Dao;
            return dao.FindByCondition(newWorkOrderSearchCriteria);
        }

 
        #endregion
    }
}
