/*
 * Extends IBaseManager for SalesOrder with a criteria search, a project lookup, and a
 * customer-summary lookup.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.SalesOrders.Service;
using static Lorrania.BusinessObjects.Enums.SearchDictionary;
using System.ServiceModel;
using Lorrania.Persistence.SalesOrdersParameters;

namespace Lorrania.Services.SalesOrders.Service
{
    public interface ISalesOrderManager : IBaseManager<SalesOrder>
    {
        /// <summary>
        /// SalesOrderMainSearchCriteria comes from Lorrania.Persistence.SalesOrdersParameters.
        /// </summary>
        List<SalesOrder> FindByCriteria(SalesOrderMainSearchCriteria criteria);

        List<SalesOrder> FindByProject(int projectID);

        /// <summary>
        /// Keys on a party id rather than an order or project.
        /// </summary>
        List<SalesOrder> FindForCustomerSummary(int partyID);
    }
}
