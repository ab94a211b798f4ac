/*
 * Forwards SalesOrderSalesperson lookups to the ISalesOrderSalespersonDao that the constructor
 * stores in the inherited Dao.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.SalesOrders.Service;
using Lorrania.Persistence.SalesOrders;
using Lorrania.Persistence.SalesOrders.Dao;
using Lorrania.Persistence;

namespace Lorrania.Services.SalesOrders.ServiceImpl
{
    public class SalesOrderSalespersonManager : BaseManager<SalesOrderSalesperson>, ISalesOrderSalespersonManager
    {
        public SalesOrderSalespersonManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<ISalesOrderSalespersonDao>();
        }

        /// <summary>
        /// Returns one record for the salesperson id, not a list, exactly as the DAO produces it.
        /// </summary>
        public SalesOrderSalesperson FindBySalesPersonId(int salesPersonID)
        {
            ISalesOrderSalespersonDao dao  = (ISalesOrderSalespersonDao) this.Dao;
            return dao.FindBySalesPersonId(salesPersonID);
        }

        /// <summary>
        /// Unlike the salesperson lookup, this returns the DAO's list unchanged.
        /// </summary>
        public List<SalesOrderSalesperson> FindBySalesOrderId(int salesOrderID)
        {
            ISalesOrderSalespersonDao dao = (ISalesOrderSalespersonDao)this.Dao;
            return dao.FindBySalesOrderId(salesOrderID);
        }
    }
}
