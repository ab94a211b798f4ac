/*
 * Reads SalesOrderLine data for one sales order (by id or by number), for a job number, for an
 * item within a date range, or for a pick list, and fetches an open amount. The constructor stores
 * an ISalesOrderLineDao from DaoFactory in the inherited Dao field. Each method casts that field
 * back and returns the DAO's result unchanged.
 */
using System.Collections.Generic;

using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.SalesOrders.Dao;
using Lorrania.Services.SalesOrders.Service;

namespace Lorrania.Services.SalesOrders.ServiceImpl
{
    /// <summary>
    /// Description: Business methods for getting SalesOrderLine rows.
    /// </summary>
    public class SalesOrderLineManager : BaseManager<SalesOrderLine>, ISalesOrderLineManager
    {
        public SalesOrderLineManager()
        {
            base.Dao = DaoFactory.GetInstance().GetDao<ISalesOrderLineDao>();
        }

        public List<SalesOrderLine> FindBySalesOrderId(int id)
        {
            List<SalesOrderLine> returnList = null;
            var dao = (ISalesOrderLineDao)Dao;
            returnList = dao.FindBySalesOrderId(id);

            return returnList;
        }

        /// <summary>
        /// This takes a sales order number, not the id that FindBySalesOrderId takes; the two are
        /// different keys.
        /// </summary>
        public List<SalesOrderLine> FindBySalesOrderNumber(int salesOrderNumber)
        {
            ISalesOrderLineDao ds = (ISalesOrderLineDao)base.Dao;
            return ds.FindBySalesOrderNumber(salesOrderNumber);
        }

        /// <summary>
        /// This returns a single line rather than a list.
        /// </summary>
        public SalesOrderLine FindByJobNumber(int jobNumber)
        {
            ISalesOrderLineDao ds = (ISalesOrderLineDao)base.Dao;
            return ds.FindByJobNumber(jobNumber);
        }

        public List<SalesOrderLine> FindByDatesAndItemId(int itemId, System.DateTime fromDate, System.DateTime toDate)
        {
            ISalesOrderLineDao ds = (ISalesOrderLineDao)base.Dao;
            return ds.FindByDatesAndItemId(itemId, fromDate, toDate);
        }

        public List<SalesOrderLine> FindForPickList(int salesOrderNumber)
        {
            ISalesOrderLineDao ds = (ISalesOrderLineDao)base.Dao;
            return ds.FindForPickList(salesOrderNumber);
        }

        /// <summary>
        /// This is the only member returning a decimal, and the DAO works it out from salesOrderId.
        /// </summary>
        public decimal FindOpenAmount(int salesOrderId)
        {
            ISalesOrderLineDao ds = (ISalesOrderLineDao)base.Dao;
            return ds.FindOpenAmount(salesOrderId);
        }
    }
}
