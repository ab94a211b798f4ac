using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.PurchaseOrdersParameters;

namespace Lorrania.Persistence.PurchaseOrders.Dao
{
    public interface IPurchaseOrderDao : IBaseDao<PurchaseOrder>
    {
        List<PurchaseOrder> FindByCriteria(PurchaseOrderMainSearchCriteria criteria);

        /// <summary>
        /// Find by status code and dates
        /// </summary>
        /// <param name="statusCode">status code</param>
        /// <param name="start">start dates</param>
        /// <param name="end">end date</param>
        /// <returns>list of purchase orders</returns>
        List<PurchaseOrder> FindByStatusAndDates(string statusCode, DateTime start, DateTime end);
    }
}
