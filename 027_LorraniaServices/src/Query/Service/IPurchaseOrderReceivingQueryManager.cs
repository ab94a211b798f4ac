/*
 * Extends IBaseManager for PurchaseOrderReceivingQuery with a typed list search and a DataTable
 * search.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Query.Service;
using Lorrania.Persistence.QueryParameters;
using System.Data;

namespace Lorrania.Services.Query.Service
{
    public interface IPurchaseOrderReceivingQueryManager : IBaseManager<PurchaseOrderReceivingQuery>
    {
        List<PurchaseOrderReceivingQuery> FindByCriteria(PurchaseOrderReceivingQuerySearchCriteria criteria);
        /// <summary>
        /// Takes PurchaseOrderSearchCriteria, the same type that
        /// IPurchaseOrderQueryManager.FindByCondition takes.
        /// </summary>
        DataTable FindByCondition(PurchaseOrderSearchCriteria criteria);
    }
}
